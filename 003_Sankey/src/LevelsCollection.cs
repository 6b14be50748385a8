/*
 * Keeps an ordered set of level names and reports changes to the owner's callback. Add ignores a
 * name already present and notifies only for new ones. Remove notifies even when the name was
 * absent. Enumeration and indexing follow insertion order.
 */
using System;
using System.Collections;

namespace Sankey
{
	public class LevelsCollection : IEnumerable
	{
		private CollectionChangeNotify ChangeNotify;
		private ArrayList levels = new ArrayList();

		internal LevelsCollection(CollectionChangeNotify NotifyFunction)
		{
			ChangeNotify = NotifyFunction;
		}
		public void Add(string level)
		{
			if(levels.Contains(level))
				return;
			levels.Add(level);
			ChangeNotify(level, CollectionChangeType.Add);
		}
		public void Remove(string level)
		{
			levels.Remove(level);
			ChangeNotify(level, CollectionChangeType.Remove);
		}
		public bool Contains(string level)
		{
			return levels.Contains(level);
		}
		public int Count
		{
			get{return levels.Count;}
		}
		public string this[int index]
		{
			get{return (string)levels[index];}
		}
		public IEnumerator GetEnumerator()
		{
			return levels.GetEnumerator();
		}
	}
}
