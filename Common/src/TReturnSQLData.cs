/*
 * Parses a request XML into a QAITReturnDataRequest, using the element names listed in
 * C_ReturnDataRequest. The constructor gives every field an empty default and then calls
 * LoadFromXML. LoadFromXML fills only RetType, TabHandle, ReturnData and ProfileString from
 * matching elements, and FromModule, ModuleID and SetSchema keep their defaults.
 */
using System;
using System.Xml;
using System.IO;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Names the XML elements the parser matches and the RequestAction values it maps to return
    /// types; each property returns a fixed string.
    /// </summary>
    public static class C_ReturnDataRequest
    {
        //Attributes
        public static String RequestAction
        {
            get { return "RequestAction"; }
        }

        //Nodes
        public static String SQLText
        {
            get { return "SQLText"; }
        }

        public static String AnalyzeObject
        {
            get { return "AnalyzeObject"; }
        }

        public static String OpenScript
        {
            get { return "OpenScript"; }
        }

        public static String RunScript
        {
            get { return "RunScript"; }
        }

        public static String ReturnSQL
        {
            get { return "ReturnSQL"; }
        }

        /// <summary>
        /// The TabHandle property yields the element name ParentHandle, not TabHandle.
        /// </summary>
        public static String TabHandle
        {
            get { return "ParentHandle"; }
        }

        public static String Status
        {
            get { return "Status"; }
        }

        public static String ProfileString
        {
            get { return "ProfileString"; }
        }

        public static String ContextXML
        {
            get { return "ContextXML"; }
        }
    }

    /// <summary>
    /// ReturnData holds the SQLText element's text once parsed and stays null if that element is
    /// absent.
    /// </summary>
    public struct QAITReturnDataRequest
    {
        public TMessageLocation FromModule;
        public String ModuleID;
        public String ProfileString;
        public String SetSchema;
        public QAITReturnType RetType;
        public Object ReturnData;
        public String TabHandle;

        public QAITReturnDataRequest(String aXML)
        {
            // Every field is assigned before LoadFromXML is called, as a struct constructor must
            // do before it uses this.
            FromModule = TMessageLocation.None;
            RetType = QAITReturnType.None;
            ReturnData = null;

            ModuleID = string.Empty;
            ProfileString = string.Empty;
            SetSchema = string.Empty;
            TabHandle = string.Empty;
            LoadFromXML(aXML);
        }

        /// <summary>
        /// Reads elements in document order and stops at the closing root element or at end of
        /// input. A later element with the same name overwrites an earlier one.
        /// </summary>
        public void LoadFromXML(String aXML)
        {
            using (StringReader stringReader = new StringReader(aXML))
            {
                using (XmlReader reader = XmlReader.Create(stringReader))
                {
                    String actionString = "";
                    // A do-while loop, so the reader's starting position is examined before the
                    // first Read. That position is not an element, so the first match comes on a
                    // later pass.
                    do
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // An action other than the four listed values leaves RetType
                            // unchanged, for example None on a fresh request.
                            if (reader.Name == C_ReturnDataRequest.RequestAction)
                            {
                                actionString = TXMLOperator.readNodeValue(reader);
                                if (actionString == C_ReturnDataRequest.AnalyzeObject)
                                {
                                    RetType = QAITReturnType.OnAnalyzeObject;
                                }
                                else if (actionString == C_ReturnDataRequest.OpenScript)
                                {
                                    RetType = QAITReturnType.OnOpenScript;
                                }
                                else if (actionString == C_ReturnDataRequest.RunScript)
                                {
                                    RetType = QAITReturnType.OnRunScript;
                                }
                                else if (actionString == C_ReturnDataRequest.ReturnSQL)
                                {
                                    RetType = QAITReturnType.OnReturnSQL;
                                }
                            }
                            else if (reader.Name == C_ReturnDataRequest.TabHandle)
                            {
                                TabHandle = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name == C_ReturnDataRequest.SQLText)
                            {
                                // Stored in an Object field, but the value read is the element's
                                // text.
                                ReturnData = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name == C_ReturnDataRequest.ProfileString)
                            {
                                ProfileString = TXMLOperator.readNodeValue(reader);
                            }
                        }
                    }
                    while (reader.Read() && ((reader.Depth != 0) || (reader.NodeType != XmlNodeType.EndElement)));
                }

            }

        }
    }
}
