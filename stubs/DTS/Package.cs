// Stand-in for the DTS runtime (SQL Server 2000's DTS Package Object Library): loading packages.
// A structured storage file (.dts) is here an XML file holding one or more Package elements of the
// shape DtsDocumentor.Xml.PackageSerializer writes; SQL Server's msdb is a MariaDB database msdb
// whose table sysdtspackages (msdb.sql) keeps each package version's XML in packagedata.
using System;
using System.Xml;
using MySqlConnector;

namespace DTS
{
	public enum DTSSQLServerStorageFlags
	{
		DTSSQLStgFlag_Default = 0,
		DTSSQLStgFlag_UseTrustedConnection = 256
	}

	public class Package2Class : StdObject
	{
		private Connections connections;
		private Steps steps;
		private Tasks tasks;

		/// <summary>
		/// A package made with new has null Properties, Connections, Steps and Tasks until
		/// LoadFromStorageFile or LoadFromSQLServer fills them, so reading Name before a load
		/// throws here. A new DTS package has empty collections instead.
		/// </summary>
		public Package2Class() : base((Properties)null) { }

		private Package2Class(XmlElement package) : base(package)
		{
			connections = new Connections(package);
			steps = new Steps(package);
			tasks = new Tasks(package);
		}
		public string Name { get { return Text("Name"); } }
		public string Description { get { return Text("Description"); } }
		public Connections Connections { get { return connections; } }
		public Steps Steps { get { return steps; } }
		public Tasks Tasks { get { return tasks; } }

		public SavedPackageInfos GetSavedPackageInfos(string UncFileName)
		{
			SavedPackageInfos infos = new SavedPackageInfos();
			foreach(XmlElement element in ReadStorageFile(UncFileName))
			{
				Package2Class package = new Package2Class(element);
				infos.Add(new SavedPackageInfo(package.Name, package.Text("PackageID"), package.Text("VersionID"), ParseDate(package.Text("CreationDate"))));
			}
			return infos;
		}

		// the first package of the file whose id, version and name match those given; an empty one matches any
		public void LoadFromStorageFile(string UncFile, string Password, string PackageID, string VersionID, string Name, ref object pVarPersistStubOfInterface)
		{
			// The Password and persist-stub arguments are ignored here. DTS uses the password to
			// open a package that was saved with one.
			foreach(XmlElement element in ReadStorageFile(UncFile))
			{
				Package2Class package = new Package2Class(element);
				if(Matches(PackageID, package.Text("PackageID")) && Matches(VersionID, package.Text("VersionID")) && Matches(Name, package.Name))
				{
					Load(package);
					return;
				}
			}
			throw new Exception("The package was not found in " + UncFile + ".");
		}

		// the newest version of the package whose id, version and name match those given; an empty one matches any
		public void LoadFromSQLServer(string ServerName, string ServerUserName, string ServerPassword, DTSSQLServerStorageFlags Flags, string PackagePassword, string PackageGuid, string PackageVersionGuid, string PackageName, ref object pVarPersistStubOfInterface)
		{
			// The PackagePassword and persist-stub arguments are ignored here, unlike DTS, which
			// needs the password to load a protected package.
			using(MySqlConnection connection = Msdb.Open(ServerName, ServerUserName, ServerPassword, Flags))
			{
				MySqlCommand command = Msdb.Select(connection, "packagedata", PackageName, PackageGuid, PackageVersionGuid);
				command.CommandText += " LIMIT 1";
				string xml = command.ExecuteScalar() as string;
				if(xml == null) throw new Exception("The package " + PackageName + " was not found on " + ServerName + ".");
				XmlDocument document = new XmlDocument();
				document.LoadXml(xml);
				Load(new Package2Class(document.DocumentElement));
			}
		}

		private void Load(Package2Class loaded)
		{
			properties = loaded.properties;
			connections = loaded.connections;
			steps = loaded.steps;
			tasks = loaded.tasks;
		}

		private static XmlNodeList ReadStorageFile(string fileName)
		{
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			return document.GetElementsByTagName("Package", "*");
		}

		private static bool Matches(string wanted, string value)
		{
			return wanted == null || wanted == String.Empty || wanted == value;
		}

		private static DateTime ParseDate(string value)
		{
			DateTime date;
			return DateTime.TryParse(value, out date) ? date : DateTime.MinValue;
		}
	}

	public class ApplicationClass
	{
		// connects at once, so that a refused login throws here
		public PackageSQLServer GetPackageSQLServer(string ServerName, string UserName, string Password, DTSSQLServerStorageFlags Flags)
		{
			Msdb.Open(ServerName, UserName, Password, Flags).Close();
			return new PackageSQLServer(ServerName, UserName, Password, Flags);
		}
	}

	public class PackageSQLServer
	{
		private string serverName;
		private string userName;
		private string password;
		private DTSSQLServerStorageFlags flags;

		internal PackageSQLServer(string serverName, string userName, string password, DTSSQLServerStorageFlags flags)
		{
			this.serverName = serverName;
			this.userName = userName;
			this.password = password;
			this.flags = flags;
		}

		// every version of the packages asked for, the newest of each first; only the newest with ReturnLatest
		public PackageInfos EnumPackageInfos(string PackageName, bool ReturnLatest, string PackageID)
		{
			PackageInfos infos = new PackageInfos();
			using(MySqlConnection connection = Msdb.Open(serverName, userName, password, flags))
			using(MySqlDataReader reader = Msdb.Select(connection, "name, id, versionid, description, owner, createdate", PackageName, PackageID, null).ExecuteReader())
			{
				string lastID = null;
				while(reader.Read())
				{
					string id = reader.GetString(1);
					if(!ReturnLatest || id != lastID)
						infos.Add(new PackageInfo(reader.GetString(0), id, reader.GetString(2), reader.IsDBNull(3) ? null : reader.GetString(3), reader.IsDBNull(4) ? null : reader.GetString(4), reader.GetDateTime(5)));
					lastID = id;
				}
			}
			return infos;
		}
	}

	internal class Msdb
	{
		// where Debian's MariaDB takes local connections, checked against the OS user by unix_socket
		private const string LocalSocket = "/run/mysqld/mysqld.sock";

		internal static MySqlConnection Open(string serverName, string userName, string password, DTSSQLServerStorageFlags flags)
		{
			MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
			builder.Database = "msdb";
			if(flags == DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection)
			{
				builder.Server = LocalSocket;
				builder.ConnectionProtocol = MySqlConnectionProtocol.UnixSocket;
				builder.UserID = Environment.UserName;
			}
			else
			{
				builder.Server = serverName;
				builder.UserID = userName;
				builder.Password = password;
			}
			MySqlConnection connection = new MySqlConnection(builder.ConnectionString);
			connection.Open();
			return connection;
		}

		internal static MySqlCommand Select(MySqlConnection connection, string columns, string name, string id, string versionID)
		{
			MySqlCommand command = new MySqlCommand("SELECT " + columns + " FROM sysdtspackages WHERE (@name = '' OR name = @name)"
				+ " AND (@id = '' OR id = @id) AND (@versionid = '' OR versionid = @versionid) ORDER BY name, id, createdate DESC", connection);
			command.Parameters.AddWithValue("@name", name ?? "");
			command.Parameters.AddWithValue("@id", id ?? "");
			command.Parameters.AddWithValue("@versionid", versionID ?? "");
			return command;
		}
	}

	public class PackageInfos : DtsCollection<PackageInfo>
	{
	}

	public class PackageInfo
	{
		private string name;
		private string packageID;
		private string versionID;
		private string description;
		private string owner;
		private DateTime creationDate;

		internal PackageInfo(string name, string packageID, string versionID, string description, string owner, DateTime creationDate)
		{
			this.name = name;
			this.packageID = packageID;
			this.versionID = versionID;
			this.description = description;
			this.owner = owner;
			this.creationDate = creationDate;
		}
		public string Name { get { return name; } }
		public string PackageID { get { return packageID; } }
		public string VersionID { get { return versionID; } }
		public string Description { get { return description; } }
		public string Owner { get { return owner; } }
		public DateTime CreationDate { get { return creationDate; } }
	}

	public class SavedPackageInfos : DtsCollection<SavedPackageInfo>
	{
	}

	public class SavedPackageInfo
	{
		private string packageName;
		private string packageID;
		private string versionID;
		private DateTime packageCreationDate;

		internal SavedPackageInfo(string packageName, string packageID, string versionID, DateTime packageCreationDate)
		{
			this.packageName = packageName;
			this.packageID = packageID;
			this.versionID = versionID;
			this.packageCreationDate = packageCreationDate;
		}
		public string PackageName { get { return packageName; } }
		public string PackageID { get { return packageID; } }
		public string VersionID { get { return versionID; } }
		public DateTime PackageCreationDate { get { return packageCreationDate; } }
	}
}
