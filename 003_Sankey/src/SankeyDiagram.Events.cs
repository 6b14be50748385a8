/*
 * Events the diagram control raises after painting and on mouse input, carrying the diagram part
 * under the pointer.
 */
namespace Sankey
{
	using System.Windows.Forms;

	partial class SankeyDiagram
	{
		public event PaintEventHandler PaintDiagram;
		public event DiagramMouseEventHandler DiagramMouseMove;
		public event DiagramMouseEventHandler DiagramMouseDown;
		public event DiagramMouseEventHandler DiagramMouseUp;
		public event DiagramMouseEventHandler DiagramDoubleClick;
	}
}
