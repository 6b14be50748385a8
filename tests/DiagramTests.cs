/*
 * Checks the Sankey library on its own: a diagram's values, widths and time points, its XML round
 * trip, and hit testing and tabs of a drawn TabbedSankeyDiagram. Most tests build the same small
 * diagram with Fill, so their expected numbers are traced from its two components and two streams.
 * The tests that draw show the control on a form with ShowDiagram, fill its Data afterwards, paint
 * before any hit test and dispose the form in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Sankey;
using Xunit;

namespace Tests
{
	public class DiagramTests
	{
		/// <summary>
		/// Ten minutes past midnight on the first day of 2000; Fill gives both streams a time point
		/// here, and several tests move the current time to it.
		/// </summary>
		static readonly DateTime Later = new DateTime(2000, 1, 1, 0, 10, 0);

		/// <summary>
		/// Components Water (factor 2) and Heat; nodes A, B, C on the Global level; streams A-B
		/// (10 Water + 5 Heat, later 20 Water) and B-C (10 Heat, later 150; width 30..100).
		/// </summary>
		static void Fill(DiagramData data)
		{
			SComponent water = new SComponent();
			water.Name = "Water";
			water.Dimension = "t";
			// Factor 2 doubles every Water amount in a stream's value, so A-B's 10 t count as 20.
			water.Factor = 2;
			SComponent heat = new SComponent();
			heat.Name = "Heat";
			heat.Dimension = "MW";
			data.Components.Add(water);
			data.Components.Add(heat);
			SNode a = AddNode(data, "A", 60, 60);
			SNode b = AddNode(data, "B", 220, 200);
			SNode c = AddNode(data, "C", 380, 60);

			SStream ab = new SStream();
			ab.Name = "A-B";
			ab.Components[water] = 10;
			ab.Components[heat] = 5;
			// The new time point starts without Heat: at Later A-B is expected to be worth 20 × 2
			// = 40, not 45.
			ab.AddTimePoint(Later).Components[water] = 20;
			ab.StartNode = a;
			ab.EndNode = b;
			data.Streams.Add(ab);

			SStream bc = new SStream();
			bc.Name = "B-C";
			// With these bounds B-C's width is its value clamped to 30..100: a value of 10 gives
			// 30, and 150 gives 100.
			bc.MaxWidth = 100;
			bc.MinWidth = 30;
			bc.Components[heat] = 10;
			bc.AddTimePoint(Later).Components[heat] = 150;
			bc.StartNode = b;
			bc.EndNode = c;
			data.Streams.Add(bc);
		}

		static SNode AddNode(DiagramData data, string name, float x, float y)
		{
			SNode node = new SNode();
			node.Name = name;
			node.Position = new Vector2D(x, y);
			// Every node is on Global, so all of them show in the first tab.
			node.Levels.Add("Global");
			data.Nodes.Add(node);
			return node;
		}

		/// <summary>
		/// Shows the control on a form and unlocks it the way the editor's document window does.
		/// </summary>
		static TabbedSankeyDiagram ShowDiagram(Form form)
		{
			form.ClientSize = new Size(600, 450);
			TabbedSankeyDiagram diagram = new TabbedSankeyDiagram();
			diagram.Dock = DockStyle.Fill;
			form.Controls.Add(diagram);
			form.Show();
			diagram.Unlock("sfRE$%t3eGER%");
			diagram.Unlock("csdegyt d3#6bdfg");
			return diagram;
		}

		static void Paint(SankeyDiagram diagram)
		{
			diagram.Refresh();
			Application.DoEvents();
		}

		static Point ToClient(SankeyDiagram diagram, PointF p)
		{
			return Point.Round(diagram.DiagramPointToClient(p));
		}

		/// <summary>
		/// Extra data carried through the diagram's XML: it writes one Note element and reads the
		/// same element back, so the round trip can prove it was loaded.
		/// </summary>
		class Note : AdditionalXmlData
		{
			public string Text;
			public override void SaveToXmlWriter(XmlTextWriter xmlWriter)
			{
				xmlWriter.WriteElementString("Note", Text);
			}
			public override void LoadFromXml(XmlNode xmlNode)
			{
				Text = xmlNode.SelectSingleNode("Note").InnerText;
			}
		}

		[Fact]
		public void SmallDiagramGivesValuesAndWidthsAndFollowsCurrentTime()
		{
			DiagramData data = new DiagramData();
			Fill(data);
			SStream ab = data.Streams["A-B"], bc = data.Streams["B-C"];
			SNode b = data.Nodes["B"];

			// 25 = 10 Water × 2 + 5 Heat; A-B's width equals its value here.
			Assert.Equal(25, ab.Value);
			Assert.Equal(25, ab.Width);
			Assert.Equal(10, bc.Value);
			Assert.Equal(30, bc.Width);
			// B is expected to take the larger of its inflow 25 and outflow 10, and the width of
			// its wider stream, B-C's 30.
			Assert.Equal(25, b.Value);
			Assert.Equal(30, b.Width);

			// With Water switched off only Heat's 5 is left.
			data.Components["Water"].Enabled = false;
			Assert.Equal(5, ab.Value);
			data.Components["Water"].Enabled = true;

			data.CurrentTime = Later;
			// 600 is ten minutes counted in seconds.
			Assert.Equal(600, data.TimeOffset);
			Assert.Equal(40, ab.Value);
			Assert.Equal(150, bc.Value);
			Assert.Equal(100, bc.Width);
			// B-C's 150 now outweighs A-B's 40, and its width is capped at the MaxWidth of 100.
			Assert.Equal(150, b.Value);
			Assert.Equal(100, b.Width);
		}

		[Fact]
		public void XmlSaveAndLoadGiveTheSameDiagram()
		{
			DiagramData data = new DiagramData();
			Fill(data);
			data.BackColor = Color.Beige;
			data.TimeUnit = TimeUnit.Minute;
			data.ShowTimeOffset = true;
			data.CurrentTime = Later;
			data.Nodes["A"].Angle = 0.5f;
			data.Nodes["C"].Levels.Add("Detail");
			data.Streams["B-C"].CornersCount = 3;
			data.Streams["B-C"].SetShift(1, 45);
			SImage image = new SImage();
			MemoryStream png = new MemoryStream();
			// A real 2×2 PNG, so the image width read after loading shows the bytes were decoded
			// back into a picture.
			new Bitmap(2, 2).Save(png, ImageFormat.Png);
			image.Data = png.ToArray();
			image.Name = "logo.png";
			image.Level = "Global";
			image.Size = new Vector2D(20, 10);
			data.Images.Add(image);
			SFilter filter = new SFilter(new SComponent[] {data.Components["Water"]}, new string[] {"MW"});
			filter.Name = "No water";
			data.Filters.Add(filter);
			Note note = new Note();
			note.Text = "kept";
			data.AdditionalXmlData = note;

			StringWriter first = new StringWriter();
			data.SaveToXml(first);
			// Cleared so that the "kept" asserted below can only come from LoadFromXml.
			note.Text = null;
			data.LoadFromXml(new StringReader(first.ToString()));
			StringWriter second = new StringWriter();
			data.SaveToXml(second);

			// The second save is compared with the first rather than with fixed text, so any
			// property lost or changed on load shows up as a difference.
			Assert.Equal(first.ToString(), second.ToString());
			Assert.Equal(3, data.Nodes.Count);
			Assert.Equal(2, data.Streams.Count);
			// Same, not Equal: the loaded streams must point at the node objects loaded into
			// Nodes, and the loaded filter at the loaded Water.
			Assert.Same(data.Nodes["B"], data.Streams["A-B"].EndNode);
			// 40 shows CurrentTime came back as Later: 20 Water × 2.
			Assert.Equal(40, data.Streams["A-B"].Value);
			Assert.Same(data.Components["Water"], data.Filters["No water"].DisabledComponents[0]);
			Assert.Equal(2, data.Images[0].Image.Width);
			Assert.Equal("kept", note.Text);
		}

		[Fact]
		public void DrawnDiagramFindsNodeStreamAndControlPoint()
		{
			Form form = new Form();
			try
			{
				TabbedSankeyDiagram tabbed = ShowDiagram(form);
				Fill(tabbed.Data);
				SankeyDiagram diagram = tabbed.ActiveDiagram;
				Paint(diagram);
				SStream ab = tabbed.Data.Streams["A-B"];

				// Node positions are in diagram coordinates; ToClient rounds them to the client
				// pixel the hit tests take.
				Point node = ToClient(diagram, tabbed.Data.Nodes["B"].Position);
				Assert.Same(tabbed.Data.Nodes["B"], diagram.GetNodeAt(node.X, node.Y));
				// The middle of the segment between path points 1 and 2 lies on the stream but
				// away from its corners.
				PointF p1 = ab.GetPathPoint(1), p2 = ab.GetPathPoint(2);
				Point middle = ToClient(diagram, new PointF((p1.X + p2.X)/2, (p1.Y + p2.Y)/2));
				Assert.Same(ab, diagram.GetStreamAt(middle.X, middle.Y));
				// At path point 1 itself the part found is the stream's control point 1 rather
				// than the stream body.
				Point corner = ToClient(diagram, p1);
				DiagramPart part = diagram.GetDiagramPartAt(corner.X, corner.Y);
				Assert.Same(ab, part.DiagramObject);
				Assert.Equal(DiagramObjectPart.ControlPoint, part.ObjectPart);
				Assert.Equal(1, part.ControlPoint);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void NodeLevelBringsNewTab()
		{
			Form form = new Form();
			try
			{
				TabbedSankeyDiagram tabbed = ShowDiagram(form);
				Fill(tabbed.Data);
				SNode c = tabbed.Data.Nodes["C"];

				// Giving a node a level that no tab has yet is expected to add a tab for it at
				// once.
				c.Levels.Add("Detail");

				Assert.Equal(2, tabbed.TabsCount);
				Assert.Equal("Detail", tabbed.GetDiagram(1).Level);
				// The new tab is shown and painted before hit testing, as C is looked up in that
				// tab's diagram.
				tabbed.ShowLevel("Detail");
				Paint(tabbed.ActiveDiagram);
				Point p = ToClient(tabbed.ActiveDiagram, c.Position);
				Assert.Same(c, tabbed.ActiveDiagram.GetNodeAt(p.X, p.Y));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void TimeBetweenTwoPointsUsesTheEarlierPoint()
		{
			SStream stream = new SStream();
			stream.AddTimePoint(Later);
			stream.AddTimePoint(Later.AddMinutes(10));

			// Five minutes after Later falls between the two points, so the earlier one, Later, is
			// current.
			stream.SetCurrentTime(Later.AddMinutes(5));
			Assert.Equal(Later, stream.CurrentTimePoint.Time);
			// Before Later the stream's first point is current; its Time is DateTime.MinValue, the
			// point a new stream starts with.
			stream.SetCurrentTime(Later.AddMinutes(-5));
			Assert.Equal(DateTime.MinValue, stream.CurrentTimePoint.Time);
		}

		[Fact]
		public void ZeroValueRemovesComponent()
		{
			SStream stream = new SStream();
			SComponent component = new SComponent();
			stream.Components[component] = 5;

			// Setting 0 deletes the entry rather than storing 0, so Count drops to 0.
			stream.Components[component] = 0;

			Assert.Equal(0, stream.Components.Count);
			Assert.Equal(0, stream.Value);
		}

		[Fact]
		public void MinWidthAboveMaxWidthIsRefused()
		{
			SStream stream = new SStream();
			stream.MaxWidth = 50;

			// The refused value leaves MinWidth at 1, the value the assert expects of a new
			// stream.
			Assert.Throws<ArgumentOutOfRangeException>(delegate { stream.MinWidth = 60; });
			Assert.Equal(1, stream.MinWidth);
		}

		[Fact]
		public void ContentsRectangleHoldsStreamValueLabel()
		{
			DiagramData data = new DiagramData();
			Fill(data);
			SStream bc = data.Streams["B-C"];
			bc.ShowValue = true;
			bc.ValuePosition = new Vector2D(100, 0);
			SankeyDiagram diagram = new SankeyDiagram();
			diagram.SetDiagramData(data, "Global");

			RectangleF rect = diagram.ComputeContentsSize();

			// The label sits at the middle of the last path segment, moved 100 to the right by
			// ValuePosition.
			float labelX = (bc.GetPathPoint(bc.PathPointsCount - 2).X + bc.GetPathPoint(bc.PathPointsCount - 1).X)/2 + 100;
			// The bounds must reach at least 30 past that anchor, so they cover part of the label
			// text and not only the point it is drawn from.
			Assert.True(rect.Right >= labelX + 30);
		}
	}
}
