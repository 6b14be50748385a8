/*
 * Models a Sankey node as a box of fixed length along its direction, with a width that follows the
 * streams attached to it. Input and output streams live in two collections whose change callbacks
 * recompute the node's value and width. Every change of width, position or angle re-lays the
 * streams: inputs are stacked across the back face and outputs across the front face. Each group
 * is sorted by the angle at which its streams arrive or leave. Most setters end by raising
 * NodeChange, the node's only signal to observers, and the levels collection raises it too.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Sankey
{
	public class SNode
	{
		#region Internal StreamAngleComparer class
		/// <summary>
		/// Orders StreamAngle entries by ascending angle. Equal angles compare as 0, and Array.Sort
		/// is not stable, so such streams may end up in any order.
		/// </summary>
		private class StreamAngleComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				if(((StreamAngle)x).angle > ((StreamAngle)y).angle)
					return 1;
				else if(((StreamAngle)x).angle < ((StreamAngle)y).angle)
					return -1;
				else
					return 0;
			}
		}

		/// <summary>
		/// Pairs a stream with its angle relative to the node's direction so the two are sorted
		/// together.
		/// </summary>
		private struct StreamAngle
		{
			public SStream stream;
			public float angle;
		}
		#endregion
		#region Fields
		private float borderWidth;
		private Color borderColor;
		/// <summary>
		/// Extent of the node along Direction; streams attach at the faces half this length in
		/// front of and behind Position.
		/// </summary>
		private float length;
		/// <summary>
		/// Lower bound for width when the attached streams are narrower in total.
		/// </summary>
		private float minWidth;
		private Color colorFrom, colorTo;
		private float angle;
		private string name;
		/// <summary>
		/// Centre of the node: both faces and both stream stacks are laid out symmetrically around
		/// it.
		/// </summary>
		private Vector2D position;
		private bool showDescription;
		private Color descriptionColor;
		private float descriptionFontSize;
		private Color descriptionBkColor;
		private Vector2D descriptionPosition;
		private TextAlignment descriptionAlign; 
		private bool showValue;
		private Color valueColor;
		private float valueFontSize;
		private Color valueBkColor;
		private Vector2D valuePosition;
		private StreamsCollection inputStreams;
		private StreamsCollection outputStreams;
		private LevelsCollection levels;
		private SNodeForm nodeForm;
		#endregion

		// Calculated fields
		float width, nodeValue;

		/// <summary>
		/// A square node 20 long and at least 10 wide, with its name shown above it. It belongs to
		/// no level until one is added.
		/// </summary>
		public SNode()
		{
			inputStreams = new StreamsCollection(new ArrayList(), new CollectionChangeNotify(StreamValueChanged));
			outputStreams = new StreamsCollection(new ArrayList(), new CollectionChangeNotify(StreamValueChanged));
			levels = new LevelsCollection(new CollectionChangeNotify(LevelsChanged));
			name = "";
			nodeForm = SNodeForm.RectangleSquare;
			length = 20;
			minWidth = 10;
			borderWidth = 1;
			borderColor = Color.Black;
			colorFrom = Color.SteelBlue;
			colorTo = Color.LightSteelBlue;
			showDescription = true;
			descriptionColor = Color.Black;
			descriptionFontSize = 8;
			descriptionBkColor = Color.White;
			descriptionAlign = TextAlignment.Center;
			descriptionPosition = new Vector2D(0, -30);
			valueColor = Color.Black;
			valueFontSize = 8;
			valueBkColor = Color.White;
			valuePosition = new Vector2D(0, 20);
			// With no streams yet, this leaves the value at 0 and the width at minWidth, 10.
			UpdateValue();
		}
		#region Events
		/// <summary>
		/// Registered for both stream collections, so any notified change recomputes value and
		/// width, which in turn re-lays every stream.
		/// </summary>
		private void StreamValueChanged(object stream, CollectionChangeType changeType)
		{
			UpdateValue();
		}

		private void LevelsChanged(object level, CollectionChangeType changeType)
		{
			// Level membership does not affect geometry, so only observers are told.
			Invalidate();
		}
		private void Invalidate()
		{ 
			if(NodeChange != null)
				NodeChange(this, new SankeyChangeEventArgs(ChangeSourceType.Node));
		}

		public event SankeyObjectChange NodeChange;

		#endregion
		#region Gets and Sets
		public float BorderWidth
		{
			get{return borderWidth;}
			set{borderWidth = value; Invalidate();}
		}
		public Color BorderColor
		{
			get{return borderColor;}
			set{borderColor = value; Invalidate();}
		}
		public float Length
		{
			get{return length;}
			set{length = value; Invalidate();}
		}
		public float MinWidth
		{
			get{return minWidth;}
			// Recomputes only what the change can affect. With streams 15 wide in total and
			// minWidth 10 (width 15), setting 12 just stores it and raises no event. Setting 20
			// widens the node to 20 and re-lays the streams. Setting 5 afterwards falls through to
			// UpdateValue, which shrinks width back to max(15, 5) = 15.
			set
			{
				if(minWidth == value)
					return;
				if(minWidth < width && value < width)
				{
					minWidth = value;
					return;
				}
				else if(value > width)
				{
					minWidth = value;
					width = minWidth;
					UpdatePositions();
					return;
				}
				minWidth = value;
				UpdateValue();
			}
		}
		public Color ColorFrom
		{
			get{return colorFrom;}
			set{colorFrom = value; Invalidate();}
		}
		public Color ColorTo
		{
			get{return colorTo;}
			set{colorTo = value; Invalidate();}
		}
		public float Angle
		{
			get{return angle;}
			// Turning the node moves both faces, so all streams are re-laid.
			set{angle = value; UpdatePositions();}
		}
		public string Name
		{
			get{return name;}
			set{name = value; Invalidate();}
		}		
		public Vector2D Position
		{
			get{return position;}
			set
			{
				if(value != position)
				{
					position = value;
					UpdatePositions();
				}
			}
		}
		public float X
		{
			get{return position.X;}
			// Goes through Position so that moving along one axis also re-lays the streams.
			set{Position = new Vector2D(value, Y);}
		}
		public float Y
		{
			get{return position.Y;}
			set{Position = new Vector2D(X, value);}
		}

		public bool ShowDescription
		{
			get{return showDescription;}
			set{showDescription = value; Invalidate();}
		}
		public Color DescriptionColor
		{
			get{return descriptionColor;}
			set{descriptionColor = value; Invalidate();}
		}
		public float DescriptionFontSize
		{
			get{return descriptionFontSize;}
			set{descriptionFontSize = value; Invalidate();}
		}
		public Color DescriptionBkColor
		{
			get{return descriptionBkColor;}
			set{descriptionBkColor = value; Invalidate();}
		}
		public TextAlignment DescriptionAlign
		{
			get{return descriptionAlign;}
			set{descriptionAlign = value; Invalidate();}
		}
		public bool ShowValue
		{
			get{return showValue;}
			set{showValue = value; Invalidate();}
		}
		public Color ValueColor
		{
			get{return valueColor;}
			set{valueColor = value; Invalidate();}
		}
		public float ValueFontSize
		{
			get{return valueFontSize;}
			set{valueFontSize = value; Invalidate();}
		}
		public Color ValueBkColor
		{
			get{return valueBkColor;}
			set{valueBkColor = value; Invalidate();}
		}

		public LevelsCollection Levels
		{
			get{return levels;}
		}
		public StreamsCollection InputStreams
		{
			get{return inputStreams;}
		}
		public StreamsCollection OutputStreams
		{
			get{return outputStreams;}
		}
		public SNodeForm NodeForm
		{
			get{return nodeForm;}
			set{nodeForm = value; Invalidate();}
		}

		public Vector2D Direction
		{ 
			get
			{
				return Vector2D.FromAngle(angle);
			}
		}

		public Vector2D ValuePosition
		{
			get{return valuePosition;}
			set{valuePosition = value; Invalidate();}
		}
		public Vector2D DescriptionPosition
		{
			get{return descriptionPosition;}
			set{descriptionPosition = value; Invalidate();}
		}
		public float Width
		{
			// Derived by UpdateValue or the MinWidth setter; there is no setter here.
			get{return width;}
		}
		public float Value
		{
			// Larger of the summed input stream values and the summed output stream values.
			get{return nodeValue;}
		}
		#endregion
		#region Methods
		public void OrganizeOutputStreams()
		{
			OrganizeOutputStreams(true);
		}
		/// <summary>
		/// Stacks the output streams side by side across the front face at position +
		/// Direction*length/2. The stack starts at the +Normal edge and moves toward -Normal, and
		/// each stream takes a slice as wide as its own Width. Example: a node 30 wide with streams
		/// 10 and 20 wide puts the first centre at +10 along the normal and the second at -5,
		/// filling +15 to -15. If the streams total less than the width, the unused part is left at
		/// the -Normal side.
		/// </summary>
		public void OrganizeOutputStreams(bool transitiveUpdate)
		{
			StreamAngle[] sa = new StreamAngle[outputStreams.Count];
			int i=0;
			foreach(SStream stream in outputStreams)
			{
				sa[i].stream = stream;
				// A stream missing either node gets angle 0 and is sorted among the others by that
				// value alone.
				if(stream.EndNode == null || stream.StartNode == null)
					sa[i].angle = 0.0f;
				else
					sa[i].angle = (stream.EndPoint-stream.StartNode.position).Angle(Direction);
				i++;
			}
			// The sort decides the slice order: the smallest angle takes the slice at the +Normal
			// edge.
			Array.Sort(sa, new StreamAngleComparer());
			Vector2D vNorm = Direction.Normal();
			Vector2D StreamPosition = position + Direction * length/2 + vNorm * width / 2;
			for(i=0; i<sa.Length; i++)
			{
				SStream stream = sa[i].stream;
				Vector2D StreamFrom = StreamPosition - vNorm*stream.Width/2;
				// True assigns through the StartPoint property; false calls SetStartPointOnly
				// instead. The parameterless overload passes true.
				if(transitiveUpdate)
					stream.StartPoint = StreamFrom;
				else
					stream.SetStartPointOnly(StreamFrom);
				StreamPosition -= vNorm * stream.Width;
			}
		}
		public void OrganizeInputStreams()
		{
			OrganizeInputStreams(true);
		}
		/// <summary>
		/// Mirrors OrganizeOutputStreams on the back face at position - Direction*length/2. The
		/// normal is negated, so the stack starts at the -Normal edge and runs toward +Normal.
		/// Streams are sorted by the angle from their start point to the end node's position, and a
		/// stream without an end node gets angle 0.
		/// </summary>
		public void OrganizeInputStreams(bool transitiveUpdate)
		{
			StreamAngle[] sa = new StreamAngle[inputStreams.Count];
			int i=0;
			foreach(SStream stream in inputStreams)
			{
				sa[i].stream = stream;
				if(stream.EndNode == null)
					sa[i].angle = 0;
				else
					sa[i].angle = (stream.EndNode.Position-stream.StartPoint).Angle(Direction);
				i++;
			}
			Array.Sort(sa, new StreamAngleComparer());
			Vector2D vNorm = -Direction.Normal();
			Vector2D StreamPosition = position - Direction * length/2 + vNorm * width / 2;
			for(i=0; i<sa.Length; i++)
			{
				SStream stream = sa[i].stream;
				Vector2D StreamFrom = StreamPosition - vNorm*stream.Width/2;
				if(transitiveUpdate)
					stream.EndPoint = StreamFrom;
				else
					stream.SetEndPointOnly(StreamFrom);
				StreamPosition -= vNorm * stream.Width;
			}
		}
		/// <summary>
		/// Lays out inputs first, then outputs, and only then raises a single NodeChange, so
		/// observers see the node with all stream ends already moved.
		/// </summary>
		private void UpdatePositions()
		{
			OrganizeInputStreams();
			OrganizeOutputStreams();
			Invalidate();
		}
		/// <summary>
		/// Value and width are summed independently. Example: outputs with values 3 and 4 and
		/// widths 6 and 8, one input with value 5 and width 10, and minWidth 10 give value = max(7,
		/// 5) = 7 and width = max(14, 10, 10) = 14. It ends by re-laying the streams and raising
		/// NodeChange.
		/// </summary>
		public void UpdateValue()
		{
			float outValue, outWidth;
			outValue = outWidth = 0;
			foreach(SStream stream in OutputStreams)
			{
				outValue += stream.Value;
				outWidth += stream.Width;
			}
			float inValue, inWidth;
			inValue = inWidth = 0;
			foreach(SStream stream in InputStreams)
			{
				inValue += stream.Value;
				inWidth += stream.Width;
			}
			nodeValue = System.Math.Max(outValue, inValue);
			float proposedWidth = System.Math.Max(outWidth, inWidth);
			proposedWidth = System.Math.Max(proposedWidth, minWidth);
			width = proposedWidth;
			UpdatePositions();
		}
		#endregion
	}
}
