using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Sankey;

namespace SankeyEditor
{
	/// <summary>
	/// Adding nodes and streams, and the diagram's mouse and key handling. Mouse positions come in
	/// client pixels of the active tab's diagram; drags move objects by the mouse's travel divided
	/// by the zoom, so a contents rectangle that grows during the drag does not feed back into it.
	/// Every change goes on undoBuffer as one UndoState.
	/// </summary>
	public partial class ChildWindow
	{
		private enum EditMode { Select, AddNode, AddStream }
		private enum DragMode { None, Nodes, Label, ControlPoint, Image, Rectangle }

		private EditMode editMode = EditMode.Select;
		private bool keepEditMode;
		private SNode streamStartNode;

		private DragMode dragMode = DragMode.None;
		private bool dragMoved;
		private Point dragStartClient;
		private DiagramPart dragPart;
		private UndoState dragUndo;
		private ArrayList dragNodes = new ArrayList();
		private ArrayList dragNodeStarts = new ArrayList();
		private Vector2D dragStartPosition;
		private float dragShiftStart;
		private PointF rectStart, rectEnd;
		private object clickedObject;

		private void InitEditing()
		{
			// The arrow keys reach the diagram (SankeyDiagram.IsInputKey) and, through the preview,
			// this window.
			KeyPreview = true;
			KeyDown += new KeyEventHandler(ChildWindow_KeyDown);
			diagram.DiagramMouseDown += new DiagramMouseEventHandler(diagram_DiagramMouseDown);
			diagram.DiagramMouseMove += new DiagramMouseEventHandler(diagram_DiagramMouseMove);
			diagram.DiagramMouseUp += new DiagramMouseEventHandler(diagram_DiagramMouseUp);
			diagram.DiagramDoubleClick += new DiagramMouseEventHandler(diagram_DiagramDoubleClick);
			diagram.PaintDiagram += new PaintEventHandler(diagram_PaintDiagram);
		}

		internal void menuAddNode_Click(object sender, System.EventArgs e)
		{
			SetEditMode(EditMode.AddNode);
		}

		internal void menuAddStream_Click(object sender, System.EventArgs e)
		{
			SetEditMode(EditMode.AddStream);
		}

		/// <summary>
		/// A double-click on the Add node or Add stream button keeps the mode for one addition
		/// after another, until Escape.
		/// </summary>
		internal void ToolbarDblClick()
		{
			if(editMode != EditMode.Select)
				keepEditMode = true;
		}

		private void SetEditMode(EditMode mode)
		{
			editMode = mode;
			keepEditMode = false;
			streamStartNode = null;
			diagram.Cursor = mode == EditMode.Select ? Cursors.Default : Cursors.Cross;
			// A click on the toolbar takes the focus, and Escape must reach this window.
			diagram.ActiveDiagram.Focus();
		}

		private void AddNode(SankeyDiagram d, PointF point)
		{
			if(d.ShowGrid) point = d.NearestGridPoint(point);
			SNode node = new SNode();
			node.Name = "Node " + (data.Nodes.Count + 1).ToString();
			node.Position = (Vector2D)point;
			node.Levels.Add(d.Level);
			data.Nodes.Add(node);
			AddUndo("Add node", new NodeDeleteAction(data, node));
			if(!keepEditMode) SetEditMode(EditMode.Select);
		}

		/// <summary>
		/// The first node clicked is the start node (shown selected), the second the end node.
		/// </summary>
		private void AddStreamNode(SankeyDiagram d, SNode node)
		{
			if(streamStartNode == null)
			{
				streamStartNode = node;
				d.ClearSelection();
				d.SelectObject(node);
				return;
			}
			if(node == streamStartNode) return;
			SStream stream = new SStream();
			stream.Name = streamStartNode.Name + " - " + node.Name;
			stream.StartNode = streamStartNode;
			stream.EndNode = node;
			data.Streams.Add(stream);
			AddUndo("Add stream", new StreamDeleteAction(data, stream));
			streamStartNode = null;
			d.ClearSelection();
			d.SelectObject(stream);
			if(!keepEditMode) SetEditMode(EditMode.Select);
		}

		internal void diagram_DiagramMouseDown(object sender, DiagramMouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left) return;
			SankeyDiagram d = diagram.ActiveDiagram;
			d.Focus();
			PointF point = d.ClientPointToDiagram(new PointF(e.X, e.Y));
			object obj = e.Part.DiagramObject;
			if(editMode == EditMode.AddNode)
			{
				AddNode(d, point);
				return;
			}
			if(editMode == EditMode.AddStream)
			{
				if(e.Part.ObjectType == DiagramObjectType.None)
					SetEditMode(EditMode.Select);
				else if(e.Part.ObjectType == DiagramObjectType.Node)
					AddStreamNode(d, (SNode)obj);
				return;
			}

			dragStartClient = new Point(e.X, e.Y);
			dragMoved = false;
			clickedObject = null;
			bool ctrl = (Control.ModifierKeys & Keys.Control) != 0;
			if(obj == null)
			{
				if(!ctrl) d.ClearSelection();
				rectStart = rectEnd = point;
				dragMode = DragMode.Rectangle;
				return;
			}
			if(ctrl)
			{
				if(d.IsObjectSelected(obj))
					d.UnselectObject(obj);
				else
					d.SelectObject(obj);
				return;
			}
			if(!d.IsObjectSelected(obj))
			{
				d.ClearSelection();
				d.SelectObject(obj);
			}
			else
				// Already in the selection: a click without a drag leaves it selected alone.
				clickedObject = obj;
			StartDrag(d, e.Part);
		}

		private void StartDrag(SankeyDiagram d, DiagramPart part)
		{
			dragPart = part;
			switch(part.ObjectPart)
			{
				case DiagramObjectPart.ControlPoint:
					SStream stream = (SStream)part.DiagramObject;
					// The two end points sit on the nodes and have no shift of their own.
					if(part.ControlPoint == 0 || part.ControlPoint == stream.PathPointsCount - 1) return;
					dragUndo = new UndoState("Move stream corner");
					dragUndo.AddAction(new StreamSetAction(stream));
					dragShiftStart = stream.GetShift(part.ControlPoint - 1);
					dragMode = DragMode.ControlPoint;
					break;
				case DiagramObjectPart.Description:
				case DiagramObjectPart.Value:
					dragUndo = new UndoState("Move label");
					if(part.DiagramObject is SNode)
						dragUndo.AddAction(new NodeSetAction((SNode)part.DiagramObject));
					else
						dragUndo.AddAction(new StreamSetAction((SStream)part.DiagramObject));
					dragStartPosition = GetLabelPosition(part);
					dragMode = DragMode.Label;
					break;
				case DiagramObjectPart.Body:
					if(part.DiagramObject is SNode)
					{
						dragUndo = new UndoState("Move nodes");
						dragNodes.Clear();
						dragNodeStarts.Clear();
						foreach(object o in d.GetSelectedObjects())
						{
							if(!(o is SNode)) continue;
							dragUndo.AddAction(new NodeSetAction((SNode)o));
							dragNodes.Add(o);
							dragNodeStarts.Add(((SNode)o).Position);
						}
						dragMode = DragMode.Nodes;
					}
					else if(part.DiagramObject is SImageBase)
					{
						dragUndo = new UndoState("Move image");
						dragUndo.AddAction(new ImageBaseSetAction((SImageBase)part.DiagramObject));
						dragStartPosition = ((SImageBase)part.DiagramObject).Position;
						dragMode = DragMode.Image;
					}
					break;
			}
		}

		private Vector2D GetLabelPosition(DiagramPart part)
		{
			if(part.DiagramObject is SNode)
			{
				SNode node = (SNode)part.DiagramObject;
				return part.ObjectPart == DiagramObjectPart.Description ? node.DescriptionPosition : node.ValuePosition;
			}
			SStream stream = (SStream)part.DiagramObject;
			return part.ObjectPart == DiagramObjectPart.Description ? stream.DescriptionPosition : stream.ValuePosition;
		}

		private void SetLabelPosition(DiagramPart part, Vector2D position)
		{
			if(part.DiagramObject is SNode)
			{
				SNode node = (SNode)part.DiagramObject;
				if(part.ObjectPart == DiagramObjectPart.Description)
					node.DescriptionPosition = position;
				else
					node.ValuePosition = position;
			}
			else
			{
				SStream stream = (SStream)part.DiagramObject;
				if(part.ObjectPart == DiagramObjectPart.Description)
					stream.DescriptionPosition = position;
				else
					stream.ValuePosition = position;
			}
		}

		/// <summary>
		/// The direction in which path point 'point' (1 .. CornersCount) moves when its shift
		/// grows, following SStream.ComputePathPoints: the first half walks out from the start node,
		/// the second half back from the end node, turning to the normal at each corner.
		/// </summary>
		private Vector2D ShiftDirection(SStream stream, int point)
		{
			Vector2D d;
			int turns;
			if(point < (stream.PathPointsCount + 1) / 2)
			{
				d = stream.StartNode.Direction;
				turns = point - 1;
			}
			else
			{
				d = -stream.EndNode.Direction;
				turns = stream.PathPointsCount - 2 - point;
			}
			for(int i = 0; i < turns; i++)
				d = d.Normal();
			return d;
		}

		internal void diagram_DiagramMouseMove(object sender, DiagramMouseEventArgs e)
		{
			if(dragMode == DragMode.None) return;
			SankeyDiagram d = diagram.ActiveDiagram;
			dragMoved = dragMoved || e.X != dragStartClient.X || e.Y != dragStartClient.Y;
			Vector2D delta = new Vector2D(e.X - dragStartClient.X, e.Y - dragStartClient.Y) / d.Zoom;
			switch(dragMode)
			{
				case DragMode.Nodes:
					for(int i = 0; i < dragNodes.Count; i++)
					{
						Vector2D position = (Vector2D)dragNodeStarts[i] + delta;
						if(d.ShowGrid) position = (Vector2D)d.NearestGridPoint(position);
						((SNode)dragNodes[i]).Position = position;
					}
					break;
				case DragMode.Label:
					SetLabelPosition(dragPart, dragStartPosition + delta);
					break;
				case DragMode.ControlPoint:
					SStream stream = (SStream)dragPart.DiagramObject;
					stream.SetShift(dragPart.ControlPoint - 1,
						dragShiftStart + delta.DotProd(ShiftDirection(stream, dragPart.ControlPoint)));
					break;
				case DragMode.Image:
					((SImageBase)dragPart.DiagramObject).Position = dragStartPosition + delta;
					break;
				case DragMode.Rectangle:
					rectEnd = d.ClientPointToDiagram(new PointF(e.X, e.Y));
					d.Invalidate();
					break;
			}
		}

		internal void diagram_DiagramMouseUp(object sender, DiagramMouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left) return;
			SankeyDiagram d = diagram.ActiveDiagram;
			if(dragMode == DragMode.Rectangle)
			{
				if(dragMoved) d.SelectRectangle(SelectionRectangle());
				d.Invalidate();
			}
			else if(dragMoved && dragMode != DragMode.None)
				undoBuffer.AddUndo(dragUndo);
			else if(!dragMoved && clickedObject != null)
			{
				d.ClearSelection();
				d.SelectObject(clickedObject);
			}
			dragMode = DragMode.None;
			dragUndo = null;
			clickedObject = null;
		}

		private RectangleF SelectionRectangle()
		{
			return RectangleF.FromLTRB(Math.Min(rectStart.X, rectEnd.X), Math.Min(rectStart.Y, rectEnd.Y),
				Math.Max(rectStart.X, rectEnd.X), Math.Max(rectStart.Y, rectEnd.Y));
		}

		/// <summary>
		/// The diagram hands over its graphics in diagram units, so the pen is one pixel wide at
		/// any zoom.
		/// </summary>
		private void diagram_PaintDiagram(object sender, PaintEventArgs e)
		{
			if(dragMode != DragMode.Rectangle) return;
			RectangleF r = SelectionRectangle();
			Pen pen = new Pen(Color.Black, 1 / diagram.ActiveDiagram.Zoom);
			pen.DashStyle = DashStyle.Dash;
			e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			pen.Dispose();
		}

		/// <summary>
		/// The double-click comes before the second mouse up, which the modal dialog may swallow,
		/// so the drag ends here.
		/// </summary>
		internal void diagram_DiagramDoubleClick(object sender, DiagramMouseEventArgs e)
		{
			dragMode = DragMode.None;
			clickedObject = null;
			if(editMode != EditMode.Select) return;
			if(e.Part.ObjectType == DiagramObjectType.Node)
			{
				NodeEdit dialog = new NodeEdit();
				dialog.EditNode(this, undoBuffer, (SNode)e.Part.DiagramObject, data);
				dialog.Dispose();
			}
			else if(e.Part.ObjectType == DiagramObjectType.Stream)
			{
				StreamEdit dialog = new StreamEdit();
				dialog.EditStream(this, undoBuffer, (SStream)e.Part.DiagramObject, data);
				dialog.Dispose();
			}
		}

		internal void ChildWindow_KeyDown(object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Escape:
					SetEditMode(EditMode.Select);
					break;
				case Keys.Delete:
					DeleteSelection();
					break;
				case Keys.Left:
					MoveSelection(-1, 0);
					break;
				case Keys.Right:
					MoveSelection(1, 0);
					break;
				case Keys.Up:
					MoveSelection(0, -1);
					break;
				case Keys.Down:
					MoveSelection(0, 1);
					break;
				default:
					return;
			}
			e.Handled = true;
		}

		/// <summary>
		/// Moves the selected nodes and images one screen pixel, or one grid step when the grid is
		/// shown.
		/// </summary>
		private void MoveSelection(int dx, int dy)
		{
			SankeyDiagram d = diagram.ActiveDiagram;
			float step = (d.ShowGrid ? d.GridSize : 1) / d.Zoom;
			Vector2D delta = new Vector2D(dx * step, dy * step);
			UndoState us = new UndoState("Move selection");
			bool moved = false;
			foreach(object o in d.GetSelectedObjects())
			{
				if(o is SNode)
				{
					us.AddAction(new NodeSetAction((SNode)o));
					((SNode)o).Position += delta;
					moved = true;
				}
				else if(o is SImageBase)
				{
					us.AddAction(new ImageBaseSetAction((SImageBase)o));
					((SImageBase)o).Position += delta;
					moved = true;
				}
			}
			if(moved) undoBuffer.AddUndo(us);
		}

		/// <summary>
		/// Removes the selected nodes with all their streams, the selected streams and images, as
		/// one undo step. Undo runs the actions backwards: images and nodes come back before the
		/// streams that join them.
		/// </summary>
		private void DeleteSelection()
		{
			ArrayList streams = new ArrayList();
			ArrayList nodes = new ArrayList();
			ArrayList images = new ArrayList();
			foreach(object o in diagram.ActiveDiagram.GetSelectedObjects())
			{
				if(o is SNode)
				{
					nodes.Add(o);
					foreach(SStream s in ((SNode)o).InputStreams)
						if(!streams.Contains(s)) streams.Add(s);
					foreach(SStream s in ((SNode)o).OutputStreams)
						if(!streams.Contains(s)) streams.Add(s);
				}
				else if(o is SStream)
				{
					if(!streams.Contains(o)) streams.Add(o);
				}
				else if(o is SImageBase)
					images.Add(o);
			}
			if(nodes.Count + streams.Count + images.Count == 0) return;

			// Taken last to first, so that undo, running backwards, adds them back in their order.
			// Each delete action removes its object and returns the action that adds it back.
			UndoState us = new UndoState("Delete");
			for(int i = streams.Count - 1; i >= 0; i--)
				us.AddAction(new StreamDeleteAction(data, (SStream)streams[i]).Do());
			for(int i = nodes.Count - 1; i >= 0; i--)
				us.AddAction(new NodeDeleteAction(data, (SNode)nodes[i]).Do());
			foreach(SImageBase image in images)
				us.AddAction(new ImageDeleteAction(data, image).Do());
			undoBuffer.AddUndo(us);
		}
	}
}
