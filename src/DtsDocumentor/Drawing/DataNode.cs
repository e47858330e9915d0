using System;
using System.Collections;
using System.Drawing;

namespace DTSDocumentor.Drawing
{
	/// <summary>
	/// A node of a tree picture: its text, colours and icon, its place and its child nodes.
	/// </summary>
	public class DataNode
	{
		private ArrayList nodes = new ArrayList();

		public ArrayList Nodes { get { return nodes; } }
		public string Text { get; set; }
		public Color BackColor { get; set; }
		public Color TextColor { get; set; }
		public Color MarkerColor { get; set; }
		public Color LineColor { get; set; }
		public Font TextFont { get; set; }
		public string UniqueID { get; set; }
		public int LineThickness { get; set; }
		public bool DrawText { get; set; }
		public string IconFile { get; set; }
		public int X { get; set; }
		public int Y { get; set; }
	}
}
