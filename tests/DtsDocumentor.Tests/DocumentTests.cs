/*
 * Run the documentor end to end on packages from the Packages helper and read back what it writes.
 * Each test takes the Configuration from Packages.Configured and changes its flags or paths, and
 * the assertions show that PackageDocumentor sees those changes when it documents or loads a
 * package. The checks cover exact text in both report formats, the files and images beside them,
 * the paths handed to the opener, and pixels of a drawn overview.
 */
using System;
using System.Drawing;
using System.IO;

using DTS;
using DtsDocumentor.Config;
using DtsDocumentor.DTSProcess;
using DtsDocumentor.Xml;
using DTSDocumentor.Drawing;
using DTSDocumentor.Tree;
using Xunit;

namespace DtsDocumentor.Tests
{
	/// <summary>
	/// Export to Xml and the reports that Generate writes.
	/// </summary>
	public class DocumentTests
	{
		private static string Report(Configuration config, string package, string format, string file)
		{
			// Spaces in the package name become underscores, so "Load Customers" as text is read
			// from <Path>/Load_Customers/text/index.txt.
			return File.ReadAllText(Path.Combine(config.Path, package.Replace(" ", "_"), format, file));
		}

		[Fact]
		public void ExportedXmlLoadsBack()
		{
			Configuration config = Packages.Configured();
			Package2Class package = PackageDocumentor.GetPackage(Packages.ServerInfo("Load Customers"));
			// GetPackage loads a SavedPackageInfo from PackagePath, so it is pointed at the XML
			// written next.
			config.PackagePath = Path.Combine(config.Path, "Load_Customers.xml");
			File.WriteAllText(config.PackagePath, PackageSerializer.Serialize(package));

			SavedPackageInfos infos = PackageDocumentor.GetPackageInfos(config.PackagePath);
			// DTS collections count from 1, so Item(1) is the file's only package.
			Assert.Equal(1, infos.Count);
			Package2Class loaded = PackageDocumentor.GetPackage(infos.Item(1));
			Assert.Equal("Load Customers", loaded.Name);
			Assert.Equal(package.Tasks.Count, loaded.Tasks.Count);
			Assert.Equal(package.Connections.Count, loaded.Connections.Count);
			// The second task is the data pump; its transformation and lookup must survive the
			// round trip.
			DataPumpTask pump = (DataPumpTask)loaded.Tasks.Item(2).CustomTask;
			Assert.Equal("customer_name", pump.Transformations.Item(1).DestinationColumns.Item(2).Name);
			Assert.Equal("SELECT name FROM countries WHERE code = ?", pump.Lookups.Item(1).Query);
		}

		[Fact]
		public void DocumentsAPackageWithEverySectionTicked()
		{
			Configuration config = Packages.Configured();
			// HtmlWriter is on by default, so this run writes both formats.
			config.TextWriter = true;
			config.PackageConnections = true;
			config.PackageSteps = true;
			config.CallTree = true;
			new PackageDocumentor().ProcessPackage(Packages.ServerInfo("Load Customers"));

			string html = Report(config, "Load Customers", "html", "index.html");
			Assert.Contains("<h1>Load Customers</h1>", html);
			Assert.Contains("<h2>Package Information</h2>", html);
			Assert.Contains("<td>c:\\data\\customers.txt</td>", html);
			// Backslashes become slashes so that the image reference matches whichever separator
			// was used.
			Assert.Contains("images/OverviewDoc.gif", html.Replace('\\', '/'));
			Assert.Contains("This step is executed on success of Empty staging table.", html);
			Assert.Contains("This step is executed on failure of Check row count.", html);
			Assert.Contains("<h3>Transformations</h3>", html);
			Assert.Contains("<h3>Lookups</h3>", html);
			Assert.Contains("Evaluation Version", html);
			// The user is shown but the password is masked, and the password text appears nowhere.
			Assert.Contains("<td>sa</td><td>********</td>", html);
			Assert.DoesNotContain("warehouse-secret", html);
			string folder = Path.Combine(config.Path, "Load_Customers", "html");
			Assert.True(File.Exists(Path.Combine(folder, "style.css")));
			Assert.True(File.Exists(Path.Combine(folder, "images", "task.gif")));
			using(Image overview = Image.FromFile(Path.Combine(folder, "images", "OverviewDoc.gif")))
			{
				// The overview picture must be taller than 10 * 24 = 240 pixels.
				Assert.True(overview.Height > 10 * 24);
			}
			Assert.True(File.Exists(Path.Combine(folder, "images", "CallTreeDoc.gif")));

			string text = Report(config, "Load Customers", "text", "index.txt");
			Assert.Contains("Package Information\r\n-------------------", text);
			Assert.Contains("  Data Source: c:\\data\\customers.txt", text);
			Assert.Contains("  Password: ********\r\n", text);
			Assert.DoesNotContain("warehouse-secret", text);
			Assert.Contains("  This step is executed on completion of Copy customers.", text);
			Assert.Contains("  From Col001, Col002 to customer_id, customer_name", text);
			Assert.Contains("  CountryName: SELECT name FROM countries WHERE code = ?", text);
			Assert.Contains("Generated With Evaluation Version of DTS Documenter.", text);
			// the call tree follows the Execute Package task, two levels deep while unlicensed
			Assert.Contains("\r\n    Load Customers (localhost)\r\n      Archive Orders (localhost)\r\n        Only two levels", text);
			// In the overview, the Connections node sits four spaces in and each connection six.
			Assert.Contains("\r\n    Connections\r\n      Warehouse database\r\n      Customer file\r\n", text);
		}

		[Fact]
		public void LeavesOutTheSectionsNotTickedForEachPackage()
		{
			Configuration config = Packages.Configured();
			config.HtmlWriter = false;
			config.TextWriter = true;
			config.PackageProperties = false;
			config.PackageTaskTransformations = false;
			config.PackageTaskLookups = false;
			PackageDocumentor documentor = new PackageDocumentor();
			// Both packages go through one documentor; each run clears and rebuilds its writers,
			// so each report stands on its own.
			documentor.ProcessPackage(Packages.ServerInfo("Load Customers"));
			documentor.ProcessPackage(Packages.ServerInfo("Archive Orders"));

			Assert.False(Directory.Exists(Path.Combine(config.Path, "Load_Customers", "html")));
			string text = Report(config, "Load Customers", "text", "index.txt");
			Assert.Contains("\r\nData Tasks\r\n", text);
			Assert.DoesNotContain("Package Information", text);
			// Only the section-header form is ruled out; the overview may still hold a Connections
			// node.
			Assert.DoesNotContain("Connections\r\n---", text);
			Assert.DoesNotContain("Data Steps", text);
			Assert.DoesNotContain("Call Tree", text);
			Assert.DoesNotContain("Transformations", text);
			Assert.DoesNotContain("CountryName", text);
			// With transformations off, the pump falls back to its property table.
			Assert.Contains("  Source Object Name: customers.txt", text);
			// "Archive Orders" has 14 characters, so the big header's underline has 14 '=' signs.
			Assert.Contains("Archive Orders\r\n==============", Report(config, "Archive Orders", "text", "index.txt"));
		}

		[Fact]
		public void DisplayHandsTheReportOrTheFolderToTheOpener()
		{
			Configuration config = Packages.Configured();
			string opener = Packages.NewFolder();
			string opened = Path.Combine(opener, "opened.txt");
			// The script named xdg-open adds one line per call: its argument count, a colon and
			// its first argument.
			File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\necho \"$#:$1\" >> \"" + opened + "\"\n");
			System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(opener, "xdg-open") + "\"").WaitForExit();
			// Putting the script first on PATH lets WebManager's xdg-open call reach it, a branch
			// taken where the separator is '/'.
			Environment.SetEnvironmentVariable("PATH", opener + ":" + Environment.GetEnvironmentVariable("PATH"));
			// The space in the folder checks that each address arrives as one argument.
			config.Path = Path.Combine(config.Path, "with space");
			PackageDocumentor documentor = new PackageDocumentor();
			documentor.ProcessPackage(Packages.ServerInfo("Load Customers"));
			// An HTML writer exists, so this opens the HTML report; null opens the output folder.
			documentor.Display("Load Customers");
			documentor.Display(null);

			// each address is handed whole, as the one argument
			for(int wait = 0; wait < 100 && !(File.Exists(opened) && File.ReadAllLines(opened).Length == 2); wait++) System.Threading.Thread.Sleep(100);
			// The script runs apart from the test, so the loop above polls up to 100 times, 100 ms
			// apart, until both lines are there.
			string[] lines = File.ReadAllLines(opened);
			Assert.Contains("1:" + Path.Combine(config.Path, "Load_Customers", "html", "index.html"), lines);
			Assert.Contains("1:" + config.Path, lines);
		}

		[Fact]
		public void OverviewDrawsEachNodesLineInItsColour()
		{
			Packages.Configured();
			DataNode root = DtsPackageTree.CreateOverview(PackageDocumentor.GetPackage(Packages.ServerInfo("Load Customers")));
			root.X = 10;
			root.Y = 10;
			// With the root at (10, 10), indent 24 and row height 24, Connections is placed at
			// (34, 34) and its first connection at (58, 58).
			using(TreeGenerator tree = new TreeGenerator(8, 8, 24, 24))
			{
				tree.InitializeXYCoordinates(root);
				using(Bitmap bitmap = new Bitmap(tree.GetImageWidth(), tree.GetImageHeight()))
				{
					using(Graphics graphics = Graphics.FromImage(bitmap))
					{
						tree.DrawNodes(graphics, root);
					}
					DataNode connections = (DataNode)root.Nodes[0];
					DataNode firstConnection = (DataNode)connections.Nodes[0];
					// the elbow into a node is drawn in that node's line colour
					Assert.Equal(Color.SlateBlue.ToArgb(), bitmap.GetPixel(connections.X - 2, connections.Y + 12).ToArgb());
					// The elbow's horizontal part runs at Y + 12, mid-row, so two pixels left of
					// the first connection, at (56, 70), it shows that node's line colour.
					Assert.Equal(Color.DarkBlue.ToArgb(), bitmap.GetPixel(firstConnection.X - 2, firstConnection.Y + 12).ToArgb());
					// At (62, 70) the pixel lies inside the marker, which spans X to X + 8 and Y +
					// 8 to Y + 16, so it shows the marker colour.
					Assert.Equal(Color.DarkGreen.ToArgb(), bitmap.GetPixel(firstConnection.X + 4, firstConnection.Y + 12).ToArgb());
				}
			}
		}
	}
}
