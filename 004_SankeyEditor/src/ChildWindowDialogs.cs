using System;

namespace SankeyEditor
{
	/// <summary>
	/// The dialogs for components, nodes, streams and values, and the filters.
	/// </summary>
	public partial class ChildWindow
	{
		internal void menuComponents_Click(object sender, System.EventArgs e)
		{
		}

		internal void menuNodes_Click(object sender, System.EventArgs e)
		{
		}

		internal void menuStreams_Click(object sender, System.EventArgs e)
		{
		}

		internal void menuModifyVals_Click(object sender, System.EventArgs e)
		{
		}

		internal void menuFilterComponents_Click(object sender, System.EventArgs e)
		{
		}

		internal void menuFilterUnits_Click(object sender, System.EventArgs e)
		{
		}

		internal void FiltersButtonClicked()
		{
		}
	}
}
