using System;

namespace DtsDocumentor.Output
{
	/// <summary>
	/// Summary description for RtfReportWriter.
	/// 
	/// All the code is shared with HtmlReportWriter
	/// </summary>
	public class RtfReportWriter:HtmlReportWriter
	{

		public RtfReportWriter(string path):base(path)
		{
		}

        public static void Convert(string htmlFile, string rtfFile) 
        {
        }
	}
}
