/*
 * Keeps one Configuration for the whole process. The first GetInstance call reads it from
 * DtsDocumentor.config, or makes a default one when the file is missing or cannot be read. Later
 * calls return that same object, and Save writes it back.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DtsDocumentor.Config
{
	/// <summary>
	/// Holds the one Configuration, read from and saved to an XML settings file
	/// in the user's application-data folder.
	/// </summary>
	public class ConfigManager
	{
		/// <summary>
		/// Filled on the first GetInstance call. Changes made to this object reach the file only
		/// through Save.
		/// </summary>
		private static Configuration instance;

		public static Configuration GetInstance()
		{
			if(instance==null)instance = Load();
			return instance;
		}

		public static void Save()
		{
			// StreamWriter does not create folders, so the first Save needs this; CreateDirectory
			// does nothing when the folder already exists.
			Directory.CreateDirectory(Path.GetDirectoryName(FileName));
			using(StreamWriter writer = new StreamWriter(FileName,false))
			{
				new XmlSerializer(typeof(Configuration)).Serialize(writer,GetInstance());
			}
		}

		private static Configuration Load()
		{
			try
			{
				if(File.Exists(FileName))
				{
					using(StreamReader reader = new StreamReader(FileName))
					{
						return (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(reader);
					}
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("Unable to read the settings:{0}", ex.Message));
			}
			// Reached both for a missing file and after any read or XML error, so a damaged file
			// gives defaults, and the next Save overwrites it.
			return new Configuration();
		}

		private static string FileName
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),"DTSDocumenter","DtsDocumentor.config");
			}
		}
	}
}
