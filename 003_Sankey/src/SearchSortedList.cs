using System;
using System.Collections;

namespace Sankey
{
	/// <summary>
	/// Extension to standard sorted list that adds search method
	/// </summary>
	public class SearchSortedList : SortedList
	{
		/// <summary>
		/// quick search in array (dichotomic)
		/// </summary>
		/// <param name="key">key to search</param>
		/// <returns>Index of key or -CeilIndex (supposed -1 for not first elements) of element greater than key </returns>
		public int Search(IComparable key)
		{
			// Binary search over the sorted keys between l inclusive and h exclusive.
			int l, h, m;
			l = 0;
			h = base.Count;
			while(h > l)
			{
				m = (l+h)/2;
				int cmp = ((IComparable)base.GetKey(m)).CompareTo(key);
				if(cmp < 0) 
					l = m + 1;
				else if(cmp > 0)
					h = m;
				else return m;
			}
			// Not found returns minus the index of the first greater key; a miss that would go at
			// index 0 also returns 0, the same as a hit on the first key.
			return -l;
		}
	}
}
