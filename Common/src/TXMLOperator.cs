using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;


namespace ZenmeMex.Common
{
    /// <summary>
    /// Description: The class provide some XML operatorions.<br>
    /// </summary>
    public static class TXMLOperator
    {
        /// <summary>
        /// To goto node via node name.
        /// </summary>
        /// <param name="aReader">XmlReader to reader</param>
        /// <param name="NodeName">Node name</param>
        /// <returns>If Node exists return true,Reader will point to Node. Otherwise return false,Reader will point to Null</returns>
        public static bool gotoNode(XmlReader aReader, string NodeName)
        {
            // MoveToContent runs before any Read, so the current node is tested first; if the
            // reader already sits on the named element it does not move. On false the reader has
            // reached the end of input.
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
        /// Gets text value of node which Xml reader point to.
        /// </summary> 
        /// <param name="aReader">XmlReader to reader</param>
        /// <returns>string</returns>
        public static string readNodeValue(XmlReader aReader)
        {
            // An empty element such as <a/> returns "" and leaves the reader where it is.
            string result = "";
            if (!aReader.IsEmptyElement)
            {
                // The loop stops on the closing element and leaves the reader there.
                do
                {
                    if (aReader.NodeType == XmlNodeType.Text)
                    {
                        // ReadContentAsString advances the reader past the text, and the loop test
                        // then checks the new node.
                        result = aReader.ReadContentAsString();
                    }
                    if (aReader.NodeType == XmlNodeType.CDATA)
                    {
                        // CDATA content is HTML-decoded to match WriteNode, which HTML-encodes
                        // before writing CDATA.
                        result = HtmlDecode(aReader.Value);
                    }
                    // CRLF is folded to LF first so existing pairs do not become "\r\r\n".
                    // Example: "a\r\nb\nc" becomes "a\r\nb\r\nc".
                    result = result.Replace("\r\n", "\n");
                    result = result.Replace("\n", "\r\n");
                    //for VB back compatible
                    result = result.Replace("!E", "\r\n");
                } while (aReader.NodeType != XmlNodeType.EndElement && aReader.Read());
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the outer XML of the first element reached as a string, stopping at the end tag
        /// with the same name. Child elements are copied whole.
        /// </summary>
        public static string readNodeTreeString(XmlReader aReader)
        {
            StringBuilder NodeStr = new StringBuilder();
            bool first = false;
            string FirstName = "";
            bool jump = false;
            do
            {
                if (aReader.NodeType == XmlNodeType.Element && first == false)
                {
                    first = true;
                    FirstName = aReader.Name;
                    NodeStr.Append("<");
                    NodeStr.Append(aReader.Name);
                    System.Text.StringBuilder tempSB = new System.Text.StringBuilder();
                    // An empty element gets an explicit close. Example: <a x="1"/> becomes <a
                    // x="1"></a>.
                    if (aReader.IsEmptyElement == true)
                    {
                        tempSB.Append("</");
                        tempSB.Append(FirstName);
                        tempSB.Append(">");
                    }
                    if (aReader.HasAttributes)
                    {
                        for (int i = 0; i <= aReader.AttributeCount - 1; i++)
                        {
                            aReader.MoveToAttribute(i);
                            NodeStr.Append(" ");
                            // ReadOuterXml on an attribute yields name="value".
                            NodeStr.Append(aReader.ReadOuterXml());
                        }
                    }
                    NodeStr.Append(">");
                    if (tempSB.ToString() != "")
                    {
                        NodeStr.Append(tempSB);
                        break;
                    }

                }
                else if (aReader.NodeType == XmlNodeType.Element && first != false && FirstName != aReader.Name)
                {
                    NodeStr.Append(aReader.ReadOuterXml());
                    // ReadOuterXml has already moved past the child, so the next Read is skipped
                    // once.
                    jump = true;
                }
                else if (aReader.NodeType == XmlNodeType.Text && first == true)
                {
                    NodeStr.Append(System.Security.SecurityElement.Escape(aReader.Value));
                }
                else if (aReader.NodeType == XmlNodeType.CDATA && first == true)
                {
                    NodeStr.Append("<![CDATA[");
                    NodeStr.Append(aReader.Value);
                    NodeStr.Append("]]>");
                }
                else if (aReader.NodeType == XmlNodeType.EndElement)
                {

                    if ((first == true) && (FirstName == aReader.Name))
                    {
                        NodeStr.Append("</");
                        NodeStr.Append(FirstName);
                        NodeStr.Append(">");
                        break;
                    }
                }
                if (jump == false)
                    aReader.Read();
                else
                    jump = false;
            } while (aReader.EOF == false);
            return NodeStr.ToString();
        }

        /// <summary>
        /// Gets DateTime value of node which Xml reader point to.
        /// </summary>
        /// <param name="aReader">XmlReader to reader</param>
        /// <returns>DateTime</returns>
        public static DateTime readNodeValueToDateTime(XmlReader aReader)
        {
            string x;

            // Parsing uses LCID 1033 with day-first patterns, so the user's regional settings do
            // not change how a value is read.
            CultureInfo dotnetCulture = new CultureInfo(1033);
            dotnetCulture.DateTimeFormat.FullDateTimePattern = "d/MM/yyyy h:mm:ss";
            dotnetCulture.DateTimeFormat.ShortDatePattern = "d/MM/yyyy";
            DateTime result = new DateTime();
            x = readNodeValue(aReader);
            // Empty text returns default(DateTime). A parse failure is logged and also returns
            // default, because TryParse sets its out value to that on failure.
            if (x == "") return result;
            if (!DateTime.TryParse(x, dotnetCulture.DateTimeFormat, DateTimeStyles.None, out result))
            {
                TBaseLogMessage.SendLog(LogCategory.GlobalException, string.Format("readNodeValueToDateTime error reading: {0}.", x));
            }
            return result;

        }

        public static DateTime readAttributeToDateTime(XmlReader aReader, string AttributeName)
        {
            string x;
            DateTime result = new DateTime();
            // Set a default dateTimeFormat, otherwise, it uses system dateTimeFormat which depends on User's Setting and may be an INVALID format to xml.
            CultureInfo dotnetCulture = new CultureInfo(1033);
            dotnetCulture.DateTimeFormat.FullDateTimePattern = "d/MM/yyyy h:mm:ss";
            dotnetCulture.DateTimeFormat.ShortDatePattern = "d/MM/yyyy";

            // A missing attribute returns default(DateTime) without logging.
            x = aReader.GetAttribute(AttributeName);
            if (x != null)
                if (!DateTime.TryParse(x, dotnetCulture.DateTimeFormat, DateTimeStyles.None, out result))
                {
                    TBaseLogMessage.SendLog(LogCategory.GlobalException, string.Format("readAttributeToDateTime error reading: {0}.", x));
                }
            return result;
        }

        /// <summary>
        /// Write a node to Xml.
        /// </summary>
        /// <param name="aWriter">XmlWriter of the Xml.</param>
        /// <param name="aXmlTag">Tag name which want to write to Xml.</param>
        /// <param name="aValue">Value which want to write </param>
        /// <param name="aIsCData"> Checking if this node using CDATA <code>True</code>, use CDATA. <code>False</code>, Not use CDATA.</param>
        public static void WriteNode(XmlWriter aWriter, string aXmlTag, string aValue)
        {
            // The three-argument form (Analyze Impact's) writes the value as CDATA, so any text survives.
            WriteNode(aWriter, aXmlTag, aValue, true);
        }

        public static void WriteNode(XmlWriter aWriter, string aXmlTag, string aValue, bool aIsCData)
        {
            aWriter.WriteStartElement(aXmlTag);
            if (aIsCData)
            {
                // The value is HTML-encoded inside CDATA; readNodeValue and RemoveHtmlEncode
                // decode it.
                aWriter.WriteCData(HtmlEncode(aValue));
            }
            else
            {
                aWriter.WriteValue(aValue);
            }
            aWriter.WriteEndElement();
        }

        public static void WriteNodeWithAttribute(XmlWriter aWriter, string aXmlTag, string aValue, bool aIsCData, List<string> aAtbName, List<string> aAtbValue)
        {
            aWriter.WriteStartElement(aXmlTag);
            if (aAtbName.Count != aAtbValue.Count) return;
            // Attribute names and values pair up by index.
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
        #region Property "InterWriteSettings
        /// <summary>
        /// Xml writer settings nearbottom version xml writer setting, system using it to interation.
        /// </summary>
        public static XmlWriterSettings InterWriteSettings
        {
            get
            {
                // A new settings object is built on each get, so a caller can change it without
                // affecting other callers. The output is UTF-16 with no declaration.
                XmlWriterSettings standardWriteSettings = new XmlWriterSettings();
                standardWriteSettings.Encoding = Encoding.Unicode;
                standardWriteSettings.OmitXmlDeclaration = true;
                return standardWriteSettings;
            }
        }
        #endregion  

        /// <summary>
        /// The method use to get message type by the xml provided. 
        /// </summary>
        /// <param name="aXML">Message xml.</param>
        /// <returns></returns>
        public static TMessageType getMessageType(string aXML)
        {
            return TXMLMessageType.Intance.getMessageType(aXML);
        }

        //<summary>
        //Delete all HTMLEncode (Include CData) in the specificed xml.   
        //</summary>
        //<param name="strXml">The original xml</param>
        public static string RemoveHtmlEncode(string aXML)
        {
            // Parses the whole document, decodes every CDATA section in place, and returns the
            // result as InnerXml.
            SecurityXmlDocument srcXmlDoc = new SecurityXmlDocument();
            srcXmlDoc.LoadXml(aXML);
            RemoveHtmlEncodebyNode(srcXmlDoc.DocumentElement);
            return srcXmlDoc.InnerXml;
        }

        /// <summary>
        /// The recursive method (through all children node) to remove HTMLEncode (Include CData) in a specific node (the method calls itself). 
        /// </summary>
        /// <param name="aNode">The specific node</param>
        private static void RemoveHtmlEncodebyNode(XmlNode aNode)
        {
            // Children are visited first, depth first. Only CDATA nodes are changed; plain text
            // nodes stay as they are.
            if (aNode.HasChildNodes)
            {
                foreach (XmlNode node in aNode.ChildNodes)
                {
                    RemoveHtmlEncodebyNode(node);
                }
            }
            if (aNode.NodeType == XmlNodeType.CDATA)
            {
                aNode.Value = HtmlDecode(aNode.Value);
            }
        }

        /// <summary>
        /// Decode string 
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static string HtmlDecode(string aValue)
        {
            return TBaseXMLOperator.HtmlDecode(aValue);
        }

        /// <summary>
        /// Encode string
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static string HtmlEncode(string aValue)
        {
            return TBaseXMLOperator.HtmlEncode(aValue);
        }

        /// <summary>
        /// Propertie of "NewDocument" use to get new xml document which have preample.
        /// </summary>
        public static XmlDocument NewDocument
        {
            get
            {
                SecurityXmlDocument aDocument = new SecurityXmlDocument();
                // The declaration says UTF-8, matching the encoding SaveToFile writes with.
                XmlNode aDeclare = aDocument.CreateNode(XmlNodeType.XmlDeclaration, @"version=""1.0"" encoding=""UTF-8""", "");
                aDocument.AppendChild(aDeclare);
                return aDocument;
            }
        }

        /// <summary>
        /// Create a XmlNode and append the specificed attributes.
        /// </summary>
        /// <param name="aDocument">The XmlDocument the XmlNode belong to</param>
        /// <param name="aNodeName">The custom node name which need to create.</param>
        /// <param name="aAttribute">The custom attributes of this node. If you do not want to define someone,
        /// please fill the aAttribute with <code>null</code>
        /// Attribute. It will be using as Attribute.Name,Attribute.Value pairs in this xml</param>
        public static XmlNode DocBuildNode(XmlDocument aDocument, string aNodeName, Hashtable aAttribute)
        {
            //create the basic node
            XmlNode aNode = aDocument.CreateNode(XmlNodeType.Element, aNodeName, "");
            //create the attributes
            if (aAttribute != null)
            {
                // Hashtable order is not defined, so attribute order in the output can vary
                // between runs.
                IDictionaryEnumerator ie = aAttribute.GetEnumerator();
                while (ie.MoveNext())
                {
                    string name = ie.Key.ToString();
                    string value = ie.Value.ToString();
                    XmlAttribute aXmlAtt = aDocument.CreateAttribute(name);
                    aXmlAtt.Value = value;
                    aNode.Attributes.Append(aXmlAtt);
                }
            }
            //return the node
            return aNode;
        }

        public static List<XmlNode> DocSearchNodes(XmlDocument aDocument, string aNodeName, string aAttributeName, string aAttributeValue)
        {
            List<XmlNode> returnNodes = new List<XmlNode>();
            // Returns elements whose attribute equals the value exactly, case-sensitive. No match
            // gives an empty list, not null.
            foreach (XmlNode searNode in aDocument.GetElementsByTagName(aNodeName))
            {
                XmlAttribute searchAttribute = searNode.Attributes[aAttributeName];
                if ((searchAttribute != null) && (searchAttribute.Value == aAttributeValue))
                {
                    returnNodes.Add(searNode);
                }
            }
            return returnNodes;

        }

        /// <summary>
        /// Returns false instead of throwing. IO errors are logged with the path; other errors are
        /// logged with the message only.
        /// </summary>
        public static bool SaveToFile(XmlDocument aDocument, string aFileName)
        {
            bool result = false;
            try
            {
                // Encoding.UTF8 writes a byte order mark, and the output is indented four spaces
                // per level.
                using (XmlTextWriter aWriter = new XmlTextWriter(aFileName, Encoding.UTF8))
                {
                    aWriter.Indentation = 4;
                    aWriter.Formatting = Formatting.Indented;
                    aDocument.WriteTo(aWriter);
                    aWriter.Flush();
                    aWriter.Close();
                }
                result = true;
            }
            catch (IOException ex)
            {
                TBaseLogMessage.SendError(LogCategory.GlobalException, String.Format("Save file fail. File path -> {0} \\noriginal Message : {1}", aFileName, ex.Message));
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(LogCategory.GlobalException, ex.Message);
            }
            return result;
        }
    }
}
