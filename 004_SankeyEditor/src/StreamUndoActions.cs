/*
 * Undo actions for diagram streams. StreamSetAction snapshots a stream's name, its time points
 * with their component values, its corner shifts and its drawing and label settings; SetStreamData
 * rebuilds the stream from that snapshot. StreamDeleteAction detaches a stream from its nodes,
 * clears its components and removes it from the diagram. It returns a StreamAddAction made
 * beforehand, which holds that snapshot plus the start and end nodes and restores all of them when
 * the stream is added back.
 */
using Sankey;

namespace SankeyEditor
{
	public class StreamSetAction : UndoAction
	{
		#region member variables
		protected SStream stream;

		private string name;

		/// <summary>
		/// Each entry keeps a time and a separate array of that time point's component values,
		/// copied in order.
		/// </summary>
		private TimePointValues[] timePoints;
		private float[] shifts;

		private float borderWidth;
		private System.Drawing.Color borderColor;
		private System.Drawing.Color fillColorFrom;
		private System.Drawing.Color fillColorTo;
		private float minWidth;
		private float maxWidth;

		private float cornerRadius;

		private bool showDescription;
		private System.Drawing.Color descriptionColor;
		private float descriptionFontSize;
		private System.Drawing.Color descriptionBkColor;
		private Vector2D descriptionPosition;
		private TextAlignment descriptionAlign;

		private bool showComponentsText;
		private bool showComponentsValue;
		private bool showComponentsDimension;

		private bool showValue;
		private System.Drawing.Color valueColor;
		private float valueFontSize;
		private System.Drawing.Color valueBkColor;
		private Vector2D valuePosition;
		private bool showValueDimension;
		private TextAlignment valueAlign;
		#endregion

		public StreamSetAction(SStream sstream)
		{
			stream = sstream;

			name = stream.Name;

			timePoints = new TimePointValues[stream.TimePointsCount];
			for(int i=0; i<timePoints.Length; i++)
			{
				TimePoint tp = stream.GetTimePoint(i);
				timePoints[i] = new TimePointValues();
				timePoints[i].time = tp.Time;
				timePoints[i].components = new ComponentValue[tp.Components.Count];
				for(int j=0; j<tp.Components.Count; j++)
					timePoints[i].components[j] = tp.Components[j];
			}
			// One shift per corner, read by index so SetStreamData can write them back after
			// setting the corner count.
			shifts = new float[stream.CornersCount];
			for(int i=0; i<shifts.Length; i++)
				shifts[i] = stream.GetShift(i);

			borderWidth = stream.BorderWidth;
			borderColor = stream.BorderColor;
			fillColorFrom = stream.ColorFrom;
			fillColorTo = stream.ColorTo;
			minWidth = stream.MinWidth;
			maxWidth = stream.MaxWidth;

			cornerRadius = stream.CornerRadius;

			showDescription = stream.ShowDescription;
			descriptionColor = stream.DescriptionColor;
			descriptionFontSize = stream.DescriptionFontSize;
			descriptionBkColor = stream.DescriptionBkColor;
			descriptionPosition = stream.DescriptionPosition;
			descriptionAlign = stream.DescriptionAlign;

			showComponentsText = stream.ShowComponentsText;
			showComponentsValue = stream.ShowComponentsValue;
			showComponentsDimension = stream.ShowComponentsDimension;

			showValue = stream.ShowValue;
			valueColor = stream.ValueColor;
			valueFontSize = stream.ValueFontSize;
			valueBkColor = stream.ValueBkColor;
			valuePosition = stream.ValuePosition;
			showValueDimension = stream.ShowValueDimension;
			valueAlign = stream.ValueAlign;
		}

		protected void SetStreamData()
		{
			// Removes every time point except the first; index 1 is used each time because the
			// list shrinks with each removal. The remaining first point only has its components
			// removed.
			while(stream.TimePointsCount > 1)
				stream.RemoveTimePoint(stream.GetTimePoint(1));

			TimePoint tp = stream.GetTimePoint(0);
			while(tp.Components.Count > 0)
				tp.Components.Remove((tp.Components[0]).Component);

			stream.Name = name;

			stream.BorderWidth = borderWidth;
			stream.BorderColor = borderColor;
			stream.ColorFrom = fillColorFrom;
			stream.ColorTo = fillColorTo;
			// MinWidth may not pass the present maximum, so a larger maximum goes in first.
			if(minWidth > stream.MaxWidth) stream.MaxWidth = maxWidth;
			// Example: with a stored minimum of 10 and maximum of 20 while the stream's maximum is
			// 5, the maximum is raised to 20 first, then the minimum is set to 10, then the
			// maximum is set to 20 again.
			stream.MinWidth = minWidth;
			stream.MaxWidth = maxWidth;

			stream.CornerRadius = cornerRadius;

			stream.ShowDescription = showDescription;
			stream.DescriptionColor = descriptionColor;
			stream.DescriptionFontSize = descriptionFontSize;
			stream.DescriptionBkColor = descriptionBkColor;
			stream.DescriptionPosition = descriptionPosition;
			stream.DescriptionAlign = descriptionAlign;

			stream.ShowComponentsText = showComponentsText;
			stream.ShowComponentsValue = showComponentsValue;
			stream.ShowComponentsDimension = showComponentsDimension;

			stream.ShowValue = showValue;
			stream.ValueColor = valueColor;
			stream.ValueFontSize = valueFontSize;
			stream.ValueBkColor = valueBkColor;
			stream.ValuePosition = valuePosition;
			stream.ShowValueDimension = showValueDimension;
			stream.ValueAlign = valueAlign;

			// Time points are re-added with AddTimePoint, and each stored component value is added
			// to the returned point with its component and value.
			foreach(TimePointValues storedPoint in timePoints)
			{
				TimePoint addedPoint = stream.AddTimePoint(storedPoint.time);

				foreach(ComponentValue cv in storedPoint.components)
				{
					addedPoint.Components.Add(cv.Component, cv.Value);
				}
			}

			// The corner count is set first, so it matches the stored shift array before each
			// index is written.
			stream.CornersCount = shifts.Length;
			for(int i=0; i<shifts.Length; i++)
				stream.SetShift(i, shifts[i]);
		}
		
		public override UndoAction Do()
		{
			StreamSetAction inverse = new StreamSetAction(stream);
			SetStreamData();
			return inverse;
		}
	}

	public class StreamAddAction : StreamSetAction
	{
		private DiagramData ddata;
		/// <summary>
		/// Captured at construction. StreamDeleteAction builds this action before it sets the
		/// stream's nodes to null, so the original links are kept for the re-add.
		/// </summary>
		private SNode startNode, endNode;
		public StreamAddAction(DiagramData data, SStream stream) : base(stream)
		{
			ddata = data;
			startNode = stream.StartNode;
			endNode = stream.EndNode;
		}
		public override UndoAction Do()
		{
			StreamDeleteAction inverse = new StreamDeleteAction(ddata, stream);

			SetStreamData();

			// Node links are set after SetStreamData and before the stream returns to the
			// diagram's stream list.
			stream.StartNode = startNode;
			stream.EndNode = endNode;

			ddata.Streams.Add(stream);
			return inverse;
		}
	}

	public class StreamDeleteAction : UndoAction
	{
		private DiagramData ddata;
        private SStream stream;
		public StreamDeleteAction(DiagramData data, SStream sstream)
		{
			stream = sstream;
			ddata = data;
		}
		public override UndoAction Do()
		{
			// Built first, because the steps below clear the nodes and components that the add
			// action must snapshot.
			StreamAddAction inverse = new StreamAddAction(ddata, stream);

			stream.StartNode = null;
			stream.EndNode = null;

			stream.Components.Clear();

			ddata.Streams.Remove(stream);
			return inverse;
		}
	}
}
