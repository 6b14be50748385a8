using System;
using System.Windows.Forms;
using System.Xml;

namespace SankeyEditor
{
	/// <summary>
	/// SVG and Flash export of the active diagram.
	/// </summary>
	public partial class ChildWindow
	{
		internal void menuExportSvg_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = "svg";
			saveFileDialog.Filter = "SVG files (*.svg)|*.svg";
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				ExportSvg(saveFileDialog.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The tab shown is exported; its pictures are written beside the SVG file.
		/// </summary>
		internal void ExportSvg(string fileName)
		{
			diagram.ActiveDiagram.ExportSvgFile(fileName);
		}

		internal void menuExportFlash_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = "swf";
			saveFileDialog.Filter = "Flash movies (*.swf)|*.swf";
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				ExportFlash(saveFileDialog.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The movie of the tab shown over the diagram's time range. With "Export with control
		/// center" on, the movie is also recorded in the control center file.
		/// </summary>
		internal void ExportFlash(string fileName)
		{
			diagram.ActiveDiagram.ExportToFlash(fileName);
			if (MDIMain.flashExportControlCenter)
				AddToControlCenter(fileName);
		}

		/// <summary>
		/// The control center file lists the movies, one Movie element each under its root, with
		/// the movie's file in the attribute File. A movie already listed is not added again.
		/// </summary>
		private void AddToControlCenter(string movieFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(MDIMain.flashControlCenter);
			foreach (XmlElement movie in doc.DocumentElement.SelectNodes("Movie"))
			{
				if (movie.GetAttribute("File") == movieFile)
					return;
			}
			XmlElement element = doc.CreateElement("Movie");
			element.SetAttribute("File", movieFile);
			doc.DocumentElement.AppendChild(element);
			doc.Save(MDIMain.flashControlCenter);
		}
	}
}
