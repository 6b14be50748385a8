/*
 * Undo actions for diagram components, built like the image ones. ComponentSetAction snapshots
 * factor, name and dimension when constructed and restores them in Do. ComponentAddAction and
 * ComponentDeleteAction add a component to the diagram's component list or remove it, and each
 * returns the other as its inverse.
 */
using Sankey;

namespace SankeyEditor
{
	public class ComponentSetAction : UndoAction
	{
		private SComponent comp;
		private float  factor = 1;
		private string name = null;
		private string dimension = null;

		public ComponentSetAction(SComponent component)
		{
			comp = component;
			factor = comp.Factor;
			name = comp.Name;
			dimension = comp.Dimension;
		}
		public override UndoAction Do()
		{
			// Taken before restoring, so undoing this Do brings back the values the component had
			// just now.
			ComponentSetAction inverse = new ComponentSetAction(comp);

			comp.Factor = factor;
			comp.Name = name;
			comp.Dimension = dimension;

			return inverse;
		}
	}

	public class ComponentAddAction : UndoAction
	{
		private DiagramData ddata;
		private SComponent comp;
		public ComponentAddAction(DiagramData data, SComponent component)
		{
			comp = component;
			ddata = data;
		}
		public override UndoAction Do()
		{
			ComponentDeleteAction inverse = new ComponentDeleteAction(ddata, comp);
			ddata.Components.Add(comp);
			return inverse;
		}
	}

	public class ComponentDeleteAction : UndoAction
	{
		private DiagramData ddata;
		private SComponent comp;
		public ComponentDeleteAction(DiagramData data, SComponent component)
		{
			comp = component;
			ddata = data;
		}
		public override UndoAction Do()
		{
			ComponentAddAction inverse = new ComponentAddAction(ddata, comp);
			ddata.Components.Remove(comp);
			return inverse;
		}
	}
}
