/*
 * Holds a named set of components and dimension names to disable; both arrays are stored as given,
 * possibly null.
 */
namespace Sankey
{
    public class SFilter
    {
        public string Name="";
        public SComponent[] DisabledComponents = null;
        public string[] DisabledDimensions=null;

        public SFilter(SComponent[] disabledComponents, string[] disabledDimensions)
        {
            DisabledComponents = disabledComponents;
            DisabledDimensions = disabledDimensions;
        }
    }
}
