/*
 * Static XML helpers. Reader helpers move a forward-only XmlReader to an element, read its text,
 * or rebuild its markup as a string, and the reader is left positioned where each one stopped.
 * Other helpers turn node or attribute text into DateTime. Writer helpers emit an element with
 * optional attributes, HTML-encoding the value whenever it goes into CDATA; readNodeValue and
 * RemoveHtmlEncode decode that again, so both sides must be used as a pair. Document helpers
 * create a SecurityXmlDocument, build and search nodes, and save to a file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Linq;
using System.Net;

namespace ZenmeMex.Common.Foundation
{
    public static class TBaseXMLOperator
    {
        #region 讀取XmlNode的共用作業

        /// <summary>
        /// 移動到指定名稱的節點
        /// </summary>
        /// <param name="aReader"></param>
        /// <param name="NodeName"></param>
        public static bool gotoNode(XmlReader aReader, string NodeName)
        {
            // MoveToContent skips whitespace, comments and processing instructions. If the reader
            // already sits on a matching start tag, it is not moved. True leaves the reader on
            // that start tag at any depth; false means the end of the input was reached.
            do
            {
                aReader.MoveToContent();

                if (aReader.NodeType == XmlNodeType.Element && aReader.Name == NodeName)
                {
                    return true;
                }

            } while (aReader.Read());

            return false;
        }

        /// <summary>
        /// 取出節點內的值
        /// </summary>
        /// <param name="aReader"></param>
        /// <returns></returns>
        public static string readNodeValue(XmlReader aReader)
        {
            // Expects the reader on the start tag. An empty element returns an empty string
            // without moving the reader.
            var tResultString = string.Empty;

            if (!aReader.IsEmptyElement)
            {
                do
                {
                    if (aReader.NodeType == XmlNodeType.Text)
                    {
                        // ReadContentAsString advances past the text. If that lands on the end
                        // tag, the loop condition stops the loop without a further Read. Each pass
                        // overwrites the result instead of appending to it.
                        tResultString = aReader.ReadContentAsString();
                    }

                    if (aReader.NodeType == XmlNodeType.CDATA)
                    {
                        tResultString = HtmlDecode(aReader.Value);
                    }

                    //避免 Xml格式內換行問題 patch
                    tResultString = tResultString.Replace("\r\n", "\n");
                    tResultString = tResultString.Replace("\n", "\r\n");
                    tResultString = tResultString.Replace("!E", "\r\n");

                } while (aReader.NodeType != XmlNodeType.EndElement && aReader.Read());
            }

            return tResultString;
        }

        public static string readNodeTreeString(XmlReader aReader)
        {
            // Rebuilds the markup of the first element found from the current position. Nodes
            // before it, as well as comments and whitespace inside it, are dropped. The loop stops
            // on the root's end tag or at EOF.
            StringBuilder tResultSb = new StringBuilder();

            bool IsStartTagFound = false;
            string tTagName = string.Empty;
            bool IsSkipRead = false;

            do
            {
                if (aReader.NodeType == XmlNodeType.Element && IsStartTagFound == false)
                {
                    IsStartTagFound = true;
                    tTagName = aReader.Name;

                    tResultSb.Append("<");
                    tResultSb.Append(aReader.Name);

                    StringBuilder tTagSb = new StringBuilder();
                    // A self-closing element is written out in expanded form, so <a x="1"/>
                    // becomes <a x="1"></a>. The loop then stops right after the start tag.
                    if (aReader.IsEmptyElement == true)
                    {
                        tTagSb.Append("</");
                        tTagSb.Append(tTagName);
                        tTagSb.Append(">");
                    }

                    if (aReader.HasAttributes == true)
                    {
                        for (int tIndex = 0; tIndex <= aReader.AttributeCount - 1; tIndex++)
                        {

                            aReader.MoveToAttribute(tIndex);

                            tResultSb.Append(" ");
                            // Once the reader is on an attribute, ReadOuterXml returns it as
                            // name="value" with its quoting.
                            tResultSb.Append(aReader.ReadOuterXml());
                        }
                    }

                    tResultSb.Append(">");

                    if (!(tTagSb.ToString() == string.Empty))
                    {
                        tResultSb.Append(tTagSb);
                        break;
                    }

                }
                else if (aReader.NodeType == XmlNodeType.Element && IsStartTagFound != false)
                {
                    // ReadOuterXml copies the whole child subtree and already moves the reader
                    // past it. IsSkipRead stops the next Read from skipping the node the reader
                    // has landed on.
                    tResultSb.Append(aReader.ReadOuterXml());
                    IsSkipRead = true;
                }
                else if (aReader.NodeType == XmlNodeType.Text && IsStartTagFound)
                {
                    // Value holds unescaped text, so it is escaped again to keep the rebuilt
                    // markup well formed.
                    tResultSb.Append(System.Security.SecurityElement.Escape(aReader.Value));
                }
                else if (aReader.NodeType == XmlNodeType.CDATA && IsStartTagFound)
                {
                    tResultSb.Append("<![CDATA[");
                    tResultSb.Append(aReader.Value);
                    tResultSb.Append("]]>");
                }
                else if (aReader.NodeType == XmlNodeType.EndElement)
                {
                    // Children are consumed whole by ReadOuterXml, so an end tag that reaches this
                    // point belongs to the root. The reader is left on it.
                    if (IsStartTagFound && tTagName == aReader.Name)
                    {
                        tResultSb.Append("</");
                        tResultSb.Append(tTagName);
                        tResultSb.Append(">");

                        break;
                    }
                }

                if (IsSkipRead == false)
                {
                    aReader.Read();
                }
                else
                {
                    IsSkipRead = false;
                }

            } while (aReader.EOF == false);


            return tResultSb.ToString();
        }
        #endregion
        #region 取值運算Value to X 相關功能

        /// <summary>
        /// 取出節點值傳出日期型態
        /// </summary>
        /// <param name="aReader"></param>
        /// <returns></returns>
        public static DateTime readNodeValueToDateTime(XmlReader aReader)
        {
            return StringToDateTime(readNodeValue(aReader));
        }

        /// <summary>
        /// 取出節點屬性值傳出日期型態
        /// </summary>
        /// <param name="aReader"></param>
        /// <param name="AttributeName"></param>
        /// <returns></returns>
        public static DateTime readAttributeToDateTime(XmlReader aReader, string AttributeName)
        {
            return StringToDateTime(aReader.GetAttribute(AttributeName));
        }

        private static DateTime StringToDateTime(string aXMLValue)
        {
            // Null or empty text gives default(DateTime), the minimum value.
            if (string.IsNullOrEmpty(aXMLValue))
            {
                return new DateTime();
            }

            // Day-first patterns are set on the culture with LCID 1033 before parsing.
            System.Globalization.CultureInfo tCultureInfo = new CultureInfo(1033);
            tCultureInfo.DateTimeFormat.FullDateTimePattern = "d/MM/yyyy h:mm:ss";
            tCultureInfo.DateTimeFormat.ShortDatePattern = "d/MM/yyyy";

            DateTime tValue;
            // The TryParse result is ignored. Unparsable text leaves tValue at default(DateTime),
            // the same as for empty input, so callers cannot tell the two cases apart.
            DateTime.TryParse(aXMLValue, tCultureInfo.DateTimeFormat, DateTimeStyles.None, out tValue);

            return tValue;
        }

        #endregion

        #region 寫入/取出 XmlNode的共用作業
        public static void WriteNode(XmlWriter aWriter, string aXmlTag, string aValue, bool aIsCData)
        {

            aWriter.WriteStartElement(aXmlTag);

            if (aIsCData)
            {
                // The value is HTML-encoded before it goes into CDATA; for example "a<b" is stored
                // as "a&lt;b". Without CDATA, WriteValue does the XML escaping itself.
                aWriter.WriteCData(HtmlEncode(aValue));
            }
            else
            {
                aWriter.WriteValue(aValue);
            }

            aWriter.WriteEndElement();
        }

        /// <summary>
        /// 輸出含有屬性設定位XML
        /// </summary>
        /// <param name="aWriter"></param>
        /// <param name="aXmlTag"></param>
        /// <param name="aValue"></param>
        /// <param name="aIsCData"></param>
        /// <param name="aAtbName"></param>
        /// <param name="aAtbValue"></param>
        public static void WriteNodeWithAttribute(XmlWriter aWriter, string aXmlTag, string aValue, bool aIsCData, List<string> aAtbName, List<string> aAtbValue)
        {
            aWriter.WriteStartElement(aXmlTag);

            if (aAtbName.Count != aAtbValue.Count)
            {
                return;
            }
            // Names and values are paired by index, so the two lists must be in the same order.
            for (int i = 0; i < aAtbName.Count; i++)
            {
                aWriter.WriteAttributeString(aAtbName[i], aAtbValue[i]);
            }

            if (aIsCData)
            {
                aWriter.WriteCData(HtmlEncode(aValue));
            }
            else
            {
                aWriter.WriteValue(aValue);
            }

            aWriter.WriteEndElement();
        }

        public static void WriteNodeWithAttribute(XmlWriter aWriter, string aXmlTag, string aValue, bool aIsCData, string aAtrrName, string aAttrValue)
        {
            aWriter.WriteStartElement(aXmlTag);

            aWriter.WriteAttributeString(aAtrrName, aAttrValue);

            if (aIsCData)
            {
                aWriter.WriteCData(HtmlEncode(aValue));
            }
            else
            {
                aWriter.WriteValue(aValue);
            }

            aWriter.WriteEndElement();
        }

        public static XmlWriterSettings InterWriteSettings
        {
            get
            {
                // Each get returns a new settings object (UTF-16, no XML declaration), so a caller
                // can change it without affecting other callers.
                var xws = new XmlWriterSettings
                {
                    Encoding = Encoding.Unicode,
                    OmitXmlDeclaration = true
                };
                return xws;
            }
        }

        public static string RemoveHtmlEncode(string aXML)
        {
            SecurityXmlDocument aDoc = new SecurityXmlDocument();
            // LoadXml throws on malformed input; nothing here catches it.
            aDoc.LoadXml(aXML);

            RemoveHtmlEncodebyNode(aDoc.DocumentElement);

            return aDoc.InnerXml;
        }

        /// <summary>
        /// 去 CDATA HTML編碼
        /// </summary>
        /// <param name="aNode"></param>
        private static void RemoveHtmlEncodebyNode(XmlNode aNode)
        {
            // Depth-first, children before the node itself. Only CDATA nodes are changed; for
            // example <a><![CDATA[x &amp; y]]></a> becomes <a><![CDATA[x & y]]></a>.
            if (aNode.HasChildNodes)
            {
                foreach (object tXmlNode in aNode.ChildNodes)
                {
                    RemoveHtmlEncodebyNode((XmlNode)tXmlNode);
                }
            }

            if (aNode.NodeType == XmlNodeType.CDATA)
            {
                aNode.Value = HtmlDecode(aNode.Value);
            }
        }

        public static string HtmlDecode(string aValue)
        {
            return WebUtility.HtmlDecode(aValue);
        }

        public static string HtmlEncode(string aValue)
        {
            return WebUtility.HtmlEncode(aValue);
        }

        #endregion

        #region ByDocument XmlNode的共用作業
        public static XmlDocument NewDocument
        {
            get
            {
                // Each get builds a new document holding only the declaration for version 1.0 and
                // UTF-8. The caller adds the root element.
                SecurityXmlDocument aDocument = new SecurityXmlDocument();
                aDocument.AppendChild(aDocument.CreateNode(XmlNodeType.XmlDeclaration, "version=\"1.0\" encoding=\"UTF-8\"", string.Empty));
                return aDocument;
            }
        }

        /// <summary>
        /// 產生 Node
        /// </summary>
        /// <param name="aDocument"></param>
        /// <param name="aNodeName"></param>
        /// <param name="aAttribute"></param>
        /// <returns></returns>
        public static XmlNode DocBuildNode(XmlDocument aDocument, string aNodeName, Hashtable aAttribute)
        {
            // The node belongs to aDocument but is not attached to it; the caller must append it.
            // Hashtable order is unspecified, so attribute order is not fixed.
            XmlNode tXmlNode = aDocument.CreateNode(XmlNodeType.Element, aNodeName, string.Empty);

            if (aAttribute != null)
            {
                IDictionaryEnumerator tAttributeIDE = aAttribute.GetEnumerator();

                while (tAttributeIDE.MoveNext())
                {
                    string tKey = tAttributeIDE.Key.ToString();
                    string tValue = tAttributeIDE.Value.ToString();

                    var tXa = aDocument.CreateAttribute(tKey);

                    tXa.Value = tValue;
                    tXmlNode.Attributes.Append(tXa);
                }
            }
            return tXmlNode;
        }

        /// <summary>
        /// 搜尋節點，不量處DomeContainerID
        /// </summary>
        /// <param name="aDocument"></param>
        /// <param name="aNodeName"></param>
        /// <param name="aAttributeName"></param>
        /// <param name="aAttributeValue"></param>
        /// <returns></returns>
        public static List<XmlNode> DocSearchNodes(XmlDocument aDocument, string aNodeName, string aAttributeName, string aAttributeValue)
        {
            var tResultCollection = new List<XmlNode>();

            // GetElementsByTagName returns matching elements at every depth in document order. An
            // element is kept only if it has the attribute and its value equals the given one
            // exactly (ordinal, case-sensitive). No match gives an empty list.
            XmlNodeList tXmlNodeList = aDocument.GetElementsByTagName(aNodeName);
            foreach (XmlNode tXmlNode in tXmlNodeList)
            {
                XmlAttribute tXa = tXmlNode.Attributes[aAttributeName];

                if (tXa != null)
                {
                    if (tXa.Value == aAttributeValue)
                    {
                        tResultCollection.Add(tXmlNode);
                    }
                }
            }

            return tResultCollection;
        }

        /// <summary>
        /// 將製作好的檔案寫入指定檔案
        /// </summary>
        /// <param name="aDocument"></param>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        public static bool SaveToFile(XmlDocument aDocument, string aFileName)
        {
            bool tResult = false;

            try
            {
                // XmlTextWriter created from a file name overwrites an existing file. Output is
                // UTF-8 and indented four spaces per level.
                using (XmlTextWriter tXmlTextWriter = new XmlTextWriter(aFileName, System.Text.Encoding.UTF8))
                {
                    tXmlTextWriter.Indentation = 4;
                    tXmlTextWriter.Formatting = Formatting.Indented;

                    aDocument.WriteTo(tXmlTextWriter);

                    tXmlTextWriter.Flush();
                    tXmlTextWriter.Close();
                }

                tResult = true;
            }
            catch
            {
                // Any failure, such as a bad path, missing rights or an IO error, is reported as
                // false rather than thrown.
                tResult = false;
            }

            return tResult;
        }

        #endregion

    } //end of class TBaseXMLOperator
}
