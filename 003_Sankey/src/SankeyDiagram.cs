/*
 * Renders a Sankey diagram in a scrolling WinForms control and exports it as SVG or as a Flash
 * movie. Each rebuild draws the streams, nodes and pictures of the current level into a cached
 * bitmap. It also draws them into a hidden mask bitmap, where each object is filled with a colour
 * encoding its kind, part and list index, and mouse hit tests read that mask back pixel by pixel.
 * Streams and nodes become outlines in one float array format (a start point, then line and arc
 * records), which PolyToPath turns into GDI+ paths and which the Flash export and the SVG node
 * writer also use. Property setters and data-change events mostly set needUpdate and invalidate,
 * so the paint handler rebuilds once, then draws the bitmap, the hovered object and the
 * PaintDiagram handlers' content. Bitmap rebuilds, painting and both exports wait until Unlock has
 * moved the unlock state to 1.
 */
namespace Sankey
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Collections;
	using System.IO;
	using System.Xml;
	using System.Reflection;

	public partial class SankeyDiagram : UserControl
	{
		/// <summary>
		/// Mask colour bits marking a picture: a mask pixel with all of these bits set is read as
		/// an image, and its remaining bits are the index in data.Images. These bits include the
		/// node bit 0x0800000, so node lookups must rule out pictures first.
		/// </summary>
		const int simageMask = 0x0E00000;

		bool DemoVersion = false;

		bool showExcessiveWidthMark = true;
		/// <summary>
		/// Unlike the other options, this setter rebuilds the bitmap at once instead of waiting for
		/// the next paint, and does nothing when the value is unchanged.
		/// </summary>
		public bool ShowExcessiveWidthMark 
		{ 
			get{return showExcessiveWidthMark;} 
			set
			{
				if(showExcessiveWidthMark == value) return;

				showExcessiveWidthMark = value;
				UpdateBitmap();
				Invalidate();
			}
		}

		/// <summary>
		/// Unlock state: 0 at start, -1 after the first accepted Unlock call and 1 after the
		/// second; rebuilding, drawing, painting and export all require 1.
		/// </summary>
		int unlock = 0;

		DiagramData data;
		/// <summary>
		/// Cached picture of the whole client area, one pixel larger each way; UpdateBitmap
		/// rebuilds it and the paint handler copies it to the screen.
		/// </summary>
		Bitmap bmp;
		/// <summary>
		/// Hit-test bitmap with the same size and transform as bmp; each pixel's RGB value encodes
		/// the object drawn there (see DrawMask), and black means empty.
		/// </summary>
		Bitmap diagramMask;
		/// <summary>
		/// Diagram point shown at the top-left of the scrolled contents; together with zoom and
		/// AutoScrollPosition it defines the diagram-to-client mapping.
		/// </summary>
		PointF origin;
		SizeF contentsSize;
		PointF bitmapOrigin;
		/// <summary>
		/// Scroll position of the last rebuild. The cache holds only the visible part, so a paint
		/// at any other position rebuilds it.
		/// </summary>
		PointF lastScrollPosition;
		/// <summary>
		/// Hover state set by mouse move: lastFocused is the node or stream under the pointer, and
		/// each paint draws it in red over the cached bitmap.
		/// </summary>
		bool focused;
		object lastFocused;
		/// <summary>
		/// Tab level being shown; nodes, streams and pictures not on it are skipped when drawing
		/// and hit testing.
		/// </summary>
		string level;
		float zoom;
		SmoothingMode graphicsQuality;
		/// <summary>
		/// Set to request a rebuild on the next paint; UpdateBitmap clears it.
		/// </summary>
		bool needUpdate;
		/// <summary>
		/// When set, each rebuild refits ContentsRect to ComputeContentsSize.
		/// </summary>
		bool autoUpdateContentsSize;
		/// <summary>
		/// Selected nodes, streams and pictures. They are drawn hatched after all other objects and
		/// redrawn last into the mask, so they win both on screen and in hit tests.
		/// </summary>
		ArrayList selectedObjects;
		System.ComponentModel.IContainer components;

		public bool ShowGrid 
		{ 
			get{return showGrid;} 
			set
			{
				showGrid = value;
				DelayedUpdateBitmap();
			}
		}

		public bool ShowPictures 
		{ 
			get{return showPictures;} 
			set
			{
				showPictures = value;
				DelayedUpdateBitmap();
			}
		}

		public int GridSize 
		{ 
			get { return gridSize; }
			set 
			{ 
				gridSize = value; 
				DelayedUpdateBitmap();
			}
		}

		public string Level 
		{
			get { return level; }
			// Rebuilds at once rather than deferring; UpdateBitmap does nothing while data is null
			// or the control is locked.
			set { level = value; UpdateBitmap(); }
		}

		/// <summary>
		/// Replaces the data but keeps the current level; SetDiagramData moves the change-event
		/// subscription.
		/// </summary>
		public DiagramData Data { get {return data;} set {SetDiagramData(value, level);} }


		public SmoothingMode GraphicsQuality 
		{
			get{return graphicsQuality;}
			set
			{
				graphicsQuality = value;
				DelayedUpdateBitmap();
			}
		}

		public RectangleF ContentsRect 
		{
			get{return new RectangleF(origin, contentsSize);} 
			set
			{
				// The scroll range is the contents size in client pixels plus one. Example: 300 x
				// 200 at zoom 1.5 gives 451 x 301.
				Size minsize = new Size((int)(value.Width*zoom)+1, (int)(value.Height*zoom)+1);
				// UpdateBitmap assigns this property on every rebuild when AutoUpdateContentsRect
				// is on. Only a real change may request another rebuild; otherwise every paint
				// would schedule the next one.
				if(value != ContentsRect || minsize.Width != AutoScrollMinSize.Width || minsize.Height != AutoScrollMinSize.Height)
				{
					origin = value.Location;
					contentsSize = value.Size;
					AutoScrollMinSize = minsize;
					DelayedUpdateBitmap();
				}
			}
		}

		public bool AutoUpdateContentsRect
		{
			get{return autoUpdateContentsSize;}
			set
			{
				autoUpdateContentsSize = value;
				if(autoUpdateContentsSize) DelayedUpdateBitmap();
			}
		}

		public float Zoom
		{
			get{return zoom;}
			set 
			{
				// Zoom scales diagram units to client pixels in every transform, and a change
				// takes effect at the next rebuild.
				zoom = value;
				DelayedUpdateBitmap();
			}
		}

		/// <summary>
		/// Zoom 1 and nothing selected; the first paint builds the bitmap.
		/// </summary>
		public SankeyDiagram()
		{
			selectedObjects = new ArrayList();
			zoom = 1;
			needUpdate = true;
			graphicsQuality = SmoothingMode.AntiAlias;
			InitializeComponent();
		}

		void InitializeComponent()
		{
			this.AutoScroll = true;
			this.AutoScrollMinSize = new Size(500, 500);
			this.BackColor = System.Drawing.Color.White;
			this.Name = "SankeyDiagram";
			this.Size = new System.Drawing.Size(210, 138);
			this.Resize += new System.EventHandler(this.SankeyDiagram_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SankeyDiagram_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SankeyDiagram_Paint);
			this.DoubleClick += new System.EventHandler(SankeyDiagram_DoubleClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(SankeyDiagram_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(SankeyDiagram_MouseDown);
		}

		/// <summary>
		/// Draws the hovered object on top of the cached bitmap during paint, with a red focus pen
		/// and its selection hatch kept, so hovering never needs a rebuild.
		/// </summary>
		private void DrawOnPicture(Graphics g)
		{
			if(focused && lastFocused != null)
			{
				if(lastFocused is SStream)
				{
					this.DrawStream(g, lastFocused as SStream, true, IsObjectSelected(lastFocused));
				}
				else if(lastFocused is SNode)
				{
					this.DrawNode(g, lastFocused as SNode, focused && lastFocused != null, IsObjectSelected(lastFocused));
				}
			}
		}

		/// <summary>
		/// Sets single black pixels directly in bmp, in client pixels, so the dot spacing is
		/// gridSize pixels at any zoom; NearestGridPoint converts this back to diagram units.
		/// </summary>
		private void DrawGrid()
		{
			Point startpoint = new Point(0,0);
			Point bounds = (Point)ClientSize;
			int offsetX = (int)(origin.X*zoom);
			// A negative origin offset is made positive before the modulo, because C# % keeps the
			// sign of the dividend.
			offsetX = offsetX < 0 ? gridSize - offsetX : offsetX;
			int offsetY =  (int)(origin.Y*zoom);
			offsetY = offsetY < 0 ? gridSize - offsetY : offsetY;
			// AutoScrollPosition is zero or negative, so its remainder lies in (-gridSize, 0], and
			// the leading gridSize keeps the sum non-negative. Example: gridSize 10, origin 0,
			// scroll -25 gives (10 + 0 - 5) % 10 = 5, so the first dot column is at x = 5.
			startpoint.X = (gridSize + offsetX + AutoScrollPosition.X%gridSize)%gridSize;
			startpoint.Y = (gridSize + offsetY + AutoScrollPosition.Y%gridSize)%gridSize;
			for(int y=startpoint.Y; y < bounds.Y; y+=gridSize)
			{
				for(int x=startpoint.X; x < bounds.X; x+=gridSize)
				{
					bmp.SetPixel(x, y, Color.Black);
				}
			}
		}

		/// <summary>
		/// Rebuilds bmp and diagramMask with identical transforms, so a client pixel in one matches
		/// the same pixel in the other; GetNodeAt, GetStreamAt and GetDiagramPartAt read the mask.
		/// </summary>
		private void UpdateBitmap()
		{
			if(data == null) return;
			if(unlock != 1) return;

			// Cleared before ContentsRect is set, because that setter may request a rebuild again
			// when the contents have really changed.
			needUpdate = false;
			// Refitting can change AutoScrollMinSize, show or hide scroll bars and so change
			// ClientSize. It comes before the size check so the new bitmaps match the final client
			// area.
			if(autoUpdateContentsSize) ContentsRect = ComputeContentsSize();
			
			// On resize both bitmaps are dropped and recreated below, one pixel wider and higher
			// than the client area.
			if(lastSize != ClientSize)
			{
				bmp = null;
				diagramMask = null;
			}
			if(bmp == null) bmp = new Bitmap(ClientSize.Width + 1, ClientSize.Height + 1,
				PixelFormat.Format32bppRgb);
			lastSize = ClientSize;

			Graphics g = Graphics.FromImage(bmp);
			g.Clear(BackColor);

			// Same mapping as DiagramPointToClient: client = (diagram - origin) * zoom + scroll.
			// Example: origin (100, 50), zoom 2 and scroll (-30, 0) put diagram point (110, 60) at
			// client (-10, 20).
			g.TranslateTransform(AutoScrollPosition.X , AutoScrollPosition.Y);
			g.ScaleTransform(zoom, zoom);
			g.TranslateTransform(-origin.X , -origin.Y);
			g.SmoothingMode = graphicsQuality;
			// The grid goes into bmp before Draw, so diagram objects cover the dots.
			if(showGrid) DrawGrid();

			Draw(g);
			if(DemoVersion) DrawDemo(g);
			g.Dispose();
			if(diagramMask == null) diagramMask = new Bitmap(ClientSize.Width + 1, ClientSize.Height + 1,
									  PixelFormat.Format32bppRgb);
			Graphics maskg = Graphics.FromImage(diagramMask);
			// Black is the empty-pixel value; every colour DrawMask writes is non-zero in its low
			// 24 bits.
			maskg.Clear(Color.FromArgb(0,0,0));
			maskg.TranslateTransform(AutoScrollPosition.X , AutoScrollPosition.Y);
			maskg.ScaleTransform(zoom, zoom);
			maskg.TranslateTransform(-origin.X , -origin.Y);
			DrawMask(maskg);
			maskg.Dispose();
		}

		/// <summary>
		/// Paints the current level into any Graphics already set to diagram coordinates: pictures
		/// first, then streams, then nodes over them, and finally every selected object again with
		/// its hatch or frame on top.
		/// </summary>
		public void Draw(Graphics g)
		{
			if(data == null) return;
			if(unlock != 1) return;
			if(showPictures)
				foreach(SImageBase image in data.Images)
				{
					if(image.Level != level) continue;
					g.DrawImage(image.Image, new RectangleF(image.Position, new SizeF(image.Size)));
				}

			// Streams come in GetSortStreams order, so a stream later in that order covers earlier
			// ones where they cross.
			SStream[] sortStreams = data.GetSortStreams();
			foreach(SStream stream in sortStreams)
			{
				if(!IsValidStreamLevel(stream)) continue;
				DrawStream(g, stream, false, false);
			}

			foreach(SNode node in data.Nodes)
			{
				if(!node.Levels.Contains(level)) continue;
				DrawNode(g, node, false, false);
			}

			// Selected objects are painted a second time so they stay visible above the unselected
			// objects drawn after them.
			foreach(object o in selectedObjects)
			{
				if(o is SStream)
				{
					SStream sel = (SStream)o;
					if(!IsValidStreamLevel(sel)) continue;
					DrawStream(g, sel, false, true);
				}
				else if(o is SNode)
				{
					SNode sel = (SNode)o;
					if(level != null && !sel.Levels.Contains(level)) continue;
					DrawNode(g, sel, false, true);
				}
				else if(o is SImageBase)
				{
					SImageBase im = (SImageBase)o;
					g.DrawRectangle(
						new Pen(Color.Red, 2),
						im.Position.X, im.Position.Y,
						im.Size.X, im.Size.Y);
				}
			}
		}



		/// <summary>
		/// Derives the arc geometry of a stream's outline from its path points. For each inner
		/// corner i, points[i] is the arc centre, radiusSmall[i] and radiusBig[i] are the radii of
		/// the edges traced on the outward and return trips, and startAngle[i] to endAngle[i] is
		/// the sweep in radians. Entries 0 and last hold the end points moved half a width to one
		/// side of the path.
		/// </summary>
		private void ComputeStreamPoints(SStream stream, out PointF[] points, out float[] startAngle, 
			out float[] endAngle, out float[] radiusSmall, out float[] radiusBig)
		{

			float width = stream.Width;
			PointF[] path = stream.GetPathPointsArray();

			// One slot more than the path has; only indices 0 to path.Length-1 are written.
			points = new PointF[path.Length+1];
			startAngle = new float[path.Length+1];
			endAngle = new float[path.Length+1];
			radiusSmall = new float[path.Length+1];
			radiusBig = new float[path.Length+1];

			// The small floor keeps every corner arc a real arc with a non-zero radius when
			// CornerRadius is 0 or negative.
			float small = (float)Math.Max(stream.CornerRadius, 0.0001);
			float big = small + width;
			// middle is the distance from a corner's arc centre to the path line: the inner edge
			// lies small away from the centre and the outer edge big = small + width away.
			float middle = width/2 + small;

			float pi = (float)Math.PI;

			PointF vec = new PointF();
			vec.X = (path[1].X - path[0].X);
			vec.Y = (path[1].Y - path[0].Y);

			float length = (float)Math.Sqrt(vec.X*vec.X+vec.Y*vec.Y);
			float x = vec.X;
			// Turns the first segment's direction by a quarter turn to get the side where the
			// outward edge starts; points[0] is the path start moved half a width that way.
			vec.X = -vec.Y;
			vec.Y = x;
			points[0].X = path[0].X + vec.X/length*width/2;
			points[0].Y = path[0].Y + vec.Y/length*width/2;

			endAngle[0] = (float)Math.Atan2(vec.Y, vec.X) + pi;
			radiusSmall[0] = 0;
			radiusBig[0] = width;

			int last = path.Length - 1;
			vec.X = (path[last].X - path[last-1].X);
			vec.Y = (path[last].Y - path[last-1].Y);
			length = (float)Math.Sqrt(vec.X*vec.X+vec.Y*vec.Y);
			x = vec.X;
			vec.X = -vec.Y;
			vec.Y = x;
			points[last].X = path[last].X + vec.X/length*width/2;
			points[last].Y = path[last].Y + vec.Y/length*width/2;

			startAngle[last] = (float)Math.Atan2(vec.Y, vec.X) + pi;
			radiusSmall[last] = 0;
			radiusBig[last] = width;
			
			float prev_angle, cur_angle, angle, start, next_angle, dist;
			// For each inner corner, angle is the turn from the incoming side to the outgoing
			// side. Above pi the convex branch applies and the edge traced first uses the small
			// radius; otherwise the radii swap.
			for(int i=1; i < path.Length-1; i++)
			{
				vec.X = path[i-1].X - path[i].X;
				vec.Y = path[i-1].Y - path[i].Y;
				prev_angle = (float)Math.Atan2(vec.Y, vec.X);

				vec.X = path[i+1].X - path[i].X;
				vec.Y = path[i+1].Y - path[i].Y;
				cur_angle = (float)Math.Atan2(vec.Y, vec.X);

				// Lifting cur_angle by 2pi makes the turn angle positive, from 0 up to 2pi.
				if(cur_angle < prev_angle) cur_angle += 2*pi;
				angle = cur_angle-prev_angle;

				if(angle > pi) //convex corner
				{
					// Example: path (0,0), (10,0), (10,10) with width 4 and radius 2 gives
					// prev_angle = pi, cur_angle = 5pi/2 and angle = pi/2. Then dist = 4/sin(pi/4)
					// = 5.66, the centre is (6,4), and the arc runs from 3pi/2 to 2pi, i.e. from
					// (6,2) to (8,4) on the inner edge.
					angle = pi*2 - angle;
					start = prev_angle - angle/2;
					dist = middle / (float)Math.Sin(angle/2); //distance between path point and corner center

					points[i].X = path[i].X + dist*(float)Math.Cos(start);
					points[i].Y = path[i].Y + dist*(float)Math.Sin(start);
					startAngle[i] = prev_angle + pi/2;
					endAngle[i] = cur_angle - pi/2;
					radiusSmall[i] = small;
					radiusBig[i] = big;
				}
				else  //concave corner
				{
					// The centre lies along the bisector on the other side, so the edge traced
					// first is the outer one and uses big.
					next_angle = prev_angle + angle/2;
					dist = middle / (float)Math.Sin(angle/2);

					points[i].X = path[i].X + dist*(float)Math.Cos(next_angle);
					points[i].Y = path[i].Y + dist*(float)Math.Sin(next_angle);
					startAngle[i] = prev_angle - pi/2;
					endAngle[i] = cur_angle - 3*pi/2;
					radiusSmall[i] = big;
					radiusBig[i] = small;
				}
			}

			int i0 = (path.Length-1)/2; //first beautifying point
			// Needs path points i0-1 through i0+2, so at least four path points. The two middle
			// corners are rebuilt so that each arc passes through its own corner point and the run
			// between them is a straight common tangent, giving one smooth bend.
			Vector2D p0 = (Vector2D)path[i0];
			Vector2D p1 = (Vector2D)path[i0+1];
			Vector2D v0 = (p0 - (Vector2D)path[i0-1]).Normalize();
			Vector2D v1 = (p1 - (Vector2D)path[i0+2]).Normalize();
			float angle0 = v0.Angle();
			float angle1 = v1.Angle();
			float angle2 = 0;
			angle =  v0.Angle(p1 - p0);
			float max, min, sign0, sign1;
			// The cross product shows on which side p1 lies relative to the incoming direction. It
			// fixes the turn direction sign0 and the search range for the first arc's sweep, at
			// most a quarter turn either side of the direction from p0 to p1.
			if(v0.CrossProd(p1 - p0) > 0)
			{
				sign0 = -1;
				min = Math.Max(angle - pi/2, 0);
				max = Math.Min(angle + pi/2, pi*2);
			}
			else
			{
				sign0 = 1;
				min = Math.Max(angle - pi/2, -2*pi);
				max = Math.Min(angle + pi/2, 0);
			}
			// startCenter sits middle units from p0 across the incoming direction, so a centreline
			// arc of radius middle around it passes through p0 heading along v0; endCenter is
			// placed the same way beside p1.
			Vector2D startCenter = p0 - sign0*v0.Normal()*middle;
			if(v1.CrossProd(p0 - p1) >= 0)
				sign1 = -1;
			else
				sign1 = 1;
			Vector2D endCenter = p1 - sign1*v1.Normal()*middle;

			Vector2D point1, point2;
			float chordAngle;
			// Bisection: for a trial sweep angle, angle2 is chosen so that both arcs end facing
			// along the same line, and the chord between their ends is compared with the direction
			// after the first arc. A negative angle raises min, otherwise max is lowered; six
			// halvings narrow the range to 1/64 of its width.
			for(int i = 0; i < 6; i++)
			{
				angle = (min + max)/2;
				if(sign1 == 1)
					angle2 = WrapAngleBelowHalfPi((float)Math.PI + angle0 + angle - angle1);
				else
					angle2 = WrapAngleAboveMinusHalfPi((float)Math.PI + angle0 + angle - angle1);
				point1 = startCenter + middle*Vector2D.FromAngle(angle0 + angle + sign0*pi/2);
				point2 = endCenter + middle*Vector2D.FromAngle(angle1 + angle2 + sign1*pi/2);
				chordAngle = (point2 - point1).Angle(Vector2D.FromAngle(angle0 + angle));
				if(chordAngle < 0)
					min = angle;
				else
					max = angle;
			}

			// Only the angles and centres of the two middle corners change here; their radii stay
			// as the corner loop above set them.
			startAngle[i0] = angle0 + sign0*(float)Math.PI/2;
			endAngle[i0] = startAngle[i0] + angle;
			startAngle[i0+1] = angle1 + sign1*(float)Math.PI/2 + angle2;
			endAngle[i0+1] = startAngle[i0+1] - angle2;
			points[i0] = startCenter;
			points[i0+1] = endCenter;
		}

		/// <summary>
		/// Outlines a stream as a float array: x and y of the start point, then records of 0, x, y
		/// (line to the point) or 1, cx, cy, r, startAngle, endAngle, endX, endY (arc in radians
		/// ending at endX, endY). The outline runs along one edge from the start node's port to the
		/// end node's port and back along the other edge; PolyToPath and the Flash export read this
		/// layout.
		/// </summary>
		private float[] StreamToPolygon(SStream stream)
		{
			PointF[] path = stream.GetPathPointsArray();
			if(path == null) return null;
			float width = stream.Width;
			PointF[] points;
			float[] startAngle, endAngle, radiusSmall, radiusBig;

			ComputeStreamPoints(stream, out points, out startAngle, out endAngle, out radiusSmall, out radiusBig);

			ArrayList poly = new ArrayList();

			SNode node = stream.StartNode;
			Vector2D dir = node.Direction;
			Vector2D normal = -dir.Normal();
			// port is the corner of the start node's outgoing end; dist1 and dist2 are how far the
			// stream's two edges lie from it across the node, measured from the stream's
			// StartPoint.
			Vector2D port = node.Position + dir*(node.Length/2) + normal*node.Width/2;
			float dist1 = (stream.StartPoint - port).DotProd(-normal) - width/2;
			float dist2 = dist1 + width;
			Vector2D v1, v2 = new Vector2D(0, 0);
			float lower = 5; //make a gap in the port
			// These forms have a flat outgoing end. The others end in a tip standing 5 units out
			// at the node's middle, and the stream end follows that V.
			if(node.NodeForm == SNodeForm.RectangelInputArrow || node.NodeForm == SNodeForm.RectangleRounded  ||
				node.NodeForm == SNodeForm.RectangleSquare) lower = 0;

			// The shift along dir grows linearly from 0 at the port to lower at half the node
			// width and falls back beyond it, as 2*d/width*lower or 2*(width-d)/width*lower.
			// Example: with width 20 and lower 5, d = 5 gives 2.5, d = 10 gives 5 and d = 15 gives
			// 2.5.
			if(dist1 < node.Width/2) //first point not in the node
			{
				v1 = port - normal*dist1 + dir * (2*dist1/node.Width*lower);
				if(dist2 < node.Width/2) //second point in the node too
				{
					v2 = port - normal*dist2 + dir * (2*dist2/node.Width*lower);
				}
				else
				{
					// The edges straddle the node's middle, so a point at the tip is emitted
					// first, making the stream end follow the bend.
					v2 = port - normal*(node.Width/2) + dir * lower;
					poly.Add(v1.X);
					poly.Add(v1.Y);
					v1 = v2;
				}
			} 
			else
			{
				v1 = port - normal*dist1 + dir * (2*(node.Width - dist1)/node.Width*lower);
			}
			if(dist2 > node.Width/2) //second point not in the node
			{
				v2 = port - normal*dist2 + dir * (2*(node.Width - dist2)/node.Width*lower);
			}
			// The first record after the start point carries no tag, so a tag is needed only when
			// the tip point was already written.
			if(poly.Count > 0) poly.Add(0f); //line
			poly.Add(v1.X);
			poly.Add(v1.Y);
			poly.Add(0f);
			poly.Add(v2.X);
			poly.Add(v2.Y);

			// Outward edge: for each corner, a line to the arc's start and then the arc itself
			// with radiusSmall.
			for(int i = 1; i < path.Length-1; i++)
			{
				v1 = (Vector2D)points[i] + radiusSmall[i]*Vector2D.FromAngle(startAngle[i]);
				poly.Add(0f);
				poly.Add(v1.X);
				poly.Add(v1.Y);
				poly.Add(1f);
				poly.Add(points[i].X);
				poly.Add(points[i].Y);
				poly.Add(radiusSmall[i]);
				poly.Add(startAngle[i]);
				poly.Add(endAngle[i]);
				v1 = (Vector2D)points[i] + radiusSmall[i]*Vector2D.FromAngle(endAngle[i]);
				poly.Add(v1.X);
				poly.Add(v1.Y);
			}

			// Same construction at the end node, seen from inside the stream: dir is reversed and
			// lower is -5, so the end follows the node's inward notch.
			node = stream.EndNode;
			dir = -node.Direction;
			normal = -dir.Normal();
			port = node.Position + dir*(node.Length/2) + normal*node.Width/2;
			dist1 = (stream.EndPoint - port).DotProd(-normal) - width/2;
			dist2 = dist1 + width;
			lower = -5;
			if(node.NodeForm == SNodeForm.RectangleOutputArrow || node.NodeForm == SNodeForm.RectangleRounded  ||
				node.NodeForm == SNodeForm.RectangleSquare) lower = 0;
			if(dist1 < node.Width/2)
			{
				v1 = port - normal*dist1 + dir * (2*dist1/node.Width*lower);
				if(dist2 < node.Width/2)
				{
					v2 = port - normal*dist2 + dir * (2*dist2/node.Width*lower);
				}
				else
				{
					v2 = port - normal*(node.Width/2) + dir * lower;
					poly.Add(0f); //line
					poly.Add(v1.X);
					poly.Add(v1.Y);
					v1 = v2;
				}
			} 
			else
			{
				v1 = port - normal*dist1 + dir * (2*(node.Width - dist1)/node.Width*lower);
			}
			if(dist2 > node.Width/2)
			{
				v2 = port - normal*dist2 + dir * (2*(node.Width - dist2)/node.Width*lower);
			}
			poly.Add(0f); //line
			poly.Add(v1.X);
			poly.Add(v1.Y);
			poly.Add(0f);
			poly.Add(v2.X);
			poly.Add(v2.Y);

			// Return edge: the corners in reverse order with radiusBig and the sweep reversed,
			// from endAngle to startAngle; PolyToPath closes the figure back to the start point.
			for(int i = path.Length-2; i > 0; i--)
			{
				v1 = (Vector2D)points[i] + radiusBig[i]*Vector2D.FromAngle(endAngle[i]);
				poly.Add(0f); //line
				poly.Add(v1.X);
				poly.Add(v1.Y);

				poly.Add(1f);
				poly.Add(points[i].X);
				poly.Add(points[i].Y);
				poly.Add(radiusBig[i]);
				poly.Add(endAngle[i]);
				poly.Add(startAngle[i]);
				v1 = (Vector2D)points[i] + radiusBig[i]*Vector2D.FromAngle(startAngle[i]);
				poly.Add(v1.X);
				poly.Add(v1.Y);
			}

			return (float[])poly.ToArray(typeof(float));
		}

		/// <summary>
		/// Outlines a node in the StreamToPolygon format. The first switch builds the incoming end,
		/// flat for the square, rounded and output-arrow forms and otherwise a notch 5 units deep
		/// at the middle. The second builds the outgoing end, flat for square, rounded and
		/// input-arrow and otherwise a tip 5 units out. The sides are the lines joining the two
		/// ends.
		/// </summary>
		private float[] NodeToPolygon(SNode node)
		{
			Vector2D dir = node.Direction;
			Vector2D normal = dir.Normal();
			Vector2D center = node.Position;
			float length = node.Length/2;
			float width = node.Width/2;
			Vector2D v1, v2;
			float gapInset = 0;
			ArrayList poly = new ArrayList();
			switch(node.NodeForm)
			{
				case SNodeForm.RectangleSquare: case SNodeForm.RectangleRounded:
				case SNodeForm.RectangleOutputArrow:
					v1 = center - dir*length + normal*width;
					v2 = center - dir*length - normal*width;
					poly.Add(v1.X);
					poly.Add(v1.Y);
					poly.Add(0f);
					poly.Add(v2.X);
					poly.Add(v2.Y);
					break;
				default: 
					// Gap forms pull the end 5 units further in along the node's direction.
					if(node.NodeForm == SNodeForm.FilledArrowWithGap || node.NodeForm == SNodeForm.OutlinedArrowWithGap) gapInset = 5;
					v1 = center - dir*(length-gapInset) + normal*width;
					v2 = center - dir*(length-5-gapInset);
					poly.Add(v1.X);
					poly.Add(v1.Y);
					poly.Add(0f);
					poly.Add(v2.X);
					poly.Add(v2.Y);
					v2 = center - dir*(length-gapInset) - normal*width;
					poly.Add(0f);
					poly.Add(v2.X);
					poly.Add(v2.Y);
					break;
			}

			gapInset = 0;
			switch(node.NodeForm)
			{
				case SNodeForm.RectangleSquare: case SNodeForm.RectangleRounded:
				case SNodeForm.RectangelInputArrow:
					v1 = center + dir*length - normal*width;
					v2 = center + dir*length + normal*width;
					poly.Add(0f);
					poly.Add(v1.X);
					poly.Add(v1.Y);
					poly.Add(0f);
					poly.Add(v2.X);
					poly.Add(v2.Y);
					break;
				default:
					if(node.NodeForm == SNodeForm.FilledArrowWithGap || node.NodeForm == SNodeForm.OutlinedArrowWithGap) gapInset = 5;
					v1 = center + dir*(length-gapInset) - normal*width;
					v2 = center + dir*(length+5-gapInset);
					poly.Add(0f);
					poly.Add(v1.X);
					poly.Add(v1.Y);
					poly.Add(0f);
					poly.Add(v2.X);
					poly.Add(v2.Y);
					v2 = center + dir*(length-gapInset) + normal*width;
					poly.Add(0f);
					poly.Add(v2.X);
					poly.Add(v2.Y);
					break;
			}

			// Rounding uses radius 4, whose arcs on a right-angle corner start 4 units from the
			// corner, so each side needs at least 8 units.
			if(node.NodeForm == SNodeForm.RectangleRounded && node.Width >= 8 && node.Length >=8)
			{
				return PolygonToRoundedPolygon((float[])poly.ToArray(typeof(float)), 4);
			}
			else
				return (float[])poly.ToArray(typeof(float));
		}




		/// <summary>
		/// Replaces each corner of a polygon made of lines (format of StreamToPolygon) with an arc
		/// of the given radius touching both sides. The arcs run with increasing angle, which is
		/// the short way round for the clockwise (on screen) polygons of NodeToPolygon.
		/// </summary>
		private float[] PolygonToRoundedPolygon(float[] polygon, float radius)
		{
			ArrayList corners = new ArrayList();
			// Corners are read as the start point plus the x and y of each 3-float line record, so
			// the input must contain line records only.
			corners.Add(new Vector2D(polygon[0], polygon[1]));
			for(int index = 2; index < polygon.Length; index += 3)
				corners.Add(new Vector2D(polygon[index+1], polygon[index+2]));

			ArrayList poly = new ArrayList();
			int n = corners.Count;
			for(int i = 0; i < n; i++)
			{
				Vector2D corner = (Vector2D)corners[i];
				Vector2D toPrev = ((Vector2D)corners[(i + n - 1) % n] - corner).Normalize();
				Vector2D toNext = ((Vector2D)corners[(i + 1) % n] - corner).Normalize();
				// Half the inner angle of the corner; the arc touches both sides at radius/tan of
				// it from the corner, and its centre lies on the bisector.
				float half = Math.Abs(toPrev.Angle(toNext))/2;
				float along = radius/(float)Math.Tan(half);
				Vector2D arcStart = corner + toPrev*along;
				Vector2D arcEnd = corner + toNext*along;
				// The unit vectors to both neighbours add up along the bisector, and the centre
				// lies radius/sin(half) from the corner. Example: a right angle gives half = pi/4,
				// so with radius 4 the arc starts and ends 4 units from the corner and the centre
				// is 5.66 away.
				Vector2D center = corner + (toPrev + toNext).Normalize()*(radius/(float)Math.Sin(half));
				float startAngle = (arcStart - center).Angle();
				float endAngle = (arcEnd - center).Angle();
				// Keeps the sweep positive, so PolyToPath and PolyToSvgPath draw it with
				// increasing angle.
				if(endAngle < startAngle) endAngle += (float)Math.PI*2;

				// The first arc's start becomes the untagged start point, and CloseFigure later
				// joins the last arc back to it.
				if(i > 0) poly.Add(0f);
				poly.Add(arcStart.X);
				poly.Add(arcStart.Y);
				poly.Add(1f);
				poly.Add(center.X);
				poly.Add(center.Y);
				poly.Add(radius);
				poly.Add(startAngle);
				poly.Add(endAngle);
				poly.Add(arcEnd.X);
				poly.Add(arcEnd.Y);
			}
			return (float[])poly.ToArray(typeof(float));
		}

		/// <summary>
		/// Draws one stream: a gradient fill, or when selected a hatch of its start colour and that
		/// colour's RGB inverse; a red border when focused; then its labels; and for selected
		/// streams a ring at each path point, the handles GetDiagramPartAt checks first.
		/// </summary>
		private void DrawStream(Graphics g, SStream stream, bool focused, bool selected)
		{
			Brush sBrush;
			if(selected)
				sBrush = new HatchBrush(HatchStyle.DottedGrid, Color.FromArgb(0xFFFFFF ^ stream.ColorFrom.ToArgb()), stream.ColorFrom);
			else
				sBrush = null;

			Pen pen;
			if(focused)
				pen = new Pen(Color.Red, stream.BorderWidth + 2);
			else
				pen = new Pen(stream.BorderColor, stream.BorderWidth);
			DrawStreamShape(g, stream, pen, sBrush);
			pen.Dispose();
			if(sBrush != null) sBrush.Dispose();

			DrawStreamText(g, stream, selected);
			// draw control points for selected stream
			if(selected)
				for(int i = 0; i < stream.CornersCount+2; i++)
				{
					PointF pt = stream.GetPathPoint(i);
					g.DrawEllipse(new Pen(Color.Black, 2), pt.X-3, pt.Y-3, 7, 7);
				}
		}

		/// <summary>
		/// Builds the label text: the name line if shown, then one line per enabled component with
		/// its value and dimension as the stream's flags allow. The result is empty when nothing is
		/// shown.
		/// </summary>
		string StreamDescription(SStream stream)
		{
			string t = "";
			if(stream.ShowDescription) t += stream.Name + "\n";
			if(stream.ShowComponentsText)
				for(int i = 0; i < stream.Components.Count; i++)
				{
					ComponentValue comp = stream.Components[i];
					if(!comp.Component.Enabled) continue;
					t += comp.Component.Name;
					if(stream.ShowComponentsValue) t += " " + comp.Value;
					if(stream.ShowComponentsDimension) t += " " + comp.Component.Dimension;
					t += "\n";
				}
			return t;
		}

		/// <summary>
		/// With ShowValueDimension, one line per enabled component with value and dimension;
		/// otherwise the stream's total Value. The result is empty when ShowValue is off.
		/// </summary>
		string StreamValue(SStream stream)
		{
			string t = "";
			if(stream.ShowValue) 
			{
				if(stream.ShowValueDimension) 
					for(int i = 0; i < stream.Components.Count; i++)
					{
						ComponentValue comp = stream.Components[i];
						if(!comp.Component.Enabled) continue;
						t += comp.Value;
						t += " " + comp.Component.Dimension + "\n";
					}
				else
					t = stream.Value.ToString();
			}
			return t;
		}

		private StringAlignment TextAlignToStringAlign(TextAlignment align)
		{
			// Alignments not listed below fall back to centre.
			StringAlignment alignment = StringAlignment.Center;
			switch(align)
			{
				case TextAlignment.Center: alignment = StringAlignment.Center; break;
				case TextAlignment.Left: alignment = StringAlignment.Near; break;
				case TextAlignment.Right: alignment = StringAlignment.Far; break;
			}
			return alignment;
		}

		/// <summary>
		/// The description is anchored at the midpoint of the first path segment and the value at
		/// the midpoint of the last, each shifted by its stored offset. ComputeContentsSize, the
		/// mask and both exports use the same anchors.
		/// </summary>
		private void DrawStreamText(Graphics g, SStream stream, bool selected)
		{
			Vector2D pos = (new Vector2D(stream.GetPathPoint(0)) + new Vector2D(stream.GetPathPoint(1))) / 2;
			pos += stream.DescriptionPosition;
			
			string t = StreamDescription(stream);

			Font font = new Font("Arial", stream.DescriptionFontSize);
			SolidBrush brush = new SolidBrush(stream.DescriptionColor);
			StringFormat format = new StringFormat();
			format.Alignment = TextAlignToStringAlign(stream.DescriptionAlign);
			DrawOutlinedString(g, t, pos, font, brush, new SolidBrush(stream.DescriptionBkColor), format, selected);
			font.Dispose();

			pos = (new Vector2D(stream.GetPathPoint(stream.PathPointsCount-2)) + new Vector2D(stream.GetPathPoint(stream.PathPointsCount-1))) / 2;
			pos += stream.ValuePosition;
			font = new Font("Arial", stream.ValueFontSize);
			format.Alignment = TextAlignToStringAlign(stream.ValueAlign);
			if(stream.ShowValue)
			{
				t = StreamValue(stream);
				brush = new SolidBrush(stream.ValueColor);
				DrawOutlinedString(g, t, pos, font, brush, new SolidBrush(stream.ValueBkColor), format, selected);
			}
		}

		/// <summary>
		/// Fills and outlines a node's polygon. A null brush means the node's gradient, with
		/// ColorFrom at the outgoing end's centre and ColorTo at the incoming end. masked is set
		/// only by DrawMaskNode.
		/// </summary>
		public void DrawNodeShape(Graphics g, SNode node, Pen pen, Brush brush, bool masked)
		{
			GraphicsPath path = new GraphicsPath();
			path.FillMode = FillMode.Winding;

			float[] poly = NodeToPolygon(node);
			PolyToPath(path, poly);

			if(brush != null)
				g.FillPath(brush, path);
			else
			{
				Vector2D center = node.Position +node.Direction*node.Length/2;
				LinearGradientBrush gradientBrush = new LinearGradientBrush(center, center - node.Direction*node.Length, node.ColorFrom, node.ColorTo);
				gradientBrush.GammaCorrection = true;
				// TileFlipXY mirrors the gradient beyond its two points instead of repeating it,
				// so outline parts past the ends don't jump back to the first colour.
				gradientBrush.WrapMode = WrapMode.TileFlipXY;
				g.FillPath(gradientBrush, path);
			}
			if(pen != null) g.DrawPath(pen, path);
						
			float mult = 0.8f;
			// The outlined arrow is made by shrinking the outline to 80% about the node's X, Y and
			// filling it white. The mask skips this step, because white there would read back as
			// an object colour rather than as this node.
			if(!masked && node.NodeForm == SNodeForm.OutlinedArrowWithGap)
			{
				Matrix m = new Matrix(1,0,0,1,-node.X,-node.Y);
				path.Transform(m);
				m = new Matrix(mult,0,0,mult,node.X,node.Y);
				path.Transform(m);
				g.FillPath(new SolidBrush(Color.White), path);
			}
		}

		/// <summary>
		/// Fills a background box behind the text and, with outline set, frames it in red. The box
		/// comes from MeasureString and is shifted left by all or half its width to match the
		/// alignment DrawString applies at the same position. The mask passes its id brush for both
		/// text and background, so the whole box hit-tests as the label.
		/// </summary>
		public void DrawOutlinedString(Graphics g, string text, PointF position, Font font, Brush textBrush, 
			Brush backGround, StringFormat textFormat, bool outline)
		{
			SizeF textsize = g.MeasureString(text, font);
			RectangleF rect = new RectangleF(position, textsize);
			switch(textFormat.Alignment)
			{
				case StringAlignment.Center: rect.Offset(-textsize.Width/2, 0); break;
				case StringAlignment.Far: rect.Offset(-textsize.Width, 0); break;
			}
			if(textBrush != null)
				g.FillRectangle(backGround, rect);
			if(outline)
			{
				g.DrawRectangle(new Pen(Color.Red, 2), rect.X, rect.Y, rect.Width, rect.Height);
			}
			g.DrawString(text, font, textBrush, position, textFormat);
		}

		/// <summary>
		/// Node values are always centred on their anchor, while descriptions follow
		/// DescriptionAlign.
		/// </summary>
		private void DrawNodeText(Graphics g, SNode node, bool selected)
		{
			Vector2D pos = node.Position + node.DescriptionPosition;
			StringFormat format = new StringFormat();
			if(node.ShowDescription)
			{
				string t = node.Name;
				Font font = new Font("Arial", node.DescriptionFontSize);
				SolidBrush brush = new SolidBrush(node.DescriptionColor);
				format.Alignment = TextAlignToStringAlign(node.DescriptionAlign);
				DrawOutlinedString(g, t, pos, font, brush, new SolidBrush(node.DescriptionBkColor), format, selected);
				font.Dispose();
			}

			if(node.ShowValue)
			{
				pos = node.Position + node.ValuePosition;

				Font font = new Font("Arial", node.ValueFontSize);
				SolidBrush brush = new SolidBrush(node.ValueColor);
				format.Alignment = StringAlignment.Center;
				DrawOutlinedString(g, node.Value.ToString(), pos, font, brush, new SolidBrush(node.ValueBkColor), format, selected);
				font.Dispose();
			}
		}

		/// <summary>
		/// Focused nodes get a fixed red border 3 wide; selected nodes get the inverse-colour
		/// hatch.
		/// </summary>
		private void DrawNode(Graphics g, SNode node, bool focused, bool selected)
		{
			Pen pen;

			if(focused) pen = new Pen(Color.Red, 3);
			else pen = new Pen(node.BorderColor, node.BorderWidth);
			Brush brush;

			if(selected)
				brush = new HatchBrush(HatchStyle.DottedGrid, Color.FromArgb(0xFFFFFF ^ node.ColorFrom.ToArgb()), node.ColorFrom);
			else
				brush = null;
			DrawNodeShape(g, node, pen, brush, false);
			pen.Dispose();
			if(brush != null) brush.Dispose();

			DrawNodeText(g, node, selected);
		}

		/// <summary>
		/// A stream shows on a level only when both of its end nodes do; a null level admits every
		/// stream.
		/// </summary>
		bool IsValidStreamLevel(SStream stream)
		{
			if(level != null)
			{
				if(!stream.StartNode.Levels.Contains(level) || !stream.EndNode.Levels.Contains(level)) return false;
			}
			return true;
		}

		/// <summary>
		/// Writes stream index id as mask colour id + 1 for the body, so index 0 differs from the
		/// black background; the description box adds 0x400000 and the value box 0x200000. Example:
		/// the description of stream 4 is 0x400005, which GetDiagramPartAt reads back as (0x400005
		/// &amp; 0x1FFFFF) - 1 = 4 with the description bit set.
		/// </summary>
		private void DrawMaskStream(Graphics g, SStream stream, int id)
		{
			// 0xFF000000 gives full alpha; only the low 24 bits carry the id.
			SolidBrush brush = new SolidBrush(Color.FromArgb(unchecked((int)(0xFF000000+id+1))));
			DrawStreamShape(g, stream, null, brush);
			brush.Dispose();
			brush = new SolidBrush(Color.FromArgb(unchecked((int)(0xFF000000+id+1+0x00400000))));

			Vector2D pos = (new Vector2D(stream.GetPathPoint(0)) + new Vector2D(stream.GetPathPoint(1))) / 2;
			pos += stream.DescriptionPosition;
			// Same text as StreamDescription, so the hit box matches the drawn box.
			string t = "";
			if(stream.ShowDescription) t += stream.Name + "\n";
			if(stream.ShowComponentsText)
				for(int i = 0; i < stream.Components.Count; i++)
				{
					ComponentValue comp = stream.Components[i];
					if(!comp.Component.Enabled) continue;
					t += comp.Component.Name;
					if(stream.ShowComponentsValue) t += " " + comp.Value;
					if(stream.ShowComponentsDimension) t += " " + comp.Component.Dimension;
					t += "\n";
				}
			Font font = new Font("Arial", stream.DescriptionFontSize);
			StringFormat format = new StringFormat();
			format.Alignment = TextAlignToStringAlign(stream.DescriptionAlign);
			DrawOutlinedString(g, t, pos, font, brush, brush, format, false);
			font.Dispose();
			brush.Dispose();

			if(stream.ShowValue)
			{
				brush = new SolidBrush(Color.FromArgb(unchecked((int)(0xFF000000+id+1+0x00200000))));
				pos = (new Vector2D(stream.GetPathPoint(stream.PathPointsCount-2)) + new Vector2D(stream.GetPathPoint(stream.PathPointsCount-1))) / 2;
				pos += stream.ValuePosition;
				font = new Font("Arial", stream.ValueFontSize);
				t = "";
				if(stream.ShowValueDimension) 
					for(int i = 0; i < stream.Components.Count; i++)
					{
						ComponentValue comp = stream.Components[i];
						t += comp.Value;
						t += " " + comp.Component.Dimension + "\n";
					}
				else
					t = stream.Value.ToString();
				format.Alignment = TextAlignToStringAlign(stream.ValueAlign);
				DrawOutlinedString(g, t, pos, font, brush, brush, format, false);
				brush.Dispose();
			}
		}


		/// <summary>
		/// Node colours carry 0x800000 and no +1, because that bit already keeps them off black:
		/// body id + 0x800000, description id + 0xC00000, value id + 0xA00000.
		/// </summary>
		private void DrawMaskNode(Graphics g, SNode node, int id)
		{
			SolidBrush brush = new SolidBrush(Color.FromArgb(unchecked((int)(0xFF000000+id+0x00800000))));
			DrawNodeShape(g, node, null, brush, true);
			brush.Dispose();
			Vector2D pos = node.Position + node.DescriptionPosition;
			StringFormat format = new StringFormat();
			if(node.ShowDescription)
			{
				brush = new SolidBrush(Color.FromArgb(unchecked((int)(0xFF000000+id+ 0x00C00000))));
				string t = node.Name;
				Font font = new Font("Arial", node.DescriptionFontSize);
				format.Alignment = TextAlignToStringAlign(node.DescriptionAlign);
				DrawOutlinedString(g, t, pos, font, brush, brush, format, false);
				font.Dispose();
				brush.Dispose();
			}

			if(node.ShowValue) 
			{
				brush = new SolidBrush(Color.FromArgb(unchecked((int)(0xFF000000+id+0x00A00000))));
				pos = node.Position + node.ValuePosition;

				Font font = new Font("Arial", node.ValueFontSize);
				format.Alignment = StringAlignment.Center;
				DrawOutlinedString(g, node.Value.ToString(), pos, font, brush, brush, format, false);
				font.Dispose();
				brush.Dispose();
			}
		}

		private void DrawMaskImage(Graphics g, SImageBase image, int id)
		{
			// Pictures use id plus the simageMask bits.
			g.FillRectangle(new SolidBrush(Color.FromArgb(unchecked((int)(0xFF000000+id+simageMask)))),
				image.Position.X, image.Position.Y, image.Size.X, image.Size.Y);
		}

		/// <summary>
		/// Draws each hit-testable object in its id colour in the same layering as Draw: pictures,
		/// then streams, then nodes, and finally the selected objects again.
		/// </summary>
		private void DrawMask(Graphics g)
		{
			if(data == null) return;
			// No antialiasing, because blended edge pixels would produce colours that decode to
			// some other object.
			g.SmoothingMode = SmoothingMode.None;
			if(showPictures)
				for(int i = 0; i < data.Images.Count; i++)
				{
					if(data.Images[i].Level != level) continue;
					DrawMaskImage(g, data.Images[i], i);
				}
				
			SStream[] masksortStreams = new SStream[data.Streams.Count];

			int[] indexes = new int[data.Streams.Count];
			for(int i = 0; i < indexes.Length; i++) 
			{
				indexes[i] = i;
				masksortStreams[i] = data.Streams[i];
			} 
			// Sorting by width with a parallel index array keeps each stream's position in
			// data.Streams, which is what the colour must encode; the sorted order is then
			// reversed for drawing.
			Array.Sort(masksortStreams, indexes, new DiagramData.StreamWidthComparer());
			Array.Reverse(masksortStreams);
			Array.Reverse(indexes);

			for(int i = 0; i < masksortStreams.Length; i++)
			{
				SStream stream = masksortStreams[i];
				if(!IsValidStreamLevel(stream)) continue;
				DrawMaskStream(g, stream, indexes[i]);
			}

			for(int i = 0; i < data.Nodes.Count; i++)
			{
				SNode node = data.Nodes[i];
				if(level != null && !node.Levels.Contains(level)) continue;
				DrawMaskNode(g, node, i);
			}

			// Selected objects are drawn again last, as in Draw, so where they overlap other
			// objects the mask reports the selected one.
			foreach(object o in selectedObjects)
			{
				if(o is SStream)
				{
					SStream stream = (SStream)o;
					if(!IsValidStreamLevel(stream)) continue;
					// A selected stream is looked up in the sorted copy to recover its
					// data.Streams index.
					int index = Array.IndexOf(masksortStreams, stream);
					if(index < 0) continue;
					index = indexes[index];
					DrawMaskStream(g, stream, index);
				}
				else if(o is SNode)
				{
					SNode node = (SNode)o;
					if(level != null && !node.Levels.Contains(level)) continue;
					// The index stays 0 if the node is not found in data.Nodes.
					int index = 0;
					for(int i = 0; i < data.Nodes.Count; i++)
					{
						if(data.Nodes[i] == node) 
						{
							index = i;
							break;
						}
					}
					DrawMaskNode(g, node, index);
				}
				if(o is SImageBase)
				{
					SImageBase img = (SImageBase)o;
					if(img.Level != level) continue;
					int index = 0;
					for(int i = 0; i < data.Images.Count; i++)
					{
						if(data.Images[i] == img) 
						{
							index = i;
							break;
						}
					}
					DrawMaskImage(g, img, index);
				}

			}
		}

		/// <summary>
		/// Maps an angle into [-3pi/2, pi/2). Adding 8pi first keeps the % operand positive for
		/// inputs above -8pi, because C# % keeps the dividend's sign. Example: -pi becomes 7pi,
		/// then pi, then -pi.
		/// </summary>
		private float WrapAngleBelowHalfPi(float t)
		{
			float pi = (float)Math.PI;
			t += 8*pi;
			t %= pi*2;
			t -= 2*pi;
			t = t < pi*-1.5f ? t + pi*2 : t;
			return t;
		}

		/// <summary>
		/// Maps an angle into (-pi/2, 3pi/2] the same way. Example: -pi becomes 7pi, then pi, which
		/// is kept.
		/// </summary>
		private float WrapAngleAboveMinusHalfPi(float t)
		{
			float pi = (float)Math.PI;
			t += 8*pi;
			t %= pi*2;
			t = t > pi*1.5f ? t - pi*2 : t;
			return t;
		}

		/// <summary>
		/// Builds the same stream outline as StreamToPolygon directly into a GraphicsPath,
		/// converting the radian sweeps to degrees for AddArc, then fills and strokes it as
		/// DrawStreamShape does.
		/// </summary>
		public void DrawStreamShapeOld(Graphics g, SStream stream, Pen pen, Brush brush)
		{
			PointF[] path = stream.GetPathPointsArray();
			if(path == null) return;
			float width = stream.Width;
			PointF[] points;
			float[] startAngle, endAngle, radiusSmall, radiusBig;

			float pi = (float)Math.PI;
			ComputeStreamPoints(stream, out points, out startAngle, out endAngle, out radiusSmall, out radiusBig);

			GraphicsPath sp = new GraphicsPath();


			SNode node = stream.StartNode;
			Vector2D dir = node.Direction;
			Vector2D normal = -dir.Normal();
			Vector2D port = node.Position + dir*(node.Length/2) + normal*node.Width/2;
			float dist1 = (stream.StartPoint - port).DotProd(-normal) - width/2;
			float dist2 = dist1 + width;
			Vector2D v1, v2 = new Vector2D(0, 0);
			float lower = 5; //make a gap in the port
			if(node.NodeForm == SNodeForm.RectangelInputArrow || node.NodeForm == SNodeForm.RectangleRounded  ||
				node.NodeForm == SNodeForm.RectangleSquare) lower = 0;

			if(dist1 < node.Width/2) //first point not in the node
			{
				v1 = port - normal*dist1 + dir * (2*dist1/node.Width*lower);
				if(dist2 < node.Width/2) //second point in the node too
				{
					v2 = port - normal*dist2 + dir * (2*dist2/node.Width*lower);
				}
				else
				{
					v2 = port - normal*(node.Width/2) + dir * lower;
					sp.AddLine(v1, v2);
					v1 = v2;
				}
			} 
			else
			{
				v1 = port - normal*dist1 + dir * (2*(node.Width - dist1)/node.Width*lower);
			}
			if(dist2 > node.Width/2) //second point not in the node
			{
				v2 = port - normal*dist2 + dir * (2*(node.Width - dist2)/node.Width*lower);
			}
			sp.AddLine(v1, v2);

			float degree = 180/pi;
			for(int i = 1; i < path.Length-1; i++)
			{
				sp.AddArc(points[i].X-radiusSmall[i], points[i].Y - radiusSmall[i], radiusSmall[i]*2, radiusSmall[i]*2, 
					startAngle[i]*degree, (endAngle[i] - startAngle[i])*degree);
			}

			node = stream.EndNode;
			dir = -node.Direction;
			normal = -dir.Normal();
			port = node.Position + dir*(node.Length/2) + normal*node.Width/2;
			dist1 = (stream.EndPoint - port).DotProd(-normal) - width/2;
			dist2 = dist1 + width;
			lower = -5;
			if(node.NodeForm == SNodeForm.RectangleOutputArrow || node.NodeForm == SNodeForm.RectangleRounded  ||
				node.NodeForm == SNodeForm.RectangleSquare) lower = 0;
			if(dist1 < node.Width/2)
			{
				v1 = port - normal*dist1 + dir * (2*dist1/node.Width*lower);
				if(dist2 < node.Width/2)
				{
					v2 = port - normal*dist2 + dir * (2*dist2/node.Width*lower);
				}
				else
				{
					v2 = port - normal*(node.Width/2) + dir * lower;
					sp.AddLine(v1, v2);
					v1 = v2;
				}
			} 
			else
			{
				v1 = port - normal*dist1 + dir * (2*(node.Width - dist1)/node.Width*lower);
			}
			if(dist2 > node.Width/2)
			{
				v2 = port - normal*dist2 + dir * (2*(node.Width - dist2)/node.Width*lower);
			}
			sp.AddLine(v1, v2);

			for(int i = path.Length-2; i > 0; i--)
			{
				sp.AddArc(points[i].X-radiusBig[i], points[i].Y - radiusBig[i], radiusBig[i]*2, radiusBig[i]*2, 
					endAngle[i]*degree, (startAngle[i] - endAngle[i])*degree);
			}
			sp.CloseFigure();

			sp.FillMode = FillMode.Winding;
			if(brush != null)
				g.FillPath(brush, sp);
			else
			{
				LinearGradientBrush gradientBrush = new LinearGradientBrush(stream.StartPoint, stream.EndPoint, stream.ColorFrom, stream.ColorTo);
				gradientBrush.GammaCorrection = true;
				gradientBrush.WrapMode = WrapMode.TileFlipXY;
				g.FillPath(gradientBrush, sp);
			}
			if(pen != null)
			{
				if(stream.Value > stream.MaxWidth && showExcessiveWidthMark)
				{
					pen.DashStyle = DashStyle.Dash;
					if(pen.Width < 3)  
					{
						pen.Width = 3;
					}
					if( (pen.Color.A < 100) || ( (pen.Color.R > 220) && (pen.Color.G > 220) && (pen.Color.B > 220)  ))
					{
						pen.Color = Color.Black;
					}
				}
			}
			if(pen != null) g.DrawPath(pen, sp);
		}

		/// <summary>
		/// Replays a polygon array into the path. Tag 0 reads two floats and adds a line; any other
		/// tag reads seven: centre, radius, start and end angle in radians, and the arc's end
		/// point, which becomes the current point. AddArc takes a bounding square and degrees, and
		/// GraphicsPath joins the current point to each arc's start with a line; CloseFigure adds
		/// the closing edge.
		/// </summary>
		private void PolyToPath(GraphicsPath path, float[] poly)
		{
			int index = 0;
			float x = poly[index++];
			float y = poly[index++];
			float pi = (float)Math.PI;
			float degree = 180/pi;
			while(index < poly.Length)
			{
				if(poly[index] == 0)
				{
					index++;
					path.AddLine(x, y, poly[index], poly[index+1]);
					x = poly[index];
					y = poly[index+1];
					index += 2;
				}
				else
				{
					index++;
					float radius = poly[index+2];
					path.AddArc(poly[index]-radius, poly[index+1]-radius, radius*2, radius*2, 
						poly[index+3]*degree, (poly[index+4] - poly[index+3])*degree);
					x = poly[index+5];
					y = poly[index+6];
					index += 7;
				}
			}
			path.CloseFigure();
		}

		public void DrawStreamShape(Graphics g, SStream stream, Pen pen, Brush brush)
		{
			// The fill uses the brush when one is given, otherwise a gradient from StartPoint to
			// EndPoint.
			float[] poly = StreamToPolygon(stream);
			GraphicsPath path = new GraphicsPath();
			PolyToPath(path, poly);
			path.FillMode = FillMode.Winding;
			if(brush != null)
				g.FillPath(brush, path);
			else
			{
				LinearGradientBrush gradientBrush = new LinearGradientBrush(stream.StartPoint, stream.EndPoint, stream.ColorFrom, stream.ColorTo);
				gradientBrush.GammaCorrection = true;
				gradientBrush.WrapMode = WrapMode.TileFlipXY;
				g.FillPath(gradientBrush, path);
			}
			if(pen != null) 
			{
				// A stream whose Value exceeds MaxWidth gets a dashed border at least 3 wide, and
				// a near-white or mostly transparent pen turns black so the dashes stay visible.
				// This changes the caller's pen.
				if(stream.Value > stream.MaxWidth && showExcessiveWidthMark)
				{
					pen.DashStyle = DashStyle.Dash;
					if(pen.Width < 3)  
					{
						pen.Width = 3;
					}
					if( (pen.Color.A < 100) || ( (pen.Color.R > 220) && (pen.Color.G > 220) && (pen.Color.B > 220)  ))
					{
						pen.Color = Color.Black;
					}
				}
			}
			if(pen != null) g.DrawPath(pen, path);
		}

		/// <summary>
		/// Left empty: the paint handler covers the client area with the cached bitmap, so no
		/// background erase is done first.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		/// <summary>
		/// Paint order: rebuild the cache if the scroll position moved or a rebuild is pending,
		/// copy it unscaled, then set the diagram transform and draw the hovered object and the
		/// PaintDiagram handlers' content on top.
		/// </summary>
		private void SankeyDiagram_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(unlock != 1) return;
			
			//if scrolling or updating required
			if((PointF)this.AutoScrollPosition != lastScrollPosition || needUpdate)
			{
				lastScrollPosition = this.AutoScrollPosition;
				UpdateBitmap();
				if(DemoVersion) 
				{
					Invalidate();
					Update();
					return;
				}
			}
						
			//draw cached picture; a paint nested in UpdateBitmap (scroll bars appearing when the
			//contents size is set) comes before the first picture exists
			if(this.bmp != null) e.Graphics.DrawImageUnscaled(this.bmp, 0, 0);
			// PaintDiagram handlers receive this Graphics already mapped to diagram coordinates.
			e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			e.Graphics.ScaleTransform(zoom, zoom);
			e.Graphics.TranslateTransform(-origin.X, -origin.Y);
			e.Graphics.SmoothingMode = graphicsQuality;

			//draw uncached objects
			DrawOnPicture(e.Graphics);

			if(PaintDiagram != null) PaintDiagram(this, e);
		}

		/// <summary>
		/// Undoes the diagram transform in reverse order, so the text is placed in client pixels,
		/// centred, in a font a fifth of the client height and at least 1.
		/// </summary>
		private void DrawDemo(Graphics g)
		{
			g.TranslateTransform(origin.X, origin.Y);
			g.ScaleTransform(1.0f/zoom, 1.0f/zoom);
			g.TranslateTransform(-AutoScrollPosition.X, -AutoScrollPosition.Y);

			int size = this.ClientSize.Height/5;
			if(size <= 0) size = 1;
			Font f = new Font("Arial", size);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;

			g.DrawString("D e m o\nV e r s i o n", f, new SolidBrush(Color.FromArgb(125, 0xFF, 100, 50)),
				new PointF(this.ClientSize.Width/2, this.ClientSize.Height/2), format);
		}
        
		/// <summary>
		/// Maps a diagram rectangle to client pixels and invalidates only that area; update forces
		/// the paint before returning. No rebuild is requested, so only the hover and PaintDiagram
		/// content change this way.
		/// </summary>
		public void RedrawDiagram(RectangleF rect, bool update)
		{
			rect.Location = DiagramPointToClient(rect.Location);
			rect.Size = new SizeF(rect.Size.Width*zoom, rect.Size.Height*zoom);
			Invalidate(Rectangle.Round(rect));
			if(update) Update();
		}

		private void DiagramDataChanged(object sender, DiagramChangeEventArgs eventArgs)
		{
			// A removed object must leave the selection and the hover state, or Draw and the paint
			// handler would keep drawing it.
			if(eventArgs.ChangeType == DiagramChangeType.Remove)
			{
				if(selectedObjects.Contains(eventArgs.Source)) selectedObjects.Remove(eventArgs.Source);
				if(lastFocused == eventArgs.Source)
				{
					focused = false;
					lastFocused = null;
				}
			}
			// A diagram option change carries the data's background colour into the control.
			if(eventArgs.SourceType == ChangeSourceType.DiagramOption) BackColor = data.BackColor;
			DelayedUpdateBitmap();
		}

		private DiagramMouseEventArgs GetDiagramMouseEventArgs(MouseEventArgs e)
		{
			return new DiagramMouseEventArgs(GetDiagramPartAt(e.X, e.Y), e);
		}

		/// <summary>
		/// Updates the hover target from the mask and repaints only when it changes; the focus is
		/// drawn over the cached bitmap, so no rebuild is requested. Nothing happens, not even
		/// DiagramMouseMove, until the first rebuild has created the mask.
		/// </summary>
		private void SankeyDiagram_MouseMove(object sender, MouseEventArgs e)
		{
			if(diagramMask == null) return;

			int x = e.X, y = e.Y;
			SNode node;
			if( (node = GetNodeAt(x, y)) != null)
			{
				if(node != lastFocused)
				{
					focused = true;
					lastFocused = node;
					Invalidate();
				}
			}
			else
			{
				SStream stream;
				if( (stream = GetStreamAt(x, y)) != null)
				{
					if(stream != lastFocused)
					{
						lastFocused = stream;
						focused = true;
						Invalidate();
					}
				}
				else
				{
					if(focused)
					{
						focused = false;
						lastFocused = null;
						Invalidate();
					}
				}
			}

			if(DiagramMouseMove != null)
				DiagramMouseMove(this, GetDiagramMouseEventArgs(e));
		}

		/// <summary>
		/// DoubleClick brings no position, so the last MouseDown supplies the point for
		/// DiagramDoubleClick.
		/// </summary>
		MouseEventArgs lastMouseDownEventArgs = null;

		private void SankeyDiagram_MouseDown(object sender, MouseEventArgs e)
		{
			if(DiagramMouseDown != null) DiagramMouseDown(this, GetDiagramMouseEventArgs(e));
			lastMouseDownEventArgs = e;
		}

		private void SankeyDiagram_MouseUp(object sender, MouseEventArgs e)
		{
			if(DiagramMouseUp != null) DiagramMouseUp(this, GetDiagramMouseEventArgs(e));
		}

		private void SankeyDiagram_DoubleClick(object sender, EventArgs e)
		{
			if(DiagramDoubleClick != null) DiagramDoubleClick(this, GetDiagramMouseEventArgs(lastMouseDownEventArgs));
		}

		private void SankeyDiagram_Resize(object sender, EventArgs e)
		{
			// The next paint rebuilds both bitmaps at the new client size.
			needUpdate = true;
		}

		/// <summary>
		/// Two-step unlock: the first expected string moves the state from 0 to -1, and the second
		/// moves it from -1 to 1 and repaints. Any other string, or the right strings in the wrong
		/// order, leaves the state as it is.
		/// </summary>
		public void Unlock(string val)
		{
			if(unlock == 0 && val == "sfRE$%t3eGER%") unlock = -1;
			if(unlock == -1 && val == "csdegyt d3#6bdfg") 
			{
				unlock = 1;
				Invalidate();
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Clearing Data unsubscribes from the old data's change event before the bitmaps are
			// released.
			this.Data = null;
			if(bmp != null) bmp.Dispose();
			if(diagramMask != null) diagramMask.Dispose();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Bounding box, in diagram units, of everything shown on the current level: each node's
		/// rotated rectangle from its four corners, 30 units around each label anchor, each stream
		/// path point widened by half the stream width, plus a 20-unit border. Without data or
		/// visible objects it returns 0, 0, 1, 1.
		/// </summary>
		public RectangleF ComputeContentsSize()
		{
			if(data == null) return new RectangleF(0,0,1,1);
			bool hasContents = false;
			float minx = float.MaxValue;
			float miny = float.MaxValue;
			float maxx = float.MinValue;
			float maxy = float.MinValue;
			foreach(SNode node in data.Nodes)
			{
				if(level != null && !node.Levels.Contains(level)) continue;
				Vector2D pos = node.Position;
				Vector2D dir = node.Direction;
				Vector2D norm = dir.Normal();
				float nodeLength = node.Length/2;
				float nodeWidth = node.Width/2;
				// Corners of the node rectangle: half its length along Direction and half its
				// width across.
				Vector2D p1 = pos + nodeLength*dir + nodeWidth*norm;
				Vector2D p2 = pos + nodeLength*dir - nodeWidth*norm;
				Vector2D p3 = pos - nodeLength*dir + nodeWidth*norm;
				Vector2D p4 = pos - nodeLength*dir - nodeWidth*norm;
				float x1 = Math.Min(p1.X, Math.Min(p2.X, Math.Min(p3.X,p4.X)));
				float x2 = Math.Max(p1.X, Math.Max(p2.X, Math.Max(p3.X,p4.X)));
				float y1 = Math.Min(p1.Y, Math.Min(p2.Y, Math.Min(p3.Y,p4.Y)));
				float y2 = Math.Max(p1.Y, Math.Max(p2.Y, Math.Max(p3.Y,p4.Y)));

				if(x1 < minx) minx = x1;
				if(y1 < miny) miny = y1;
				if(x2 > maxx) maxx = x2;
				if(y2 > maxy) maxy = y2;
			
				minx = Math.Min(node.DescriptionPosition.X + node.Position.X - 30, minx);
				miny = Math.Min(node.DescriptionPosition.Y + node.Position.Y - 30, miny);
				maxx = Math.Max(node.DescriptionPosition.X + node.Position.X + 30, maxx);
				maxy = Math.Max(node.DescriptionPosition.Y + node.Position.Y + 30, maxy);

				minx = Math.Min(node.ValuePosition.X + node.Position.X - 30, minx);
				miny = Math.Min(node.ValuePosition.Y + node.Position.Y - 30, miny);
				maxx = Math.Max(node.ValuePosition.X + node.Position.X + 30, maxx);
				maxy = Math.Max(node.ValuePosition.Y + node.Position.Y + 30, maxy);

				hasContents = true;
			}

			foreach(SStream stream in data.Streams)
			{
				if(!IsValidStreamLevel(stream)) continue;
				float halfWidth = stream.Width/2;
				foreach(PointF pt in stream.GetPathPointsArray())
				{
					if(pt.X - halfWidth < minx) minx = pt.X - halfWidth;
					if(pt.Y - halfWidth < miny) miny = pt.Y - halfWidth;
					if(pt.X + halfWidth > maxx) maxx = pt.X + halfWidth;
					if(pt.Y + halfWidth > maxy) maxy = pt.Y + halfWidth;
					hasContents = true;
				}
				
				Vector2D pos = (new Vector2D(stream.GetPathPoint(0)) + new Vector2D(stream.GetPathPoint(1))) / 2;
				minx = Math.Min(stream.DescriptionPosition.X + pos.X - 30, minx);
				miny = Math.Min(stream.DescriptionPosition.Y + pos.Y - 30, miny);
				maxx = Math.Max(stream.DescriptionPosition.X + pos.X + 30, maxx);
				maxy = Math.Max(stream.DescriptionPosition.Y + pos.Y + 30, maxy);

				pos = (new Vector2D(stream.GetPathPoint(stream.PathPointsCount-2)) + new Vector2D(stream.GetPathPoint(stream.PathPointsCount-1))) / 2;
				minx = Math.Min(stream.ValuePosition.X + pos.X - 30, minx);
				miny = Math.Min(stream.ValuePosition.Y + pos.Y - 30, miny);
				maxx = Math.Max(stream.ValuePosition.X + pos.X + 30, maxx);
				maxy = Math.Max(stream.ValuePosition.Y + pos.Y + 30, maxy);
			}
			float border = 20;
			minx -= border;
			maxx += border;
			miny -= border;
			maxy += border;

			if(!hasContents)
			{
				minx = miny = 0;
				maxx = maxy = 1;
			}
			return new RectangleF(minx, miny, maxx-minx, maxy - miny);
		}

		/// <summary>
		/// Inverse of DiagramPointToClient. Example: with origin (100, 50), zoom 2 and scroll (-30,
		/// 0), client (-10, 20) gives diagram (110, 60).
		/// </summary>
		public PointF ClientPointToDiagram(PointF p)
		{
			return new PointF( (p.X - AutoScrollPosition.X)/zoom + origin.X, (p.Y - AutoScrollPosition.Y)/zoom + origin.Y);
		}

		public PointF DiagramPointToClient(PointF p)
		{
			return new PointF( (p.X - origin.X)*zoom + AutoScrollPosition.X, (p.Y - origin.Y)*zoom + AutoScrollPosition.Y);
		}

		/// <summary>
		/// Returns a control Graphics with the diagram transform and quality already set; the
		/// caller must dispose it.
		/// </summary>
		public Graphics CreateDiagramGraphics()
		{
			Graphics g = CreateGraphics();
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			g.ScaleTransform(zoom, zoom);
			g.TranslateTransform(-origin.X, -origin.Y);
			g.SmoothingMode = graphicsQuality;
			return g;
		}

		private bool showGrid = false;
		private int gridSize = 10;
		private bool showPictures = true;

		/// <summary>
		/// Shapes added for the frame being written, which WriteFlashFrame removes before writing
		/// the next state; null outside ExportToFlash.
		/// </summary>
		ArrayList lastFlashFrameShapes = null;
		/// <summary>
		/// Client size at the last rebuild; a difference makes UpdateBitmap recreate its bitmaps.
		/// </summary>
		SizeF lastSize = new SizeF(0,0);
		/// <summary>
		/// Hit test in client pixels. Handles of selected streams are tested first, within 3
		/// pixels, so they win over whatever lies on top in the mask. Then the mask pixel is
		/// decoded: black is empty, all 0xE00000 bits set is a picture, a clear 0x800000 bit is a
		/// stream (index = low 21 bits - 1), and otherwise it is a node (index = low 21 bits), with
		/// 0x400000 marking a description and 0x200000 a value.
		/// </summary>
		public DiagramPart GetDiagramPartAt(int x, int y)
		{
			if(x < 0 || y < 0) return new DiagramPart(null, DiagramObjectType.None, DiagramObjectPart.None, 0);
			int color = 0;

			//test for selected stream control point
			foreach(object o in selectedObjects)
			{
				if(o is SStream)
				{
					SStream stream = (SStream)o;
					for(int i = 0; i < stream.CornersCount + 2; i++)
					{
						Vector2D cp = new Vector2D(DiagramPointToClient(stream.GetPathPoint(i)));
						Vector2D pt = new Vector2D(x, y);
						if((cp - pt).Length() < 3)
						{
							return new DiagramPart(stream, DiagramObjectType.Stream, DiagramObjectPart.ControlPoint, i);
						}
					}
				}
			}

			try
			{
				color = diagramMask.GetPixel(x, y).ToArgb();
				// Format32bppRgb has no alpha, so only the low 24 bits identify the object.
				color &= 0x00FFFFFF;
				if(color == 0) return new DiagramPart(null, DiagramObjectType.None, DiagramObjectPart.None, 0);
				int mask = 0x001FFFFF;

				if( (color & simageMask) == simageMask)
				{
					SImageBase im = data.Images[color & (~simageMask)];
					return new DiagramPart(im, DiagramObjectType.Image, DiagramObjectPart.Body, 0);
				}
				if( (color & 0x00800000) == 0)
				{
					SStream stream = data.Streams[(color & mask) - 1];
					if( (color & 0x00400000) > 0) 
						return new DiagramPart(stream, DiagramObjectType.Stream, DiagramObjectPart.Description, 0);
					if( (color & 0x00200000) > 0) 
						return new DiagramPart(stream, DiagramObjectType.Stream, DiagramObjectPart.Value, 0);
					// Unselected streams also report a control point near one of their path
					// points, within 3 pixels times the zoom.
					for(int i = 0; i < stream.CornersCount + 2; i++)
					{
						Vector2D cp = new Vector2D(DiagramPointToClient(stream.GetPathPoint(i)));
						Vector2D pt = new Vector2D(x, y);
						if( (cp - pt).Length() < 3 * Zoom)
						{
							return new DiagramPart(stream, DiagramObjectType.Stream, DiagramObjectPart.ControlPoint, i);
						}
					}
					return new DiagramPart(stream, DiagramObjectType.Stream, DiagramObjectPart.Body, 0);
				}
				else
				{
					SNode node = data.Nodes[color & mask];
					if( (color & 0x00400000) > 0) 
						return new DiagramPart(node, DiagramObjectType.Node, DiagramObjectPart.Description, 0);
					if( (color & 0x00200000) > 0) 
						return new DiagramPart(node, DiagramObjectType.Node, DiagramObjectPart.Value, 0);
					return new DiagramPart(node, DiagramObjectType.Node, DiagramObjectPart.Body, 0);
				}
			}
			catch
			{
			}
			// Also reached when reading or decoding threw: a point outside the mask, a mask not
			// yet built or an index missing from the lists all give None.
			return new DiagramPart(null, DiagramObjectType.None, DiagramObjectPart.None, 0);
		}

		public SStream GetStreamAt(int x, int y)
		{
			if(x < 0 || y < 0) return null;
			int color = 0;
			try
			{
				color = diagramMask.GetPixel(x, y).ToArgb();
				color &= 0x00FFFFFF;
				// Only stream colours qualify: black, and anything with the 0x800000 bit that
				// nodes and pictures both carry, give null.
				if(color == 0 || (color & 0x00800000) > 0) return null;
				int mask = 0x001FFFFF;

				return data.Streams[(color & mask) - 1];
			}
			catch
			{
			}
			return null;
		}

		public SNode GetNodeAt(int x, int y)
		{
			if(x < 0 || y < 0) return null;
			int color = 0;
			try
			{
				color = diagramMask.GetPixel(x, y).ToArgb();
				color &= 0x00FFFFFF;
				// Pictures are ruled out first because their colour also contains the node bit.
				if( (color & simageMask) == simageMask) return null;
				int nodeMask = 0x00800000;

				if((color & nodeMask) == 0) return null;
				int mask = 0x001FFFFF;

				return data.Nodes[color & mask];
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Defers the rebuild to the next paint, so several changes in a row cost one rebuild.
		/// </summary>
		private void DelayedUpdateBitmap()
		{
			needUpdate = true;
			Invalidate();
		}

		/// <summary>
		/// Moves the change subscription from the old data to the new, takes the new data's
		/// background colour and rebuilds at once when unlocked.
		/// </summary>
		public void SetDiagramData(DiagramData sankeyData, string tabLevel)
		{
			level = tabLevel;
			if(data != null) data.DiagramChanged -= new DiagramChangeEventHandler(this.DiagramDataChanged);
			data = sankeyData;
			if(data != null)
			{
				data.DiagramChanged += new DiagramChangeEventHandler(this.DiagramDataChanged);
				BackColor = data.BackColor;
			}
			UpdateBitmap();
		}


		string ToSvgColor(Color col)
		{
			// The returned value includes its quotes, so callers insert it directly after an
			// attribute's equals sign.
			return string.Format("\"rgb({0},{1},{2})\"",
				col.R, col.G, col.B);
		}

		/// <summary>
		/// Writes one tspan per line of text, each at x and at a y advanced by the font's line
		/// height; the first baseline sits half a line below the anchor. XmlTextWriter escapes each
		/// line, so &amp;, &lt; and &gt; appear as entities.
		/// </summary>
		string SvgText(string text, PointF pos, Color color, float fontSize, string mouseOver, string align)
		{
			string returnString = "";
			string[] strings = text.Split(new char[]{'\n'});

			returnString += string.Format("<text font-family=\"Arial\" font-size=\"{0}\" fill={1} text-anchor=\"{2}\" {3}>",
				fontSize, ToSvgColor(color), align, mouseOver);
			Font font = new Font("Arial", fontSize);
			int height = font.Height;
			font.Dispose();

			pos.Y += height/2;
			//place text with newlines into the svg xml-file
			foreach(string s in strings)
			{
				//convert special symbols to xhtml
				StringWriter textWriter = new StringWriter();
				XmlTextWriter xmlWriter = new XmlTextWriter(textWriter);
				xmlWriter.WriteString(s);
				string escapedLine = textWriter.ToString();
				xmlWriter.Close();

				returnString += string.Format("<tspan x=\"{0}\" y=\"{1}\" >{2}</tspan>\n", pos.X, pos.Y, escapedLine);
				pos.Y += height;
			}
			returnString += "</text>\n";
			return returnString;
		}

		private string TextAlignToSvgAlign(TextAlignment align)
		{
			string strAlign = "middle";
			switch(align)
			{
				case TextAlignment.Center: strAlign = "middle"; break;
				case TextAlignment.Right: strAlign = "end"; break;
				case TextAlignment.Left: strAlign = "start"; break;
			}
			return strAlign;
		}

		/// <summary>
		/// Writes one stream as an SVG group holding its gradient, outline path and labels. The
		/// outline follows StreamToPolygon's outward-and-back route using SVG arc commands. With
		/// visible false it writes a hidden copy with the id prefix h_, a red stroke and red text.
		/// </summary>
		string SvgStream(SStream stream, int id, bool visible)
		{
			PointF[] path = stream.GetPathPointsArray();
			float width = stream.Width;
			PointF[] points;
			float[] startAngle, endAngle, radiusSmall, radiusBig;
			ComputeStreamPoints(stream, out points, out startAngle, out endAngle, out radiusSmall, out radiusBig);
			string returnString = "";
			returnString += string.Format("<g id=\"{9}s{10}\" {11}> <defs> <linearGradient gradientUnits=\"userSpaceOnUse\" spreadMethod = \"pad\" x1=\"{3}\" y1=\"{4}\" x2=\"{5}\" y2=\"{6}\" id=\"sgrad{0}\"><stop offset=\"0%\" stop-color={1} stop-opacity=\"{7}\"/><stop offset=\"100%\" stop-color={2} stop-opacity=\"{8}\"/></linearGradient></defs>\n",
                id, ToSvgColor(stream.ColorFrom), ToSvgColor(stream.ColorTo), stream.StartPoint.X, stream.StartPoint.Y,
				stream.EndPoint.X, stream.EndPoint.Y, stream.ColorFrom.A/255.0f, stream.ColorTo.A/255.0f, 
				visible ? "" : "h_", id, visible ? "" : "visibility=\"hidden\"");
			returnString += "<path d=\"";

			SNode node = stream.StartNode;
			Vector2D dir = node.Direction;
			Vector2D normal = -dir.Normal();
			Vector2D port = node.Position + dir*(node.Length/2) + normal*node.Width/2;
			float dist1 = (stream.StartPoint - port).DotProd(-normal) - width/2;
			float dist2 = dist1 + width;
			Vector2D v1, v2 = new Vector2D(0, 0);
			float lower = 5; //make a gap in the port
			if(node.NodeForm == SNodeForm.RectangelInputArrow || node.NodeForm == SNodeForm.RectangleRounded  ||
				node.NodeForm == SNodeForm.RectangleSquare) lower = 0;
			if(dist1 < node.Width/2) //first point not in the node
			{
				v1 = port - normal*dist1 + dir * (2*dist1/node.Width*lower);
				returnString = string.Format("{0} M{1},{2} \n", returnString, v1.X, v1.Y);
				if(dist2 < node.Width/2) //second point in the node too
				{
					v2 = port - normal*dist2 + dir * (2*dist2/node.Width*lower);
				}
				else
				{
					v2 = port - normal*(node.Width/2) + dir * lower;
					returnString = string.Format("{0} L{1},{2} \n", returnString, v2.X, v2.Y);
					v1 = v2;
				}
			} 
			else
			{
				v1 = port - normal*dist1 + dir * (2*(node.Width - dist1)/node.Width*lower);
				returnString = string.Format("{0} M{1},{2} \n", returnString, v1.X, v1.Y);
			}
			if(dist2 > node.Width/2) //second point not in the node
			{
				v2 = port - normal*dist2 + dir * (2*(node.Width - dist2)/node.Width*lower);
			}
			returnString = string.Format("{0} L{1},{2} \n", returnString, v2.X, v2.Y);
			returnString = string.Format("{0}L{1},{2}", returnString, 
					points[1].X + radiusSmall[1]*(float)Math.Cos(startAngle[1]), 
					points[1].Y + radiusSmall[1]*(float)Math.Sin(startAngle[1]));
			for(int i = 1; i < path.Length-1; i++)
			{
				// The large-arc flag is set when the sweep exceeds pi, and the sweep flag when the
				// angle increases; in SVG's y-down coordinates this matches GDI+ drawing from
				// startAngle to endAngle.
				returnString = string.Format("{0} A {1},{1} 0 {4},{5} {2},{3} \n", returnString, radiusSmall[i],
					points[i].X + radiusSmall[i]*(float)Math.Cos(endAngle[i]), 
					points[i].Y + radiusSmall[i]*(float)Math.Sin(endAngle[i]),
					Math.Abs(endAngle[i] - startAngle[i]) > Math.PI ? 1 : 0,
					(endAngle[i] - startAngle[i]) > 0 ? 1 : 0);
				returnString = string.Format("{0} L{1},{2} \n", returnString, 
					points[i+1].X + radiusSmall[i+1]*(float)Math.Cos(startAngle[i+1]),
					points[i+1].Y + radiusSmall[i+1]*(float)Math.Sin(startAngle[i+1]));
			}
			node = stream.EndNode;
			dir = -node.Direction;
			normal = -dir.Normal();
			port = node.Position + dir*(node.Length/2) + normal*node.Width/2;
			dist1 = (stream.EndPoint - port).DotProd(-normal) - width/2;
			dist2 = dist1 + width;
			lower = -5;
			if(node.NodeForm == SNodeForm.RectangleOutputArrow || node.NodeForm == SNodeForm.RectangleRounded  ||
				node.NodeForm == SNodeForm.RectangleSquare) lower = 0;
			if(dist1 < node.Width/2)
			{
				v1 = port - normal*dist1 + dir * (2*dist1/node.Width*lower);
				returnString = string.Format("{0} L{1},{2} \n", returnString, v1.X, v1.Y);
				if(dist2 < node.Width/2)
				{
					v2 = port - normal*dist2 + dir * (2*dist2/node.Width*lower);
				}
				else
				{
					v2 = port - normal*(node.Width/2) + dir * lower;
					v1 = v2;
				}
			} 
			else
			{
				v1 = port - normal*dist1 + dir * (2*(node.Width - dist1)/node.Width*lower);
			}
			if(dist2 > node.Width/2)
			{
				v2 = port - normal*dist2 + dir * (2*(node.Width - dist2)/node.Width*lower);
			}
			returnString = string.Format("{0} L{1},{2} \n", returnString, v1.X, v1.Y);
			returnString = string.Format("{0} L{1},{2} \n", returnString, v2.X, v2.Y);

			for(int i = path.Length-2; i > 0; i--)
			{
                returnString = string.Format("{0} L{1},{2} \n", returnString, 
					points[i].X + radiusBig[i]*(float)Math.Cos(endAngle[i]), 
					points[i].Y + radiusBig[i]*(float)Math.Sin(endAngle[i]));
				returnString = string.Format("{0} A {1},{1} 0 {4},{5} {2},{3} \n", returnString, radiusBig[i],
					points[i].X + radiusBig[i]*(float)Math.Cos(startAngle[i]),
					points[i].Y + radiusBig[i]*(float)Math.Sin(startAngle[i]),
					Math.Abs(startAngle[i] - endAngle[i]) > Math.PI ? 1 : 0,
					(startAngle[i] - endAngle[i]) > 0 ? 1 : 0);

			}
			
			if(visible)
			{
				returnString += string.Format(" z \" fill=\"url(#sgrad{3})\" stroke={0} stroke-opacity=\"{1}\" stroke-width=\"{2}\" onmouseover=\"select('s{3}')\"/>\n", 
					ToSvgColor(stream.BorderColor), stream.BorderColor.A/255.0f, stream.BorderWidth, id);
			}
			else
			{
				returnString += string.Format(" z \" fill=\"url(#sgrad{0})\" stroke=\"red\" stroke-width=\"{1}\" />\n", 
					id, stream.BorderWidth + 2);
			}
			
			string s_over = "";
			if(visible)	s_over = "onmouseover=\"select('s" + id.ToString() + "')\"";

			Vector2D pos = (new Vector2D(stream.GetPathPoint(0)) + new Vector2D(stream.GetPathPoint(1))) / 2;
			pos += stream.DescriptionPosition;
			returnString +=  SvgText(StreamDescription(stream), pos, 
				visible ? stream.DescriptionColor : Color.Red, 
				stream.DescriptionFontSize, s_over, TextAlignToSvgAlign(stream.DescriptionAlign));

			pos = (new Vector2D(stream.GetPathPoint(stream.PathPointsCount-2)) + new Vector2D(stream.GetPathPoint(stream.PathPointsCount-1))) / 2;
			pos += stream.ValuePosition;
			returnString += SvgText(StreamValue(stream), pos, 
				visible ? stream.ValueColor : Color.Red, 
				stream.ValueFontSize, s_over, TextAlignToSvgAlign(stream.ValueAlign));
			returnString += " </g>\n";
			return returnString;
		}

		/// <summary>
		/// Converts a polygon array to an unterminated SVG path; the d attribute stays open for the
		/// caller to close with z and the fill attributes. Arcs are always written with large-arc 0
		/// and sweep 1, the short increasing-angle arcs that PolygonToRoundedPolygon produces.
		/// </summary>
		string PolyToSvgPath(float[] poly)
		{
			int index = 0;
			float x = poly[index++];
			float y = poly[index++];
			string path = string.Format("<path d=\" M{0},{1} \n", x, y);
			while(index < poly.Length)
			{
				if(poly[index] == 0)
				{
					index++;

					path += string.Format(" L{0},{1}\n", poly[index], poly[index+1]);
					x = poly[index];
					y = poly[index+1];
					index += 2;
				}
				else
				{
					index++;
					path += string.Format(" A {0},{0} 0, 0, 1, {1}, {2}\n", poly[index+2], poly[index+5], poly[index+6]);
					x = poly[index+5];
					y = poly[index+6];
					index += 7;
				}
			}
			return path;
		}

		/// <summary>
		/// Same group layout as SvgStream, with the node outline from NodeToPolygon and the ids n
		/// and h_n.
		/// </summary>
		string SvgNode(SNode node, int id, bool visible)
		{
			Vector2D dir = node.Direction;
			Vector2D center = node.Position;
			float length = node.Length/2;

			PointF center1 = center - dir*length;
			PointF center2 = center + dir*length;

			string returnString = "";
			returnString += string.Format("<g id=\"{9}n{10}\" {11}> <defs> <linearGradient gradientUnits=\"userSpaceOnUse\" spreadMethod = \"pad\" x1=\"{3}\" y1=\"{4}\" x2=\"{5}\" y2=\"{6}\" id=\"ngrad{0}\"><stop offset=\"0%\" stop-color={1} stop-opacity=\"{7}\"/><stop offset=\"100%\" stop-color={2} stop-opacity=\"{8}\"/></linearGradient></defs>\n",
				id, ToSvgColor(node.ColorFrom), ToSvgColor(node.ColorTo), center1.X, center1.Y,
				center2.X, center2.Y, node.ColorFrom.A/255.0f, node.ColorTo.A/255.0f, 
				visible ? "" : "h_", id, visible ? "" : "visibility=\"hidden\"");
			returnString += PolyToSvgPath(NodeToPolygon(node));
			
			if(visible)
			{
				returnString += string.Format(" z \" fill=\"url(#ngrad{3})\" stroke={0} stroke-opacity=\"{1}\" stroke-width=\"{2}\" onmouseover=\"select('n{3}')\"/>\n", 
					ToSvgColor(node.BorderColor), node.BorderColor.A/255.0f, node.BorderWidth, id);
			}
			else
			{
				returnString += string.Format(" z \" fill=\"url(#ngrad{0})\" stroke=\"red\" stroke-width=\"{1}\" />\n", 
					id, node.BorderWidth + 2);
			}
			
			string s_over = "";
			if(visible) s_over = "onmouseover=\"select('n" + id.ToString() + "')\"";

			Vector2D pos = node.Position + node.DescriptionPosition;
			if(node.ShowDescription)
				returnString +=  SvgText(node.Name, pos, visible ? node.DescriptionColor : Color.Red, 
				node.DescriptionFontSize, s_over, TextAlignToSvgAlign(node.DescriptionAlign));

			if(node.ShowValue)
			{
				pos = node.Position + node.ValuePosition;
				returnString += SvgText(node.Value.ToString(), pos, visible ? node.ValueColor : Color.Red, 
					node.ValueFontSize, s_over, "middle");
			}
			returnString += " </g>\n";
			return returnString;
		}

		/// <summary>
		/// Saves a picture beside the SVG file under its own name with .png, or .jpg for JPEG
		/// SImage data, appending 1, 2, ... until the name is free; for example, chart.png with
		/// chart.png already present becomes chart1.png. JPEG and PNG SImage bytes are written
		/// unchanged and other images are re-encoded; a failed save raises an exception naming the
		/// file.
		/// </summary>
		string SvgImage(SImageBase img, string outPath)
		{
			string filename = img.Name;
			int i = 0;
			string extension = ".png";
			FileInfo info = new FileInfo(Path.Combine(outPath, filename));
			if(img is SImage && img.Image.RawFormat.Equals(ImageFormat.Jpeg))
				extension = ".jpg";
			if(info.Extension.ToLower() != "") filename = filename.Replace(info.Extension, "");
			info = new FileInfo(Path.Combine(outPath, filename + extension));
			while(info.Exists)
			{
				i++;
				info = new FileInfo(Path.Combine(outPath, filename + i.ToString() + extension));
			}
			
			if(img is SImage && (img.Image.RawFormat.Equals(ImageFormat.Jpeg) || img.Image.RawFormat.Equals(ImageFormat.Png)))
			{
				FileStream stream = info.OpenWrite();
				SImage image = (SImage)img;
				BinaryWriter writer = new BinaryWriter(stream);
				writer.Write(image.Data);
            	writer.Close();
			}
			else
			{
				try
				{
					Bitmap newImage = new Bitmap(img.Image);
					newImage.Save(info.FullName);
				}
				catch
				{
					throw new Exception("Couldn't save image " + info.FullName);
				}
			}

			return string.Format("<image x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" xlink:href=\"{4}\"><title>{5}</title>  </image>\n",
				img.Position.X, img.Position.Y,	img.Size.X, img.Size.Y, System.Security.SecurityElement.Escape(info.Name), System.Security.SecurityElement.Escape(img.Name));
		}

		/// <summary>
		/// Writes the header from the embedded resource with the title and view box filled in, then
		/// the pictures, the visible elements and finally their hidden copies. Does nothing while
		/// locked.
		/// </summary>
		public void ExportSvgFile(string fileName)
		{
			if(unlock != 1) return;
			System.Globalization.CultureInfo ci = Application.CurrentCulture;
			// Switches to the en-US culture (LCID 0x0409) while writing so every number uses a
			// decimal point; finally restores the caller's culture.
			Application.CurrentCulture = new System.Globalization.CultureInfo(0x0409);	//set EN culture
			//for us culture system doesn't convert double values to string correctly
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter(fileName, false);
				Assembly asm = Assembly.GetExecutingAssembly();
				Stream s = asm.GetManifestResourceStream("Sankey.SVGHeader.txt");
				StreamReader sr = new StreamReader(s);
				string text = sr.ReadToEnd();
				text = text.Replace("**title**", new FileInfo(fileName).Name);
				RectangleF cont = ContentsRect;
				text = text.Replace("**box_x1**", cont.Left.ToString());
				text = text.Replace("**box_y1**", cont.Top.ToString());
				text = text.Replace("**box_x2**", cont.Right.ToString());
				text = text.Replace("**box_y2**", cont.Bottom.ToString());
				sw.Write(text);
				sr.Close();
				FileInfo outFile = new FileInfo(fileName);
				foreach(SImageBase img in data.Images)
				{
					if(level != img.Level) continue;
					sw.Write(SvgImage(img, outFile.DirectoryName));
				}

				WriteSvgData(sw, true);

				WriteSvgData(sw, false); //write invisible elements
				sw.Write(" </svg> \n");
				sw.Close();
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if(sw != null) sw.Close();
				Application.CurrentCulture = ci;
			}
		}

		/// <summary>
		/// Ids count only the objects written, separately for streams and nodes. Both passes skip
		/// and order the same objects, so a visible element and its hidden copy share an id.
		/// </summary>
		private void WriteSvgData(TextWriter tr, bool visible)
		{
			int id = 0;
			SStream[] sortstreams = data.GetSortStreams();
			foreach(SStream strm in sortstreams)
			{
				if(!IsValidStreamLevel(strm)) continue;
				tr.Write(SvgStream(strm, id, visible));
				id++;
			}

			id = 0;
			foreach(SNode n in data.Nodes)
			{
				if(!n.Levels.Contains(level)) continue;
				tr.Write(SvgNode(n, id, visible));
				id++;
			}
		}

		/// <summary>
		/// Sorted distinct time points of all streams, followed by EndTime. Inside the export loop
		/// the frame time is always below EndTime, so that last entry stops the scan.
		/// </summary>
		DateTime[] FlashGetChangeTimes()
		{
			SortedList all = new SortedList();
			foreach(SStream stream in data.Streams)
			{
				for(int i=0; i < stream.TimePointsCount; i++)
				{
					DateTime time = stream.GetTimePoint(i).Time;
					if(!all.Contains(time)) all.Add(time, null);
				}
			}
			DateTime[] ret = new DateTime[all.Count + 1];
			all.Keys.CopyTo(ret, 0);
			ret[all.Count] = data.EndTime;
			return ret;
		}

		/// <summary>
		/// Steps the data's CurrentTime from StartTime towards EndTime, one frame per step, and
		/// rewrites the shapes only for frames that passed at least one time point since the last
		/// write. Pictures are added once before the first frame, and CurrentTime is restored
		/// afterwards.
		/// </summary>
		public void ExportToFlash(string flashFileName)
		{
			if(unlock != 1) 
				return;
			if(data == null) return;
			// The shapes keep their diagram coordinates, so the movie reaches from 0, 0 to the far
			// corner of the contents.
			IntPtr movie = FlashWriterApi.CreateMovieObject((int)ContentsRect.Right, (int)ContentsRect.Bottom, 8);

			DateTime savedTime = data.CurrentTime;
			double animTime = 0.125; //time that is shown in 1 sec of animation
			// Diagram time per frame is PlayRate * 0.125 seconds; for example, PlayRate 40 gives 5
			// seconds per frame.
			double interval = data.PlayRate*animTime; 
			TimeSpan time_step = new TimeSpan((long)(interval*TimeSpan.TicksPerSecond));
			DateTime[] change_times = FlashGetChangeTimes();
			int change_index = 0;

			foreach(SImageBase img in data.Images)
			{
				if(img.Level != level) continue;
				FlashImage(movie, img);
			}

			lastFlashFrameShapes = new ArrayList();
			data.CurrentTime = data.StartTime;
			DateTime time = data.CurrentTime;
			//write first frame
			WriteFlashFrame(movie);
			time += time_step;
			data.CurrentTime = time;
			// Each step adds a frame; frames between change times get no new shapes.
			while(time < data.EndTime)
			{
				FlashWriterApi.AddNewFrame(movie);
				bool change = false;
				// Consumes every time point up to the current frame time; passing at least one
				// triggers a rewrite.
				while(change_times[change_index] <= time)
				{
					change_index++;
					change = true;
				}
				if(change) WriteFlashFrame(movie);
				time += time_step;
				data.CurrentTime = time;
			}
			FlashWriterApi.SaveMovie(movie, flashFileName);
			lastFlashFrameShapes = null;
			FlashWriterApi.DisposeMovie(movie);
			data.CurrentTime = savedTime;
		}

		/// <summary>
		/// Replaces the previous frame's shapes: each shape recorded in lastFlashFrameShapes is
		/// cleared, then streams in sorted order and nodes are added and recorded again.
		/// </summary>
		private void WriteFlashFrame(IntPtr movie)
		{
			foreach(IntPtr shape in lastFlashFrameShapes)
			{
				FlashWriterApi.ClearShape(movie, shape);
			}
			lastFlashFrameShapes.Clear();

			SStream[] sortstreams = data.GetSortStreams();
			foreach(SStream strm in sortstreams)
			{
				if(!IsValidStreamLevel(strm)) continue;
				FlashStream(movie, strm);
			}

			foreach(SNode n in data.Nodes)
			{
				if(!n.Levels.Contains(level)) continue;
				FlashNode(movie, n);
			}
		}

		/// <summary>
		/// Passes the picture as JPEG data, plus a separate alpha byte per pixel in row order only
		/// if some pixel is not fully opaque. GetBuffer can return more bytes than were written, so
		/// stream.Length is passed as the data length.
		/// </summary>
		private void FlashImage(IntPtr movie, SImageBase image)
		{
			MemoryStream stream = new MemoryStream();
			Bitmap bitmap = new Bitmap(image.Image);
			bitmap.Save(stream, ImageFormat.Jpeg);
			byte[] jpgData = stream.GetBuffer();
			int jpgLength = (int)stream.Length;

			int number_of_pixels = bitmap.Width*bitmap.Height;
			byte[] alpha = new byte[number_of_pixels];
			int pixelIndex = 0;
			bool is_transparent = false;
			for(int j = 0; j < bitmap.Height; j++)
				for(int i = 0; i < bitmap.Width; i++)
				{
					alpha[pixelIndex] = bitmap.GetPixel(i, j).A;
					if(alpha[pixelIndex] != 255) is_transparent = true;
					pixelIndex++;
				}
			if(is_transparent)
			{
				FlashWriterApi.AddTransparentImage(movie, image.Position.X, image.Position.Y,
					image.Position.X + image.Size.X, image.Position.Y + image.Size.Y,
					image.Image.Width, image.Image.Height, jpgData, jpgLength, alpha, number_of_pixels);
			}
			else
			{
				FlashWriterApi.AddImage(movie, image.Position.X, image.Position.Y,
					image.Position.X + image.Size.X, image.Position.Y + image.Size.Y,
					image.Image.Width, image.Image.Height, jpgData, jpgLength);
			}
			bitmap.Dispose();
			stream.Close();
		}

		/// <summary>
		/// Places the text in a 1000 x 1000 box that starts at the anchor for left alignment, is
		/// centred on it for centre, and ends at it otherwise; the returned shape is recorded so it
		/// can be cleared later.
		/// </summary>
		void AddFlashText(IntPtr movie, string text, Vector2D pos, 
			float fontSize, Color color, TextAlignment align)
		{
			float x1, y1, x2, y2;
			float boundsW = 1000;
			float boundsH = 1000;
			int flashAlignment;
			switch(align)
			{
				case TextAlignment.Left: 
					x1 = pos.X;
					y1 = pos.Y; 
					flashAlignment = 0; 
					break;
				case TextAlignment.Center:
					x1 = pos.X - boundsW/2; 
					y1 = pos.Y;
					flashAlignment = 2;
					break;
				default: 
					x1 = pos.X - boundsW;
					y1 = pos.Y;
					flashAlignment = 1;
					break;
			}
			x2 = x1 + boundsW;
			y2 = y1 + boundsH;
            lastFlashFrameShapes.Add(FlashWriterApi.AddText(movie, x1, y1, x2, y2, text, flashAlignment,
				"Arial", fontSize, (uint)color.ToArgb()));
		}

		private void FlashNode(IntPtr movie, SNode node)
		{
			float[] points = NodeToPolygon(node);
			// The polygon gradient runs from the outgoing end's centre to the incoming end's
			// centre, as on screen.
			Vector2D pos = node.Position + node.Direction*(node.Length/2);
			Vector2D pos2 = pos - node.Direction*node.Length;
			lastFlashFrameShapes.Add(FlashWriterApi.AddPolygon(movie, points, points.Length,
				(uint)node.BorderColor.ToArgb(), node.BorderWidth,
				(uint)node.ColorFrom.ToArgb(), (uint)node.ColorTo.ToArgb(),
				pos.X, pos.Y, pos2.X, pos2.Y));
				
			Vector2D textPos = node.Position + node.DescriptionPosition;
			if(node.ShowDescription)
			{
				AddFlashText(movie, node.Name, textPos, 
					node.DescriptionFontSize, node.DescriptionColor, node.DescriptionAlign);
			}
			if(node.ShowValue)
			{
				textPos = node.Position + node.ValuePosition;
				AddFlashText(movie, node.Value.ToString(), textPos, 
					node.ValueFontSize, node.ValueColor, TextAlignment.Center);
			}
		}

		private void FlashStream(IntPtr movie, SStream stream)
		{
			float[] points = StreamToPolygon(stream);
			IntPtr shape = FlashWriterApi.AddPolygon(movie, points, points.Length,
				(uint)stream.BorderColor.ToArgb(), stream.BorderWidth,
				(uint)stream.ColorFrom.ToArgb(), (uint)stream.ColorTo.ToArgb(),
				stream.StartPoint.X, stream.StartPoint.Y, stream.EndPoint.X, stream.EndPoint.Y);
			lastFlashFrameShapes.Add(shape);
			// The description text is added even when empty; the value only when ShowValue is set.
			Vector2D textPos = (new Vector2D(stream.GetPathPoint(0)) + new Vector2D(stream.GetPathPoint(1))) / 2;
			textPos += stream.DescriptionPosition;
			string description = StreamDescription(stream);
			AddFlashText(movie, description, textPos,
				stream.DescriptionFontSize, stream.DescriptionColor, stream.DescriptionAlign);

			textPos = (new Vector2D(stream.GetPathPoint(stream.PathPointsCount-2)) + new Vector2D(stream.GetPathPoint(stream.PathPointsCount-1))) / 2;
			textPos += stream.ValuePosition;
			if(stream.ShowValue)
			{
				string value = this.StreamValue(stream);
				AddFlashText(movie, value, textPos,
					stream.ValueFontSize, stream.ValueColor, stream.ValueAlign);
			}
		}

		/// <summary>
		/// Arrow keys count as input keys, so they reach the control's key events instead of moving
		/// focus to the next control.
		/// </summary>
		protected override bool IsInputKey(Keys key)
		{
			switch(key)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;
				default:
					return base.IsInputKey(key);
			}
		}
	}
}
