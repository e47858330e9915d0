using System;
using System.IO;
using System.Reflection;
using System.Xml;

using DtsDocumentor.Config;
using MySqlConnector;

namespace DtsDocumentor.Tests
{
	/// <summary>
	/// The example packages, on the local MariaDB server and in the example .dts file,
	/// and a first-run configuration whose settings file lies in a folder of the tests' own.
	/// </summary>
	public static class Packages
	{
		public const string Server = "localhost";
		public static readonly string ExampleFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.dts");

		/// <summary>
		/// Runs once, before the first use of Packages. Settings go to a new temporary config
		/// folder, and every Package element of example.dts is written into msdb.sysdtspackages
		/// over the local socket as the current user. REPLACE overwrites a row that clashes on a
		/// unique key, so a rerun does not fail on leftovers.
		/// </summary>
		static Packages()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
			using(MySqlConnection connection = new MySqlConnection("Server=/run/mysqld/mysqld.sock;Protocol=Unix;Database=msdb;User ID=" + Environment.UserName))
			{
				connection.Open();
				XmlDocument document = new XmlDocument();
				document.Load(ExampleFile);
				foreach(XmlElement package in document.GetElementsByTagName("Package", "*"))
				{
					MySqlCommand command = new MySqlCommand("REPLACE INTO sysdtspackages (name, id, versionid, description, owner, packagedata) VALUES (@name, @id, @version, @description, 'sa', @data)", connection);
					command.Parameters.AddWithValue("@name", Value(package, "Name"));
					command.Parameters.AddWithValue("@id", Value(package, "PackageID"));
					command.Parameters.AddWithValue("@version", Value(package, "VersionID"));
					command.Parameters.AddWithValue("@description", Value(package, "Description"));
					command.Parameters.AddWithValue("@data", package.OuterXml);
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// the configuration as on a first run
		/// </summary>
		public static Configuration FirstRun()
		{
			// NextRun drops the cached instance and the settings folder is deleted, so GetInstance
			// starts from defaults.
			NextRun();
			string settings = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "DTSDocumenter");
			if(Directory.Exists(settings)) Directory.Delete(settings, true);
			return ConfigManager.GetInstance();
		}

		/// <summary>
		/// a first-run configuration that reads from the server on this machine and writes into a new folder
		/// </summary>
		public static Configuration Configured()
		{
			Configuration config = FirstRun();
			config.Server = Server;
			config.WinAuth = true;
			config.Path = NewFolder();
			return config;
		}

		/// <summary>
		/// forgets the configuration read, as a new start of the program would
		/// </summary>
		public static void NextRun()
		{
			// Clears the private static field by name; renaming that field breaks every test.
			typeof(ConfigManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		public static DTS.PackageInfo ServerInfo(string name)
		{
			// With a trusted connection, login and password stay empty; throws when no package has
			// that name.
			DTS.PackageSQLServer server = new DTS.ApplicationClass().GetPackageSQLServer(Server, "", "", DTS.DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection);
			foreach(DTS.PackageInfo info in server.EnumPackageInfos("", false, ""))
			{
				if(info.Name == name) return info;
			}
			throw new Exception(name + " is not on the server");
		}

		public static string NewFolder()
		{
			// The GUID makes each folder new; nothing here removes them.
			string folder = Path.Combine(Path.GetTempPath(), "dtsdoc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// Returns the text of the first Property with that name attribute, or null.
		/// </summary>
		private static string Value(XmlElement package, string name)
		{
			foreach(XmlElement property in package.GetElementsByTagName("Property", "*"))
			{
				if(property.GetAttribute("name") == name) return property.InnerText;
			}
			return null;
		}
	}
}
