/*
 * Parses an XML request string and pulls out a profile string plus a Binds element and a Sqls
 * element. The two elements may appear directly in the outer document, or inside the text of the
 * context element, which is parsed again as its own XML document. Reading stops at the end tag of
 * the status element or at the end of input. Binds and Sqls are then joined into one SQLStatements
 * document in ToBMFXml. If either is missing or empty, ToBMFXml stays empty. All work happens in
 * the constructor, and the struct only holds the results.
 */
using System.IO;
using System.Xml;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Business.Common.Integration
{
    #region Structures
    public struct QAITBMFCall {
        public string ProfileString;
        public string ToBMFXml;
        private string FContextXML;
        
        /// <summary>
        /// Each field is set to empty first, because a struct constructor must assign every field
        /// before it returns. This also makes a request that lacks an element give an empty value
        /// rather than null.
        /// </summary>
        public QAITBMFCall(string aXml) {
            string lBinds = string.Empty;
            string lSQLs = string.Empty;
            ProfileString = string.Empty;
            FContextXML = string.Empty;
            ToBMFXml = string.Empty;
            using (StringReader lStringReader = new StringReader(aXml))
            {
                using (XmlReader lReader = XmlReader.Create(lStringReader))
                {
                    // The loop is a do-while, so the first pass sees the reader before its first
                    // Read, when NodeType is None and nothing matches. If Binds or Sqls occurs
                    // more than once, the last one read, outer or nested, wins.
                    do
                    {
                        if (lReader.NodeType == XmlNodeType.Element)
                        {
                            if (lReader.Name == C_ReturnDataRequest.ProfileString)
                            {
                                ProfileString = TBaseXMLOperator.readNodeValue(lReader);
                            }
                            else if (lReader.Name == C_ReturnDataRequest.ContextXML)
                            {
                                // The context element carries XML as text, so its value is read as
                                // a string and parsed by a second reader. An empty value skips
                                // that parse.
                                FContextXML = TBaseXMLOperator.readNodeValue(lReader);
                                if (!string.IsNullOrEmpty(FContextXML))
                                {
                                    using (StringReader ltmpReader = new StringReader(FContextXML))
                                    {
                                        using (XmlReader ltmpXMLReader = XmlReader.Create(ltmpReader))
                                        {
                                            do
                                            {
                                                // MoveToContent skips the declaration, whitespace
                                                // and comments, so the while test sees the next
                                                // element.
                                                ltmpXMLReader.MoveToContent();
                                                while (ltmpXMLReader.NodeType == XmlNodeType.Element &&
                                                    (ltmpXMLReader.Name == "Binds" || ltmpXMLReader.Name == "Sqls"))
                                                {
                                                    // ReadOuterXml moves the reader past the element, so
                                                    // the node it lands on is checked again here before
                                                    // the loop reads on.
                                                    if (ltmpXMLReader.Name == "Binds")
                                                    {
                                                        lBinds = ltmpXMLReader.ReadOuterXml();
                                                    }
                                                    if (ltmpXMLReader.Name == "Sqls")
                                                    {
                                                        lSQLs = ltmpXMLReader.ReadOuterXml();
                                                    }
                                                }
                                            } while (ltmpXMLReader.Read());
                                        }
                                    }
                                }
                            } else if (lReader.Name == "Binds") {
                                // Binds and Sqls found in the outer document are taken through
                                // TBaseXMLOperator.readNodeTreeString instead of ReadOuterXml.
                                lBinds = TBaseXMLOperator.readNodeTreeString(lReader);
                            } else if (lReader.Name == "Sqls") {
                                lSQLs = TBaseXMLOperator.readNodeTreeString(lReader);
                            } 
                        }
                    } while (lReader.Read() &&
                        !((lReader.Name == C_ReturnDataRequest.Status) && 
                        (lReader.NodeType == XmlNodeType.EndElement)));
                }
            }                


            //需要把lBinds和lSqls合并后生成一个xml结构
            if (string.IsNullOrEmpty(lBinds) || string.IsNullOrEmpty(lSQLs)) { 
                ToBMFXml = string.Empty;
                return;
            }
            // Binds always comes before Sqls, whatever their order in the input. For example,
            // "<Binds>b</Binds>" and "<Sqls>s</Sqls>" give
            // "<SQLStatements><Binds>b</Binds><Sqls>s</Sqls></SQLStatements>".
            ToBMFXml = string.Format("<SQLStatements>{0}</SQLStatements>" ,(lBinds + lSQLs));
        }
    }
    #endregion
}
