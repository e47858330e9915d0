/*
 * Turns a DTS package into an XML string: a Package root holding the package properties, its
 * connections, a Steps list and a Tasks list. Each step, task and connection carries its own
 * Properties block, and data pump tasks also get their transformation column names and lookup
 * queries. The XML is written as UTF-8 into a memory stream, which is then rewound and read back
 * as text.
 */
using System.IO;
using System.Text;
using System.Xml;


using DTS;


namespace DtsDocumentor.Xml
{
	/// <summary>
	/// Summary description for PackageSerializer.
	/// </summary>
	public class PackageSerializer
	{
		public PackageSerializer()
		{
		}

		/// <summary>
		/// Returns null for a null package. The writer is flushed and the stream rewound before
		/// reading, and the text is read before the writer is closed, because closing the writer
		/// also closes the memory stream. StreamReader with UTF-8 skips the byte order mark that
		/// Encoding.UTF8 writes, so the string starts at the XML declaration.
		/// </summary>
		public static string Serialize(Package2Class package)
		{
			if(package==null) return null;
			MemoryStream mem=new MemoryStream(50000);
			XmlTextWriter xwriter=new XmlTextWriter(mem,System.Text.Encoding.UTF8);
			// Passing true writes standalone="yes" in the declaration.
			xwriter.WriteStartDocument(true);
			xwriter.WriteStartElement("Package","http://www.dts.example/dts");
			WriteProperties(xwriter,package.Properties);
			WriteConnections(xwriter,package.Connections);
			xwriter.WriteStartElement("Steps");
			foreach (Step step in package.Steps)
			{
				xwriter.WriteStartElement("Step");
				xwriter.WriteAttributeString("name",step.Name);				
				WriteProperties(xwriter,step.Properties);
				xwriter.WriteEndElement();
			}
			xwriter.WriteEndElement();
			xwriter.WriteStartElement("Tasks");
			foreach(Task task in package.Tasks) 
			{
				xwriter.WriteStartElement("Task");
				xwriter.WriteAttributeString("name",task.Name);				
				WriteProperties(xwriter,task.Properties);
				// Only data pump tasks get extra content; other task types are described by their
				// properties alone.
				switch(task.CustomTaskID)
				{
					case "DTSDataPumpTask":
						WritePumpTask(xwriter, (DataPumpTask)task.CustomTask);
						break;
				}

				xwriter.WriteEndElement();
			}		
			xwriter.WriteEndElement();
			xwriter.WriteEndElement();
			xwriter.WriteEndDocument();
			xwriter.Flush();
			mem.Seek(0,System.IO.SeekOrigin.Begin);			
			StreamReader reader=new StreamReader(mem,System.Text.Encoding.UTF8);
			string val=reader.ReadToEnd();
			xwriter.Close();
			mem.Close();
			return val;
		}

		/// <summary>
		/// Writes nothing for a null task. Column collections are indexed from 1, so the loops run
		/// from 1 to Count inclusive; a transformation with 2 source columns reads items 1 and 2.
		/// </summary>
		private static void WritePumpTask(XmlTextWriter xwriter, DataPumpTask task) 
		{
			if(task!=null)
			{
				xwriter.WriteStartElement("Transformations");
				foreach(Transformation trans in task.Transformations)
				{
					xwriter.WriteStartElement("Transformation");
					xwriter.WriteStartElement("Source");
					for(int i=1;i<=trans.SourceColumns.Count;i++) xwriter.WriteElementString("Column",trans.SourceColumns.Item(i).Name);
					xwriter.WriteEndElement();
					xwriter.WriteStartElement("Destination");
					for(int i=1;i<=trans.DestinationColumns.Count;i++) xwriter.WriteElementString("Column",trans.DestinationColumns.Item(i).Name);					
					xwriter.WriteEndElement();					
					xwriter.WriteEndElement();					
				}
				xwriter.WriteEndElement();
				xwriter.WriteStartElement("Lookups");
				foreach(Lookup lookup in task.Lookups) 
				{
					xwriter.WriteStartElement("Lookup");
					xwriter.WriteAttributeString("name",lookup.Name);				
					// WriteString escapes markup characters in the query text.
					xwriter.WriteString(lookup.Query);
					xwriter.WriteEndElement();
				}
				xwriter.WriteEndElement();
			}
		}

		private static void WriteConnections(XmlTextWriter xwriter, Connections connections) 
		{			
			xwriter.WriteStartElement("Connections");
			if (connections!=null) 
			{				
				foreach(Connection conn in connections) 
				{		
					xwriter.WriteStartElement("Connection");
					WriteProperties(xwriter, conn.Properties);					
					xwriter.WriteEndElement();
				}
			}
			xwriter.WriteEndElement();
		}

		/// <summary>
		/// Always emits a Properties element, left empty when the collection is null. A property
		/// with a null value is written as an empty element; any other value is written as its
		/// ToString text.
		/// </summary>
		private static void WriteProperties(XmlTextWriter xwriter, Properties properties) 
		{			
			xwriter.WriteStartElement("Properties");
			if (properties!=null)  
			{
				foreach(Property prop in properties) 
				{					
					xwriter.WriteStartElement("Property");			
					xwriter.WriteAttributeString("name",prop.Name);
					if(prop.Value!=null)
						xwriter.WriteString(prop.Value.ToString());
					else
						xwriter.WriteString("");
					xwriter.WriteEndElement();
				}
			}
			xwriter.WriteEndElement();
		}
	}
}
