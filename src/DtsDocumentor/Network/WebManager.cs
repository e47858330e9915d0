using System;
using System.IO;
using System.Net;

namespace DtsDocumentor.Network
{
	/// <summary>
	/// Opens addresses in the user's browser or file viewer and fetches files from the web.
	/// </summary>
	public class WebManager
	{
		public static void OpenUrl(string url)
		{
			try
			{
				// the viewer of a system whose folders are parted by '/' can't read a Windows path
				if(Path.DirectorySeparatorChar=='/')
				{
					if(url.IndexOf("://")<0) url = url.Replace('\\','/');
					System.Diagnostics.Process.Start("xdg-open", "\"" + url + "\"");
				}
				else System.Diagnostics.Process.Start(url);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("Unable to open {0}:{1}", url, ex.Message));
			}
		}

		/// <summary>
		/// the bytes at the address, or null when they can't be had
		/// </summary>
		public static MemoryStream LoadImageFromUrl(string url)
		{
			try
			{
				using(WebClient client = new WebClient())
				{
					return new MemoryStream(client.DownloadData(url));
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("Unable to load {0}:{1}", url, ex.Message));
				return null;
			}
		}
	}
}
