// Stand-in for the QExplain4 plan viewer's library (the maker's, not served): one row of a plan, an element of the
// plan XML with its depth; its columns are the element's attributes and the text of its child elements.
using System;
using System.Linq;
using System.Xml;

namespace QExplain4Lib
{
    public class PlanStep
    {
        public PlanStep(XmlElement element, int depth) { Element = element; Depth = depth; }

        public XmlElement Element { get; private set; }
        public int Depth { get; private set; }

        /// <summary>The value of column name (attribute or child element, any case), or null.</summary>
        public string GetColumn(string name)
        {
            XmlAttribute a = Element.Attributes.Cast<XmlAttribute>().FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (a != null) return a.Value;
            XmlElement e = Element.ChildNodes.OfType<XmlElement>().FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            return e?.InnerText;
        }

        /// <summary>The operation, else the element name.</summary>
        public string Operation { get { return GetColumn("OPERATION") ?? Element.Name; } }

        /// <summary>"Operation [column=value ...]", or "Name: text" for an element holding only text.</summary>
        public string Text
        {
            get
            {
                if (!Element.HasAttributes && !Element.ChildNodes.OfType<XmlElement>().Any())
                    return Element.Name + ": " + Element.InnerText.Trim();
                string lColumns = string.Join(" ", Element.Attributes.Cast<XmlAttribute>()
                    .Where(x => !string.Equals(x.Name, "OPERATION", StringComparison.OrdinalIgnoreCase)).Select(x => x.Name + "=" + x.Value));
                return lColumns.Length == 0 ? Operation : Operation + "  [" + lColumns + "]";
            }
        }
    }
}
