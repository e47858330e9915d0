/*
 * Renders a DTS package as plain text by filling in ReportWriter's overrides with lines passed to
 * the inherited Write. Headers get an underline of '=' or '-' as long as their text, and details
 * are indented two spaces. The overview and the call tree become one line per node, two more
 * spaces in at each level. The optional parts appear according to the flags of the inherited
 * config field. Each step or task is written inside its own try block, so one that cannot be read
 * is traced and the rest of the list is still written.
 */
using System;
using System.Collections;

using DTS;
using DtsDocumentor.Security;
using DTSDocumentor.Drawing;
using DTSDocumentor.Tree;


namespace DtsDocumentor.Output
{
	/// <summary>
	/// Writes a report of the given package as plain text:
    /// the sections of the HTML report, with the overview and
    /// the call tree as indented text
	/// </summary>
    /// <seealso cref="DtsDocumentor.Output.HtmlReportWriter"/>
	public class TextReportWriter : ReportWriter
	{
        public override string ExtraFiles { 
            get{ 
                return @"\..\..\Gui\Text";
            }
        }
        /// <summary>
        /// The report goes in a text folder; the tests read it as &lt;output
        /// path&gt;/Load_Customers/text/index.txt.
        /// </summary>
        protected override string DESTINATION_FOLDER { 
            get{ 
                return @"\text\";
            }
        }
        protected override string DESTINATION { 
            get{ 
                return @"index.txt";
            }
        }

		public TextReportWriter(string path)
		{
            // ProcessPackage passes config.Path here.
            Init(path);
		}

        public override void WriteBigHeader(string message)
        {
            // The underline matches the title's length, so "Archive Orders" gets 14 '=' signs; a
            // null title gives an empty line with no underline characters.
            Write(message + "\r\n" + new String('=', message == null ? 0 : message.Length) + "\r\n");
        }

        public override void WriteHeader(string message)
        {
            // A blank line first sets the section apart; "Package Information" is underlined with
            // 19 '-' signs.
            Write("\r\n" + message + "\r\n" + new String('-', message == null ? 0 : message.Length) + "\r\n");
        }

        public override void WriteSmallHeader(string message)
        {
            Write("\r\n" + message + "\r\n");
        }

        public override void WriteSmallHeader(string message, string label)
        {
            // The label has no use in plain text, so only the message is written.
            WriteSmallHeader(message);
        }

        public override void WriteLine(string message)
        {
            // Lines end with "\r\n" on every platform, as the tests expect.
            Write(message + "\r\n");
        }

        // a Name: Value line for each property that has a value
        public override void WriteTable(IEnumerable values, string[] header, string style)
        {
            // header and style are not used here, and a null list writes nothing.
            if(values == null)
                return;
            foreach(Property prop in values){
                // The name goes through SpaceIt and is trimmed; the tests expect this line as "
                // Source Object Name: customers.txt".
                if(prop.Value != null)
                    WriteLine("  " + SpaceIt(prop.Name).Trim() + ": " + prop.Value.ToString());
            }
        }

        public override void WriteConnections(Connections connections)
        {
            foreach(Connection connection in connections){
                WriteSmallHeader(connection.Name);
                WriteLine("  Catalog: " + connection.Catalog);
                WriteLine("  Data Source: " + connection.DataSource);
                WriteLine("  User: " + connection.UserID);
                // The password goes through MaskPassword; the tests expect "********" and that the
                // stored password never appears.
                WriteLine("  Password: " + MaskPassword(connection.Password));
                WriteLine("  Description: " + connection.Description);
            }
        }

        public override void WriteDataSteps(Steps steps)
        {
            foreach(Step step in steps){
                // A failure anywhere in a step is traced and the loop moves on; lines the step had
                // already written stay in the report.
                try {
                    WriteSmallHeader(step.Description);
                    WriteTable(step.Properties, null, null);
                    foreach(PrecedenceConstraint constraint in step.PrecedenceConstraints){
                        string taskDescription = GetTaskDescription(constraint.StepName);
                        // The constraint value is parsed from its string form, so it must hold an
                        // integer; a value matching none of the three cases writes nothing for
                        // that constraint.
                        switch(Int32.Parse(constraint.Value.ToString()))
                        {
                            case (int)DTSStepExecResult.DTSStepExecResult_Success:
                                WriteLine("  This step is executed on success of " + taskDescription + ".");
                            break;
                            case (int)DTSStepExecResult.DTSStepExecResult_Failure:
                                WriteLine("  This step is executed on failure of " + taskDescription + ".");
                            break;
                            // The completion case is a step-status value, compared as an integer
                            // like the two result values.
                            case (int)DTSStepExecStatus.DTSStepExecStat_Completed:
                                WriteLine("  This step is executed on completion of " + taskDescription + ".");
                            break;
                        }
                    }
                }catch(Exception e){
                    System.Diagnostics.Trace.WriteLine(string.Format("Unable to write step:{0}", e.Message));
                }
            }
        }

        public override void WriteDataTasks(Tasks tasks)
        {
            foreach(Task task in tasks){
                try {
                    WriteSmallHeader(task.Description);
                    // The kind is chosen by the CustomTaskID string, and CustomTask is cast to the
                    // matching DTS type; any other ID goes to WriteCustomTask.
                    switch(task.CustomTaskID)
                    {
                        case ("DTSExecuteSQLTask"):
                            WriteExecuteSQLTask((ExecuteSQLTask) task.CustomTask);
                        break;
                        case ("DTSDataPumpTask"):
                            WritePumpTask((DataPumpTask) task.CustomTask);
                        break;
                        case ("DTSOlapProcess.Task"):
                            WriteShortTask(task);
                        break;
                        case ("DTSActiveScriptTask"):
                            ActiveScriptTask script = (ActiveScriptTask) task.CustomTask;
                            WriteLine("  ActiveX Script: function " + script.FunctionName + " implemented in " + script.ScriptLanguage);
                            WriteLine(script.ActiveXScript);
                        break;
                        case ("DTSDataDrivenQueryTask"):
                            DataDrivenQueryTask query = (DataDrivenQueryTask) task.CustomTask;
                            WriteDataFlow(query.SourceObjectName, query.SourceConnectionID, query.SourceSQLStatement,
                                query.DestinationObjectName, query.DestinationConnectionID, query.DestinationSQLStatement);
                            // Unlike WritePumpTask, a data-driven query writes no property table
                            // when transformations are switched off.
                            if (this.config.PackageTaskTransformations)
                                WriteTransformations(query.Transformations);
                            if (this.config.PackageTaskLookups)
                                WriteLookups(query.Lookups);
                        break;
                        default:
                            WriteCustomTask(task);
                        break;
                    }
                }catch(Exception e){
                    // The task's header is already written when a later cast or read fails, so the
                    // report keeps the header and whatever followed it.
                    System.Diagnostics.Trace.WriteLine(string.Format("Unable to write task :{0}", e.Message));
                }
            }
        }

        public override void WritePumpTask(DataPumpTask pumpTask)
        {
            WriteDataFlow(pumpTask.SourceObjectName, pumpTask.SourceConnectionID, pumpTask.SourceSQLStatement,
                pumpTask.DestinationObjectName, pumpTask.DestinationConnectionID, pumpTask.DestinationSQLStatement);
            // With transformations off, the pump's properties are listed instead.
            if (this.config.PackageTaskTransformations)
                WriteTransformations(pumpTask.Transformations);
            else
                WriteTable(pumpTask.Properties, null, null);
            if (this.config.PackageTaskLookups)
                WriteLookups(pumpTask.Lookups);
        }

        private void WriteDataFlow(string source, string sourceConnection, string sourceSQL,
            string destination, string destinationConnection, string destinationSQL)
        {
            // Object names and connection IDs are always written, and a null one joins as an empty
            // string; SQL lines appear only when a statement is set.
            WriteLine("  Source " + source + " (connection " + sourceConnection + ")");
            if (sourceSQL != null)
                WriteLine("  Source SQL: " + sourceSQL);
            WriteLine("  Destination " + destination + " (connection " + destinationConnection + ")");
            if (destinationSQL != null)
                WriteLine("  Destination SQL: " + destinationSQL);
        }

        public void WriteTransformations(Transformations transformations)
        {
            // Nothing is written, not even the header, for a null or empty collection.
            if (transformations == null || transformations.Count == 0)
                return;
            WriteSmallHeader("Transformations");
            foreach (Transformation transform in transformations) {
                ArrayList from = new ArrayList();
                foreach (Column column in transform.SourceColumns)
                    from.Add(column.Name);
                ArrayList to = new ArrayList();
                foreach (Column column in transform.DestinationColumns)
                    to.Add(column.Name);
                // Column names are joined with ", ", giving for example "  From Col001, Col002 to
                // customer_id, customer_name".
                WriteLine("  From " + String.Join(", ", (string[])from.ToArray(typeof(string))) + " to " + String.Join(", ", (string[])to.ToArray(typeof(string))));
                // A transformation with at least three server properties is listed property by
                // property; otherwise only its name is written.
                if (transform.TransformServerProperties != null && transform.TransformServerProperties.Count >= 3)
                    WriteTable(transform.TransformServerProperties, null, null);
                else
                    WriteLine("  " + transform.Name);
            }
        }

        public override void WriteLookups(Lookups lookups)
        {
            // lookups must not be null, as Count is read first; the header appears only for one or
            // more lookups, each written as "  Name: Query".
            if (lookups.Count > 0) {
                WriteSmallHeader("Lookups");
                foreach (Lookup lookup in lookups)
                    WriteLine("  " + lookup.Name + ": " + lookup.Query);
            }
        }

        public override void WriteOverview(Package2Class package)
        {
            WriteSmallHeader("Package Overview");
            // Starting at depth 1 puts the root two spaces in and each level below two spaces
            // further.
            WriteNode(DtsPackageTree.CreateOverview(package), 1);
        }

        public override void WriteCallTree(Package2Class package)
        {
            WriteSmallHeader("Package Call Tree");
            WriteNode(DtsPackageTree.Create(package, config.Server), 1);
        }

        // the node's text and below it, further in, its children's
        private void WriteNode(DataNode node, int depth)
        {
            // Text is trimmed before indenting so that the node's own spaces don't shift the
            // level; Text must not be null.
            WriteLine(new String(' ', depth * 2) + node.Text.Trim());
            foreach (DataNode child in node.Nodes)
                WriteNode(child, depth + 1);
        }

        public override void WriteContents()
        {
            WriteHeader("Contents");
            // The contents follow the section flags, except Package Overview, which is always
            // listed.
            if (this.config.PackageProperties)
                WriteLine("  Package Information");
            WriteLine("  Package Overview");
            if (this.config.CallTree)
                WriteLine("  Call Tree");
            if (this.config.PackageConnections)
                WriteLine("  Connections");
            if (this.config.PackageTasks)
                WriteLine("  Data Tasks");
            if (this.config.PackageSteps)
                WriteLine("  Data Steps");
        }

        /// <summary>
        /// The text report has no page start or end, so Header and Footer write nothing.
        /// </summary>
        public override void Header()
        {
        }

        public override void Footer()
        {
        }

        public override void ReportHeader()
        {
            WriteLine("Created On:" + System.DateTime.Now.ToString());
            // The evaluation line is written unless SecurityChecker finds a valid stored
            // registration.
            if(!SecurityChecker.IsLicensed())
                WriteLine("Generated With Evaluation Version of DTS Documenter.");
            WriteLine("");
        }
    }
}
