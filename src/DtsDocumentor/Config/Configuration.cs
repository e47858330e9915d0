using System;

namespace DtsDocumentor.Config
{
	/// <summary>
	/// The wizard's settings, kept between runs by ConfigManager.
	/// The first-run values are those the wizard's boxes start with.
	/// </summary>
	public class Configuration
	{
		public bool HtmlWriter = true;
		public bool TextWriter = false;
		public string Path = "c:\\temp\\dts_documentation";
		/// <summary>
		/// Left unchanged when the server box is empty, so the last server named is kept.
		/// </summary>
		public string Server;
		public string User = "sa";
		// typed again on each run: the settings file keeps no password
		[System.Xml.Serialization.XmlIgnore]
		public string Password;
		public bool WinAuth = false;
		public bool PackageProperties = true;
		public bool PackageConnections = false;
		public bool PackageSteps = false;
		public bool PackageTasks = true;
		public bool PackageTaskTransformations = true;
		public bool PackageTaskLookups = true;
		public bool AddImages = true;
		public bool CallTree = false;
		/// <summary>
		/// Path of the structured storage file last opened with Browse. It stays null until a file
		/// is opened.
		/// </summary>
		public string PackagePath;
		public string RegisteredName;
		public string RegistrationKey;
	}
}
