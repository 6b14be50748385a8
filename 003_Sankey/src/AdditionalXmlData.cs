/*
 * Abstract hook for extra data that saves itself to XML and loads back.
 */
using System.Xml;

namespace Sankey
{
    public abstract class AdditionalXmlData
    {
        public abstract void SaveToXmlWriter(XmlTextWriter xmlWriter);

        public abstract void LoadFromXml(XmlNode xmlNode);
    }
}
