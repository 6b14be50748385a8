/*
 * Holds a Sankey diagram's nodes, streams, components, images and filters, and saves or loads them
 * as one XML file. The five private lists are wrapped by collection objects, each given a
 * callback. For nodes, streams, components and images the callback attaches ObjectChanged to the
 * object's change event on Add, detaches it on Remove, and raises DiagramChanged; the filter
 * callback only raises it. Both list edits and edits inside an object therefore reach one event.
 * Streams also receive the current time when added, and setting CurrentTime passes it to every
 * stream. In XML, objects cite others by list index, so loading adds components before nodes and
 * nodes before streams, rebuilding the same indexes from file order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Sankey
{
	/// <summary>
	/// The diagram model: nodes, streams, components, images and filters, the diagram options and
	/// the current time. Every change to it, or to an object in it, is raised as DiagramChanged.
	/// </summary>
	public class DiagramData
	{
		/// <summary>
		/// Orders streams by ascending width; the callers reverse the result so the narrowest
		/// stream is painted last, on top.
		/// </summary>
		public class StreamWidthComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// Only Width is compared, and Array.Sort is not stable, so streams of equal width
				// may come out in either order.
				return ((SStream)x).Width.CompareTo(((SStream)y).Width);
			}
		}

		/// <summary>
		/// This class reads the lists directly but changes them only through the wrapper
		/// properties, as LoadFromXml does when it empties them.
		/// </summary>
		private ArrayList nodes = new ArrayList();
		private ArrayList streams = new ArrayList();
		private ArrayList components = new ArrayList();
		private ArrayList images = new ArrayList();
		private ArrayList filters = new ArrayList();
		private NodesCollection nodesCollection;
		private StreamsCollection streamsCollection;
		private ComponentsCollection componentsCollection;
		private ImagesCollection imagesCollection;
		private FiltersCollection filtersCollection;

		private Color backColor = Color.White;
		/// <summary>
		/// The defaults span one hour, with the current time at the start.
		/// </summary>
		private DateTime startTime = new DateTime(2000, 1, 1);
		private DateTime endTime = new DateTime(2000, 1, 1, 1, 0, 0);
		private DateTime currentTime = new DateTime(2000, 1, 1);
		private float playRate = 60;
		private bool showTimeOffset;
		private TimeUnit timeUnit = TimeUnit.Second;
		/// <summary>
		/// Owned by the caller; this class only calls its save and load methods.
		/// </summary>
		private AdditionalXmlData additionalXmlData;

		public event DiagramChangeEventHandler DiagramChanged;

		/// <summary>
		/// Each wrapper gets the backing list and the callback that keeps subscriptions and
		/// DiagramChanged in step with it.
		/// </summary>
		public DiagramData()
		{
			nodesCollection = new NodesCollection(nodes, new CollectionChangeNotify(NodesChanged));
			streamsCollection = new StreamsCollection(streams, new CollectionChangeNotify(StreamsChanged));
			componentsCollection = new ComponentsCollection(components, new CollectionChangeNotify(ComponentsChanged));
			imagesCollection = new ImagesCollection(images, new CollectionChangeNotify(ImagesChanged));
			filtersCollection = new FiltersCollection(filters, new CollectionChangeNotify(FiltersChanged));
		}

		#region Change notification
		private void OnDiagramChanged(object source, ChangeSourceType sourceType, DiagramChangeType changeType)
		{
			// With no subscriber nothing is built or raised.
			if(DiagramChanged != null)
				DiagramChanged(this, new DiagramChangeEventArgs(source, sourceType, changeType));
		}

		private DiagramChangeType ToDiagramChange(CollectionChangeType changeType)
		{
			if(changeType == CollectionChangeType.Add) return DiagramChangeType.Add;
			if(changeType == CollectionChangeType.Remove) return DiagramChangeType.Remove;
			// Any other collection change type is reported as Modify.
			return DiagramChangeType.Modify;
		}

		private void ObjectChanged(object sender, SankeyChangeEventArgs e)
		{
			// Property changes inside an object always come as Modify, with the object as source
			// and with its own source type.
			OnDiagramChanged(sender, e.SourceType, DiagramChangeType.Modify);
		}

		private void NodesChanged(object changed, CollectionChangeType changeType)
		{
			SNode node = (SNode)changed;
			// A new delegate removes the earlier one because delegates compare by target and
			// method. Other change types leave the subscription as it is.
			if(changeType == CollectionChangeType.Add) node.NodeChange += new SankeyObjectChange(ObjectChanged);
			if(changeType == CollectionChangeType.Remove) node.NodeChange -= new SankeyObjectChange(ObjectChanged);
			OnDiagramChanged(node, ChangeSourceType.Node, ToDiagramChange(changeType));
		}

		private void StreamsChanged(object changed, CollectionChangeType changeType)
		{
			SStream stream = (SStream)changed;
			if(changeType == CollectionChangeType.Add)
			{
				stream.StreamChange += new SankeyObjectChange(ObjectChanged);
				// A stream added after CurrentTime was set is moved to that time at once, since
				// the CurrentTime setter reaches only streams already in the list.
				stream.SetCurrentTime(currentTime);
			}
			if(changeType == CollectionChangeType.Remove) stream.StreamChange -= new SankeyObjectChange(ObjectChanged);
			OnDiagramChanged(stream, ChangeSourceType.Stream, ToDiagramChange(changeType));
		}

		private void ComponentsChanged(object changed, CollectionChangeType changeType)
		{
			SComponent component = (SComponent)changed;
			if(changeType == CollectionChangeType.Add) component.ComponentChanged += new SankeyObjectChange(ObjectChanged);
			if(changeType == CollectionChangeType.Remove) component.ComponentChanged -= new SankeyObjectChange(ObjectChanged);
			OnDiagramChanged(component, ChangeSourceType.Component, ToDiagramChange(changeType));
		}

		private void ImagesChanged(object changed, CollectionChangeType changeType)
		{
			SImageBase image = (SImageBase)changed;
			if(changeType == CollectionChangeType.Add) image.ImageChanged += new SankeyObjectChange(ObjectChanged);
			if(changeType == CollectionChangeType.Remove) image.ImageChanged -= new SankeyObjectChange(ObjectChanged);
			OnDiagramChanged(image, ChangeSourceType.Image, ToDiagramChange(changeType));
		}

		/// <summary>
		/// Filters are diagram options, so their changes come as DiagramOption with the data as source.
		/// </summary>
		private void FiltersChanged(object changed, CollectionChangeType changeType)
		{
			// changed and changeType are ignored, so listeners cannot tell an added, removed or
			// altered filter apart.
			OnDiagramChanged(this, ChangeSourceType.DiagramOption, DiagramChangeType.Modify);
		}
		#endregion

		#region Collections and options
		public NodesCollection Nodes
		{
			get{return nodesCollection;}
		}
		public StreamsCollection Streams
		{
			get{return streamsCollection;}
		}
		public ComponentsCollection Components
		{
			get{return componentsCollection;}
		}
		public ImagesCollection Images
		{
			get{return imagesCollection;}
		}
		public FiltersCollection Filters
		{
			get{return filtersCollection;}
		}

		/// <summary>
		/// All streams in paint order, widest first. Sorted exactly as SankeyDiagram.DrawMask sorts
		/// them (keys with an items array, then reversed), so what is seen on top is what is hit.
		/// </summary>
		public SStream[] GetSortStreams()
		{
			// ToArray copies, so sorting never reorders the diagram's own list, and an empty
			// diagram yields an empty array.
			SStream[] sortStreams = (SStream[])streams.ToArray(typeof(SStream));
			int[] indexes = new int[sortStreams.Length];
			// indexes only serves as the items array sorted alongside the streams; its values are
			// all zero and it is not returned.
			Array.Sort(sortStreams, indexes, new StreamWidthComparer());
			// Example: widths 3, 1 and 2 sort to 1, 2, 3 and reverse to 3, 2, 1.
			Array.Reverse(sortStreams);
			return sortStreams;
		}

		public Color BackColor
		{
			get{return backColor;}
			set
			{
				backColor = value;
				// Raised even when the colour is the same as before.
				OnDiagramChanged(this, ChangeSourceType.DiagramOption, DiagramChangeType.Modify);
			}
		}

		/// <summary>
		/// Setting it moves every stream to the time point in force at that time.
		/// </summary>
		public DateTime CurrentTime
		{
			get{return currentTime;}
			set
			{
				// Only the streams are told; this setter raises no DiagramChanged itself.
				currentTime = value;
				foreach(SStream stream in streams)
					stream.SetCurrentTime(currentTime);
			}
		}
		public DateTime StartTime
		{
			get{return startTime;}
			// StartTime, EndTime, PlayRate, ShowTimeOffset and TimeUnit are stored without checks
			// or a DiagramChanged, so EndTime may lie before StartTime.
			set{startTime = value;}
		}
		public DateTime EndTime
		{
			get{return endTime;}
			set{endTime = value;}
		}
		/// <summary>
		/// Diagram seconds shown in one second of playback.
		/// </summary>
		public float PlayRate
		{
			get{return playRate;}
			set{playRate = value;}
		}
		public bool ShowTimeOffset
		{
			get{return showTimeOffset;}
			set{showTimeOffset = value;}
		}
		public TimeUnit TimeUnit
		{
			get{return timeUnit;}
			set{timeUnit = value;}
		}

		private double TicksPerUnit
		{
			get
			{
				switch(timeUnit)
				{
					case TimeUnit.Minute: return TimeSpan.TicksPerMinute;
					case TimeUnit.Hour: return TimeSpan.TicksPerHour;
					case TimeUnit.Day: return TimeSpan.TicksPerDay;
					// Second, and any value not listed, fall back to ticks per second.
					default: return TimeSpan.TicksPerSecond;
				}
			}
		}

		/// <summary>
		/// CurrentTime as an offset from StartTime in TimeUnit; negative before the start.
		/// </summary>
		public double TimeOffset
		{
			// Example: StartTime 10:00, CurrentTime 10:01:30, TimeUnit Minute: 900,000,000 ticks
			// divided by 600,000,000 gives 1.5.
			get{return (currentTime - startTime).Ticks / TicksPerUnit;}
			// The reverse: 1.5 minutes is 900,000,000 ticks, rounded to a whole tick and added to
			// StartTime's ticks, then set through CurrentTime so the streams move. The new value's
			// Kind is Unspecified, and a sum outside DateTime's range throws
			// ArgumentOutOfRangeException.
			set{CurrentTime = new DateTime(startTime.Ticks + (long)Math.Round(value * TicksPerUnit));}
		}

		/// <summary>
		/// The owner's own data: written into the diagram's XML and handed its node back on load.
		/// </summary>
		public AdditionalXmlData AdditionalXmlData
		{
			get{return additionalXmlData;}
			set{additionalXmlData = value;}
		}
		#endregion

		#region XML save
		public void SaveToXml(string fileName)
		{
			// The file is created or overwritten and written as UTF-8 with a byte order mark.
			StreamWriter writer = new StreamWriter(fileName, false, System.Text.Encoding.UTF8);
			try
			{
				SaveToXml(writer);
			}
			finally
			{
				// The writer is closed even when saving throws, which leaves a partly written
				// file.
				writer.Close();
			}
		}

		/// <summary>
		/// Objects refer to each other by their index in the diagram's lists: streams to nodes,
		/// values and filters to components.
		/// </summary>
		public void SaveToXml(TextWriter textWriter)
		{
			// The XmlTextWriter is flushed at the end but never closed, so the caller still owns
			// textWriter.
			XmlTextWriter w = new XmlTextWriter(textWriter);
			w.Formatting = Formatting.Indented;
			w.WriteStartDocument();
			w.WriteStartElement("SankeyDiagram");

			w.WriteStartElement("Options");
			WriteColor(w, "BackColor", backColor);
			WriteTime(w, "StartTime", startTime);
			WriteTime(w, "EndTime", endTime);
			WriteTime(w, "CurrentTime", currentTime);
			WriteFloat(w, "PlayRate", playRate);
			WriteBool(w, "ShowTimeOffset", showTimeOffset);
			// TimeUnit is saved by enum name, as LoadFromXml parses it back with Enum.Parse.
			w.WriteAttributeString("TimeUnit", timeUnit.ToString());
			w.WriteEndElement();

			// The component index used by stream values and filters is this loop's order, which
			// LoadFromXml rebuilds by adding components in file order.
			w.WriteStartElement("Components");
			foreach(SComponent component in components)
			{
				w.WriteStartElement("Component");
				w.WriteAttributeString("Name", component.Name);
				w.WriteAttributeString("Dimension", component.Dimension);
				WriteFloat(w, "Factor", component.Factor);
				WriteBool(w, "Enabled", component.Enabled);
				w.WriteEndElement();
			}
			w.WriteEndElement();

			w.WriteStartElement("Nodes");
			foreach(SNode node in nodes)
				WriteNode(w, node);
			w.WriteEndElement();

			w.WriteStartElement("Streams");
			foreach(SStream stream in streams)
				WriteStream(w, stream);
			w.WriteEndElement();

			w.WriteStartElement("Images");
			foreach(SImageBase image in images)
			{
				w.WriteStartElement("Image");
				// Any image that is not an SDxfImage is saved as Bitmap and comes back as SImage.
				w.WriteAttributeString("Kind", image is SDxfImage ? "Dxf" : "Bitmap");
				w.WriteAttributeString("Name", image.Name);
				// Level is written only when set and read only when present, so a null Level stays
				// null.
				if(image.Level != null) w.WriteAttributeString("Level", image.Level);
				WriteVector(w, "Position", image.Position);
				WriteVector(w, "Size", image.Size);
				// The bytes are the element's base64 text. Null or empty data writes no text, and
				// loading then leaves Data as a new image has it.
				if(image.Data != null) w.WriteBase64(image.Data, 0, image.Data.Length);
				w.WriteEndElement();
			}
			w.WriteEndElement();

			w.WriteStartElement("Filters");
			foreach(SFilter filter in filters)
			{
				w.WriteStartElement("Filter");
				w.WriteAttributeString("Name", filter.Name);
				// A null list writes no element and loads back as null, while an empty list writes
				// an empty element and loads back as an empty array.
				if(filter.DisabledComponents != null)
				{
					w.WriteStartElement("DisabledComponents");
					// A component deleted since the filter was kept is left out.
					foreach(SComponent component in filter.DisabledComponents)
						if(components.Contains(component))
							w.WriteElementString("Component", XmlConvert.ToString(components.IndexOf(component)));
					w.WriteEndElement();
				}
				if(filter.DisabledDimensions != null)
				{
					w.WriteStartElement("DisabledDimensions");
					foreach(string dimension in filter.DisabledDimensions)
						w.WriteElementString("Dimension", dimension);
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			w.WriteEndElement();

			if(additionalXmlData != null)
			{
				w.WriteStartElement("AdditionalData");
				// The owner writes its content inside the AdditionalData element, which this
				// method opens and closes around it.
				additionalXmlData.SaveToXmlWriter(w);
				w.WriteEndElement();
			}

			w.WriteEndElement();
			w.WriteEndDocument();
			w.Flush();
		}

		private void WriteNode(XmlTextWriter w, SNode node)
		{
			w.WriteStartElement("Node");
			w.WriteAttributeString("Name", node.Name);
			// Enum values are saved by name for Enum.Parse on load.
			w.WriteAttributeString("NodeForm", node.NodeForm.ToString());
			WriteVector(w, "Position", node.Position);
			WriteFloat(w, "Angle", node.Angle);
			WriteFloat(w, "Length", node.Length);
			WriteFloat(w, "MinWidth", node.MinWidth);
			WriteFloat(w, "BorderWidth", node.BorderWidth);
			WriteColor(w, "BorderColor", node.BorderColor);
			WriteColor(w, "ColorFrom", node.ColorFrom);
			WriteColor(w, "ColorTo", node.ColorTo);
			WriteBool(w, "ShowDescription", node.ShowDescription);
			WriteColor(w, "DescriptionColor", node.DescriptionColor);
			WriteFloat(w, "DescriptionFontSize", node.DescriptionFontSize);
			WriteColor(w, "DescriptionBkColor", node.DescriptionBkColor);
			w.WriteAttributeString("DescriptionAlign", node.DescriptionAlign.ToString());
			WriteVector(w, "DescriptionPosition", node.DescriptionPosition);
			WriteBool(w, "ShowValue", node.ShowValue);
			WriteColor(w, "ValueColor", node.ValueColor);
			WriteFloat(w, "ValueFontSize", node.ValueFontSize);
			WriteColor(w, "ValueBkColor", node.ValueBkColor);
			WriteVector(w, "ValuePosition", node.ValuePosition);
			// Each level becomes its own Level child and is read back in the same order.
			foreach(string level in node.Levels)
				w.WriteElementString("Level", level);
			w.WriteEndElement();
		}

		private void WriteStream(XmlTextWriter w, SStream stream)
		{
			w.WriteStartElement("Stream");
			w.WriteAttributeString("Name", stream.Name);
			// Both nodes must be in Nodes: IndexOf gives -1 for any other node, which LoadFromXml
			// cannot index.
			w.WriteAttributeString("StartNode", XmlConvert.ToString(nodes.IndexOf(stream.StartNode)));
			w.WriteAttributeString("EndNode", XmlConvert.ToString(nodes.IndexOf(stream.EndNode)));
			WriteFloat(w, "MinWidth", stream.MinWidth);
			WriteFloat(w, "MaxWidth", stream.MaxWidth);
			WriteFloat(w, "CornerRadius", stream.CornerRadius);
			WriteFloat(w, "BorderWidth", stream.BorderWidth);
			WriteColor(w, "BorderColor", stream.BorderColor);
			WriteColor(w, "ColorFrom", stream.ColorFrom);
			WriteColor(w, "ColorTo", stream.ColorTo);
			WriteBool(w, "ShowDescription", stream.ShowDescription);
			WriteBool(w, "ShowComponentsText", stream.ShowComponentsText);
			WriteBool(w, "ShowComponentsValue", stream.ShowComponentsValue);
			WriteBool(w, "ShowComponentsDimension", stream.ShowComponentsDimension);
			WriteColor(w, "DescriptionColor", stream.DescriptionColor);
			WriteFloat(w, "DescriptionFontSize", stream.DescriptionFontSize);
			WriteColor(w, "DescriptionBkColor", stream.DescriptionBkColor);
			w.WriteAttributeString("DescriptionAlign", stream.DescriptionAlign.ToString());
			WriteVector(w, "DescriptionPosition", stream.DescriptionPosition);
			WriteBool(w, "ShowValue", stream.ShowValue);
			WriteBool(w, "ShowValueDimension", stream.ShowValueDimension);
			WriteColor(w, "ValueColor", stream.ValueColor);
			WriteFloat(w, "ValueFontSize", stream.ValueFontSize);
			WriteColor(w, "ValueBkColor", stream.ValueBkColor);
			w.WriteAttributeString("ValueAlign", stream.ValueAlign.ToString());
			WriteVector(w, "ValuePosition", stream.ValuePosition);
			// One Shift element per corner, in corner order; ReadStream restores CornersCount from
			// their count.
			for(int i = 0; i < stream.CornersCount; i++)
				w.WriteElementString("Shift", XmlConvert.ToString(stream.GetShift(i)));
			for(int i = 0; i < stream.TimePointsCount; i++)
			{
				TimePoint point = stream.GetTimePoint(i);
				w.WriteStartElement("TimePoint");
				WriteTime(w, "Time", point.Time);
				// In the order of the diagram's components: a point keeps its values in hash order,
				// which differs from run to run.
				for(int j = 0; j < components.Count; j++)
				{
					// Only the diagram's current components are read from the point, so values
					// held for components removed from the diagram are not saved.
					float value = point.Components[(SComponent)components[j]];
					// Zero values are not written, so on load the point gets no entry for that
					// component.
					if(value == 0) continue;
					w.WriteStartElement("Value");
					w.WriteAttributeString("Component", XmlConvert.ToString(j));
					WriteFloat(w, "Value", value);
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		private static void WriteFloat(XmlTextWriter w, string name, float value)
		{
			// XmlConvert formats with the invariant culture, so files read the same under any
			// locale.
			w.WriteAttributeString(name, XmlConvert.ToString(value));
		}
		private static void WriteBool(XmlTextWriter w, string name, bool value)
		{
			w.WriteAttributeString(name, XmlConvert.ToString(value));
		}
		private static void WriteColor(XmlTextWriter w, string name, Color value)
		{
			// Eight hex digits in ARGB order, so opaque red is FFFF0000; a named colour keeps only
			// its ARGB value.
			w.WriteAttributeString(name, value.ToArgb().ToString("X8"));
		}
		private static void WriteTime(XmlTextWriter w, string name, DateTime value)
		{
			// RoundtripKind keeps DateTimeKind: a UTC time gets a trailing Z and a local one its
			// offset.
			w.WriteAttributeString(name, XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind));
		}
		private static void WriteVector(XmlTextWriter w, string name, Vector2D value)
		{
			WriteFloat(w, name + "X", value.X);
			WriteFloat(w, name + "Y", value.Y);
		}
		#endregion

		#region XML load
		public void LoadFromXml(string fileName)
		{
			// StreamReader detects a byte order mark and otherwise reads UTF-8.
			StreamReader reader = new StreamReader(fileName);
			try
			{
				LoadFromXml(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Empties this diagram and fills it from what SaveToXml wrote, raising DiagramChanged for
		/// every removal and addition. The file is parsed before anything is removed.
		/// </summary>
		public void LoadFromXml(TextReader textReader)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(textReader);
			// Removal runs from the end of each list, streams before the nodes they join and nodes
			// before components, each through the public collection so the callbacks detach
			// ObjectChanged.
			XmlElement root = doc.DocumentElement;

			while(streams.Count > 0) Streams.Remove((SStream)streams[streams.Count - 1]);
			while(nodes.Count > 0) Nodes.Remove((SNode)nodes[nodes.Count - 1]);
			while(components.Count > 0) Components.Remove((SComponent)components[components.Count - 1]);
			while(images.Count > 0) Images.Remove((SImageBase)images[images.Count - 1]);
			while(filters.Count > 0) Filters.Remove((SFilter)filters[filters.Count - 1]);

			// From here on the old content is gone, so an exception while reading leaves the
			// diagram holding only what was added up to that point.
			XmlElement options = (XmlElement)root.SelectSingleNode("Options");
			// These option fields are set directly and raise nothing. CurrentTime and BackColor go
			// through their setters, and because the streams are already removed, CurrentTime
			// reaches no stream yet.
			startTime = ReadTime(options, "StartTime");
			endTime = ReadTime(options, "EndTime");
			playRate = ReadFloat(options, "PlayRate");
			showTimeOffset = ReadBool(options, "ShowTimeOffset");
			timeUnit = (TimeUnit)Enum.Parse(typeof(TimeUnit), options.GetAttribute("TimeUnit"));
			CurrentTime = ReadTime(options, "CurrentTime");
			BackColor = ReadColor(options, "BackColor");

			// Components are added before nodes and streams so that the indexes used by stream
			// values and filters point into a list already filled in file order.
			foreach(XmlElement e in root.SelectNodes("Components/Component"))
			{
				SComponent component = new SComponent();
				component.Name = e.GetAttribute("Name");
				component.Dimension = e.GetAttribute("Dimension");
				component.Factor = ReadFloat(e, "Factor");
				component.Enabled = ReadBool(e, "Enabled");
				Components.Add(component);
			}

			foreach(XmlElement e in root.SelectNodes("Nodes/Node"))
				Nodes.Add(ReadNode(e));

			// Nodes must already be loaded, since ReadStream resolves StartNode and EndNode by
			// index into them.
			foreach(XmlElement e in root.SelectNodes("Streams/Stream"))
				Streams.Add(ReadStream(e));

			foreach(XmlElement e in root.SelectNodes("Images/Image"))
			{
				SImageBase image;
				if(e.GetAttribute("Kind") == "Dxf") image = new SDxfImage();
				else image = new SImage();
				// Data is set before the other properties, and only when the element has text.
				if(e.InnerText != "") image.Data = Convert.FromBase64String(e.InnerText);
				image.Name = e.GetAttribute("Name");
				if(e.HasAttribute("Level")) image.Level = e.GetAttribute("Level");
				image.Position = ReadVector(e, "Position");
				image.Size = ReadVector(e, "Size");
				Images.Add(image);
			}

			foreach(XmlElement e in root.SelectNodes("Filters/Filter"))
			{
				SComponent[] disabledComponents = null;
				string[] disabledDimensions = null;
				if(e.SelectSingleNode("DisabledComponents") != null)
				{
					XmlNodeList list = e.SelectNodes("DisabledComponents/Component");
					disabledComponents = new SComponent[list.Count];
					// Each index must fall inside the components loaded above, or the lookup
					// throws.
					for(int i = 0; i < list.Count; i++)
						disabledComponents[i] = (SComponent)components[XmlConvert.ToInt32(list[i].InnerText)];
				}
				if(e.SelectSingleNode("DisabledDimensions") != null)
				{
					XmlNodeList list = e.SelectNodes("DisabledDimensions/Dimension");
					disabledDimensions = new string[list.Count];
					for(int i = 0; i < list.Count; i++)
						disabledDimensions[i] = list[i].InnerText;
				}
				SFilter filter = new SFilter(disabledComponents, disabledDimensions);
				filter.Name = e.GetAttribute("Name");
				Filters.Add(filter);
			}

			XmlNode additional = root.SelectSingleNode("AdditionalData");
			// Skipped when the owner has not set AdditionalXmlData before loading, or when the
			// file has no such element.
			if(additionalXmlData != null && additional != null)
				additionalXmlData.LoadFromXml(additional);
		}

		private SNode ReadNode(XmlElement e)
		{
			SNode node = new SNode();
			node.Name = e.GetAttribute("Name");
			node.NodeForm = (SNodeForm)Enum.Parse(typeof(SNodeForm), e.GetAttribute("NodeForm"));
			node.Position = ReadVector(e, "Position");
			node.Angle = ReadFloat(e, "Angle");
			node.Length = ReadFloat(e, "Length");
			node.MinWidth = ReadFloat(e, "MinWidth");
			node.BorderWidth = ReadFloat(e, "BorderWidth");
			node.BorderColor = ReadColor(e, "BorderColor");
			node.ColorFrom = ReadColor(e, "ColorFrom");
			node.ColorTo = ReadColor(e, "ColorTo");
			node.ShowDescription = ReadBool(e, "ShowDescription");
			node.DescriptionColor = ReadColor(e, "DescriptionColor");
			node.DescriptionFontSize = ReadFloat(e, "DescriptionFontSize");
			node.DescriptionBkColor = ReadColor(e, "DescriptionBkColor");
			node.DescriptionAlign = (TextAlignment)Enum.Parse(typeof(TextAlignment), e.GetAttribute("DescriptionAlign"));
			node.DescriptionPosition = ReadVector(e, "DescriptionPosition");
			node.ShowValue = ReadBool(e, "ShowValue");
			node.ValueColor = ReadColor(e, "ValueColor");
			node.ValueFontSize = ReadFloat(e, "ValueFontSize");
			node.ValueBkColor = ReadColor(e, "ValueBkColor");
			node.ValuePosition = ReadVector(e, "ValuePosition");
			foreach(XmlElement level in e.SelectNodes("Level"))
				node.Levels.Add(level.InnerText);
			return node;
		}

		private SStream ReadStream(XmlElement e)
		{
			SStream stream = new SStream();
			stream.Name = e.GetAttribute("Name");
			// The limits are set in the order that keeps MinWidth <= MaxWidth at every step.
			float minWidth = ReadFloat(e, "MinWidth");
			float maxWidth = ReadFloat(e, "MaxWidth");
			// Example: if the new stream's MaxWidth is 10 and the file holds 30 and 40, MaxWidth
			// becomes 40 first, then MinWidth 30, then MaxWidth 40 again. With 2 and 40, MinWidth
			// 2 is set first.
			if(minWidth > stream.MaxWidth) stream.MaxWidth = maxWidth;
			stream.MinWidth = minWidth;
			stream.MaxWidth = maxWidth;
			stream.CornerRadius = ReadFloat(e, "CornerRadius");
			stream.BorderWidth = ReadFloat(e, "BorderWidth");
			stream.BorderColor = ReadColor(e, "BorderColor");
			stream.ColorFrom = ReadColor(e, "ColorFrom");
			stream.ColorTo = ReadColor(e, "ColorTo");
			stream.ShowDescription = ReadBool(e, "ShowDescription");
			stream.ShowComponentsText = ReadBool(e, "ShowComponentsText");
			stream.ShowComponentsValue = ReadBool(e, "ShowComponentsValue");
			stream.ShowComponentsDimension = ReadBool(e, "ShowComponentsDimension");
			stream.DescriptionColor = ReadColor(e, "DescriptionColor");
			stream.DescriptionFontSize = ReadFloat(e, "DescriptionFontSize");
			stream.DescriptionBkColor = ReadColor(e, "DescriptionBkColor");
			stream.DescriptionAlign = (TextAlignment)Enum.Parse(typeof(TextAlignment), e.GetAttribute("DescriptionAlign"));
			stream.DescriptionPosition = ReadVector(e, "DescriptionPosition");
			stream.ShowValue = ReadBool(e, "ShowValue");
			stream.ShowValueDimension = ReadBool(e, "ShowValueDimension");
			stream.ValueColor = ReadColor(e, "ValueColor");
			stream.ValueFontSize = ReadFloat(e, "ValueFontSize");
			stream.ValueBkColor = ReadColor(e, "ValueBkColor");
			stream.ValueAlign = (TextAlignment)Enum.Parse(typeof(TextAlignment), e.GetAttribute("ValueAlign"));
			stream.ValuePosition = ReadVector(e, "ValuePosition");
			XmlNodeList shifts = e.SelectNodes("Shift");
			// CornersCount is set before SetShift so every index written below exists.
			stream.CornersCount = shifts.Count;
			for(int i = 0; i < shifts.Count; i++)
				stream.SetShift(i, XmlConvert.ToSingle(shifts[i].InnerText));
			foreach(XmlElement p in e.SelectNodes("TimePoint"))
			{
				// Each time point is created by the stream and then filled with its values by
				// component index.
				TimePoint point = stream.AddTimePoint(ReadTime(p, "Time"));
				foreach(XmlElement v in p.SelectNodes("Value"))
					point.Components.Add((SComponent)components[XmlConvert.ToInt32(v.GetAttribute("Component"))], ReadFloat(v, "Value"));
			}
			// The node links are set last, after every other property has been read.
			stream.StartNode = (SNode)nodes[XmlConvert.ToInt32(e.GetAttribute("StartNode"))];
			stream.EndNode = (SNode)nodes[XmlConvert.ToInt32(e.GetAttribute("EndNode"))];
			return stream;
		}

		private static float ReadFloat(XmlElement e, string name)
		{
			// A missing attribute gives an empty string, which XmlConvert rejects with
			// FormatException; the same holds in the other Read helpers.
			return XmlConvert.ToSingle(e.GetAttribute(name));
		}
		private static bool ReadBool(XmlElement e, string name)
		{
			// Accepts true, false, 1 and 0, as the XML Schema boolean does.
			return XmlConvert.ToBoolean(e.GetAttribute(name));
		}
		private static Color ReadColor(XmlElement e, string name)
		{
			// HexNumber allows all eight digits, so FFFF0000 parses to the negative int that
			// FromArgb turns back into opaque red. The result is never a named colour, so
			// Color.White, once saved and loaded, no longer compares equal to Color.White.
			return Color.FromArgb(int.Parse(e.GetAttribute(name), NumberStyles.HexNumber));
		}
		private static DateTime ReadTime(XmlElement e, string name)
		{
			return XmlConvert.ToDateTime(e.GetAttribute(name), XmlDateTimeSerializationMode.RoundtripKind);
		}
		private static Vector2D ReadVector(XmlElement e, string name)
		{
			// Reads the X and Y attributes that WriteVector wrote under the same name.
			return new Vector2D(ReadFloat(e, name + "X"), ReadFloat(e, name + "Y"));
		}
		#endregion
	}
}
