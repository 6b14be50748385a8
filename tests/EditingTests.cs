/*
 * Drives editing through the ChildWindow's diagram mouse and key handlers directly, with
 * DiagramMouseEventArgs built from diagram coordinates that are converted to client pixels of the
 * active tab. Small helpers turn a press, a move and a release into a click or a drag. Each test
 * then checks the DiagramData model and the undo button's tooltip, and most then undo to see the
 * model restored. Windows come from EditorTests, either empty or holding the two-node test
 * diagram.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sankey;
using SankeyEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Editing the diagram with the mouse and keys in a ChildWindow inside an MDIMain. The mouse
	/// events are handed to the window as the TabbedSankeyDiagram reports them: client pixels of
	/// the active diagram and the part under the cursor.
	/// </summary>
	public class EditingTests
	{
		static DiagramMouseEventArgs Mouse(ChildWindow child, object obj, DiagramObjectType type, DiagramObjectPart part, int controlPoint, PointF at)
		{
			// The point goes through the active diagram's DiagramPointToClient, so the pixel
			// depends on that tab's current view. Rounding to whole pixels lets the drag helpers
			// add integer pixel offsets.
			Point p = Point.Round(child.diagram.ActiveDiagram.DiagramPointToClient(at));
			// Every event is a single left-button press with no wheel delta; the diagram part is
			// passed in as it stands, not found by hit testing.
			return new DiagramMouseEventArgs(new DiagramPart(obj, type, part, controlPoint),
				new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		static DiagramMouseEventArgs Empty(ChildWindow child, float x, float y)
		{
			return Mouse(child, null, DiagramObjectType.None, DiagramObjectPart.None, 0, new PointF(x, y));
		}

		static DiagramMouseEventArgs OnNode(ChildWindow child, SNode node)
		{
			return Mouse(child, node, DiagramObjectType.Node, DiagramObjectPart.Body, 0, node.Position);
		}

		static void Drag(ChildWindow child, DiagramMouseEventArgs down, int dx, int dy)
		{
			// The release keeps the pressed Part and has click count 0; dx and dy are client
			// pixels, not diagram units.
			DiagramMouseEventArgs to = new DiagramMouseEventArgs(down.Part, new MouseEventArgs(MouseButtons.Left, 0, down.X + dx, down.Y + dy, 0));
			// Press, exactly one move, then release at the moved point, so the window sees the
			// whole drag as one step.
			child.diagram_DiagramMouseDown(child.diagram, down);
			child.diagram_DiagramMouseMove(child.diagram, to);
			child.diagram_DiagramMouseUp(child.diagram, to);
		}

		static void Click(ChildWindow child, DiagramMouseEventArgs e)
		{
			// A click has no move between press and release, both at the same point.
			child.diagram_DiagramMouseDown(child.diagram, e);
			child.diagram_DiagramMouseUp(child.diagram, e);
		}

		[Fact]
		public void AddNodeByAClickThenUndoIt()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.CreateChild(main);
				// The menu handler switches the window into add-node mode, so the next click on
				// empty space places a node at the clicked diagram point, here (150,80).
				child.menuAddNode_Click(main, EventArgs.Empty);
				Click(child, Empty(child, 150, 80));

				Assert.Equal(1, child.data.Nodes.Count);
				SNode node = child.data.Nodes[0];
				Assert.Equal(150f, node.X, 3);
				Assert.Equal(80f, node.Y, 3);
				Assert.True(node.Levels.Contains("Global"));
				Assert.Equal("Undo Add node", main.butUndo.ToolTipText);

				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal(0, child.data.Nodes.Count);
			}
		}

		[Fact]
		public void TwoClicksJoinTwoNodesWithAStream()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.OpenTestDiagram(main);
				SNode source = child.data.Nodes[0], sink = child.data.Nodes[1];
				// The order of clicks sets the direction: the first node clicked becomes the
				// stream's start and the second its end, so this stream runs from Sink back to
				// Source.
				child.menuAddStream_Click(main, EventArgs.Empty);
				Click(child, OnNode(child, sink));
				Click(child, OnNode(child, source));

				// The count is 2 because the test diagram already holds Flow at index 0.
				Assert.Equal(2, child.data.Streams.Count);
				SStream stream = child.data.Streams[1];
				Assert.Same(sink, stream.StartNode);
				Assert.Same(source, stream.EndNode);
				Assert.True(source.InputStreams.Contains(stream));

				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal(1, child.data.Streams.Count);
				Assert.Equal(0, source.InputStreams.Count);
			}
		}

		[Fact]
		public void DraggingANodeMovesItAndItsStreamsUntilUndo()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.OpenTestDiagram(main);
				SNode source = child.data.Nodes[0];
				SStream flow = child.data.Streams[0];
				Vector2D start = flow.StartPoint;
				// A 40 by 20 pixel drag takes Source from (100,100) to (140,120), so one pixel is
				// one diagram unit in a fresh window.
				Drag(child, OnNode(child, source), 40, 20);

				Assert.Equal(new Vector2D(140, 120), source.Position);
				// The stream's start point moves with its node by the same offset.
				Assert.Equal(start + new Vector2D(40, 20), flow.StartPoint);
				Assert.Equal("Undo Move nodes", main.butUndo.ToolTipText);

				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal(new Vector2D(100, 100), source.Position);
				Assert.Equal(start, flow.StartPoint);
			}
		}

		[Fact]
		public void DraggingAStreamCornerChangesItsShift()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.OpenTestDiagram(main);
				SStream flow = child.data.Streams[0];
				// The shift is read before the drag; only the 25 pixel horizontal part of the drag
				// is checked, and the 10 vertical pixels are not.
				float shift = flow.GetShift(0);
				// The first corner lies along the start node's direction, here to the right.
				Drag(child, Mouse(child, flow, DiagramObjectType.Stream, DiagramObjectPart.ControlPoint, 1, flow.GetPathPoint(1)), 25, 10);

				Assert.Equal(shift + 25, flow.GetShift(0), 3);
				Assert.Equal("Undo Move stream corner", main.butUndo.ToolTipText);
			}
		}

		/// <summary>Drags across empty space from (50,50) to (350,150) of the tab shown.</summary>
		static void DragAcrossBothNodes(ChildWindow child)
		{
			DiagramMouseEventArgs down = Empty(child, 50, 50);
			// The far corner is converted on its own and the offset taken in pixels, so the drag
			// spans diagram (50,50) to (350,150) whatever the view; both nodes, at (100,100) and
			// (300,100), lie inside.
			Point corner = Point.Round(child.diagram.ActiveDiagram.DiagramPointToClient(new PointF(350, 150)));
			Drag(child, down, corner.X - down.X, corner.Y - down.Y);
		}

		[Fact]
		public void DraggingAcrossEmptySpaceSelectsTheNodesItMeetsOnTheTabShown()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.OpenTestDiagram(main);
				DragAcrossBothNodes(child);
				Assert.True(child.diagram.ActiveDiagram.IsObjectSelected(child.data.Nodes[0]));
				Assert.True(child.diagram.ActiveDiagram.IsObjectSelected(child.data.Nodes[1]));

				// The tab for level A shows only Source, so the same drag selects just Source, and
				// Delete leaves Sink alone at index 0.
				child.diagram.ShowLevel("A");
				DragAcrossBothNodes(child);
				child.ChildWindow_KeyDown(child, new KeyEventArgs(Keys.Delete));
				Assert.Equal("Sink", child.data.Nodes[0].Name);
				Assert.Equal(1, child.data.Nodes.Count);
			}
		}

		[Fact]
		public void DeleteRemovesANodeWithItsStreamsAndUndoBringsThemBack()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.OpenTestDiagram(main);
				SNode source = child.data.Nodes[0], sink = child.data.Nodes[1];
				SStream flow = child.data.Streams[0];
				// The click selects Source; Delete then removes it together with Flow, which also
				// takes Flow out of Sink's input streams.
				Click(child, OnNode(child, source));
				child.ChildWindow_KeyDown(child, new KeyEventArgs(Keys.Delete));

				Assert.Equal(1, child.data.Nodes.Count);
				Assert.Equal(0, child.data.Streams.Count);
				Assert.Equal(0, sink.InputStreams.Count);

				child.menuUndo_Click(main, EventArgs.Empty);
				Assert.Equal(2, child.data.Nodes.Count);
				// Undo brings back the same objects, not copies, with the value 40 they carried.
				Assert.Same(flow, child.data.Streams[0]);
				Assert.Same(source, flow.StartNode);
				Assert.Same(flow, sink.InputStreams[0]);
				Assert.Equal(40f, flow.Value);
			}
		}

		[Fact]
		public void AddModeEndsAfterOneAdditionUnlessKeptByToolbarDoubleClickUntilEscape()
		{
			using (MDIMain main = EditorTests.ShowMain())
			{
				ChildWindow child = EditorTests.CreateChild(main);
				child.menuAddNode_Click(main, EventArgs.Empty);
				// Without the toolbar double-click the mode ends after one node, so the second
				// click adds nothing.
				Click(child, Empty(child, 50, 50));
				Click(child, Empty(child, 100, 50));
				Assert.Equal(1, child.data.Nodes.Count);

				child.menuAddNode_Click(main, EventArgs.Empty);
				// The double-click keeps add mode on, so both clicks add nodes, three in all.
				child.ToolbarDblClick();
				Click(child, Empty(child, 100, 50));
				Click(child, Empty(child, 150, 50));
				Assert.Equal(3, child.data.Nodes.Count);

				// Escape leaves the kept mode; the click after it adds no node.
				child.ChildWindow_KeyDown(child, new KeyEventArgs(Keys.Escape));
				Click(child, Empty(child, 200, 50));
				Assert.Equal(3, child.data.Nodes.Count);
			}
		}
	}
}
