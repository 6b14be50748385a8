using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Sankey;

namespace SankeyEditor
{
	/// <summary>
	/// The background images of the diagram and MDIMain's images panel. The panel lists
	/// data.Images in drawing order, so a list index is an index into data.Images.
	/// </summary>
	public partial class ChildWindow
	{
		internal void menuAddBkImage_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Pictures (*.bmp;*.png;*.jpg;*.jpeg;*.gif)|*.bmp;*.png;*.jpg;*.jpeg;*.gif|CAD drawings (*.dxf)|*.dxf";
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				AddBkImage(openFileDialog.FileName);
		}

		/// <summary>
		/// The image goes on the level of the tab shown, at the visible top left corner.
		/// </summary>
		internal void AddBkImage(string fileName)
		{
			SankeyDiagram d = diagram.ActiveDiagram;
			SImageBase img;
			if (Path.GetExtension(fileName).ToLower() == ".dxf")
			{
				// A drawing has no size of its own: it is rendered to fill the visible area, and
				// the size is set first so that loading renders it at that size.
				img = new SDxfImage();
				img.Size = new Vector2D(d.ClientSize.Width / d.Zoom, d.ClientSize.Height / d.Zoom);
				img.LoadFromFile(fileName);
			}
			else
			{
				img = new SImage();
				img.LoadFromFile(fileName);
				img.Size = new Vector2D(img.Image.Width, img.Image.Height);
			}
			img.Name = Path.GetFileName(fileName);
			img.Level = d.Level;
			img.Position = (Vector2D)d.ClientPointToDiagram(new PointF(0, 0));
			data.Images.Add(img);
			AddUndo("Add image", new ImageDeleteAction(data, img));
		}

		/// <summary>
		/// The thumbnails are 48x48 (the size of MDIMain's list images), the picture fitted in
		/// with its proportions kept.
		/// </summary>
		internal int GetImages(out Image[] images, out string[] names)
		{
			int count = data.Images.Count;
			images = new Image[count];
			names = new string[count];
			for (int i = 0; i < count; i++)
			{
				Image image = data.Images[i].Image;
				float scale = Math.Min(48f / image.Width, 48f / image.Height);
				int w = Math.Max(1, (int)(image.Width * scale));
				int h = Math.Max(1, (int)(image.Height * scale));
				Bitmap thumb = new Bitmap(48, 48);
				Graphics g = Graphics.FromImage(thumb);
				g.Clear(Color.White);
				g.DrawImage(image, (48 - w) / 2, (48 - h) / 2, w, h);
				g.Dispose();
				images[i] = thumb;
				names[i] = data.Images[i].Name;
			}
			return count;
		}

		/// <summary>
		/// Shows the tab of the image's level, where the image becomes the only selected object.
		/// </summary>
		internal void SelectImage(int index)
		{
			SImageBase img = data.Images[index];
			diagram.ShowLevel(img.Level);
			diagram.ActiveDiagram.ClearSelection();
			diagram.ActiveDiagram.SelectObject(img);
		}

		internal void DeselectImage()
		{
			SankeyDiagram d = diagram.ActiveDiagram;
			foreach (object o in d.GetSelectedObjects())
				if (o is SImageBase) d.UnselectObject(o);
		}

		internal void DeleteImage(int index)
		{
			AddUndo("Delete image", new ImageDeleteAction(data, data.Images[index]).Do());
		}

		/// <summary>
		/// Up is towards the start of the list, drawn earlier and so further back; the first image
		/// stays where it is.
		/// </summary>
		internal int ImageUp(int index)
		{
			if (index == 0) return index;
			data.Images.SetImageIndex(index, index - 1);
			return index - 1;
		}

		internal int ImageDown(int index)
		{
			if (index == data.Images.Count - 1) return index;
			data.Images.SetImageIndex(index, index + 1);
			return index + 1;
		}
	}
}
