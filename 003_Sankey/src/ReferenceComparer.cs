/*
 * Orders objects by hash code, so distinct objects with equal hashes compare equal.
 */
using System.Collections;

namespace Sankey
{
    public class ReferenceComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return x.GetHashCode().CompareTo(y.GetHashCode());
        }
    }
}
