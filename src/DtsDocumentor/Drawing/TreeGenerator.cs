using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace DTSDocumentor.Drawing
{
	/// <summary>
	/// Lays a tree of DataNodes out a row a node, each child indented under its parent,
	/// and draws it: the line from the parent, the marker, the icon and the text of each node.
	/// </summary>
	public class TreeGenerator : IDisposable
	{
		private const int IconSize = 16;
		private int markerWidth;
		private int markerHeight;
		private int indent;
		private int rowHeight;
		private int imageWidth;
		private int imageHeight;
		private Bitmap measureBitmap = new Bitmap(1, 1);
		private Graphics measure;

		public TreeGenerator(int markerWidth, int markerHeight, int indent, int rowHeight)
		{
			this.markerWidth = markerWidth;
			this.markerHeight = markerHeight;
			this.indent = indent;
			this.rowHeight = rowHeight;
			measure = Graphics.FromImage(measureBitmap);
		}

		/// <summary>
		/// places every node from the root's X and Y, and the picture's size with a margin as wide as the root's place
		/// </summary>
		public void InitializeXYCoordinates(DataNode root)
		{
			imageWidth = 0;
			imageHeight = Place(root, root.X, root.Y) + root.Y;
			imageWidth += root.X;
		}

		public int GetImageWidth()
		{
			return imageWidth;
		}

		public int GetImageHeight()
		{
			return imageHeight;
		}

		public void DrawNodes(Graphics graphics, DataNode node)
		{
			foreach(DataNode child in node.Nodes)
			{
				if(!child.LineColor.IsEmpty)
				{
					using(Pen pen = new Pen(child.LineColor, child.LineThickness))
					{
						int x = node.X + markerWidth / 2;
						int y = child.Y + rowHeight / 2;
						graphics.DrawLine(pen, x, node.Y + rowHeight / 2, x, y);
						graphics.DrawLine(pen, x, y, child.X, y);
					}
				}
				DrawNodes(graphics, child);
			}
			using(Brush marker = new SolidBrush(node.MarkerColor))
			{
				graphics.FillRectangle(marker, node.X, node.Y + (rowHeight - markerHeight) / 2, markerWidth, markerHeight);
			}
			string iconPath = IconPath(node);
			if(File.Exists(iconPath))
			{
				using(Image icon = Image.FromFile(iconPath))
				{
					graphics.DrawImage(icon, node.X + markerWidth + 4, node.Y + (rowHeight - IconSize) / 2, IconSize, IconSize);
				}
			}
			if(node.DrawText && node.Text != null)
			{
				SizeF size = graphics.MeasureString(node.Text, node.TextFont);
				float top = node.Y + (rowHeight - size.Height) / 2;
				using(Brush back = new SolidBrush(node.BackColor))
				using(Brush text = new SolidBrush(node.TextColor))
				{
					graphics.FillRectangle(back, TextLeft(node), top, size.Width, size.Height);
					graphics.DrawString(node.Text, node.TextFont, text, TextLeft(node), top);
				}
			}
		}

		public void Dispose()
		{
			measure.Dispose();
			measureBitmap.Dispose();
		}

		// places the node and, a row each, its children; gives the bottom of the last row
		private int Place(DataNode node, int x, int y)
		{
			node.X = x;
			node.Y = y;
			int right = TextLeft(node);
			if(node.DrawText && node.Text != null)
				right += (int)Math.Ceiling(measure.MeasureString(node.Text, node.TextFont).Width);
			imageWidth = Math.Max(imageWidth, right);
			y += rowHeight;
			foreach(DataNode child in node.Nodes)
			{
				y = Place(child, x + indent, y);
			}
			return y;
		}

		private int TextLeft(DataNode node)
		{
			return node.X + markerWidth + IconSize + 8;
		}

		// icons are looked for in the Gui/Icons folder beside Gui/Html
		private static string IconPath(DataNode node)
		{
			if(node.IconFile == null) return String.Empty;
			string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			return Path.Combine(folder, "..", "..", "Gui", "Icons", node.IconFile);
		}
	}
}
