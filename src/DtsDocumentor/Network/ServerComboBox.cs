using System;
using System.Runtime.InteropServices;

namespace DtsDocumentor.Network
{
	/// <summary>
	/// The kinds of server the Windows network browser (NetServerEnum) lists.
	/// </summary>
	public enum ServerType : uint
	{
		SQLServer = 0x00000004
	}

	/// <summary>
	/// An editable list of the servers of one type in a domain (null: the machine's own),
	/// as the Windows network browser reports them. Where that can't be asked, the list
	/// stays empty and the user types the server's name.
	/// </summary>
	public class ServerComboBox : System.Windows.Forms.ComboBox
	{
		private bool autoRefresh=false;
		private string domainName=null;
		private ServerType serverType=ServerType.SQLServer;

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		private struct SERVER_INFO_100
		{
			public int sv100_platform_id;
			public string sv100_name;
		}

		[DllImport("netapi32.dll", CharSet=CharSet.Unicode)]
		private static extern int NetServerEnum(string serverName, int level, out IntPtr buffer, int preferredMaximumLength,
			out int entriesRead, out int totalEntries, ServerType serverType, string domain, IntPtr resumeHandle);

		[DllImport("netapi32.dll")]
		private static extern int NetApiBufferFree(IntPtr buffer);

		public bool AutoRefresh
		{
			get { return autoRefresh; }
			set { autoRefresh = value; }
		}

		public string DomainName
		{
			get { return domainName; }
			set { domainName = value; }
		}

		public ServerType ServerType
		{
			get { return serverType; }
			set { serverType = value; }
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if(autoRefresh) Refresh();
		}

		public new void Refresh()
		{
			IntPtr buffer=IntPtr.Zero;
			this.Items.Clear();
			try
			{
				int entriesRead, totalEntries;
				int result = NetServerEnum(null, 100, out buffer, -1, out entriesRead, out totalEntries, serverType, domainName, IntPtr.Zero);
				if(result!=0) System.Diagnostics.Trace.WriteLine(string.Format("Unable to list the servers:error {0}", result));
				else for(int i=0;i<entriesRead;i++)
				{
					IntPtr entry = new IntPtr(buffer.ToInt64() + i*Marshal.SizeOf(typeof(SERVER_INFO_100)));
					this.Items.Add(((SERVER_INFO_100)Marshal.PtrToStructure(entry, typeof(SERVER_INFO_100))).sv100_name);
				}
			}
			catch(Exception ex)
			{
				// no Windows network browser here (netapi32 is missing)
				System.Diagnostics.Trace.WriteLine(string.Format("Unable to list the servers:{0}", ex.Message));
			}
			finally
			{
				if(buffer!=IntPtr.Zero) NetApiBufferFree(buffer);
			}
			base.Refresh();
		}
	}
}
