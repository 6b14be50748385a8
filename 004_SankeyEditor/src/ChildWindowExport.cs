using System;

namespace SankeyEditor
{
	/// <summary>
	/// SVG and Flash export of the active diagram.
	/// </summary>
	public partial class ChildWindow
	{
		internal void menuExportSvg_Click(object sender, System.EventArgs e)
		{
		}

		internal void menuExportFlash_Click(object sender, System.EventArgs e)
		{
		}
	}
}
