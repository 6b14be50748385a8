using System;
using System.Drawing;

namespace SankeyEditor
{
	/// <summary>
	/// The background images of the diagram and MDIMain's images panel.
	/// </summary>
	public partial class ChildWindow
	{
		internal void menuAddBkImage_Click(object sender, System.EventArgs e)
		{
		}

		internal int GetImages(out Image[] images, out string[] names)
		{
			images = new Image[0];
			names = new string[0];
			return 0;
		}

		internal void SelectImage(int index)
		{
		}

		internal void DeselectImage()
		{
		}

		internal void DeleteImage(int index)
		{
		}

		internal int ImageUp(int index)
		{
			return index;
		}

		internal int ImageDown(int index)
		{
			return index;
		}
	}
}
