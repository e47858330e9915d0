/*
 * Checks the program's configuration and security code. Settings saved through ConfigManager must
 * survive a simulated restart, the licence check must refuse keys not made for the registered
 * name, and the DTS library must refuse a wrong SQL Server login. Each test starts from the
 * first-run configuration that Packages gives, which first deletes any saved settings folder.
 */
using System;

using DTS;
using DtsDocumentor.Config;
using DtsDocumentor.Security;
using Xunit;

namespace DtsDocumentor.Tests
{
	/// <summary>
	/// The settings kept between runs, the licence check and the server login.
	/// </summary>
	public class SettingsTests
	{
		[Fact]
		public void SettingsLastBetweenRuns()
		{
			Configuration config = Packages.Configured();
			config.TextWriter = true;
			config.Server = "warehouse";
			config.Password = "login-secret";
			// NextRun drops the cached instance, so the GetInstance call below has to read the
			// saved file rather than hand back config itself.
			ConfigManager.Save();
			Packages.NextRun();

			Configuration read = ConfigManager.GetInstance();
			Assert.NotSame(config, read);
			Assert.True(read.TextWriter);
			Assert.Equal("warehouse", read.Server);
			Assert.Equal(config.Path, read.Path);
			// the password is typed again on each run
			Assert.Null(read.Password);
		}

		[Fact]
		public void OnlyAKeySignedForTheNameLicenses()
		{
			Configuration config = Packages.FirstRun();
			Assert.False(SecurityChecker.IsLicensed());

			// The seeded Random gives the same made-up bytes on every run: a well-formed Base64
			// key that was not made for the name.
			byte[] madeUp = new byte[256];
			new Random(7).NextBytes(madeUp);
			config.RegisteredName = "Someone";
			config.RegistrationKey = Convert.ToBase64String(madeUp);
			Assert.False(SecurityChecker.IsLicensed());
			Assert.False(SecurityChecker.IsValidKey("Someone", ""));
			Assert.False(SecurityChecker.IsValidKey("Someone", "not a key"));
		}

		[Fact]
		public void ARefusedLoginThrows()
		{
			Assert.ThrowsAny<Exception>(() => new ApplicationClass().GetPackageSQLServer(Packages.Server, "nobody", "wrong", DTSSQLServerStorageFlags.DTSSQLStgFlag_Default));
		}
	}
}
