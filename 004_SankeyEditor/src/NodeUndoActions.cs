/*
 * Undo actions for diagram nodes. NodeSetAction copies the node's editable properties and its list
 * of level names when constructed, and SetNodeData writes that snapshot back. NodeDeleteAction
 * removes a node and returns a NodeAddAction built before the removal, so that action holds the
 * node's state at deletion. NodeAddAction restores that state, puts the node back in the diagram's
 * node list and returns a NodeDeleteAction.
 */
using Sankey;

namespace SankeyEditor
{
	public class NodeSetAction : UndoAction
	{
		#region member variables
		protected SNode node;

		private float borderWidth;
		private System.Drawing.Color borderColor;
		private float length;
		private float minWidth;
		private System.Drawing.Color colorFrom;
		private System.Drawing.Color colorTo;
		private float angle;

		private string name;
		private Vector2D position;

		private bool showDescription;
		private System.Drawing.Color descriptionColor;
		private float descriptionFontSize;
		private System.Drawing.Color descriptionBkColor;
		private Vector2D descriptionPosition;
		private TextAlignment descriptionAlign;

		private bool showValue;
		private System.Drawing.Color valueColor;
		private float valueFontSize;
		private System.Drawing.Color valueBkColor;
		private Vector2D valuePosition;

		/// <summary>
		/// Copied element by element into its own array, so later edits to the node's level list
		/// leave the snapshot unchanged.
		/// </summary>
		private string[] levels;

		private SNodeForm nodeForm;
		#endregion
		public NodeSetAction(SNode snode)
		{
			node = snode;

			borderWidth = node.BorderWidth;
			borderColor = node.BorderColor;
			length = node.Length;
			minWidth = node.MinWidth;
			colorFrom = node.ColorFrom;
			colorTo = node.ColorTo;
			angle = node.Angle;

			name = node.Name;
			position = node.Position;

			showDescription = node.ShowDescription;
			descriptionColor = node.DescriptionColor;
			descriptionFontSize = node.DescriptionFontSize;
			descriptionBkColor = node.DescriptionBkColor;
			descriptionPosition = node.DescriptionPosition;
			descriptionAlign = node.DescriptionAlign;

			showValue = node.ShowValue;
			valueColor = node.ValueColor;
			valueFontSize = node.ValueFontSize;
			valueBkColor = node.ValueBkColor;
			valuePosition = node.ValuePosition;

			levels = new string[node.Levels.Count];
			for(int i=0; i<levels.Length; i++)
				levels[i] = node.Levels[i];

			nodeForm = node.NodeForm;
		}
		/// <summary>
		/// Empties the node's level list first and appends the stored names last, so after the call
		/// the list holds exactly the snapshot's levels in their original order.
		/// </summary>
		protected void SetNodeData()
		{
			while(node.Levels.Count > 0)
				node.Levels.Remove(node.Levels[0]);

			node.BorderWidth = borderWidth;
			node.BorderColor = borderColor;
			node.Length = length;
			node.MinWidth = minWidth;
			node.ColorFrom = colorFrom;
			node.ColorTo = colorTo;
			node.Angle = angle;

			node.Name = name;
			node.Position = position;

			node.ShowDescription = showDescription;
			node.DescriptionColor = descriptionColor;
			node.DescriptionFontSize = descriptionFontSize;
			node.DescriptionBkColor = descriptionBkColor;
			node.DescriptionPosition = descriptionPosition;
			node.DescriptionAlign = descriptionAlign;

			node.ShowValue = showValue;
			node.ValueColor = valueColor;
			node.ValueFontSize = valueFontSize;
			node.ValueBkColor = valueBkColor;
			node.ValuePosition = valuePosition;

			node.NodeForm = nodeForm;

			foreach(string level in levels)
				node.Levels.Add(level);
		}

		public override UndoAction Do()
		{
			// Snapshot of the current state, taken before SetNodeData overwrites it; it is
			// returned as the step that reverses this one.
			NodeSetAction inverse = new NodeSetAction(node);
			SetNodeData();
			return inverse;
		}
	}

	public class NodeAddAction : NodeSetAction
	{
		private DiagramData ddata;
		public NodeAddAction(DiagramData data, SNode node) : base(node)
		{
			ddata = data;
		}
		public override UndoAction Do()
		{
			NodeDeleteAction inverse = new NodeDeleteAction(ddata, node);
			// Properties and levels are restored before the node rejoins the diagram's node list.
			SetNodeData();
			ddata.Nodes.Add(node);
			return inverse;
		}
	}

	public class NodeDeleteAction : UndoAction
	{
		private DiagramData ddata;
		private SNode node;
		public NodeDeleteAction(DiagramData data, SNode snode)
		{
			node = snode;
			ddata = data;
		}
		public override UndoAction Do()
		{
			// Constructed before the removal, so the returned add action snapshots the node's
			// current properties and levels.
			NodeAddAction inverse = new NodeAddAction(ddata, node);
			ddata.Nodes.Remove(node);
			return inverse;
		}
	}
}
