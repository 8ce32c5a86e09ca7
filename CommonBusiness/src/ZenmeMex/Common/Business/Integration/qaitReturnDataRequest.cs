/*
 * Turns an XML request string into a QAITReturnDataRequest struct. C_ReturnDataRequest holds the
 * element names to look for. LoadFromXML walks the document with an XmlReader, maps the
 * RequestAction text to a QAITReturnType, and copies the ParentHandle, SQLText and ProfileString
 * element text into fields. The constructor resets every field before parsing, so an element
 * missing from the XML leaves its default.
 */
using System.IO;
using System.Xml;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.Business.Integration
{
	/// <summary>
	/// Short summary of qaitReturnStruct.
	/// </summary>
    public static class C_ReturnDataRequest
    {
        public static string RequestAction { get { return "RequestAction"; } }
        public static string SQLText { get { return "SQLText"; } }
        public static string AnalyzeObject { get { return "AnalyzeObject"; } }
        public static string OpenScript { get { return "OpenScript"; } }
        public static string RunScript { get { return "RunScript"; } }
        public static string ReturnSQL { get { return "ReturnSQL"; } }
        /// <summary>
        /// The property is named TabHandle but matches the element name "ParentHandle".
        /// </summary>
        public static string TabHandle { get { return "ParentHandle"; } }
        public static string Status { get { return "Status"; } }
        public static string ProfileString { get { return "ProfileString"; } }
        public static string ContextXML { get { return "ContextXML"; } }
    }

    public struct QAITReturnDataRequest
    {
        public TMessageLocation FromModule;
        public string ModuleID;
        public string ProfileString;
		public string SetSchema;
        public QAITReturnType RetType;
        public object ReturnData;
        public string TabHandle;

        public QAITReturnDataRequest(string aXML)
        {
            FromModule = TMessageLocation.None;
            RetType = QAITReturnType.None;
            ReturnData = null;
            // ModuleID and SetSchema are never assigned by LoadFromXML, so after construction they
            // stay empty.
            ModuleID = ProfileString = SetSchema = TabHandle = "";
            LoadFromXML(aXML);
        }

        /// <summary>
        /// This mutates the struct, so calling it on a copy leaves the original unchanged. Calling
        /// it directly does not reset fields set by an earlier parse.
        /// </summary>
        public void LoadFromXML(string aXML)
        {
            using (StringReader srd = new StringReader(aXML))
            {
                using (XmlReader rd = XmlReader.Create(srd))
                {
                    string action = "";
                    // The first pass runs before any Read, when the reader is not yet on an
                    // element, so the real work starts after the first Read. The loop stops at the
                    // end of input or at a closing tag at depth 0.
                    do
                    {
                        if (rd.NodeType == XmlNodeType.Element)
                        {
                            if (rd.Name == C_ReturnDataRequest.RequestAction)
                            {
                                action = TBaseXMLOperator.readNodeValue(rd);
                                // An action text that matches none of the four names leaves
                                // RetType at its previous value, which is None after the
                                // constructor.
                                if (action == C_ReturnDataRequest.AnalyzeObject)
                                {
                                    RetType = QAITReturnType.OnAnalyzeObject;
                                }
                                else if (action == C_ReturnDataRequest.OpenScript)
                                {
                                    RetType = QAITReturnType.OnOpenScript;
                                }
                                else if (action == C_ReturnDataRequest.RunScript)
                                {
                                    RetType = QAITReturnType.OnRunScript;
                                }
                                else if (action == C_ReturnDataRequest.ReturnSQL)
                                {
                                    RetType = QAITReturnType.OnReturnSQL;
                                }
                            }
                            else if (rd.Name == C_ReturnDataRequest.TabHandle)
                            {
                                TabHandle = TBaseXMLOperator.readNodeValue(rd);
                            }
                            else if (rd.Name == C_ReturnDataRequest.SQLText)
                            {
                                // The SQL text is stored as a string in the object-typed
                                // ReturnData.
                                ReturnData = TBaseXMLOperator.readNodeValue(rd);
                            }
                            else if (rd.Name == C_ReturnDataRequest.ProfileString)
                            {
                                ProfileString = TBaseXMLOperator.readNodeValue(rd);
                            }

                        }
                    } while (rd.Read() && (rd.Depth != 0 || rd.NodeType != XmlNodeType.EndElement));					
                }
            }

        }
    }
}
