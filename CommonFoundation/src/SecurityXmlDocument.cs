/*
 * XmlDocument whose XmlResolver is set to null on construction, so external resources are not
 * resolved.
 */
using System.Xml;

namespace ZenmeMex.Common.Foundation
{
    public class SecurityXmlDocument : XmlDocument
    {
        public SecurityXmlDocument()
            : base()
        {
            base.XmlResolver = null;
        }
    }
}
