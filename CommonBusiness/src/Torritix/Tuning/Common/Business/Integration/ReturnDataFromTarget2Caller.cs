/*
 * Parses a ReturnData XML reply into the QAITReturnDataRequest struct, with element names taken
 * from the C_ReturnDataRequest constants. The constructor sets every field to a default and then
 * calls LoadFromXML. LoadFromXML walks the reply node by node and fills RetType, TabHandle,
 * ReturnData and ProfileString from the matching child elements. Elements it does not recognise,
 * including Status, are passed over.
 */
namespace Torritix.Tuning.Common.Business.Integration 
{
    using System;

    using Torritix.Tuning.Common.Foundation;
    using Torritix.Tuning.Common.Foundation.Exception;
    using System.IO;
    using System.Xml;

    #region C_QSO_Common

    /// <summary>
    /// Each property returns a fixed string. Most are element names; AnalyzeObject, OpenScript,
    /// RunScript and ReturnSQL are instead the values of the RequestAction element that LoadFromXML
    /// compares against.
    /// </summary>
    public static class C_ReturnDataRequest 
    {
        public static string RequestAction 
        {
            get {return "RequestAction";}
        }

        public static string SQLText 
        {
            get {return "SQLText";}
        }

        public static string AnalyzeObject 
        {
            get{return "AnalyzeObject";}
        }

        public static string OpenScript 
        {
			get{return "OpenScript";}
        }

        public static string RunScript 
        {
            get{return "RunScript";}
        }

        public static string ReturnSQL 
        {
            get {return "ReturnSQL";}
        }

        public static string TabHandle 
        {
            // TabHandle maps to the element name ParentHandle, so LoadFromXML fills the TabHandle
            // field from a ParentHandle element.
            get {return "ParentHandle";}
        }

        public static string Status 
        {
            get {return "Status";}
        }

        public static string ProfileString 
        {
            get {return "ProfileString"; }
        }

        public static string ContextXML 
        {
            get {return "ContextXML"; }
        }
    }
    #endregion

    #region TQSO_ReturnDataRequest

    /*
    <ReturnData Source="QAIT, " ModuleID="QPR_10000-0" ParentHandle="95160" >
        <Status>1</Status>
        <RequestAction>AnalyzeObject/OpenScript/RunScript/ReturnSQL</RequestAction>
        <SQLText>...</SQLText>
        <ProfileString>..............</ProfileString>
    </ReturnData>
    */

    // v This is the return XML structure used below...
    // 
    // <ReturnData Source="QAIT">
    // 		<Status>1</Status>
    // 		<RequestAction>AnalyzeObject/OpenScript/RunScript/ReturnSQL</RequestAction>
    // 		<SQLText>...</SQLText>
    // 		<ProfileString>..............</ProfileString>
    // 	</ReturnData>

    public struct QAITReturnDataRequest
    {

        #region Fields

        /// <summary>
        /// LoadFromXML never sets this field, so it keeps TMessageLocation.None from the
        /// constructor.
        /// </summary>
        public TMessageLocation FromModule;
        // ModuleID has not been used yet. TMessageLocation FromModule is used instead.
        public String ModuleID;
        public String ProfileString;
        public String SetSchema;
        // RetType is the main return information.
        public QAITReturnType RetType;
        /// <summary>
        /// Holds the text of the SQLText element as a string; it stays null when the reply has no
        /// SQLText.
        /// </summary>
        public Object ReturnData;
        public String TabHandle;

        #endregion

        #region Maintenance

        public QAITReturnDataRequest(String aXML)
        {
            this.FromModule = TMessageLocation.None;
            this.RetType = QAITReturnType.None;
            this.ReturnData = null;

            // A struct constructor must assign every field before it can call an instance method
            // such as LoadFromXML, so the four string fields are set to empty here and the other
            // three above.
            this.ModuleID = this.ProfileString = this.SetSchema = this.TabHandle = "";

            LoadFromXML(aXML);
        }

        #endregion

        /// <summary>
        /// Reads the reply one node at a time and fills fields from RequestAction, ParentHandle,
        /// SQLText and ProfileString. Reading stops at the end tag of the root element or at the
        /// end of the input.
        /// </summary>
        public void LoadFromXML(String aXML)
        {
            Boolean EOF = false;
            using (StringReader s = new System.IO.StringReader(aXML))
            {
                using (XmlReader r = XmlReader.Create(s))
                {
                    String lREqualizeStr = "";
                    do
                    {
                        
                        // Before the first Read the reader sits on no node, so the first pass
                        // through the loop matches nothing and only advances the reader.
                        // Attributes of ReturnData, such as Source, are never examined; only
                        // element names are matched.
                        if(r.NodeType == XmlNodeType.Element)
                        {
                            if (r.Name == C_ReturnDataRequest.RequestAction)
                            {
                                lREqualizeStr = TBaseXMLOperator.readNodeValue(r);
                                // The comparison is exact and case-sensitive. A value that matches
                                // none of the four names leaves RetType as it was, which is None
                                // unless an earlier RequestAction element set it.
                                if(lREqualizeStr == C_ReturnDataRequest.AnalyzeObject)
                                {
                                    RetType = QAITReturnType.OnAnalyzeObject;
                                }
                                else if(lREqualizeStr == C_ReturnDataRequest.OpenScript)
                                {
                                    RetType = QAITReturnType.OnOpenScript;
                                }
                                else if(lREqualizeStr == C_ReturnDataRequest.RunScript)
                                {
                                    RetType = QAITReturnType.OnRunScript;
                                }
                                else if(lREqualizeStr == C_ReturnDataRequest.ReturnSQL)
                                {
                                    RetType = QAITReturnType.OnReturnSQL;
                                }
                            }
                            else if (r.Name == C_ReturnDataRequest.TabHandle)
                            {
                                TabHandle = TBaseXMLOperator.readNodeValue(r);
                            }
                            else if (r.Name == C_ReturnDataRequest.SQLText)
                            {
                                // If SQLText appears more than once, the last one read wins; the
                                // same holds for ParentHandle and ProfileString.
                                ReturnData = TBaseXMLOperator.readNodeValue(r);
                            }
                            else if (r.Name == C_ReturnDataRequest.ProfileString)
                            {
                                ProfileString = TBaseXMLOperator.readNodeValue(r);
                            }

                        }

                        // The end tag of the root element acts as the end marker, so every
                        // element inside ReturnData is read whatever its order.
                        if (r.Read())
                        {
                            // A Read that returns false means the input ran out, which also ends
                            // the loop even without a closing root tag.
                            if (r.Depth == 0 && r.NodeType == XmlNodeType.EndElement)
                                EOF = true;
                        }
                        else
                            EOF = true;
                    } while (!EOF);
                } // using (XmlReader r = XmlReader.Create(s))
            } // using (StringReader s = new StringReader(xml))
        }
    }
    #endregion


}
