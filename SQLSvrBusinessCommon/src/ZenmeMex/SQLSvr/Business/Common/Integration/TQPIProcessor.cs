/*
 * Reads a command XML file into a QAITRequest and a ConnectionProfile, logs what was parsed, and
 * passes the request to IntegrationService according to the feature named in the Command element.
 * The result is a module ID string. While parsing, a License element is handed straight to
 * TConnectionManager. Init installs ParseQPIXML as the command-line decoder, so it must run before
 * TCmdLineProcessor uses that hook. ConstructReturnSQLTextXML builds the Result/SQLText reply and
 * shares only the element-name constants with the parser.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;


namespace ZenmeMex.SQLSvr.Business.Common.Integration
{
    /// <summary>
    /// Keeps no fields, only the constants for the element and attribute names it reads and writes,
    /// so every call works on its own locals.
    /// </summary>
    public static class TQPIProcessor
    {
        #region Private Const Variables 

        /////////////////////////////////////////XML Node Name/////////////////////////////////////////////

        ////////////// Parent //////////////////////
        private const string NN_Result = "Result";

        ////////////// Command /////////////////////
        private const string NN_COMMAND = "Command";
        /// <summary>
        /// The Handle text is used twice: it decides WithReturnHandle, and for the tuning features
        /// it goes to GetModuleID as the rebar handle.
        /// </summary>
        private const string NN_HANDLE = "Handle";
        /// <summary>
        /// This name is read as plain text into RequestData, and ConstructReturnSQLTextXML also
        /// uses it to wrap the reply.
        /// </summary>
        private const string NN_SQLTEXT = "SQLText";
        /// <summary>
        /// This element is read as a whole subtree string, markup included; SQLText and Statements
        /// both write RequestData, so whichever comes later in the file wins.
        /// </summary>
        private const string NN_SQLStatements = "Statements";

        ////////////// DB Connection Info //////////////
        private const string NN_CONNECTION = "Connection";
        /// <summary>
        /// AuthMode can be an attribute of Connection or a child element. The child is read after
        /// the attribute, so it overrides it.
        /// </summary>
        private const string NN_AuthMode = "AuthMode";
        private const string NN_USERNAME = "UserName";
        private const string NN_Server = "Server";
        private const string NN_InitDataBase = "InitDataBase";
        /// <summary>
        /// ParsingUser sets the profile's CurrentSchema, not a login name.
        /// </summary>
        private const string NN_PARSINGUSER = "ParsingUser";
        /// <summary>
        /// InitDatabase differs from InitDataBase only in case; both spellings set CurrentDatabase.
        /// </summary>
        private const string NN_InitDatabase = "InitDatabase";
        /// <summary>
        /// LoginDatabase fills ConnectToDatabase, which is separate from the CurrentDatabase set by
        /// InitDataBase or InitDatabase.
        /// </summary>
        private const string NN_LoginDatabase = "LoginDatabase";

        ////////////// Binding Variables ///////////////
        private const string NN_BINDS = "Binds";
        private const string NN_BIND = "Bind";
        private const string NN_BINDId = "BindId";
        private const string NN_BINDName = "BindName";
        private const string NN_BINDDataType = "BindDatatype";
        private const string NN_BINDValue = "BindValue";

        ////////////// New License //////////////////
        private const string NN_LICENSE = "License";
        /// <summary>
        /// These three License attributes are passed to TConnectionManager.SetLicense during
        /// parsing, before any feature is dispatched.
        /// </summary>
        private const string NA_LICENSEKEY = "LicenseKey";
        private const string NA_SITEMSG = "SiteMessage";
        private const string NA_KEYTYPE = "KeyType";

        ////////////// New Return Info////////////////
        private const string NN_RETURN_SQL = "ReturnSQL";

        ////////////// Caller Info //////////////
        private const string NA_CALLER = "Caller";

        /// <summary>
        /// The Name attribute is matched against QAITFeature with the two-argument Enum.Parse,
        /// which is case-sensitive.
        /// </summary>
        private const string NA_COMMANDName = "Name";
        private const string NA_ACTION = "Action";

        ///////////////////////////////////////////////////////////////////////////////////////////////

        //SQL authentication mode
        private const string C_SQLMode = "SQLMode";
        #endregion

        #region 核心方法
        /// <summary>
        /// Boxes the feature and the request as objects for the IntegrationService singleton and
        /// returns its reply as a string.
        /// </summary>
        private static string ProcessQAITRequest(object aCommand, object aMessage)
        {
            // Appending "" turns a null result into an empty string.
            return IntegrationService.Instance.Integrate(aCommand, aMessage) + "";
        }
        #endregion

        #region 公共方法
        public static void Init()
        {
            // Registers this parser as the command-line XML decoder; call it before the command
            // line is processed.
            TCmdLineProcessor.DecodeCmdLineXML = ParseQPIXML;
        }
        /// <summary>
        /// Parse command line and get action name and contect
        /// </summary>
        /// <param name="aXmlFile"></param>
        /// <returns></returns>
        public static string ParseQPIXML(string aXmlFile)
        {
            // If no Command element is found, this stays None, no feature runs, and the method
            // returns an empty string.
            QAITFeature lCommand = QAITFeature.None; //action
            QAITRequest lMessage = new QAITRequest();
            lMessage.Action = QAITAction.None;
            lMessage.CallFrom = TBaseCommon.ProductModule.None;
            lMessage.WithReturnHandle = false;
            lMessage.ReqDataType = QAITRequestDataType.None;
            // RequestData stays null unless a SQLText or Statements element follows.
            lMessage.RequestData = null;
            // The profile is created up front, but it is attached to the request only when a
            // Connection element appears. Without one, ConnProfile may stay null, and the log
            // reports it as empty.
            ConnectionProfile lConnProfile = new ConnectionProfile();

            // With no Handle element, this empty string still reaches GetModuleID for the tuning
            // features.
            string lRebarHandle = string.Empty;
            // This is the return value. The tuning branch changes it, the other branches take it
            // from UpdateModuleIDArray, and unhandled features leave it empty.
            string lModuleIDString = string.Empty;
            string lResult = string.Empty;

            // The outer try makes sure ExitMethod is logged even when parsing or dispatch throws.
            try {
                TBaseLogMessage.EnterMethod(LogCategory.QAIT, "ParseQPIXML");
                try {
                    // The argument is opened by XmlReader.Create as a path or URI, and the same
                    // path is read again with File.ReadAllText for the log.
                    using (XmlReader lTmpReader = XmlReader.Create(aXmlFile))
                    {
                        if (TBaseXMLOperator.gotoNode(lTmpReader, NN_COMMAND))
                        {
                            // The Command element is required and its Name must match a
                            // QAITFeature name, or Enum.Parse throws; a bad Action or Caller is
                            // only logged.
                            lCommand = (QAITFeature)Enum.Parse(typeof(QAITFeature), lTmpReader.GetAttribute(NA_COMMANDName));
                            //读取Action
                            string lAction = lTmpReader.GetAttribute(NA_ACTION);
                            if (!string.IsNullOrEmpty(lAction))
                            {
                                // On failure, Enum.TryParse writes the enum's default value (0)
                                // into Action. It also accepts numeric strings, so "7" parses even
                                // if no member has that value.
                                if (!Enum.TryParse<QAITAction>(lAction, out lMessage.Action))
                                {
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, "Could not parse Action attribute [" + lAction + "]");
                                }
                            }

                            //读取Caller
                            string lCaller = lTmpReader.GetAttribute(NA_CALLER);
                            if (!string.IsNullOrEmpty(lCaller))
                            {
                                // Like Action, a failed parse writes the enum's default value into
                                // CallFrom, so the earlier None assignment does not necessarily
                                // remain.
                                if (Enum.TryParse<TBaseCommon.ProductModule>(lCaller, out lMessage.CallFrom))
                                {
                                    //什么也不做。前面已经处理完了
                                }
                                else
                                {
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, "Could not parse Caller attribute [" + lCaller + "]");
                                }
                            }

                            // After the Command start tag, the reader walks the rest of the
                            // document. Elements are matched by name wherever they occur, not only
                            // as direct children of Command.
                            while (lTmpReader.Read())
                            {
                                if (lTmpReader.NodeType == XmlNodeType.Element)
                                {
                                    switch (lTmpReader.Name)
                                    {
                                        case NN_HANDLE:     //是来自优化器，是否有句柄
                                            // Example: a Handle of "12" sets WithReturnHandle to
                                            // true, while "-1" or an empty value sets it to false.
                                            lRebarHandle = TBaseXMLOperator.readNodeValue(lTmpReader);
                                            // The handle counts only when it is present and not
                                            // -1; a non-numeric value makes int.Parse throw.
                                            lMessage.WithReturnHandle = ((lRebarHandle != null) &&
                                                !lRebarHandle.Equals(string.Empty)) &&
                                                (int.Parse(lRebarHandle) != -1);
                                            break;

                                        case NN_CONNECTION:
                                            // Any AuthMode value other than exactly SQLMode, for
                                            // example "sqlmode" in a different case, selects
                                            // Integrated.
                                            if (!string.IsNullOrEmpty(lTmpReader.GetAttribute(NN_AuthMode)))
                                                lConnProfile.AuthMode = (lTmpReader.GetAttribute(NN_AuthMode) != C_SQLMode) ? SQLSvrAuthMode.Integrated : SQLSvrAuthMode.SQLAuth;

                                            // ReadSubtree limits the inner loop to the Connection
                                            // element, so the outer reader carries on after it.
                                            using (XmlReader lReader = lTmpReader.ReadSubtree())
                                            {
                                                // MoveToContent puts the subtree reader on the
                                                // Connection element itself, so the first Read moves
                                                // into its children.
                                                lReader.MoveToContent();
                                                while (lReader.Read())
                                                {
                                                    // Name checks also see end elements and whitespace;
                                                    // those match no branch and are skipped.
                                                    lReader.MoveToElement();
                                                    //The following nodes are default values set when setting DB connect method
                                                    if (lReader.Name.Equals(NN_USERNAME))
                                                    {
                                                        lConnProfile.LoginName = TBaseXMLOperator.readNodeValue(lReader);
                                                    }
                                                    else if (lReader.Name.Equals(NN_Server))
                                                    {
                                                        lConnProfile.ServerName = TBaseXMLOperator.readNodeValue(lReader);
                                                    }
                                                    else if (lReader.Name.Equals(NN_InitDataBase))
                                                    {
                                                        // Both InitDataBase and InitDatabase write
                                                        // CurrentDatabase, so the one appearing later inside
                                                        // Connection wins.
                                                        lConnProfile.CurrentDatabase = TBaseXMLOperator.readNodeValue(lReader);
                                                    }
                                                    else if (lReader.Name.Equals(NN_PARSINGUSER))
                                                    {
                                                        lConnProfile.CurrentSchema = TBaseXMLOperator.readNodeValue(lReader);
                                                    }
                                                    else if (lReader.Name.Equals(NN_LoginDatabase))
                                                    {
                                                        // ConnectToDatabase comes only from LoginDatabase
                                                        // and stays unset when that child is absent.
                                                        lConnProfile.ConnectToDatabase = TBaseXMLOperator.readNodeValue(lReader);
                                                    }

                                                    else if (lReader.Name.Equals(NN_AuthMode))
                                                    {
                                                        lConnProfile.AuthMode = (TBaseXMLOperator.readNodeValue(lReader) != C_SQLMode) ?
                                                               SQLSvrAuthMode.Integrated : SQLSvrAuthMode.SQLAuth;
                                                    }
                                                    else if (lReader.Name.Equals(NN_InitDatabase))
                                                    {
                                                        lConnProfile.CurrentDatabase = TBaseXMLOperator.readNodeValue(lReader);
                                                    }
                                                }
                                            }
                                            // All Connection elements share one lConnProfile
                                            // object, so a later Connection overwrites only the
                                            // fields it names and keeps the others.
                                            lMessage.ConnProfile = lConnProfile;
                                            break;
                                        case NN_SQLTEXT:
                                            lMessage.RequestData = TBaseXMLOperator.readNodeValue(lTmpReader);
                                            break;
                                        case NN_SQLStatements:
                                            // readNodeTreeString keeps the markup, which is what
                                            // the DiagnoseSessions branch later marks as SQLsXML.
                                            lMessage.RequestData = TBaseXMLOperator.readNodeTreeString(lTmpReader);
                                            break;
                                        case NN_BINDS:
                                            // BindVarsXML is set only here; without a Binds
                                            // element it keeps whatever default QAITRequest gives
                                            // it.
                                            lMessage.BindVarsXML = TBaseXMLOperator.readNodeTreeString(lTmpReader);
                                            break;

                                        case NN_LICENSE:
                                            string lLicKey = lTmpReader.GetAttribute(NA_LICENSEKEY);
                                            string lMessageText = lTmpReader.GetAttribute(NA_SITEMSG);
                                            string lKeyType = lTmpReader.GetAttribute(NA_KEYTYPE);
                                            // Missing licence attributes are passed as empty
                                            // strings, never null.
                                            lLicKey = lLicKey == null ? "" : lLicKey;
                                            lMessageText = lMessageText == null ? "" : lMessageText;
                                            lKeyType = lKeyType == null ? "" : lKeyType;
                                            // Each License element calls SetLicense immediately,
                                            // so several License elements apply in order and the
                                            // last one stays in effect.
                                            TConnectionManager.SetLicense(lLicKey, lMessageText, lKeyType);
                                            break;
                                    }//End Switch
                                }
                            }//End While
                        }
                    }//End Using
                }//End Try
                finally {
                    // The log runs in finally even when parsing fails; the licence key value is
                    // masked as *** before the file text is logged.
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "Content in XML File:" +
                        Regex.Replace(File.ReadAllText(aXmlFile), NA_LICENSEKEY + "\\s*=\\s*(\"[^\"]*\"|'[^']*')", NA_LICENSEKEY + "=\"***\""));
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "Parse result:");
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITFeature: " + lCommand);
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "RebarHandle: " + lRebarHandle);
                    if (lMessage.ConnProfile != null) {
                        // The profile string is built from the request's profile, so it reflects
                        // every Connection field read, including the auth mode.
                        TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.ProfileString: " + TConnectionManager.BuildConnectProfileString(lMessage.ConnProfile));
                        TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.SetDatabase: " + lMessage.ConnProfile.CurrentDatabase);
                        TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.SetSchema: " + lMessage.ConnProfile.CurrentSchema);
                    }
                    else
                    {
                        TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.ConnProfile is empty.");
                    }
                    // RequestData may be null here and is then logged as an empty value by the
                    // string concatenation.
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.RequestData: " + lMessage.RequestData);
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.CallFrom: " + lMessage.CallFrom);
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.WithReturnHandle: " + lMessage.WithReturnHandle);
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.BindVarsXML: " + lMessage.BindVarsXML);
                    TBaseLogMessage.SendLog(LogCategory.QAIT, "QAITRequest.Action: " + lMessage.Action);
                }        

                // The code reaches this point only if parsing did not throw. A parse exception
                // passes through the logging finally and the outer finally to the caller.
                TBaseLogMessage.SendLog(LogCategory.QAIT, "Calling ProcessQAITRequest");
                // Only these features run; any other value, including None, returns an empty
                // string.
                switch (lCommand)
                {
                    // These three features send the SQL as text and obtain a tuning-lab module ID
                    // before calling the integration service.
                    case QAITFeature.DBlizConvert:
                    case QAITFeature.CheckExecutePlan:
                    case QAITFeature.ExecutePlanExplorer:
                        lMessage.ReqDataType = QAITRequestDataType.SQLText;

                        // The module ID is derived from the rebar handle, which may be an empty
                        // string when no Handle element was given.
                        lMessage.LabModuleID = TCmdLineProcessor.GetModuleID(TMessageLocation.SQLsvr_TuningLab, lRebarHandle);
                        lModuleIDString = lMessage.LabModuleID;
                        // Concatenating lCommand with "" turns the enum into its member name, e.g.
                        // "CheckExecutePlan", which is used as the key.
                        lModuleIDString = TCmdLineProcessor.UpdateModuleIDArray(lCommand + "", lMessage.CallFrom, lModuleIDString);
                        // Process the remote tuning request
                        lResult = "oq_" + ProcessQAITRequest(lCommand, lMessage);
                        // The result is prefixed with "oq_", so an empty reply equals "oq_" and
                        // keeps the module ID taken from the handle.
                        if (lResult != "oq_")
                        {
                            // A non-empty reply keeps its "oq_" prefix; for example, a reply "42"
                            // makes the module ID "oq_42", which is then stored against the lab
                            // module ID.
                            lModuleIDString = lResult;
                            TCmdLineProcessor.UpdateModuleIDArrayByModuleID(lMessage.LabModuleID, lModuleIDString);
                        }
                        TBaseLogMessage.SendLog(LogCategory.QAIT, "Module ID returned: " + lModuleIDString);
                        break;
                    case QAITFeature.OLMTOPArrow:
                    case QAITFeature.OLMTOP:
                    case QAITFeature.Knowledgebase:
                        // The service reply is discarded here, and lModuleIDString is still empty
                        // when it is passed to UpdateModuleIDArray.
                        ProcessQAITRequest(lCommand, lMessage);
                        lModuleIDString = TCmdLineProcessor.UpdateModuleIDArray(lCommand + "", lMessage.CallFrom, lModuleIDString);
                        break;
                    case QAITFeature.DiagnoseSessions:
                        // ReqDataType is set to SQLsXML because this feature expects the
                        // Statements subtree rather than plain SQL text.
                        lMessage.ReqDataType = QAITRequestDataType.SQLsXML;
                        ProcessQAITRequest(lCommand, lMessage);
                        lModuleIDString = TCmdLineProcessor.UpdateModuleIDArray(lCommand + "", lMessage.CallFrom, lModuleIDString);
                        break;
                }
            }
            finally {
                // The exit log name differs from the one given to EnterMethod.
                TBaseLogMessage.ExitMethod(LogCategory.QAIT, "ParseQPIXMLPost76");
            }

            // Returns an empty string for None or any feature the switch does not handle.
            return lModuleIDString;
        }

        /// <summary>
        /// Return a xml satisfy QPI
        /// </summary>
        /// <param name="aSQLText"></param>
        /// <returns></returns>
        public static string ConstructReturnSQLTextXML(string aSQLText)
        {
            // The writer fills this builder, so the builder holds the finished XML once the writer
            // is closed.
            StringBuilder lStringBuilder = new StringBuilder();

            // Writes <Result><SQLText>...</SQLText></Result>, built from the SQL text through
            // TBaseXMLOperator.WriteNode; WriteEndDocument closes any open elements.
            using (XmlWriter Output = XmlWriter.Create(lStringBuilder, TBaseXMLOperator.InterWriteSettings))
            {
                // Whether an XML declaration or indentation appears depends on
                // TBaseXMLOperator.InterWriteSettings.
                Output.WriteStartDocument();
                Output.WriteStartElement(NN_Result);
                // For SQL text such as "select 1", the body becomes Result containing a SQLText
                // element with that text.
                TBaseXMLOperator.WriteNode(Output, NN_SQLTEXT, aSQLText, true);
                Output.WriteEndDocument();
                // The writer must be closed or flushed before the builder is read; Close does that
                // here, ahead of ToString.
                Output.Close();
            }
            return lStringBuilder.ToString();
        }
        #endregion
    }
}
