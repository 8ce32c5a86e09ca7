/*
 * Turns a QPI request file into a request object and passes it on for processing. Init registers
 * ParseQPIXML as the command-line processor's XML decoder. ParseQPIXML reads the Command
 * attributes and then every later element into a QAITRequest and a connection profile. A finally
 * block logs the file and the parse result even when parsing throws. It then sends the request to
 * IntegrationService for the recognised features and returns the module key recorded through
 * TCmdLineProcessor. ConstructReturnSQLTextXML builds the reply document that carries SQL text
 * back.
 */
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;
using Torritix.Tuning.Common.Business.Integration;
using Torritix.Tuning.Common.Foundation;
using LogCategory = Torritix.Tuning.Common.Business.DebugLog.LogCategory;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Torritix.Tuning.SQLSvr.Business.Common.Integration
{
    /// <summary>
    /// Provide utilities methods for processing QPI messages.
    /// </summary>
    public static class TQPIProcessor
    {
        /// <summary>
        /// Element names (NN_) and attribute names (NA_) matched against the QPI XML; NN_AuthMode
        /// is matched both as an attribute of Connection and as a child element of it.
        /// </summary>
        private const string NN_Result = "Result";
        private const string NN_COMMAND = "Command";
        private const string NN_HANDLE = "Handle";
        private const string NN_SQLTEXT = "SQLText";
        private const string NN_SQLStatements = "Statements";
        private const string NN_CONNECTION = "Connection";
        private const string NN_AuthMode = "AuthMode";
        private const string NN_USERNAME = "UserName";
        private const string NN_Server = "Server";
        private const string NN_InitDataBase = "InitDataBase";
        private const string NN_PARSINGUSER = "ParsingUser";
        private const string NN_InitDatabase = "InitDatabase";
        private const string NN_LoginDatabase = "LoginDatabase";
        private const string NN_BINDS = "Binds";
        private const string NN_BIND = "Bind";
        private const string NN_BINDId = "BindId";
        private const string NN_BINDName = "BindName";
        private const string NN_BINDDataType = "BindDatatype";
        private const string NN_BINDValue = "BindValue";
        private const string NN_LICENSE = "License";
        private const string NA_LICENSEKEY = "LicenseKey";
        private const string NA_SITEMSG = "SiteMessage";
        private const string NA_KEYTYPE = "KeyType";
        private const string NN_RETURN_SQL = "ReturnSQL";
        private const string NA_CALLER = "Caller";
        private const string NA_COMMANDName = "Name";
        private const string NA_ACTION = "Action";
        /// <summary>
        /// Only this exact AuthMode value selects SQL Server authentication; any other non-empty
        /// value selects Windows authentication.
        /// </summary>
        private const string C_SQLMode = "SQLMode";

        /// <summary>
        /// Disptacch the request to corresponding services.
        /// </summary>
        /// <param name="aCommand">An enumeration specifying the type of request</param>
        /// <param name="aMessage">The message to be processed</param>
        /// <returns>The processed result</returns>
        private static string ProcessQAITRequest(object aCommand, object aMessage)
        {
            // Hands the feature and the request to the IntegrationService singleton and turns its
            // result into a string, so the caller can test for an empty result by comparing
            // strings.
            return string.Concat(IntegrationService.Instance.Integrate(aCommand, aMessage));
        }

        /// <summary>
        /// Called when application start.
        /// </summary>
        public static void Init()
        {
            // After this assignment, the command-line processor's XML decoding goes through
            // ParseQPIXML.
            TCmdLineProcessor.DecodeCmdLineXML = ParseQPIXML;
        }


        #region Parse XML file

        /// <summary>
        /// Parse the QPI message. If the request be sent via QPI, the message is saved in command line XML file.
        /// </summary>
        /// <param name="aXmlFile">The file name</param>
        /// <returns>The module ID key of the processed request.</returns>
        public static string ParseQPIXML(string aXmlFile)
        {
            // Defaults used when the file omits the matching attribute or element; a missing
            // Command element leaves the feature at None, so no processing runs and an empty key
            // is returned.
            QAITFeature lFeature = QAITFeature.None;
            QAITRequest lReq = new QAITRequest();
            lReq.Action = QAITAction.None;
            lReq.CallFrom = TBaseCommon.ProductModule.SQLPlusEx;
            lReq.WithReturnHandle = false;
            lReq.ReqDataType = QAITRequestDataType.None;
            lReq.RequestData = null;

            string lHandle = "";
            string lModuleID = "";
            string lKeyStrID = "";
            ConnectionProfile lProfile = new ConnectionProfile();

            try
            {
                // Paired with ExitMethod in the outer finally, so the exit is logged even when
                // parsing or processing throws.
                TBaseLogMessage.EnterMethod(LogCategory.QPI, "ParseQPIXML");
                try
                {
                    using (XmlReader lReader = XmlReader.Create(aXmlFile))
                    {
                        if (TBaseXMLOperator.gotoNode(lReader, NN_COMMAND))
                        {
                            // Name is required: Enum.Parse throws when the attribute is absent or
                            // names no QAITFeature, and the exception leaves the method after the
                            // finally block has logged.
                            lFeature = (QAITFeature)Enum.Parse(typeof(QAITFeature), lReader.GetAttribute(NA_COMMANDName));
                            string lAction = lReader.GetAttribute(NA_ACTION);
                            // A missing Action attribute is skipped without a message; an
                            // unparseable one is only logged and does not stop the parse.
                            if (!string.IsNullOrEmpty(lAction) && !Enum.TryParse(lAction, out lReq.Action))
                            {
                                TBaseLogMessage.SendLog(LogCategory.QPI, "Could not parse Action attribute [" + lAction + "]");
                            }

                            string lCaller = lReader.GetAttribute(NA_CALLER);
                            if (!string.IsNullOrEmpty(lCaller) && !Enum.TryParse<TBaseCommon.ProductModule>(lCaller, out lReq.CallFrom))
                            {
                                TBaseLogMessage.SendLog(LogCategory.QPI, "Could not parse Caller attribute [" + lCaller + "]");
                            }

                            // The loop continues from the Command element through the rest of the
                            // document, so the elements below are recognised wherever they appear
                            // after it and not only inside Command.
                            while (lReader.Read())
                            {
                                if (lReader.NodeType == XmlNodeType.Element)
                                {
                                    switch (lReader.Name)
                                    {
                                        case NN_HANDLE:
                                            {
                                                lHandle = TBaseXMLOperator.readNodeValue(lReader);
                                                // An empty handle or "-1" means no handle is
                                                // returned; for example "42" sets WithReturnHandle
                                                // to true, and a non-numeric value makes int.Parse
                                                // throw a FormatException.
                                                lReq.WithReturnHandle = !string.IsNullOrEmpty(lHandle) && int.Parse(lHandle) != -1;
                                                break;
                                            }
                                        case NN_CONNECTION:
                                            {
                                                // The AuthMode attribute is applied first; an
                                                // AuthMode child element read below overrides it.
                                                if (!string.IsNullOrEmpty(lReader.GetAttribute(NN_AuthMode)))
                                                {
                                                    lProfile.AuthMode = ((lReader.GetAttribute(NN_AuthMode) == C_SQLMode) ? SQLSvrAuthMode.SQLAuthentication : SQLSvrAuthMode.WindowsNT);
                                                }
                                                // The subtree reader is limited to the Connection
                                                // element; disposing it leaves the outer reader on
                                                // Connection's end tag, so the outer loop continues
                                                // with the next sibling.
                                                using (XmlReader lChildReader = lReader.ReadSubtree())
                                                {
                                                    lChildReader.MoveToContent();
                                                    while (lChildReader.Read())
                                                    {
                                                        lChildReader.MoveToElement();
                                                        if (lChildReader.Name.Equals(NN_USERNAME))
                                                        {
                                                            lProfile.LoginName = TBaseXMLOperator.readNodeValue(lChildReader);
                                                        }
                                                        else if (lChildReader.Name.Equals(NN_Server))
                                                        {
                                                            lProfile.ServerName = TBaseXMLOperator.readNodeValue(lChildReader);
                                                        }                                                
                                                        else if (lChildReader.Name.Equals(NN_InitDataBase))
                                                        {
                                                            lProfile.CurrentDatabase = TBaseXMLOperator.readNodeValue(lChildReader);
                                                        }
                                                        else if (lChildReader.Name.Equals(NN_PARSINGUSER))
                                                        {
                                                            lProfile.CurrentSchema = TBaseXMLOperator.readNodeValue(lChildReader);
                                                        }
                                                            else if (lChildReader.Name.Equals(NN_LoginDatabase))
                                                            {
                                                                lProfile.ConnectToDatabase = TBaseXMLOperator.readNodeValue(lChildReader);
                                                            }
                                                            else if (lChildReader.Name.Equals(NN_AuthMode))
                                                            {
                                                                lProfile.AuthMode = ((TBaseXMLOperator.readNodeValue(lChildReader) == C_SQLMode) ? SQLSvrAuthMode.SQLAuthentication : SQLSvrAuthMode.WindowsNT);
                                                            }
                                                            else if (lChildReader.Name.Equals(NN_InitDatabase))
                                                            {
                                                                lProfile.CurrentDatabase = TBaseXMLOperator.readNodeValue(lChildReader);
                                                            }
                                                    }
                                                }
                                            
                                                // ConnProfile is assigned only when a Connection
                                                // element is present; the finally block logs either
                                                // case.
                                                lReq.ConnProfile = lProfile;
                                                break;
                                            }
                                        case NN_SQLTEXT:
                                            {
                                                lReq.RequestData = TBaseXMLOperator.readNodeValue(lReader);
                                                break;
                                            }
                                        case NN_SQLStatements:
                                            {
                                                // Statements writes the same RequestData field as
                                                // SQLText, so the element that comes later replaces
                                                // the earlier one.
                                                lReq.RequestData = TBaseXMLOperator.readNodeTreeString(lReader);
                                                break;
                                            }
                                        case NN_BINDS:
                                            {
                                                lReq.BindVarsXML = TBaseXMLOperator.readNodeTreeString(lReader);
                                                break;
                                            }
                                        case NN_LICENSE:
                                            {
                                                string lLicenseKey = lReader.GetAttribute(NA_LICENSEKEY);
                                                string lSiteMessage = lReader.GetAttribute(NA_SITEMSG);
                                                string lKeyType = lReader.GetAttribute(NA_KEYTYPE);

                                                // Missing license attributes are passed to
                                                // SetLicense as empty strings instead of null.
                                                lLicenseKey = (lLicenseKey != null ? lLicenseKey : "");
                                                lSiteMessage = (lSiteMessage != null ? lSiteMessage : "");
                                                lKeyType = (lKeyType != null ? lKeyType : "");

                                                // The license is applied as soon as the element is
                                                // read, during parsing, before any feature is
                                                // processed.
                                                TConnectionManager.SetLicense(lLicenseKey, lSiteMessage, lKeyType);
                                                break;
                                            }
                                    }
                                }
                            }
                        
                        
                        }
                    }
                }
                finally
                {
                    // The file is read again for logging. Each LicenseKey attribute value, in
                    // either quote style, is masked by the regex, so LicenseKey = 'abc' is logged
                    // as LicenseKey="***".
                    TBaseLogMessage.SendLog(LogCategory.QPI, "Content in XML File:" + Regex.Replace(File.ReadAllText(aXmlFile), NA_LICENSEKEY + "\\s*=\\s*(\"[^\"]*\"|'[^']*')", NA_LICENSEKEY + "=\"***\""));

                    TBaseLogMessage.SendLog(LogCategory.QPI, "Parse result:");
                    TBaseLogMessage.SendLog(LogCategory.QPI, "QAITFeature: " + lFeature.ToString());
                    TBaseLogMessage.SendLog(LogCategory.QPI, "RebarHandle: " + lHandle);
                    if (lReq.ConnProfile != null)
                    {
                        TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.ProfileString: " + TConnectionManager.BuildConnectProfileString(lReq.ConnProfile));
                        TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.SetDatabase: " + lReq.ConnProfile.CurrentDatabase);
                        TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.SetSchema: " + lReq.ConnProfile.CurrentSchema);
                    }
                    else
                    {
                        TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.ConnProfile is empty.");
                    }
                    TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.RequestData: " + lReq.RequestData);
                    TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.CallFrom: " + lReq.CallFrom.ToString());
                    TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.WithReturnHandle: " + lReq.WithReturnHandle);

                    TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.BindVarsXML: " + lReq.BindVarsXML);
                    TBaseLogMessage.SendLog(LogCategory.QPI, "QAITRequest.Action: " + lReq.Action);
                }

                TBaseLogMessage.SendLog(LogCategory.QPI, "Calling ProcessQAITRequest");

                // Only the features listed below are processed; any other feature, None included,
                // returns an empty key.
                switch (lFeature)
                {
                    case QAITFeature.EPPlan:
                    case QAITFeature.SQLTuning:
                    case QAITFeature.LQSAddHint:
                        {
                            lReq.ReqDataType = QAITRequestDataType.SQLText;
                            // The cache entry found by the handle gives the lab module ID, which
                            // becomes the first key passed to UpdateModuleIDArray.
                            lReq.LabModuleID = TCmdLineProcessor.GetModuleID(TMessageLocation.SQLLabItemCache, lHandle);

                            lKeyStrID = lReq.LabModuleID;
                            lKeyStrID = TCmdLineProcessor.UpdateModuleIDArray(lFeature.ToString(), lReq.CallFrom, lKeyStrID);

                            // The processing result gets the prefix "oq_". A result of "17" gives
                            // "oq_17", which replaces the key and updates the entry stored under
                            // LabModuleID. An empty result leaves just "oq_", and the key from
                            // UpdateModuleIDArray is kept.
                            lModuleID = "oq_" + ProcessQAITRequest(lFeature, lReq);
                            if (lModuleID != "oq_")
                            {
                                lKeyStrID = lModuleID;
                                TCmdLineProcessor.UpdateModuleIDArrayByModuleID(lReq.LabModuleID, lKeyStrID);
                            }
                            TBaseLogMessage.SendLog(LogCategory.QPI, "Module ID returned: " + lKeyStrID);
                            break;
                        }
                    case QAITFeature.ImportSQL:
                        {
                            // ImportSQL marks the data as SQLsXML and ignores the processing
                            // result; its key comes only from UpdateModuleIDArray, called with an
                            // empty current key.
                            lReq.ReqDataType = QAITRequestDataType.SQLsXML;
                            ProcessQAITRequest(lFeature, lReq);
                            lKeyStrID = TCmdLineProcessor.UpdateModuleIDArray(lFeature.ToString(), lReq.CallFrom, lKeyStrID);
                            break;
                        }
                    case QAITFeature.SavePlan:
                    case QAITFeature.AnalyzeWorkLoad:
                    // These features keep ReqDataType at None, and their processing result is
                    // ignored.
                    case QAITFeature.ExplainPlanByESTAndTables:
                        {
                            ProcessQAITRequest(lFeature, lReq);
                            lKeyStrID = TCmdLineProcessor.UpdateModuleIDArray(lFeature.ToString(), lReq.CallFrom, lKeyStrID);
                            break;
                        }
                }
                return (lKeyStrID);
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.QPI,
                    "ParseQPIXMLPost76");
            }
        }
        #endregion
        #region Return XML String
        /// <summary>
        /// Builds &lt;Result&gt; holding one SQLText node with the given text; WriteEndDocument
        /// closes the open Result element, and the writer is closed before the builder is read so
        /// all output has reached it.
        /// </summary>
        public static string ConstructReturnSQLTextXML(string aSQLText)
        {
            StringBuilder lBuilder = new StringBuilder();
            using (XmlWriter lWriter = XmlWriter.Create(lBuilder, TBaseXMLOperator.InterWriteSettings))
            {
                lWriter.WriteStartDocument();
                lWriter.WriteStartElement(NN_Result);
                TBaseXMLOperator.WriteNode(lWriter, NN_SQLTEXT, aSQLText, true);
                lWriter.WriteEndDocument();
                lWriter.Close();
            }

            return lBuilder.ToString();
        }
        #endregion
    }
}
