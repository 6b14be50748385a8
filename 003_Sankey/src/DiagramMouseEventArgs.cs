/*
 * Mouse event data that also carries the diagram part under the pointer, copied into a new
 * DiagramPart along with the button, clicks, position and wheel delta.
 */
using System.Windows.Forms;

namespace Sankey
{
	public class DiagramMouseEventArgs : MouseEventArgs
	{
		DiagramPart diagramPart;

		public DiagramMouseEventArgs(DiagramPart part, MouseEventArgs e):base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			diagramPart = new DiagramPart(part.DiagramObject, part.ObjectType, part.ObjectPart, part.ControlPoint);
		}

		public DiagramPart Part
		{
			get{return diagramPart;}
		}

	}
}
