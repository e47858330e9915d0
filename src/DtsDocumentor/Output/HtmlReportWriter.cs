/*
 * Renders a DTS package as an HTML page by turning each report element into markup and passing it
 * to the base class's Write, which appends to index.html. The base WritePackage sets the call
 * order: it opens the output folder, then calls Header, ReportHeader, the big and small headers,
 * WriteContents, the optional sections chosen by the configuration, and Footer last. WriteHeader
 * and WriteSmallHeader write an anchor id for each section, and the contents table, the step and
 * task link lists, and the connection links point at those ids. Image markup comes from
 * FormatImage, and the overview and call-tree pictures are saved into the images subfolder of the
 * package output folder. Text taken from the package passes through HtmlEncode before it is
 * written.
 */
using System;
using System.Collections;

using DTS;
using DtsDocumentor.Model;
using DtsDocumentor.Config;
using DtsDocumentor.Security;
using DTSDocumentor.Tree;


namespace DtsDocumentor.Output
{
	/// <summary>
	/// Summary description for HtmlReportWriter.
	/// Writes a report of the given package in HTML format
    /// Including images and other content
    /// 
    /// The process is to treat, the output as though it was a text file
    /// write lines of text and when necessary other formatted content 
    /// eg images
	/// </summary>
    /// <seealso cref="DtsDocumentor.Output.ReportWriter.Write(string)"/>
	public class HtmlReportWriter : ReportWriter
	{
        public override string ExtraFiles { 
            get{ 
                return @"\..\..\Gui\Html";
            }
        }
        /// <summary>
        /// FilePackagePath is filePath + "\" + the package name with spaces changed to underscores
        /// + this value. For example, path "C:\out" and package "My Pkg" give
        /// "C:\out\My_Pkg\html\".
        /// </summary>
        protected override string DESTINATION_FOLDER { 
            get{ 
                return @"\html\";
            }
        }
        /// <summary>
        /// FileName is FilePackagePath + this value, so the example above writes to
        /// C:\out\My_Pkg\html\index.html.
        /// </summary>
        protected override string DESTINATION { 
            get{ 
                return @"index.html";
            }
        }


		public HtmlReportWriter(string path)
		{
            // Only the root path is stored here. The package folder is known only after
            // WritePackage sets packageName, and the base constructor has already loaded config.
            Init(path);
		}


        /// <summary>
        /// WriteBigHeader
        /// write a document big header
        /// </summary>
        /// <param name="message"></param>
        public override void WriteBigHeader(string message)
        {
            // The level-one header gets no anchor, so nothing can link to it.
            Write("<h1>"+HtmlEncode(message)+"</h1>\r\n");
        }


        /// <summary>
        /// WriteHeader
        /// write a document header
        /// </summary>
        /// <param name="message"></param>
        public override void WriteHeader(string message)
        {
            // The anchor id is the encoded header text. WriteContents links such as '#Connections'
            // and '#Data Tasks' depend on WritePackage passing exactly those titles here.
            Write("<a id='"+HtmlEncode(message)+"'/>");
            Write("<h2>"+HtmlEncode(message)+"</h2>\r\n");
        }

        public override void WriteSmallHeader(string message)
        {
            // The one-argument form uses the message as its own anchor id. It is used for
            // "Workflow requirements:", "Transformations", "Lookups" and the package description.
            Write("<a id='"+HtmlEncode(message)+"'/>");
            Write("<h3>"+HtmlEncode(message)+"</h3>\r\n");
        }

        /// <summary>
        /// WriteSmallHeader
        /// write a document small header - appears in the index
        /// </summary>
        /// <param name="message"></param>
        /// <param name="label"></param>
        public override void WriteSmallHeader(string message, string label)
        {
            // The anchor id and the visible text are separate. Steps and tasks pass their Name as
            // the label and their Description as the text, so the '#'+Name links in the list
            // tables land on this header. WriteCallTree passes "Call Tree" as the label, which
            // matches the '#Call Tree' link in WriteContents.
            Write("<a id='"+HtmlEncode(label)+"'/>");
            Write("<h3>"+HtmlEncode(message)+"</h3>\r\n");
        }

        /// <summary>
        /// WriteTinyHeader
        /// write a document tiny header - doesn't appear in the index
        /// </summary>
        /// <param name="message"></param>
        public  void WriteTinyHeader(string message)
        {
            // This method writes no anchor and is not an override. WritePumpTask uses it for the
            // source SQL, which is encoded here.
            Write("<h4>"+HtmlEncode(message)+"</h4>\r\n");
        }

        /// <summary>
        /// WriteLine
        /// write a string and break line
        /// </summary>
        /// <param name="message"></param>
        public override void WriteLine(string message)
        {
            // The message is written without encoding, so callers must encode any package text
            // first. The clear='all' break ends the float of left-aligned images.
            Write(message +"<br clear='all'/>\r\n");
        }
        /// <summary>
        /// Write
        /// write a table with 2 columns given the values and the headers
        /// </summary>
        /// <param name="values"></param>
        /// <param name="header"></param>
        public override void WriteTable(System.Collections.IEnumerable values, string[] header, string style)
        {
            // A null style falls back to the "list" class. The transformation tables pass
            // "innerlist" for the nested table.
            if(style==null)
                style="list";
            // A null collection writes nothing, not even the header row. Otherwise header must
            // hold at least two entries, one for each column.
            if(values!=null)
            {
                Write("<div width='640px'>");
                Write("<table class='"+style+"' CellSpacing='0'>\r\n");
                Write("<tr>");
                Write("<th width='150px;'>"+HtmlEncode(header[0])+"</th>");
                Write("<th>"+HtmlEncode(header[1])+"</th>");
                Write("</tr>\r\n");
                IEnumerator e = values.GetEnumerator();
                while(e.MoveNext())
                {
                    // Every item is cast to DTS.Property. For this reason WriteShortTask builds
                    // its list from PropertyClass objects.
                    Property prop = (DTS.Property)e.Current;

                    // A property whose value is null gets no row at all.
                    if(prop.Value!=null){
                        Write("<tr>");
                        // hack to use image for public property
                        Write("<td class='label' width='150px;'> "+ this.FormatImage("publicproperty")+HtmlEncode(SpaceIt(prop.Name))+"</td>");
                        // A value that spans several lines goes inside a pre block so its line
                        // breaks stay visible. A single-line value goes into a plain cell.
                        if (prop.Value.ToString().IndexOf("\n") >=0)
                            // We just want a newline
                            Write("<td><pre class='code'>"+HtmlEncode(prop.Value.ToString())+"</pre></td>");
                        else
                            Write("<td>"+HtmlEncode(prop.Value.ToString())+"</td>");
                        Write("</tr>\r\n");
                    }
                }
                Write("</table>\r\n");
                Write("</div>");
            }
        }
        #region write collections
        public override void WriteConnections(Connections connections)
        {
            Write("<div width='640px'>");
            Write("\r\n<table class='list' CellSpacing='0'>\r\n");
            Write("<tr>");
            Write("<th>Name</th>");
            Write("<th>Catalog</th>");
            Write("<th>Data Source</th>");
            Write("<th>User</th>");
            Write("<th>Password</th>");
            Write("<th>Description</th>");
            Write("</tr>\r\n");
            // Each connection has its own try block. A property that fails to read is traced, and
            // the loop moves on to the next connection.
            foreach(Connection connection in connections){
                try {
                    Write("<tr>");
                    Write("<td class='label'> "+this.FormatImage("connection")+HtmlEncode(connection.Name)+"</td>");
                    Write("<td>"+HtmlEncode(connection.Catalog)+"</td>");
                    Write("<td>"+HtmlEncode(connection.DataSource)+"</td>");
                    Write("<td>"+HtmlEncode(connection.UserID)+"</td>");
                    // MaskPassword returns null or empty unchanged and returns eight asterisks for
                    // anything else, so the report shows only whether a password is set.
                    // HtmlEncode turns null into an empty cell.
                    Write("<td>"+HtmlEncode(MaskPassword(connection.Password))+"</td>");
                    Write("<td>"+HtmlEncode(connection.Description)+"</td>");
                    Write("</tr>\r\n");
                }catch(Exception e){
                    System.Diagnostics.Trace.WriteLine(string.Format("Unable to write connection:{0}", e.Message));
                }
            }
            Write("\r\n</table>\r\n");
            Write("</div>");
        }
        public override void WriteDataSteps(Steps steps)
        {
            // Steps are written in two passes. The first is a table of links, and the second
            // writes the detail sections whose anchors those links target.
            Write("\r\n<table class='list' CellSpacing='0'>\r\n");
            Write("<tr>");
            Write("<th>Step Description</th>");
            Write("</tr>\r\n");
            foreach (Step step in steps){
                Write("<tr>");
                // The href uses the encoded step Name, which matches the id that
                // WriteSmallHeader(step.Description, step.Name) writes below.
                Write("<td> "+this.FormatImage("step")+" <a href='#"+HtmlEncode(step.Name)+"'>"+HtmlEncode(step.Description)+"</a></td>");
                Write("</tr>\r\n");
            }
            Write("</table>\r\n");



            foreach (Step step in steps){

                // Each step's details are guarded separately, so a failing step is traced and the
                // remaining steps are still written.
                try {
                    this.WriteSmallHeader(step.Description,step.Name);
                    WriteTable(step.Properties,new String[] {"Name","Value"},null);

                    if (step.PrecedenceConstraints.Count > 0) {
                        this.WriteSmallHeader("Workflow requirements:");
                        Write("<ul>");
                        // DTS collections are indexed from 1, so the loop runs from 1 to Count
                        // inclusive.
                        for (int i = 1; i <= step.PrecedenceConstraints.Count; i++) {
                            // The constraint value is parsed as an integer and compared with the
                            // enum values. A value that matches no case writes no list item.
                            switch(Int32.Parse(step.PrecedenceConstraints.Item(i).Value.ToString()))
                            {
                                case (int)DTSStepExecResult.DTSStepExecResult_Success:
                                    // GetTaskDescription finds the step with this name and returns
                                    // its task's description. It falls back to the task name, or
                                    // to the step name itself when no step matches.
                                    Write(String.Format("<li>This step is executed on success of {0}.</li>", HtmlEncode(this.GetTaskDescription(step.PrecedenceConstraints.Item(i).StepName))));                            
                                break;
                                case (int)DTSStepExecResult.DTSStepExecResult_Failure:
                                    Write(String.Format("<li>This step is executed on failure of {0}.</li>", HtmlEncode(this.GetTaskDescription(step.PrecedenceConstraints.Item(i).StepName))));
                                break;
                                case (int)DTSStepExecStatus.DTSStepExecStat_Completed:
                                    Write(String.Format("<li>This step is executed on completion of {0}.</li>", HtmlEncode(this.GetTaskDescription(step.PrecedenceConstraints.Item(i).StepName))));
                                break;
                            }
                        }
                        Write("</ul>");
                    }
                }catch(Exception e){
                    System.Diagnostics.Trace.WriteLine(string.Format("Unable to write step:{0}", e.Message));
                }
            }
        }
        public override void WriteDataTasks(Tasks tasks)
        {


            // Tasks use the same two-pass layout as steps: a link table first, then one anchored
            // section per task.
            Write("\r\n<table class='list' CellSpacing='0'>\r\n");
            Write("<tr>");
            Write("<th>Task Description</th>");
            Write("</tr>\r\n");
            foreach (Task task in tasks){
                Write("<tr>");
                // The href uses the encoded task Name, which matches the label given to
                // WriteSmallHeader in the second pass.
                Write("<td> "+this.FormatImage("task")+" <a href='#"+HtmlEncode(task.Name)+"'>"+HtmlEncode(task.Description)+"</a></td>");
                Write("</tr>\r\n");
            }
            Write("</table>\r\n");



            foreach (Task task in tasks){
                try {
                    this.WriteSmallHeader(task.Description,task.Name);
                    // CustomTaskID picks the renderer. Execute SQL tasks get a property table,
                    // pump and data-driven query tasks get source and destination tables, OLAP and
                    // script tasks get their own layouts, and unknown tasks go to WriteCustomTask.
                    // WriteCustomTask falls back to the task's own properties, or to
                    // WriteShortTask after a COM error.
                    switch(task.CustomTaskID)
                    {
                        case ("DTSExecuteSQLTask"):
                            WriteExecuteSQLTask((ExecuteSQLTask) task.CustomTask);
                        break;
                        case ("DTSDataPumpTask"):
                            WritePumpTask((DataPumpTask) task.CustomTask);
                        break;
                        case ("DTSOlapProcess.Task"):
                            WriteOLAPTask(task);
                        break;
                        case ("DTSActiveScriptTask"):
                            WriteActiveScriptTask((ActiveScriptTask) task.CustomTask);
                        break;
                        case ("DTSDataDrivenQueryTask"):
                            WriteDataDrivenQueryTask((DataDrivenQueryTask)task.CustomTask);
                        break;
                        default:
                            WriteCustomTask(task);
                        break;
                    }   



                }catch(Exception e){
                    // An exception from one task is traced, and the loop continues with the next
                    // task.
                    System.Diagnostics.Trace.WriteLine(string.Format("Unable to write task :{0}", e.Message));
                }
            }
        }
        #endregion
        /// <summary>
        /// WriteOverview
        /// write an overview with the package name and the overview image
        /// </summary>
        /// <param name="package"></param>
        public override void WriteOverview(Package2Class package)
        {
            try{
                string relativePath="images\\OverviewDoc.gif";
                // The image is saved under the images subfolder of the package output folder. The
                // page sits in that same folder, so the relative src below points at the file just
                // written.
                string path = this.FilePackagePath+relativePath;
                DtsPackageTree.SaveOverview(path,package);

                WriteSmallHeader("Package Overview","Package Overview");
                Write("\r\n<table class='list' CellSpacing='0'>\r\n");
                Write("<tr><th>");
                // The header shows the package Name when Description is null, and otherwise the
                // Description followed by " Overview".
                Write(HtmlEncode(package.Description==null ?package.Name :package.Description+" Overview"));
                Write("</th></tr>\r\n");
                Write("<tr>");
                Write("<td> <img src='"+relativePath+"' border='0' /></td>");
                Write("</tr>\r\n");
                Write("</table>\r\n");
            }catch(Exception e){
                System.Diagnostics.Trace.WriteLine(string.Format("Unable to write package overview:{0}", e.Message));
            }
        }

        /// <summary>
        /// Writecalltree
        /// write a call tree for a package
        /// </summary>
        /// <param name="package"></param>
        public override void WriteCallTree(Package2Class package)
        {
            // Unlike WriteOverview, which only traces failures, this method wraps and rethrows
            // them. That stops WritePackage, whose finally block still closes the stream.
            try{
                string relativePath="images\\CallTreeDoc.gif";
                string path = this.FilePackagePath+relativePath;
                // The configured server is passed to SaveTree together with the package.
                DtsPackageTree.SaveTree(path,package,config.Server);

                WriteSmallHeader("Package Call Tree","Call Tree");
                Write("\r\n<table class='list' CellSpacing='0'>\r\n");
                Write("<tr>");
                Write("<th>"+HtmlEncode(package.Description)+" Call Tree</th>");
                Write("</tr>\r\n");
                Write("<tr>");
                Write("<td > <img src='"+relativePath+"' border='0' /></td>");
                Write("</tr>\r\n");
                Write("</table>\r\n");
            }catch(Exception ex ) {
                throw new Exception("Unable to generate call tree ",ex);
            }
        }
        //
        // Pump task is Write specifically here to produce the talbe
        // of the data flow to and from.
        // That is not available from the generic task.CustomTask mechanism
        //
        public override void WritePumpTask(DataPumpTask pumpTask)
        {
            // The source SQL header is written only when the statement is not null. The same SQL
            // also appears in the table below.
            if(pumpTask.SourceSQLStatement !=null)
                this.WriteTinyHeader("Source SQL: " +pumpTask.SourceSQLStatement);
            Write("\r\n<table class='list' CellSpacing='0'>\r\n");
            Write("<tr>");
            Write("<th >Source "+HtmlEncode(pumpTask.SourceObjectName) +"\r\n</th>");
            Write("<th >Destination "+HtmlEncode(pumpTask.DestinationObjectName) +" \r\n</th>");
            Write("</tr>\r\n");
            Write("<tr>");
            // The connection IDs link to the Connections section anchor, not to a particular
            // connection.
            Write("<td ><a href='#Connections'>Connection: "+pumpTask.SourceConnectionID +"</a>\r\n</td>");
            Write("<td ><a href ='#Connections'>Connection:  "+pumpTask.DestinationConnectionID+"</a> \r\n</td>");
            Write("</tr>\r\n");
            Write("<tr>");
            Write("<td ><pre class='code'> "+HtmlEncode(pumpTask.SourceSQLStatement) +"</pre>\r\n</td>");
            Write("<td ><pre class='code'> "+HtmlEncode(pumpTask.DestinationSQLStatement) +"</pre>\r\n</td>");
            Write("</tr>\r\n");

            Write("\r\n</table>\r\n");
            // When transformations are enabled they replace the property table. Otherwise the pump
            // task's properties are listed. Lookups are controlled by a separate flag.
            if (this.config.PackageTaskTransformations)
            {
                WriteTransformations(pumpTask.Transformations);
            }else 
                WriteTable(pumpTask.Properties,new String[] {"Name","Value"},null);

            if (this.config.PackageTaskLookups)
                WriteLookups(pumpTask.Lookups);
        }


        private void WriteOLAPTask(DTS.Task task)
        {
            // OLAP tasks show only their name and description, through WriteShortTask.
            this.WriteShortTask(task);
        }

        private void WriteActiveScriptTask(ActiveScriptTask task)
        {
            // A failure while reading the script task is traced and does not stop the report.
            try{
                Write("\r\n<table class='list' CellSpacing='0'>\r\n");
                Write("<tr>");
                Write("<th >ActiveX Script "+HtmlEncode(task.Description) +"\r\n</th>");
                Write("<th >Function "+HtmlEncode(task.FunctionName) +" implemented in "+HtmlEncode(task.ScriptLanguage) +"\r\n</th>");
                Write("</tr>\r\n");
                Write("<tr>");
                Write("<td colspan='2'><pre class='code'>"+HtmlEncode(task.ActiveXScript) +"</pre></td>");
                Write("</tr>\r\n</table>\r\n");
            }catch(Exception e){
                System.Diagnostics.Trace.WriteLine(string.Format("Unable to write Active Script task:{0}", e.Message));
            }
            
        }
        private void WriteDataDrivenQueryTask(DataDrivenQueryTask task)
        {
            Write("\r\n<table class='list' CellSpacing='0'>\r\n");
            Write("<tr>");
            Write("<th >Source "+HtmlEncode(task.SourceObjectName) +"\r\n</th>");
            Write("<th >Destination "+HtmlEncode(task.DestinationObjectName) +" \r\n</th>");
            Write("</tr>\r\n");
            Write("<tr>");
            Write("<td ><a href='#Connections'>Connection: "+task.SourceConnectionID +"</a>\r\n</td>");
            Write("<td ><a href ='#Connections'>Connection:  "+task.DestinationConnectionID+"</a> \r\n</td>");
            Write("</tr>\r\n");
            Write("<tr>");
            Write("<td ><pre class='code'> "+HtmlEncode(task.SourceSQLStatement) +"</pre>\r\n</td>");
            Write("<td ><pre class='code'> "+HtmlEncode(task.DestinationSQLStatement) +"</pre>\r\n</td>");
            Write("</tr>\r\n");

            Write("\r\n</table>\r\n");
            // Unlike WritePumpTask, there is no property-table fallback here, and transformations
            // are written only when at least one exists.
            if (this.config.PackageTaskTransformations){
                if(task.Transformations!=null && task.Transformations.Count >0)
                    WriteTransformations(task.Transformations);
            }
            if (this.config.PackageTaskLookups)
                WriteLookups(task.Lookups);
        }
		public void WriteTransformations(Transformations transformations)
		{
			WriteSmallHeader("Transformations");
			Write("\r\n<table class='list' CellSpacing='0'>\r\n");
			Write("<tr>");
			Write("<th width='150px;'>From\r\n</th>");
			Write("<th width='150px;'>To</th>");
			Write("<th>Transformation Script</th>"); 
			Write("</tr>\r\n");
			// Each transformation gets one row, with its source columns, its destination columns,
			// and either its server properties or its name.
			foreach (Transformation transform in transformations) { 
				Write("<tr>");
				Write("<td class='label'>"); 
				
				// Every column except the last goes through WriteLine so a break follows it. The
				// last is written plain so the cell does not end with a break. For example, three
				// source columns give two WriteLine calls and one Write.
				for (int i=1;i <= transform.SourceColumns.Count;i++){
					if (i != transform.SourceColumns.Count)
						WriteLine(this.FormatImage("propertyfrom")+HtmlEncode(transform.SourceColumns.Item(i).Name)); 
					else
						Write(this.FormatImage("propertyfrom")+HtmlEncode(transform.SourceColumns.Item(i).Name));
				}
				Write("</td>");
				Write("<td class='label' >"); 
				for (int i=1;i <= transform.DestinationColumns.Count;i++){
					if (i != transform.DestinationColumns.Count)
						WriteLine(this.FormatImage("propertyto")+HtmlEncode(transform.DestinationColumns.Item(i).Name)); 
					else
						Write(this.FormatImage("propertyto")+HtmlEncode(transform.DestinationColumns.Item(i).Name));
				} 
					
				Write("</td>"); 
				// With at least three server properties, a nested table using the "innerlist"
				// style is written. Otherwise only the transformation name is shown.
				if (transform.TransformServerProperties != null && transform.TransformServerProperties.Count >= 3) { 
					Write("<td> <pre class='code'>");
					WriteTable(transform.TransformServerProperties,new String[] {"Name","Value"},"innerlist");
					Write("</pre></td>"); 
				}
				else{
					Write("<td class='code' >");
                    Write(HtmlEncode(transform.Name));
					Write("</td>");
				} 
				Write("</tr>");
			} 
			Write("</table>\r\n");
		}
		public override void WriteLookups(Lookups lookups)
		{
			// An empty lookup collection writes nothing, not even the section header.
			if (lookups.Count > 0) {
				this.WriteSmallHeader("Lookups");
				Write("\r\n<table class='list' CellSpacing='0'>\r\n");
				Write("<tr>");
				Write("<th> Name</th>");
                Write("<th> Query</th>");
				Write("</tr>\r\n");
                foreach (Lookup lookup in lookups) { 
					Write("<tr>");
					Write("<td class='label'>"+HtmlEncode(lookup.Name)); 
                    Write("</td>");
					Write("<td class='label'>"+HtmlEncode(lookup.Query)); 
					Write("</td>");
					Write("</tr>\r\n");
				} 
				Write("</table>\r\n");
			} 
		}
        /// <summary>
        /// Each row follows the same configuration flag that WritePackage checks for its section,
        /// and each href must equal the anchor id of that section. The overview row has no
        /// condition because WritePackage always calls WriteOverview.
        /// </summary>
        public override void WriteContents()
        {
            WriteHeader("Contents");
            Write("<div width='640px'>");
            Write("\r\n<table class='list' CellSpacing='0'>\r\n");
            if (this.config.PackageProperties){
                Write("<tr>");
                Write("<td class='label' width='50px'>"+this.FormatImage("dts")+"</td><td> <a href='#Package Information'>Package Information</a></td>");
                Write("</tr>\r\n");
            }
            Write("<tr>");
            Write("<td class='label' width='50px'>"+this.FormatImage("overview")+"</td><td> <a href='#Package Overview'>Package Overview</a></td>");
            Write("</tr>\r\n");
            if(this.config.CallTree){
                Write("<tr>");
                Write("<td class='label' width='50px'>"+this.FormatImage("calltree")+"</td><td> <a href='#Call Tree'>Call Tree</a></td>");
                Write("</tr>\r\n");
            }
            if (this.config.PackageConnections){
                Write("<tr>");
                Write("<td class='label' width='50px'>"+this.FormatImage("connection")+"</td><td> <a href='#Connections'>Connections</a></td>");
                Write("</tr>\r\n");
            }
            if (this.config.PackageTasks){
                Write("<tr>");
                Write("<td class='label' width='50px'>"+this.FormatImage("task")+"</td><td> <a href='#Data Tasks'>Data Tasks</a></td>");
                Write("</tr>\r\n");
            }
            if (this.config.PackageSteps){
                Write("<tr>");
                Write("<td class='label' width='50px'>"+this.FormatImage("step")+"</td><td> <a href='#Data Steps'>Data Steps</a></td>");
                Write("</tr>\r\n");
            }
            Write("\r\n</table>\r\n");
            Write("</div>");
        }

        public override void Header()
        {
            // Header opens the html, body and outer div elements, and Footer closes them.
            // WritePackage calls Header first and Footer last.
            Write("<html>");
            Write("<head>\r\n<LINK REL='STYLESHEET' TYPE='text/css' HREF='style.css' title='Style' /></head>");
            Write("<body>");
            Write("<div width='100%'>");
        }
        public override void Footer()
        {
            Write("</div>");
            Write("</body>");
            Write("</html>");
        }
        public override void ReportHeader()
        {
            Write("");
            Write("<div align='left' id='header' class='head'>");
            Write("<table CLASS='head' CELLSPACING='0'>");
            Write("<tr>");
            Write("<td class='greenhead'>");
            Write("<a href='http://www.dtsdocumenter.example/dts/'>"+this.FormatImage("toparrow")+"</a>");
            Write("</td>");
            // The timestamp is the local time when this line runs, formatted with the current
            // culture.
            Write("<td class='greenhead'>Created On:"+System.DateTime.Now.ToString());
            Write("</td>");
            Write("<td align='right' class='greenhead'>");
            Write("</td>");
            Write("</tr>");
            Write("</table>");
            Write("</div>");
            // An extra level-two heading is written when IsLicensed returns false.
            if(!SecurityChecker.IsLicensed())
                Write("<h2>Generated With Evaluation Version of <a href='http://www.dtsdocumenter.example/dts/'>DTS Documenter</a>.</h2>");
        }
        private string FormatImage(string imageName)
        {
            // When AddImages is off, an empty string is returned so callers can concatenate the
            // result without checking.
            if(config.AddImages)
                return string.Format("<img align='left' src='images/{0}.gif' border='0'/>",imageName);
            return "";
        }

        private static string HtmlEncode(string text)
        {
            // A null input is encoded as an empty string, so callers can pass optional package
            // fields directly.
            if (text == null)
                return "";
            // The ampersand is replaced first so the entities added afterwards are not escaped
            // again. For example, "a<b" becomes "a&lt;b" rather than "a&amp;lt;b".
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                .Replace("\"", "&quot;").Replace("'", "&#39;");
        }
    }
}
