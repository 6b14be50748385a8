/*
 * Tab page titled with a level name, holding one SankeyDiagram that shows the shared data for that
 * level. The diagram fills the page and is anchored on all four sides, so it resizes with the
 * page.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sankey
{
	internal class SankeyTabPage : System.Windows.Forms.TabPage
	{
		SankeyDiagram diagram;
		public SankeyTabPage(string level, DiagramData data) : base(level)
		{
			diagram = new SankeyDiagram();
			diagram.SetDiagramData(data, level);
			diagram.Parent = this;
			diagram.Size = ClientSize;
			diagram.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right;
		}
		public SankeyDiagram Diagram
		{
			get{return diagram;}
		}
	}
}
