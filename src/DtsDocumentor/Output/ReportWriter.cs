using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Reflection;

using DTS;
using DtsDocumentor.Model;
using DtsDocumentor.Config;


namespace DtsDocumentor.Output
{
	/// <summary>
	/// Summary description for ReportWriter.
	/// Writes a report of the given package 
    /// This class processes the model of the DTS package and builds
    /// up a report.
    /// Each indivdual writer overloads the necessary methods to output to
    /// a different format
    /// 
	/// </summary>
    /// <seealso cref="DtsDocumentor.Model.DtsPackage"/> 
    /// <seealso cref="DtsDocumentor.Output.ReportWriter.Write(string)"/>
    /// <seealso cref="HtmlReportWriter"/>
    /// <seealso cref="RtfReportWriter"/>
    /// <seealso cref="TextReportWriter"/>
    /// 
	public abstract class ReportWriter
	{
        /// <summary>
        /// This is set at the start of WritePackage, and GetTaskDescription reads it, so it is
        /// meaningful only during that call.
        /// </summary>
        protected DTS.Package2Class currentPackage =null;
        private StreamWriter writer;
        protected Config.Configuration config ;
        private string filePath;
        private string packageName;
        public abstract string ExtraFiles { get ; }
        protected abstract string DESTINATION_FOLDER { get ; }
        protected abstract string DESTINATION { get ; }
       
		public ReportWriter()
		{
             config = ConfigManager.GetInstance();
		}
        public string FileName{
            get {
                return FilePackagePath + DESTINATION;
            }
        }
        public string FilePath{
            get {
                return filePath;
            }
        }
        /// <summary>
        /// packageName is null until WritePackage sets it, so reading this or FileName earlier
        /// throws NullReferenceException. Spaces become underscores: "My Pkg" gives "My_Pkg".
        /// </summary>
        public string FilePackagePath{
            get {
                return filePath + "\\" +  packageName.Replace(" ", "_")+DESTINATION_FOLDER;
            }
        }

        public string PackageName{
            get {
                return packageName;
            }
            set{
                packageName = value;
            }
        }
        public string Type{
            get{
                return this.GetType().ToString();
            }
        }

        // Write methods
        public abstract void WriteBigHeader(string message);
        public abstract void WriteHeader(string message);
        public abstract void WriteSmallHeader(string message);
        public abstract void WriteSmallHeader(string message, string label);
        public abstract void WriteLine(string message);
        public abstract void WriteTable(IEnumerable values, string[] header, string style);
        public abstract void WriteConnections(Connections connections);
        public abstract void WriteDataSteps(Steps steps);
        public abstract void WriteDataTasks(Tasks tasks);
        public abstract void WritePumpTask(DataPumpTask pumpTask);
        public abstract void WriteLookups(Lookups lookups);
        public abstract void WriteCallTree(Package2Class package);
        public abstract void WriteContents();
        public abstract void WriteOverview(Package2Class package);
        public abstract void Header();
        public abstract void Footer();
        public abstract void ReportHeader();
        // Setup the output destination - folder or file etc
        public void Init(string filepath){
            this.filePath = filepath;
        }
        // open the output destination to an appropriate type of Stream 
        private void Open() {

            // where are we executing?
            string pluginFolder= Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            
            // The package's output folder is deleted recursively before every run, together with
            // anything else placed in it.
            if(Directory.Exists(this.FilePackagePath)){
                // don't care what's there kill the lot
                Directory.Delete(this.FilePackagePath,true);
            }
            Directory.CreateDirectory(this.FilePackagePath);
            // copy the binaries and stuff to the destination
            // this is used by format that need extra files            
            CopyDir( pluginFolder+ ExtraFiles, this.FilePackagePath);

            // OpenOrCreate does not truncate, but the folder was just recreated, so the file
            // starts empty.
            FileStream st = new FileStream(FileName,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Write);
            writer = new StreamWriter(st);
        }
        /// <summary>
        /// Write
        /// writes the given text to the destination
        /// </summary>
        public virtual void Write(string message)
        {
            // A null message is ignored. writer is null until Open runs, so calls made before
            // WritePackage throw.
            if(message !=null)
                writer.Write(message);
        }
        /// <summary>
        /// Write
        /// writes a report of a DTS package to a destination,
        /// headers bodies and footers
        /// </summary>
        public virtual void Write(DtsPackage package)
        {
            WritePackage(package.package);
        }
        public void WritePackage(DTS.Package2Class package)
        {
            // Close runs in finally, so the file is flushed and released even when a section
            // throws and the exception propagates.
            try{
                // setup destination
                currentPackage = package;
                this.packageName = package.Name;

                Open();
                // document the package
                Header();
                ReportHeader();
                WriteBigHeader(package.Name);
                WriteSmallHeader(package.Description);
                WriteContents();
                if(this.config.PackageProperties)
                {
                    WriteHeader("Package Information");
                    WriteTable(package.Properties,new String[] {"Name","Value"},null);
                }
                // The overview is always written, matching its unconditional Contents row.
                this.WriteOverview(package);
                if(this.config.CallTree)
                    WriteCallTree(package);
                if (this.config.PackageConnections)
                {
                    WriteHeader("Connections");
                    WriteConnections(package.Connections);
                }
                if (this.config.PackageTasks)
                {
                    WriteHeader("Data Tasks");
                    WriteDataTasks(package.Tasks);
                }
                if (this.config.PackageSteps)
                {
                    WriteHeader("Data Steps");
                    WriteDataSteps(package.Steps);
                }
                Footer();
            }
            catch (Exception ex){
                throw ex;
            }
            finally{
                Close();
            }
        }

        /// <summary>
        /// WriteCustomTask
        /// writes the properties of custom tasks
        /// </summary>
        /// <param name="task"></param>
        public virtual void WriteCustomTask(Task task)
        {
            try {
                object taskObject = task.CustomTask;
                // A task object that is not a DTS.CustomTask writes nothing at all.
                if (taskObject != null && taskObject is DTS.CustomTask)
                {
                    // we have a custom task
                    DTS.CustomTask customTask=(DTS.CustomTask) taskObject;
                    if(customTask.Properties == null){
                        // activex task don't have properties in the CustomTask
                        // extract them from the task
                        WriteTable(task.Properties, new String[] { "Name", "Value" }, null);
                    }
                    else // write out the CustomTasks properties
                        WriteTable(customTask.Properties, new String[] { "Name", "Value" }, null);
                    
                }
            }catch(Exception e){
                // If we can't find the custom task use the one from the task
                // some tasks don't have properties Outlook Send task
                if (e is System.Runtime.InteropServices.COMException)
                    WriteShortTask(task);
                else
                    throw;
            }
        }
        public void WriteExecuteSQLTask(ExecuteSQLTask task)
        {
            WriteTable(task.Properties,new String[] {"Name","Value"},null);
        }

        public void WriteShortTask(Task task)
        {
            try {
                // Name and Description are built as Property objects so they use the same
                // two-column table. Any failure is swallowed and the task gets no table.
                ArrayList arrProperties = new ArrayList();
                Property prop = new PropertyClass("Name");
                prop.Value = task.Name;
                arrProperties.Add(prop);

                prop = new PropertyClass("Description");
                prop.Value = task.Description;
                arrProperties.Add(prop);

                WriteTable(arrProperties, new String[] { "Name", "Value" }, null);

            }catch(Exception){
                // some tasks don't have this 
            }
        }

        /// <summary>
        /// Get the TaskDescription corresponding to a  step 
        /// default to the taskname if the description is null
        /// </summary>
        /// <param name="stepName"></param>
        /// <returns></returns>
        protected string GetTaskDescription(string stepName)
        {
            // With no matching step the step name itself is returned. Otherwise the step's
            // TaskName is used, replaced by that task's Description when it is not null. Step "S1"
            // running task "T1" described "Load" gives "Load".
            string taskDescription =stepName;
            foreach (Step step in currentPackage.Steps){
                if(step.Name.Equals(stepName)){
                    taskDescription = step.TaskName;
                    foreach(Task task in currentPackage.Tasks){
                        if(task.Name.Equals(taskDescription) && task.Description!=null)
                            taskDescription = task.Description;
                    }
                }
            }
            return taskDescription;
        }

        public void Close(){
            if(writer !=null)
                writer.Close();
        }
        
        //
        // General sub directory for desintation
        // called by FilePackage
        //
        public void CopyDir(string dirFrom, string dirTo){
            // All subfolders and files are copied with overwrite, and any error is ignored.
            try{
                CopyDir(new DirectoryInfo(dirFrom),
                    new DirectoryInfo(dirTo),
                    "*","*",true);
            }
            catch(Exception){
            }
        }
        protected string SpaceIt(string str){
            string val ="";
            if(str!=null)
                val = Regex.Replace(str,"[QWERTYUIOPLKJHGFDSAZXCVBNM]" , " $&");
            return val;
        }
        // a stored password shows only that there is one
        protected string MaskPassword(string password){
            // Null or empty is returned unchanged so "no password" stays visible. Any other
            // password gives eight asterisks, which also hides its length.
            if(password==null || password.Length==0)
                return password;
            return "********";
        }
        public void CopyDir(System.IO.DirectoryInfo SourceDirectory, 
            System.IO.DirectoryInfo DestinationDirectory, 
            string SourceDirectoryFilter, 
            string SourceFileFilter, 
            bool Overwrite)
        {
            // Get information about the source directory
            try {
                // 
                System.IO.DirectoryInfo[] adirSourceSubDirs;
                System.IO.FileInfo[] afiSourceFiles;

                // Get set of Project Subdirectories
                if (SourceFileFilter != null)
                    afiSourceFiles = SourceDirectory.GetFiles(SourceFileFilter.Trim());
                else
                    afiSourceFiles = SourceDirectory.GetFiles();
                if (SourceDirectoryFilter != null)
                    adirSourceSubDirs = SourceDirectory.GetDirectories(SourceDirectoryFilter.Trim());
                else
                    adirSourceSubDirs = SourceDirectory.GetDirectories();

                // Check the destination directory ... if it doesn't
                // exist, create it.
                if (!DestinationDirectory.Exists)
                    DestinationDirectory.Create();

                // Filter on directory
                foreach (System.IO.DirectoryInfo diSourceSubDir in adirSourceSubDirs)

                    // Call CopyDir(...) recursively to copy each sub directory.
                    CopyDir(diSourceSubDir,
                        new System.IO.DirectoryInfo(DestinationDirectory.FullName
                        + @"\" + diSourceSubDir.Name),
                        SourceDirectoryFilter, SourceFileFilter, Overwrite);

                // Names containing lowercase "readme" are not copied, and the match is
                // case-sensitive. An error ends the copy of this folder silently, but a failing
                // subfolder's own catch lets its siblings continue.
                foreach (System.IO.FileInfo fiSourceFile in afiSourceFiles)
                    if (fiSourceFile.Name.IndexOf("readme") < 0)
                        fiSourceFile.CopyTo(DestinationDirectory.FullName
                            + @"\" + fiSourceFile.Name, Overwrite);
            }
            catch(Exception) {
            }
        }
	}
}
