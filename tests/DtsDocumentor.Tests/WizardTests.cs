/*
 * Drives MainForm, the wizard window, as its buttons would, reaching its private methods and
 * fields by reflection through Call and Find. The assembly attribute turns off parallel runs,
 * because the tests share the ConfigManager singleton, the settings folder and the local server
 * that Packages sets up. Each test sets up its configuration through Packages before it creates
 * the form.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DtsDocumentor.Config;
using DtsDocumentor.DTSProcess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DtsDocumentor.Tests
{
	/// <summary>
	/// The wizard's pages, driven as its buttons drive them.
	/// </summary>
	public class WizardTests
	{
		/// <summary>
		/// Searches child controls at every depth and takes the first match, so a misspelt name
		/// throws IndexOutOfRangeException.
		/// </summary>
		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Any exception thrown inside the private method comes out wrapped in a
		/// TargetInvocationException.
		/// </summary>
		private static object Call(Form form, string method, params object[] arguments)
		{
			return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);
		}

		private static string[] Listed(Form form)
		{
			return Find<ListBox>(form, "packagesLst").Items.Cast<object>().Select(item => item.ToString()).ToArray();
		}

		[Fact]
		public void StartsOnTheServerPageWithTheFirstRunSettings()
		{
			Packages.FirstRun();
			using(MainForm form = new MainForm())
			{
				form.Show();
				Assert.NotNull(form.Icon);
				Assert.NotNull(Find<Button>(form, "btnNext").Image);
				Assert.True(Find<Panel>(form, "serverPanel").Visible);
				Assert.False(Find<Panel>(form, "packagePanel").Visible);
				Assert.Equal("c:\\temp\\dts_documentation", Find<TextBox>(form, "txtPath").Text);
				Assert.Equal("sa", Find<TextBox>(form, "txtUser").Text);
				Assert.True(Find<CheckBox>(form, "chkHtml").Checked);
				Assert.False(Find<CheckBox>(form, "chkText").Checked);
				Assert.True(Find<CheckBox>(form, "chkLookups").Checked);
				Assert.False(Find<CheckBox>(form, "chkCallTree").Checked);
				// no network browser here: the server is typed
				Assert.Empty(Find<ComboBox>(form, "sqlServersLst").Items);
			}
		}

		[Fact]
		public void ListsAndFiltersTheServersPackages()
		{
			Packages.Configured();
			using(MainForm form = new MainForm())
			{
				// On the server page this connects and fills the list with the two packages that
				// the static constructor of Packages stored.
				Assert.True(form.ValidatePanel());
				Assert.Equal(new[] { "Archive Orders", "Load Customers" }, Listed(form));

				// This filter text is not part of either package name, so the match comes from the
				// package contents and keeps only Load Customers.
				Assert.True((bool)Call(form, "RefreshPackages", "STAGING_customers"));
				Assert.Equal(new[] { "Load Customers" }, Listed(form));

				Assert.True((bool)Call(form, "RefreshPackages", "no package says this"));
				Assert.Empty(Listed(form));
			}
		}

		[Fact]
		public void GeneratesOnItsOwnThreadWithoutTouchingTheControls()
		{
			Configuration config = Packages.Configured();
			// With this check on, a control touched from the worker thread throws, so a finished
			// file shows that the worker left the controls alone. The setting is static, so
			// finally restores it.
			Control.CheckForIllegalCrossThreadCalls = true;
			try
			{
				using(MainForm form = new MainForm())
				{
					form.Show();
					Assert.True(form.ValidatePanel());
					Find<ListBox>(form, "packagesLst").SelectedItem = "Archive Orders";
					Call(form, "GenerateThread");
					Thread worker = (Thread)typeof(MainForm).GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					// Waits at most 1000 × 10 ms, about ten seconds, and keeps the form's message
					// queue running while it waits.
					for(int wait = 0; wait < 1000 && worker.IsAlive; wait++)
					{
						Application.DoEvents();
						Thread.Sleep(10);
					}
					// The output folder takes the package name with spaces turned into
					// underscores: "Archive Orders" becomes "Archive_Orders".
					Assert.True(File.Exists(Path.Combine(config.Path, "Archive_Orders", "html", "index.html")));
					Assert.True(Find<Button>(form, "generateBtn").Visible);
				}
			}
			finally
			{
				Control.CheckForIllegalCrossThreadCalls = false;
			}
		}

		[Fact]
		public void ListsTheStructuredStorageFilesPackages()
		{
			Configuration config = Packages.Configured();
			config.PackagePath = Packages.ExampleFile;
			using(MainForm form = new MainForm())
			{
				Call(form, "LoadSavedPackageInfos", PackageDocumentor.GetPackageInfos(Packages.ExampleFile));
				string[] listed = Listed(form);
				Assert.Equal(2, listed.Length);
				// StartsWith is used because the list entry holds more text after the name.
				Assert.StartsWith("Archive Orders ", listed[0]);

				ListBox list = Find<ListBox>(form, "packagesLst");
				list.SelectedIndex = 0;
				Assert.Equal("{5A0C1E2B-0002-4D2A-9F00-00000000A002}", Find<TextBox>(form, "txtOwner").Text);
				// The packages field maps each listed entry to the package info from the file, and
				// GetPackage loads the package it names.
				DTS.Package2Class package = PackageDocumentor.GetPackage(((System.Collections.Hashtable)typeof(MainForm)
					.GetField("packages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form))[listed[0]]);
				Assert.Equal("Archive Orders", package.Name);
			}
		}
	}
}
