// Stand-in for the DTS runtime (SQL Server 2000's DTS Package Object Library): the objects of a
// package, read from the XML that DtsDocumentor.Xml.PackageSerializer writes. Each typed member
// reads the property of its own name; collections enumerate with foreach and index from 1.
using System;
using System.Collections;
using System.Xml;

namespace DTS
{
	public enum DTSStepExecResult
	{
		DTSStepExecResult_Success = 0,
		DTSStepExecResult_Failure = 1
	}

	public enum DTSStepExecStatus
	{
		/// <summary>
		/// Only the completed status is defined here. DTS's DTSStepExecStatus also has the waiting,
		/// in-progress and inactive states (1 to 3).
		/// </summary>
		DTSStepExecStat_Completed = 4
	}

	public interface IDTSStdObject
	{
	}

	public interface Property
	{
		string Name { get; }
		object Value { get; set; }
	}

	internal class PackageProperty : Property
	{
		private string name;
		private object propertyValue;

		internal PackageProperty(string name, object propertyValue)
		{
			this.name = name;
			this.propertyValue = propertyValue;
		}
		public string Name { get { return name; } }
		public object Value { get { return propertyValue; } set { propertyValue = value; } }
	}

	public class DtsCollection<T> : IEnumerable
	{
		private ArrayList items = new ArrayList();

		public int Count { get { return items.Count; } }
		public T Item(int index) { return (T)items[index - 1]; }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		internal void Add(T item) { items.Add(item); }

		// one object for each element named item inside the child list of parent
		internal void Read(XmlElement parent, string list, string item, Converter<XmlElement, T> create)
		{
			XmlElement listElement = Child(parent, list);
			if(listElement == null) return;
			foreach(XmlNode node in listElement.ChildNodes)
			{
				if(node is XmlElement && node.LocalName == item) Add(create((XmlElement)node));
			}
		}

		internal static XmlElement Child(XmlElement parent, string name)
		{
			foreach(XmlNode node in parent.ChildNodes)
			{
				if(node is XmlElement && node.LocalName == name) return (XmlElement)node;
			}
			return null;
		}
	}

	public class Properties : DtsCollection<Property>
	{
		internal Properties(XmlElement owner, string list)
		{
			// Every Value here is the element's inner text, a string, whatever the property's
			// type. DTS instead gives each property its typed value, such as a number or a
			// boolean.
			Read(owner, list, "Property", e => new PackageProperty(e.GetAttribute("name"), e.InnerText));
		}

		internal Property Find(string name)
		{
			foreach(Property prop in this)
			{
				if(prop.Name == name) return prop;
			}
			return null;
		}
	}

	public abstract class StdObject : IDTSStdObject
	{
		internal Properties properties;

		internal StdObject(XmlElement element)
		{
			properties = new Properties(element, "Properties");
		}
		internal StdObject(Properties properties)
		{
			this.properties = properties;
		}
		public Properties Properties { get { return properties; } }

		internal string Text(string name)
		{
			Property prop = properties.Find(name);
			return prop == null || prop.Value == null ? null : prop.Value.ToString();
		}
	}

	public class Connections : DtsCollection<Connection>
	{
		internal Connections(XmlElement package) { Read(package, "Connections", "Connection", e => new Connection(e)); }
	}

	public class Connection : StdObject
	{
		internal Connection(XmlElement element) : base(element) { }
		public string Name { get { return Text("Name"); } }
		public string Description { get { return Text("Description"); } }
		public string ProviderID { get { return Text("ProviderID"); } }
		public string DataSource { get { return Text("DataSource"); } }
		public string Catalog { get { return Text("Catalog"); } }
		public string UserID { get { return Text("UserID"); } }
		public string Password { get { return Text("Password"); } }
	}

	public class Steps : DtsCollection<Step>
	{
		internal Steps(XmlElement package) { Read(package, "Steps", "Step", e => new Step(e)); }
	}

	public class Step : StdObject
	{
		private PrecedenceConstraints constraints;

		internal Step(XmlElement element) : base(element)
		{
			constraints = new PrecedenceConstraints(element);
		}
		public string Name { get { return Text("Name"); } }
		public string Description { get { return Text("Description"); } }
		public string TaskName { get { return Text("TaskName"); } }
		public PrecedenceConstraints PrecedenceConstraints { get { return constraints; } }
	}

	public class PrecedenceConstraints : DtsCollection<PrecedenceConstraint>
	{
		internal PrecedenceConstraints(XmlElement step) { Read(step, "PrecedenceConstraints", "PrecedenceConstraint", e => new PrecedenceConstraint(e)); }
	}

	public class PrecedenceConstraint : StdObject
	{
		internal PrecedenceConstraint(XmlElement element) : base(element) { }
		public string StepName { get { return Text("StepName"); } }
		/// <summary>
		/// Here Value is the stored text. In DTS it is a number holding a DTSStepExecResult or
		/// DTSStepExecStatus value, so comparing it with those enum members gives a different
		/// result here.
		/// </summary>
		public object Value { get { return Text("Value"); } }
	}

	public class Tasks : DtsCollection<Task>
	{
		internal Tasks(XmlElement package) { Read(package, "Tasks", "Task", e => new Task(e)); }
	}

	public class Task : StdObject
	{
		private CustomTask customTask;

		internal Task(XmlElement element) : base(element)
		{
			switch(CustomTaskID)
			{
				case "DTSExecuteSQLTask":
					customTask = new ExecuteSQLTask(Properties);
					break;
				case "DTSDataPumpTask":
					customTask = new DataPumpTask(Properties, element);
					break;
				case "DTSDataDrivenQueryTask":
					customTask = new DataDrivenQueryTask(Properties, element);
					break;
				case "DTSActiveScriptTask":
					customTask = new ActiveScriptTask(Properties);
					break;
				case "DTSExecutePackageTask":
					customTask = new ExecutePackageTask(Properties);
					break;
				default:
					customTask = new CustomTask(Properties);
					break;
			}
		}
		public string Name { get { return Text("Name"); } }
		public string CustomTaskID { get { return Text("CustomTaskID"); } }
		public CustomTask CustomTask { get { return customTask; } }
		public string Description
		{
			get { return Text("Description"); }
			set
			{
				Property prop = Properties.Find("Description");
				if(prop == null) Properties.Add(new PackageProperty("Description", value));
				else prop.Value = value;
			}
		}
	}

	// the typed object of a task; it lists the task's own properties
	public class CustomTask : StdObject
	{
		internal CustomTask(Properties properties) : base(properties) { }
	}

	public class ExecuteSQLTask : CustomTask
	{
		internal ExecuteSQLTask(Properties properties) : base(properties) { }
	}

	public class ActiveScriptTask : CustomTask
	{
		internal ActiveScriptTask(Properties properties) : base(properties) { }
		public string Description { get { return Text("Description"); } }
		public string FunctionName { get { return Text("FunctionName"); } }
		public string ScriptLanguage { get { return Text("ScriptLanguage"); } }
		public string ActiveXScript { get { return Text("ActiveXScript"); } }
	}

	public class ExecutePackageTask : CustomTask
	{
		internal ExecutePackageTask(Properties properties) : base(properties) { }
		public string PackageName { get { return Text("PackageName"); } }
		public string VersionID { get { return Text("VersionID"); } }
		public string ServerName { get { return Text("ServerName"); } }
		public string ServerUserName { get { return Text("ServerUserName"); } }
		public string ServerPassword { get { return Text("ServerPassword"); } }
		public bool UseTrustedConnection { get { return String.Equals(Text("UseTrustedConnection"), "True", StringComparison.OrdinalIgnoreCase); } }
	}

	public class DataPumpTask : CustomTask
	{
		private Transformations transformations;
		private Lookups lookups;

		internal DataPumpTask(Properties properties, XmlElement task) : base(properties)
		{
			transformations = new Transformations(task);
			lookups = new Lookups(task);
		}
		public string SourceObjectName { get { return Text("SourceObjectName"); } }
		public string DestinationObjectName { get { return Text("DestinationObjectName"); } }
		public string SourceConnectionID { get { return Text("SourceConnectionID"); } }
		public string DestinationConnectionID { get { return Text("DestinationConnectionID"); } }
		public string SourceSQLStatement { get { return Text("SourceSQLStatement"); } }
		public string DestinationSQLStatement { get { return Text("DestinationSQLStatement"); } }
		public Transformations Transformations { get { return transformations; } }
		public Lookups Lookups { get { return lookups; } }
	}

	// a data driven query has the members of a pump task, read the same way
	public class DataDrivenQueryTask : DataPumpTask
	{
		internal DataDrivenQueryTask(Properties properties, XmlElement task) : base(properties, task) { }
	}

	public class Transformations : DtsCollection<Transformation>
	{
		internal Transformations(XmlElement task) { Read(task, "Transformations", "Transformation", e => new Transformation(e)); }
	}

	public class Transformation
	{
		private string name;
		private Columns sourceColumns;
		private Columns destinationColumns;
		private Properties serverProperties;

		internal Transformation(XmlElement element)
		{
			name = element.GetAttribute("name");
			sourceColumns = new Columns(element, "Source");
			destinationColumns = new Columns(element, "Destination");
			serverProperties = new Properties(element, "TransformServerProperties");
		}
		public string Name { get { return name; } }
		public Columns SourceColumns { get { return sourceColumns; } }
		public Columns DestinationColumns { get { return destinationColumns; } }
		public Properties TransformServerProperties { get { return serverProperties; } }
	}

	public class Columns : DtsCollection<Column>
	{
		internal Columns(XmlElement transformation, string list) { Read(transformation, list, "Column", e => new Column(e.InnerText)); }
	}

	public class Column
	{
		private string name;

		internal Column(string name) { this.name = name; }
		public string Name { get { return name; } }
	}

	public class Lookups : DtsCollection<Lookup>
	{
		internal Lookups(XmlElement task) { Read(task, "Lookups", "Lookup", e => new Lookup(e.GetAttribute("name"), e.InnerText)); }
	}

	public class Lookup
	{
		private string name;
		private string query;

		internal Lookup(string name, string query)
		{
			this.name = name;
			this.query = query;
		}
		public string Name { get { return name; } }
		public string Query { get { return query; } }
	}
}
