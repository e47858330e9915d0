using System;

using DTS;
using DtsDocumentor.Config;
using DtsDocumentor.Model;
using DtsDocumentor.Network;
using DtsDocumentor.Output;

namespace DtsDocumentor.DTSProcess
{
	/// <summary>
	/// Loads DTS packages and writes their documentation in the formats the configuration asks for.
	/// </summary>
	public class PackageDocumentor
	{
		private ReportProcessor processor = new ReportProcessor();

		/// <summary>
		/// documents the package of a list entry: a PackageInfo from a server or a SavedPackageInfo from a file
		/// </summary>
		public void ProcessPackage(object info)
		{
			Configuration config = ConfigManager.GetInstance();
			processor.Clear();
			if(config.HtmlWriter) processor.AddWriter(new HtmlReportWriter(config.Path));
			if(config.TextWriter) processor.AddWriter(new TextReportWriter(config.Path));
			processor.Write(new DtsPackage(GetPackage(info)));
		}

		/// <summary>
		/// shows the report of the package last documented, or the output folder when name is null
		/// </summary>
		public void Display(string name)
		{
			if(name==null) WebManager.OpenUrl(ConfigManager.GetInstance().Path);
			else if(processor.HasHtmlWriter()) WebManager.OpenUrl(processor.HtmlReportWriter.FileName);
			else if(processor.HasTextWriter()) WebManager.OpenUrl(processor.TextReportWriter.FileName);
		}

		public static Package2Class GetPackage(object info)
		{
			Configuration config = ConfigManager.GetInstance();
			if(info is PackageInfo)
			{
				PackageInfo packageInfo = (PackageInfo)info;
				return LoadFromServer(config.Server, config.User, config.Password, config.WinAuth, packageInfo.PackageID, packageInfo.VersionID, packageInfo.Name);
			}
			SavedPackageInfo savedInfo = (SavedPackageInfo)info;
			Package2Class package = new Package2Class();
			object persistStub = null;
			package.LoadFromStorageFile(config.PackagePath, "", savedInfo.PackageID, savedInfo.VersionID, savedInfo.PackageName, ref persistStub);
			return package;
		}

		/// <summary>
		/// the package an Execute Package task runs
		/// </summary>
		public static Package2Class GetPackage(string name, string versionID, string serverName, string user, string password, bool trusted)
		{
			return LoadFromServer(serverName, user, password, trusted, "", versionID, name);
		}

		public static SavedPackageInfos GetPackageInfos(string path)
		{
			return new Package2Class().GetSavedPackageInfos(path);
		}

		private static Package2Class LoadFromServer(string serverName, string user, string password, bool trusted, string packageID, string versionID, string name)
		{
			Package2Class package = new Package2Class();
			object persistStub = null;
			package.LoadFromSQLServer(serverName, user, password,
				trusted ? DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection : DTSSQLServerStorageFlags.DTSSQLStgFlag_Default,
				"", packageID, versionID, name, ref persistStub);
			return package;
		}
	}
}
