// ZenmeMex.SQLSvr.Domain.FindSQL.FindSQLXML (Find SQL's own, written from its callers in 012): the XML of the
// domain objects that Find SQL's UI and its engine exchange (servers, searches, statements, trace sources, criteria).
// Write gives an object's XML; Read gives back the object of the type asked for, or null when the XML holds another
// kind of message (a status or an error reply).
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public static class FindSQLXML
    {
        private static readonly Type[] FKnownTypes = { typeof(PlanCacheCriteria), typeof(SQLProfilerCriteria), typeof(DBObject) };

        private static DataContractSerializer Serializer(Type aType, string aNamespace) =>
            aNamespace == null ? new DataContractSerializer(aType, FKnownTypes)
                               : new DataContractSerializer(aType, new DataContractSerializerSettings { RootNamespace = new XmlDictionary().Add(aNamespace), KnownTypes = FKnownTypes });

        /// <summary>The object's XML (no declaration); aNamespace, when given, replaces the root's namespace.</summary>
        public static string Write<T>(T aValue, string aNamespace = null)
        {
            var lText = new StringBuilder();
            using (var lWriter = XmlWriter.Create(lText, new XmlWriterSettings { OmitXmlDeclaration = true }))
                Serializer(typeof(T), aNamespace).WriteObject(lWriter, aValue);
            return lText.ToString();
        }

        /// <summary>Reads an object of type T from the XML, or from the first element below its root that is one (a reply
        /// may carry several lists); null (default) when the XML holds none.</summary>
        public static void Read<T>(string aXml, out T aValue)
        {
            aValue = default(T);
            if (string.IsNullOrWhiteSpace(aXml)) return;
            try
            {
                XElement lRoot = Payload(XElement.Parse(aXml));
                foreach (XElement lElement in new[] { lRoot }.Concat(lRoot.Elements()))
                    using (XmlReader lReader = lElement.CreateReader())
                    {
                        lReader.MoveToContent();
                        var lSerializer = Serializer(typeof(T), lReader.NamespaceURI == "" ? "" : null);
                        if (!lSerializer.IsStartObject(lReader)) continue;
                        aValue = (T)lSerializer.ReadObject(lReader);
                        return;
                    }
            }
            catch (XmlException) { }
            catch (SerializationException) { }
        }

        /// <summary>What an engine reply carries: a finished command's &lt;Status id="N" Result="XML"/&gt; its Result,
        /// a progress &lt;Status id="N"&gt;XML&lt;/Status&gt; itself; any other message is its own payload.</summary>
        public static XElement Payload(XElement aMessage)
        {
            string lResult = aMessage.Name.LocalName == "Status" ? (string)aMessage.Attribute("Result") : null;
            return string.IsNullOrEmpty(lResult) ? aMessage : XElement.Parse(lResult);
        }
    }
}
