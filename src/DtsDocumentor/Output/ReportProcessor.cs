using System;
using System.Collections;
using DtsDocumentor.Model;

namespace DtsDocumentor.Output
{
	/// <summary>
	/// This class process the DTS model and controls the content of the report
    /// 
	/// </summary>
    /// <seealso cref="DtsDocumentor.Output.ReportWriter"/>
	public class ReportProcessor
    {
        Hashtable writers;

        /// <summary>
        /// Constructor
        /// writers are stored in a hashtable to extend to multiple writers
        /// </summary>
        public ReportProcessor()
        {
            writers = new Hashtable();
        }

        /// <summary>
        /// AddWriter
        ///
        /// Defines the type of the outpuyt and the destination
        ///  
        /// </summary>
        /// <param name="writer">the type of output to generate</param>
        public void AddWriter(ReportWriter writer)
        {
            if(writers.ContainsKey(writer.Type)) 
                writers.Remove(writer.Type);
            writers.Add(writer.Type,writer);
        }

        public void Clear()
        {

            writers.Clear();

        }


        /// <summary>
        ///  Write
        ///  writes the given message to all writers
        ///  </summary>
        public virtual void Write(string message)
        {
            foreach(ReportWriter writer in writers.Values){
                try {
                    writer.Write(message);
                    writer.Close();
                }
                catch (Exception e){
                    throw e;
                }
                finally {
                    writer.Close();
                }
            }
        }
        
        /// <summary>
        /// Write
        /// writes the given package to all writers
        /// </summary>
        public virtual void Write(DtsPackage package)
        {
            foreach(ReportWriter writer in writers.Values){
                try {
                    writer.Write(package);
                    writer.Close();
                }
                catch (Exception e){
                    throw e;
                }
                finally {
                    writer.Close();
                }
            }
        }
        /// <summary>
        /// HasHtmlWriter
        /// check if the ReportPrrocessot hsa a Html writer
        /// </summary>
        /// <returns></returns>
        public bool HasHtmlWriter()
        {
            return (writers.ContainsKey("DtsDocumentor.Output.HtmlReportWriter"));
        }
        /// <summary>
        /// HasTextWriter
        /// check if the ReportPrrocessot hsa a text writer 
        /// </summary>
        /// <returns></returns>
        public bool HasTextWriter()
        {
            return (writers.ContainsKey("DtsDocumentor.Output.TextReportWriter"));
        }
        public HtmlReportWriter HtmlReportWriter
        {
            get{
                if(HasHtmlWriter())
                    return (HtmlReportWriter)(writers["DtsDocumentor.Output.HtmlReportWriter"]);
                return null;
            }
        }
        public TextReportWriter TextReportWriter
        {
            get{
                if(HasTextWriter())
                    return (TextReportWriter)(writers["DtsDocumentor.Output.TextReportWriter"]);
                return null;
            }
        }
    }
	
}
