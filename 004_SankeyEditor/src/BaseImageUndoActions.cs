/*
 * Undo actions for diagram images. Each Do applies a change and returns the action that reverses
 * it. ImageBaseSetAction snapshots an image's position, size, name and level when it is
 * constructed, and writes them back in Do. ImageAddAction and ImageDeleteAction add an image to
 * the diagram's image list or remove it, and each returns the other as its inverse.
 */
using Sankey;

namespace SankeyEditor
{
	public class ImageBaseSetAction : UndoAction
	{
		protected SImageBase img;

		private Vector2D position;
		private Vector2D size;
		private string name;
		private string level;

		public ImageBaseSetAction(SImageBase imageBase)
		{
			img = imageBase;
			position = img.Position;
			size = img.Size;
			name = img.Name;
			level = img.Level;
		}

		public override UndoAction Do()
		{
			// The inverse is built before the writes, so it captures the values being replaced
			// rather than the restored ones.
			ImageBaseSetAction inverse = new ImageBaseSetAction(img);

			img.Position = position;
			img.Size = size;
			img.Name = name;
			img.Level = level;

			return inverse;
		}
	}

	public class ImageAddAction : UndoAction
	{
		private DiagramData ddata;
		private SImageBase img;
		public ImageAddAction(DiagramData data, SImageBase image)
		{
			img = image;
			ddata = data;
		}
		public override UndoAction Do()
		{
			ImageDeleteAction inverse = new ImageDeleteAction(ddata, img);
			ddata.Images.Add(img);
			return inverse;
		}
	}

	public class ImageDeleteAction : UndoAction
	{
		private DiagramData ddata;
		private SImageBase img;
		public ImageDeleteAction(DiagramData data, SImageBase image)
		{
			img = image;
			ddata = data;
		}
		public override UndoAction Do()
		{
			ImageAddAction inverse = new ImageAddAction(ddata, img);
			ddata.Images.Remove(img);
			return inverse;
		}
	}
}
