using System;
using System.Drawing;
using System.Collections.Generic;

namespace Sankey
{
    /// <summary>
    /// Serves as a collection of stream object and generates events when the collection is changed
    /// </summary>
    public class StreamsCollection : System.Collections.IEnumerable
    {
        private System.Collections.ArrayList streams = new System.Collections.ArrayList();
        private CollectionChangeNotify ChangeNotify;

        /// <summary>
        /// The list is shared with the caller rather than copied, so changes made here show up in
        /// the owner's list and the reverse. The field initializer's list is replaced here.
        /// </summary>
        internal StreamsCollection(System.Collections.ArrayList streamsArray, CollectionChangeNotify NotifyFunction)
        {
            // The callback is called after every Add and Remove. It must not be null, or those
            // calls throw.
            ChangeNotify = NotifyFunction;
            streams = streamsArray;
        }

        /// <summary>
        /// Adds a stream object to the collection if it is not already there
        /// </summary>
        public void Add(SStream stream)
        {
            // Duplicates are ignored silently and raise no notification.
            if (Contains(stream)) return;
            streams.Add(stream);
            ChangeNotify(stream, CollectionChangeType.Add);
        }

        /// <summary>
        /// Removes a stream object from the collection
        /// </summary>
        public void Remove(SStream stream)
        {
            // ArrayList.Remove does nothing if the stream is absent, but the Remove notification
            // below is still raised.
            streams.Remove(stream);
            ChangeNotify(stream, CollectionChangeType.Remove);
        }

        /// <summary>
        /// Uses ArrayList.Contains, so the match goes through the stream's Equals.
        /// </summary>
        public bool Contains(SStream stream)
        {
            return streams.Contains(stream);
        }

        public int Count
        {
            get
            {
                return streams.Count;
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0..Count-1.
        /// </summary>
        public SStream this[int index]
        {
            get { return (SStream)streams[index]; }
        }

        /// <summary>
        /// Linear search that returns the first stream with this exact, case-sensitive name.
        /// Returns null when none matches. Names are not kept unique here.
        /// </summary>
        public SStream this[string name]
        {
            get
            {
                foreach (SStream stream in streams)
                    if (stream.Name == name) return stream;
                return null;
            }
        }

        /// <summary>
        /// Enumerates the shared list. Adding or removing during a foreach makes the enumerator
        /// throw.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return streams.GetEnumerator();
        }        
    }

    /// <summary>
    /// Serves as a collection of node objects and generates events when the collection is changed
    /// </summary>
	public class NodesCollection : System.Collections.IEnumerable
    {
        private System.Collections.ArrayList nodes = new System.Collections.ArrayList();
        private CollectionChangeNotify ChangeNotify;
        /// <summary>
        /// Wraps the caller's list without copying it. Add and Remove report changes through the
        /// callback.
        /// </summary>
        internal NodesCollection(System.Collections.ArrayList nodesArray, CollectionChangeNotify NotifyFunction)
        {
            ChangeNotify = NotifyFunction;
            nodes = nodesArray;
        }

        /// <summary>
        /// Adds a node object to the collection if it is not already there
        /// </summary>
        /// <param name="node"></param>
        public void Add(SNode node)
        {
            // A node already in the list is skipped and no notification is raised.
            if (Contains(node)) return;
            nodes.Add(node);
            ChangeNotify(node,CollectionChangeType.Add);
        }

        /// <summary>
        /// Removes a node from the collection
        /// </summary>
        public void Remove(SNode node)
        {
            // The Remove notification is raised whether or not the node was in the list.
            nodes.Remove(node);
            ChangeNotify(node, CollectionChangeType.Remove);
        }

        public bool Contains(SNode node)
        {
            return nodes.Contains(node);
        }

        public int Count
        {
            get
            {
                return nodes.Count;
            }
        }

        public SNode this[int index]
        {
            get { return (SNode)nodes[index]; }

        }
        /// <summary>
        /// Returns the first node whose name matches exactly, or null.
        /// </summary>
        public SNode this[string name]
        {
            get
            {
                foreach (SNode node in nodes)
                    if (node.Name == name) return node;
                return null;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }        
    }


    /// <summary>
    /// Serves as a collection of Component objects and generates events when the collection is changed
    /// </summary>
	public class ComponentsCollection : System.Collections.IEnumerable
	{
        private System.Collections.ArrayList components = new System.Collections.ArrayList();
        private CollectionChangeNotify ChangeNotify;

        /// <summary>
        /// Shares the caller's list. Every Add and Remove is reported through the callback.
        /// </summary>
        internal ComponentsCollection(System.Collections.ArrayList componentsArray, CollectionChangeNotify NotifyFunction)
        {
            ChangeNotify = NotifyFunction;
            components = componentsArray;
        }

        /// <summary>
        /// Adds a component object to the collection if it is not already there
        /// </summary>
        public void Add(SComponent component)
        {
            // Adding a component that is already present does nothing.
            if (Contains(component)) return;
            components.Add(component);
            ChangeNotify(component, CollectionChangeType.Add);
        }

        /// <summary>
        /// Removes a component from the collection
        /// </summary>
        public void Remove(SComponent component)
        {
            // Notifies even when the component was not present.
            components.Remove(component);
            ChangeNotify(component, CollectionChangeType.Remove);
        }

        public bool Contains(SComponent component)
        {
            return components.Contains(component);
        }

        public int Count
        {
            get
            {
                return components.Count;
            }
        }

        public SComponent this[int index]
        {
            get { return (SComponent)components[index]; }

        }
        /// <summary>
        /// Returns the first exact-name match, or null.
        /// </summary>
        public SComponent this[string name]
        {
            get
            {
                foreach (SComponent component in components)
                    if (component.Name == name) return component;
                return null;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return components.GetEnumerator();
        }        
    }

    /// <summary>
    /// Serves as a collection of Image objects and generates events when the collection is changed
    /// </summary>
    public class ImagesCollection : System.Collections.IEnumerable
    {
        private System.Collections.ArrayList images;
        private CollectionChangeNotify ChangeNotify;

        /// <summary>
        /// This class has no field initializer, so the list given here is the only backing store.
        /// </summary>
        internal ImagesCollection(System.Collections.ArrayList imagesArray, CollectionChangeNotify NotifyFunction)
        {
            ChangeNotify = NotifyFunction;
            images = imagesArray;
        }

        /// <summary>
        /// Adds a image object to the collection if it is not already there
        /// </summary>
        public void Add(SImageBase image)
        {
            // Duplicates are skipped without notification.
            if (Contains(image)) return;
            images.Add(image);
            ChangeNotify(image, CollectionChangeType.Add);
        }

        /// <summary>
        /// Removes a image from the collection
        /// </summary>
        public void Remove(SImageBase image)
        {
            // The Remove notification is raised even if the image was absent.
            images.Remove(image);
            ChangeNotify(image, CollectionChangeType.Remove);
        }

        public bool Contains(SImageBase image)
        {
            return images.Contains(image);
        }

        public int Count
        {
            get
            {
                return images.Count;
            }
        }

        /// <summary>
        /// Images have no name lookup. They are reached by position only, and position matters
        /// because SetImageIndex reorders them.
        /// </summary>
        public SImageBase this[int index]
        {
            get { return (SImageBase)images[index]; }

        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return images.GetEnumerator();
        }

        /// <summary>
        /// This function sets a new index for an image object
        /// </summary>
        public void SetImageIndex(int oldIndex, int newIndex)
        {
            SImageBase image = (SImageBase)images[oldIndex];
            images.RemoveAt(oldIndex);
            images.Insert(newIndex, image);
            // A single Set notification covers the whole move. No Remove or Add is raised.
            ChangeNotify(image, CollectionChangeType.Set);
        }

    }

    /// <summary>
    /// Serves as a collection of Filter objects and generates events when the collection is changed
    /// </summary>
    public class FiltersCollection : System.Collections.IEnumerable
    {
        private System.Collections.ArrayList filters = new System.Collections.ArrayList();
        private CollectionChangeNotify ChangeNotify;

        /// <summary>
        /// Shares the caller's list. Changes are reported through the callback.
        /// </summary>
        internal FiltersCollection(System.Collections.ArrayList filtersArray, CollectionChangeNotify NotifyFunction)
        {
            ChangeNotify = NotifyFunction;
            filters = filtersArray;
        }

        /// <summary>
        /// Adds a filter object to the collection if it is not already there
        /// </summary>
        public void Add(SFilter filter)
        {
            // A filter already present is ignored.
            if (Contains(filter)) return;
            filters.Add(filter);
            ChangeNotify(filter, CollectionChangeType.Add);
        }

        /// <summary>
        /// Removes a filter from the collection
        /// </summary>
        public void Remove(SFilter filter)
        {
            // The Remove notification is raised whether or not the filter was found.
            filters.Remove(filter);
            ChangeNotify(filter, CollectionChangeType.Remove);
        }

        public bool Contains(SFilter filter)
        {
            return filters.Contains(filter);
        }

        public int Count
        {
            get
            {
                return filters.Count;
            }
        }

        public SFilter this[int index]
        {
            get { return (SFilter)filters[index]; }

        }
        /// <summary>
        /// Returns the first filter with this exact name, or null.
        /// </summary>
        public SFilter this[string name]
        {
            get
            {
                foreach (SFilter filter in filters)
                    if (filter.Name == name) return filter;
                return null;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return filters.GetEnumerator();
        }        
    }
}
