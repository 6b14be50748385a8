/*
 * Models one Sankey stream between two nodes: its size comes from weighted component values kept
 * per time point, and its drawn shape is a polyline of corner points built from the nodes'
 * directions. SetCurrentTime picks the time point whose components apply. UpdateValue turns them
 * into Value and a clamped Width, tells both attached nodes to update, and raises StreamChange.
 * Geometry edits clear the cached path, which is rebuilt lazily on the next read.
 * ComponentValCollection maps components to values, drops entries set to zero, and reports every
 * add, remove, set or factor change through the callback it was built with.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

namespace Sankey {
    public class SStream {
        private SNode startNode = null;
        private SNode endNode = null;
        private string name;
        /// <summary>
        /// Time points keyed by DateTime; the constructor creates the one at DateTime.MinValue and
        /// RemoveTimePoint refuses to delete it.
        /// </summary>
        private SearchSortedList timePoints = new SearchSortedList();
        /// <summary>
        /// Result of resolving currentTime through GetTimePoint; UpdateValue and Components
        /// dereference it, so it must be set before either runs.
        /// </summary>
        private TimePoint currentPoint = null;
        private DateTime currentTime = DateTime.MinValue;
        private Vector2D startPoint = Vector2D.Zero;
        private Vector2D endPoint = Vector2D.Zero;
        /// <summary>
        /// One length per corner leg; its length is CornersCount, and the path has CornersCount + 2
        /// points.
        /// </summary>
        private float[] shifts;

        private float borderWidth;
        private Color borderColor;

        private Color fillColorFrom;
        private Color fillColorTo;

        private float minWidth;
        private float cornerRadius;

        private float maxWidth;

        private bool showDescription;
        private Color descriptionColor;
        private float descriptionFontSize;
        private Color descriptionBkColor;
        private Vector2D descriptionPosition;
        private bool showComponentsText;
        private bool showComponentsValue;
        private bool showComponentsDimension;
        private TextAlignment descriptionAlign;

        private bool showValue;
        private Color valueColor;
        private float valueFontSize;
        private Color valueBkColor;
        private Vector2D valuePosition;
        private bool showValueDimension;
        private TextAlignment valueAlign;

        private float streamValue;
        /// <summary>
        /// Cached corner polyline; null means stale or a missing node, and readers rebuild it
        /// through ComputePathPoints.
        /// </summary>
        private PointF[] path;

        private float width;

        /// <summary>
        /// Two corners 30 apart, a base time point at DateTime.MinValue and widths between 1 and
        /// 1000.
        /// </summary>
        public SStream() {
            name = "";
            shifts = new float[] { 30, 30 };
            maxWidth = 1000;
            minWidth = 1;
            cornerRadius = 10;
            borderWidth = 1;
            borderColor = Color.Black;
            fillColorFrom = Color.Orange;
            fillColorTo = Color.Gold;
            showDescription = true;
            descriptionColor = Color.Black;
            descriptionFontSize = 8;
            descriptionBkColor = Color.White;
            descriptionAlign = TextAlignment.Center;
            valueColor = Color.Black;
            valueFontSize = 8;
            valueBkColor = Color.White;
            valueAlign = TextAlignment.Center;
            // Registering the base point also resolves currentPoint, so UpdateValue, which reads
            // currentPoint.Components, has a point to read from here on.
            AddTimePoint(DateTime.MinValue);
        }

        private event SankeyObjectChange streamChange;
        public event SankeyObjectChange StreamChange {
            add { streamChange += value; }
            remove { streamChange -= value; }
        }

        /// <summary>
        /// Callback handed to each TimePoint's collection; its arguments are ignored and the whole
        /// value is recomputed.
        /// </summary>
        private void ValueChanged(object changedObject, CollectionChangeType changeType) {
            UpdateValue();
        }
        /// <summary>
        /// Sums value times Factor over the enabled components of the current time point, then
        /// clamps that sum into [minWidth, maxWidth] for Width while Value keeps the raw sum.
        /// Example: A = 10 with factor 2, and B = 5 with factor 3 but disabled, gives Value 20 and,
        /// with the default limits 1 and 1000, Width 20. A sum of 0.2 gives Width 1, and 5000 gives
        /// Width 1000.
        /// </summary>
        private void UpdateValue() {
            streamValue = 0;
            foreach(DictionaryEntry entry in currentPoint.Components) {
                if(((SComponent)entry.Key).Enabled) streamValue += (float)entry.Value * ((SComponent)entry.Key).Factor;
            }
            width = Math.Max(streamValue, minWidth);
            width = Math.Min(maxWidth, width);

            // Attached nodes are told to update before the change event fires.
            if(startNode != null) startNode.UpdateValue();
            if(endNode != null) endNode.UpdateValue();

            Invalidate();
        }
        private void Invalidate() {
            // Raises StreamChange with ChangeSourceType.Stream; with no subscribers nothing
            // happens.
            if(streamChange != null) streamChange(this, new SankeyChangeEventArgs(ChangeSourceType.Stream));
        }
        /// <summary>
        /// Builds the polyline from both ends toward the middle. The first half starts at
        /// startPoint and steps along startNode.Direction by shifts[0], then along d.Normal() by
        /// the next shift. The second half does the same backwards from endPoint using
        /// endNode.Direction. With the default two corners the array has 4 points and count is 2,
        /// so path[1] = start + dir*shifts[0] and path[2] = end - endDir*shifts[1]. With three
        /// corners, path[1] and path[2] come from the start side and path[3] from the end side.
        /// </summary>
        private void ComputePathPoints() {
            // Without both nodes there are no directions to follow, so the cache stays null.
            if(startNode == null || endNode == null) {
                path = null;
                return;
            }
            path = new PointF[CornersCount + 2];
            path[0] = startPoint;
            path[path.Length - 1] = endPoint;

            int first = 1, second = path.Length - 2;
            // Index just past the last point filled from the start side; for odd lengths the
            // middle point belongs to that side.
            int count = (path.Length + 1) / 2;
            Vector2D d;
            d = startNode.Direction;
            for(int i = first; i < count; i++) {
                path[i] = new Vector2D(path[i - 1]) + d * shifts[i - 1];
                d = d.Normal();
            }
            first = second; second = (path.Length + 1) / 2;
            d = endNode.Direction;
            for(int i = first; i >= second; i--) {
                // Steps back from the later point, yet still pairs point i with shifts[i - 1], the
                // same pairing as the forward loop.
                path[i] = new Vector2D(path[i + 1]) - d * shifts[i - 1];
                d = d.Normal();
            }
        }
        /// <summary>
        /// Returns the existing point when the time is already present, so each time appears at
        /// most once. A new point's collection reports changes to ValueChanged, and SetCurrentTime
        /// re-resolves the stored time because the new point may now be the one it maps to.
        /// </summary>
        public TimePoint AddTimePoint(DateTime time) {
            if(timePoints.Contains(time)) return GetTimePoint(time);
            TimePoint timePoint = new TimePoint(new CollectionChangeNotify(ValueChanged), time);
            timePoints.Add(time, timePoint);
            SetCurrentTime(currentTime);
            return timePoint;
        }
        public void RemoveTimePoint(TimePoint timePoint) {
            // The base point at DateTime.MinValue is kept, so this method never empties the list.
            if(timePoint.Time == DateTime.MinValue) return;
            timePoints.Remove(timePoint.Time);
            SetCurrentTime(currentTime);
        }
        public TimePoint CurrentTimePoint { get { return currentPoint; } }

        public int TimePointsCount { get { return timePoints.Count; } }
        public TimePoint GetTimePoint(DateTime time) { return ((TimePoint)timePoints.GetByIndex(GetTimePointIndex(time))); }
        public int GetTimePointIndex(DateTime time) {
            // A non-negative Search result is used as is; a negative result r becomes -r - 1, so
            // -3 turns into index 2.
            int index = timePoints.Search(time);
            if(index < 0) index = -index - 1;
            if(index == -1) index = 0;
            return index;
        }
        public TimePoint GetTimePoint(int index) { return ((TimePoint)timePoints.GetByIndex(index)); }
        /// <summary>
        /// The requested time is stored even when it resolves to the same point, so later
        /// AddTimePoint or RemoveTimePoint calls re-resolve against it. Recomputation and the
        /// change event only happen when a different TimePoint results.
        /// </summary>
        public void SetCurrentTime(DateTime time) {
            currentTime = time;
            TimePoint newPoint = GetTimePoint(time);
            if(newPoint == currentPoint) return;
            currentPoint = newPoint;
            UpdateValue();
        }
        public void SetShift(int index, float value) {
            // A zero shift is stored as 0.0001, so no shift set here is exactly zero; the index is
            // bounded only by the array itself.
            if(value == 0) value = 0.0001F;
            shifts[index] = value;
            path = null;
            Invalidate();
        }
        public float GetShift(int index) { return shifts[index]; }

        public PointF GetPathPoint(int index) {
            // Requires both nodes; otherwise the cache stays null and the index lookup has no
            // array to read.
            if(path == null) ComputePathPoints();
            return path[index];
        }
        public PointF[] GetPathPointsArray() {
            if(path == null) ComputePathPoints();
            if(path == null) return null;
            // Returns a copy so callers cannot alter the cached points; returns null when either
            // node is missing.
            return (PointF[])(path.Clone());
        }

        public int CornersCount {
            get { return shifts.Length; }
            set {
                // Changing the count discards every existing shift and resets each leg to 30;
                // setting the same count keeps them.
                if(shifts.Length == value) return;
                shifts = new float[value];
                for(int i = 0; i < value; i++) shifts[i] = 30;
                path = null;
            }
        }
        public int PathPointsCount {
            get {
                if(path == null) ComputePathPoints();
                // Zero without both nodes, otherwise CornersCount + 2.
                if(path == null) return 0;
                return path.Length;
            }
        }

        public SNode StartNode {
            get { return startNode; }
            set {
                // Moves the stream from the old node's OutputStreams to the new one's, then has
                // the end node update if one is attached.
                if(value == startNode) return;
                if(startNode != null) startNode.OutputStreams.Remove(this);
                startNode = value;
                if(startNode != null) startNode.OutputStreams.Add(this);
                if(endNode != null) endNode.UpdateValue();
            }
        }
        public SNode EndNode {
            get { return endNode; }
            set {
                // Mirror of StartNode using InputStreams, with the start node updating afterwards.
                if(value == endNode) return;
                if(endNode != null) endNode.InputStreams.Remove(this);
                endNode = value;
                if(endNode != null) endNode.InputStreams.Add(this);
                if(startNode != null) startNode.UpdateValue();
            }
        }
        public string Name {
            get { return name; }
            set {
                name = value;
                Invalidate();
            }
        }
        public ComponentValCollection Components {
            // Edits go to whichever time point is current, so set the current time first to edit
            // another point.
            get { return currentPoint.Components; }
        }
        public Vector2D StartPoint {
            get { return startPoint; }
            set {
                if(value != startPoint) {
                    startPoint = value;
                    path = null;
                    // Asks the end node to rearrange its input streams, passing false;
                    // SetStartPointOnly skips this step.
                    if(endNode != null) endNode.OrganizeInputStreams(false);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Moves the start without involving the end node, only clearing the path and raising the
        /// change event.
        /// </summary>
        public void SetStartPointOnly(Vector2D point) {
            if(point != startPoint) {
                startPoint = point;
                path = null;
                Invalidate();
            }
        }
        public Vector2D EndPoint {
            get { return endPoint; }
            set {
                if(value != endPoint) {
                    endPoint = value;
                    path = null;
                    // Symmetric to StartPoint: the start node rearranges its output streams.
                    if(startNode != null) startNode.OrganizeOutputStreams(false);
                    Invalidate();
                }
            }
        }
        public void SetEndPointOnly(Vector2D point) {
            if(point != endPoint) {
                endPoint = point;
                path = null;
                Invalidate();
            }
        }
        public float BorderWidth {
            get { return borderWidth; }
            set {
                borderWidth = value;
                Invalidate();
            }
        }
        public Color BorderColor {
            get { return borderColor; }
            set {
                borderColor = value;
                Invalidate();
            }
        }
        public Color ColorFrom {
            get { return fillColorFrom; }
            set {
                fillColorFrom = value;
                Invalidate();
            }
        }
        public Color ColorTo {
            get { return fillColorTo; }
            set {
                fillColorTo = value;
                Invalidate();
            }
        }
        public float MinWidth {
            get { return minWidth; }
            set {
                // Checked against the current maximum, so raise MaxWidth first when moving both
                // limits up.
                if(maxWidth < value) throw new ArgumentOutOfRangeException("MinWidth", value, "Minimum width can't be greater than maximum width.");
                minWidth = value;
                UpdateValue();
            }
        }
        public float MaxWidth {
            get { return maxWidth; }
            set {
                if(value < minWidth) throw new ArgumentOutOfRangeException("MaxWidth", value, "Maximum width can't be less than minimum width.");
                // An unchanged maximum skips recomputation; MinWidth has no such check and
                // recomputes on every accepted value.
                if(maxWidth == value) return;
                maxWidth = value;
                UpdateValue();
            }
        }
        public float CornerRadius {
            get { return cornerRadius; }
            set {
                cornerRadius = value;
                Invalidate();
            }
        }
        public bool ShowDescription {
            get { return showDescription; }
            set {
                showDescription = value;
                Invalidate();
            }
        }
        public Color DescriptionColor {
            get { return descriptionColor; }
            set {
                descriptionColor = value;
                Invalidate();
            }
        }
        public float DescriptionFontSize {
            get { return descriptionFontSize; }
            set {
                descriptionFontSize = value;
                Invalidate();
            }
        }
        public Color DescriptionBkColor {
            get { return descriptionBkColor; }
            set {
                descriptionBkColor = value;
                Invalidate();
            }
        }
        public Vector2D DescriptionPosition {
            get { return descriptionPosition; }
            set {
                descriptionPosition = value;
                Invalidate();
            }
        }
        public bool ShowComponentsText {
            get { return showComponentsText; }
            set {
                showComponentsText = value;
                Invalidate();
            }
        }
        public bool ShowComponentsValue {
            get { return showComponentsValue; }
            set {
                showComponentsValue = value;
                Invalidate();
            }
        }
        public bool ShowComponentsDimension {
            get { return showComponentsDimension; }
            set {
                showComponentsDimension = value;
                Invalidate();
            }
        }
        public TextAlignment DescriptionAlign {
            get { return descriptionAlign; }
            set {
                descriptionAlign = value;
                Invalidate();
            }
        }

        public bool ShowValue {
            get { return showValue; }
            set {
                showValue = value;
                Invalidate();
            }
        }
        public Color ValueColor {
            get { return valueColor; }
            set {
                valueColor = value;
                Invalidate();
            }
        }
        public float ValueFontSize {
            get { return valueFontSize; }
            set {
                valueFontSize = value;
                Invalidate();
            }
        }
        public Color ValueBkColor {
            get { return valueBkColor; }
            set {
                valueBkColor = value;
                Invalidate();
            }
        }
        public Vector2D ValuePosition {
            get { return valuePosition; }
            set {
                valuePosition = value;
                Invalidate();
            }
        }
        public bool ShowValueDimension {
            get { return showValueDimension; }
            set {
                showValueDimension = value;
                Invalidate();
            }
        }
        public TextAlignment ValueAlign {
            get { return valueAlign; }
            set {
                valueAlign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Clamped into [MinWidth, MaxWidth], while Value is the unclamped weighted sum.
        /// </summary>
        public float Width { get { return width; } }
        public float Value { get { return streamValue; } }
    }
    /// <summary>
    /// Component-to-value map where zero means absent: setting zero removes the entry, and reading
    /// a missing component gives 0.
    /// </summary>
    public class ComponentValCollection : IEnumerable {
        private CollectionChangeNotify ChangeNotify;
        /// <summary>
        /// Keys are ordered by ReferenceComparer, which also fixes the order seen by the int
        /// indexer and by enumeration.
        /// </summary>
        private SortedList components = new SortedList(new ReferenceComparer());

        internal ComponentValCollection(CollectionChangeNotify notifyFunction) {
            ChangeNotify = notifyFunction;
        }

        public void Add(SComponent component, float value) {
            // Zero removes the component instead of storing it; an existing component goes through
            // the setter, so only a Set notification fires.
            if(value == 0) {
                Remove(component);
                return;
            }
            if(components.Contains(component)) {
                this[component] = value;
                return;
            }
            components.Add(component, value);
            // Subscribing here makes a factor change reach the callback as Set.
            component.FactorChanged += new SankeyObjectChange(component_FactorChanged);
            ChangeNotify(null, CollectionChangeType.Add);
        }
        public void Remove(SComponent component) {
            if(!components.Contains(component)) return;
            components.Remove(component);
            // A new delegate for the same method on the same object compares equal, so this
            // removes the handler added in Add.
            component.FactorChanged -= new SankeyObjectChange(component_FactorChanged);
            ChangeNotify(null, CollectionChangeType.Remove);
        }

        public float this[SComponent component] {
            get {
                if(components.Contains(component)) return (float)components[component];
                return 0;
            }
            set {
                if(value == 0) {
                    Remove(component);
                    return;
                }
                if(!components.Contains(component)) {
                    Add(component, value);
                    return;
                }
                // Existing key: the value is replaced in place with one Set notification.
                components[component] = value;
                ChangeNotify(null, CollectionChangeType.Set);
            }
        }
        public int Count { get { return components.Count; } }
        /// <summary>
        /// Position follows the comparer's ordering, not insertion order.
        /// </summary>
        public ComponentValue this[int index] {
            get {
                ComponentValue comp;
                comp.Component = (SComponent)components.GetKey(index);
                comp.Value = (float)components.GetByIndex(index);
                return comp;
            }
        }
        /// <summary>
        /// Yields DictionaryEntry items with SComponent keys and boxed float values, the shape
        /// UpdateValue casts to.
        /// </summary>
        public IEnumerator GetEnumerator() { return components.GetEnumerator(); }

        private void component_FactorChanged(object sender, SankeyChangeEventArgs eventArgs) {
            ChangeNotify(null, CollectionChangeType.Set);
        }
        public void Clear() {
            // Removes index 0 repeatedly, so each component is unsubscribed and produces its own
            // Remove notification.
            while(Count > 0)
                Remove(this[0].Component);
        }
    }
}
