/*
 * XmlTextReader that sets XmlResolver to null in both constructors, so DTDs and external entities
 * named in the input are not fetched.
 */
using System.IO;
using System.Xml;

namespace ZenmeMex.Common.Foundation
{
    public class SecurityXmlTextReader : XmlTextReader
    {
        public SecurityXmlTextReader()
            : base()
        {
            base.XmlResolver = null;
        }

        public SecurityXmlTextReader(TextReader reader)
            : base(reader)
        {
            base.XmlResolver = null;
        }
    }
}
