/*
 * Parses error or exception reports sent as XML, or accepts them directly from callers, and turns
 * them into a log entry and, for errors, a message box. Parsed values live in static fields shared
 * by every caller, so each XML entry point first clears them and then loads the report, and the
 * read-only properties return whatever the last load or Set call left. Errors are logged and shown
 * to the user; exceptions are passed with their call stack to TLogMessage.HandleException.
 */
using ZenmeMex.Common.Business;
using System;
using System.Text;
using System.Xml;
using System.Reflection;
using System.Resources;
using System.IO;
using ZenmeMex.MessageBox;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common
{
    public static class TWinErrHandler
    {
        private const String      C_Error           = "Error";
        /// <summary>
        /// Checked with a plain substring test before any XML parsing; input lacking it leaves
        /// every field as Clear set it.
        /// </summary>
        private const String StartOfErrorNode       = "<Error";
        private const String         C_Type         = "type";
        private const String       C_Module         = "Module";
        private const String        C_Class         = "Class";
        private const String       C_Method         = "Method";
        private const String      C_Message         = "Message";
        private const String    C_CallStack         = "CallStack";

        #region For Load XML
            /// <summary>
            /// Filled by LoadXML or the Set methods and read by the handlers and properties; they
            /// keep their values between calls until Clear or a Set call overwrites them.
            /// </summary>
            private static TErrType FType;
            private static String FClass;
            private static String FMethod;
            private static String FModule;
            private static String FMessage;
            private static String FCallStack;

            /// <summary>
            /// Resets to the state that means no report: type EUnknown and every text field null.
            /// </summary>
            private static void Clear()
            {
                FType = TErrType.EUnknown;
                FClass = null;
                FMethod = null;
                FModule = null;
                FMessage = null;
                FCallStack = null;
            }

            /// <summary>
            /// Walks every node from the root onward and fills a field for each known element name;
            /// an element appearing twice keeps the later value, and unknown names are skipped.
            /// </summary>
            private static void LoadXML(String aXML)
            {
                if (aXML.Contains(StartOfErrorNode))
                {
                    using (StringReader sr = new StringReader(aXML))
                    {
                        using (XmlReader reader = XmlReader.Create(sr))
                        {
                            reader.MoveToContent();

                            // The do/while examines the root element reached by MoveToContent
                            // before the first Read moves past it, so the Error root itself is
                            // seen.
                            do
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    switch (reader.Name)
                                    {
                                        case C_Error:
                                            {
                                                // A missing type attribute gives null, which
                                                // Enum.Parse rejects, so it ends in the catch as
                                                // EUnknown just like an unrecognised name; matching
                                                // ignores case, so "eerror" also gives EError.
                                                String lType = reader.GetAttribute(C_Type);
                                                try
                                                {
                                                    FType = (TErrType)Enum.Parse(typeof(TErrType), lType, true);
                                                }
                                                catch (Exception exc)
                                                {
                                                    FType = TErrType.EUnknown;
                                                    TLogMessage.SendError(LogCategory.ErrorHandler, "Error type is unknown: " + exc.Message);
                                                }
                                            }
                                            break;
                                        case C_Class:
                                            FClass = TXMLOperator.readNodeValue(reader);
                                            break;
                                        case C_Method:
                                            FMethod = TXMLOperator.readNodeValue(reader);
                                            break;
                                        case C_Module:
                                            FModule = TXMLOperator.readNodeValue(reader);
                                            break;
                                        case C_Message:
                                            FMessage = TXMLOperator.readNodeValue(reader);
                                            break;
                                        case C_CallStack:
                                            FCallStack = TXMLOperator.readNodeValue(reader);
                                            break;
                                    }
                                }        
                            }
                            while (reader.Read());                        
                        }
                    }
                }
            }

            static public TErrType Type         { get { return FType; } }
            static public String     Class      { get { return FClass; } }
            static public String     Method     { get { return FMethod; } }
            static public String     Module     { get { return FModule; } }
            static public String     Message    { get { return FMessage; } }
            static public String     CallStack  { get { return FCallStack; } }
        #endregion

        /// <summary>
        /// Tries the exception path first and the error path only if that one declines, parsing the
        /// XML once for each; returns false when the type is neither, e.g. EUnknown for a non-error
        /// payload.
        /// </summary>
        static public Boolean HandleErrorAndExceptionXML(String aXML, TProcessUpdateActivePage _ProcessUpdateActivePage)
        {
            //support error information as well as exception infomration.
            if (HandleExceptionXML(aXML))
            {
                return true;
            }
            if (HandleErrorXML(aXML, _ProcessUpdateActivePage))
            {
                return true;
            }
            return false;
        }

        static public Boolean HandleErrorXML(String aXML, TProcessUpdateActivePage _ProcessUpdateActivePage)
        {
            Clear();
            LoadXML(aXML);
            if (FType == TErrType.EError)
            {
                // The delegate receives the raw XML before the error is logged and shown.
                _ProcessUpdateActivePage(aXML);
                HandleError();
                return true;
            }
            return false;
        }

        static public Boolean HandleExceptionXML(String aXML)
        {
            Clear();
            LoadXML(aXML);
            if (FType == TErrType.EException)
            {
                HandleException();
                return true;
            }
            return false;
        }

        static public TErrType GetErrorType(String aXML)
        {
            Clear();
            LoadXML(aXML);
            return FType;
        }

        /// <summary>
        /// Sets the error fields directly without Clear, so FCallStack keeps whatever an earlier
        /// report left; with aHandle false the error is only stored for the properties or a later
        /// HandleError call.
        /// </summary>
        static public void SetErrorMessage(String aClass, String aMethod, String aModule, String aMessage, Boolean aHandle)
        {
            FType = TErrType.EError;
            FClass = aClass;
            FMethod = aMethod;
            FModule = aModule;
            FMessage = aMessage;

            if (aHandle)
            {
                HandleError();
            }
        }

        /// <summary>
        /// Same as SetErrorMessage but marks the report as an exception and stores its call stack.
        /// </summary>
        static public void SetExceptionMessage(String aClass, String aMethod, String aModule, String aMessage, Boolean aHandle, String aCallStack)
        {
            FType = TErrType.EException;
            FClass = aClass;
            FMethod = aMethod;
            FModule = aModule;
            FMessage = aMessage;
            FCallStack = aCallStack;

            if (aHandle)
            {
                HandleException();
            }
        }

        /// <summary>
        /// Public, so it can be called after SetErrorMessage with aHandle false; it does nothing
        /// unless the current type is EError.
        /// </summary>
        static public void HandleError()
        {
            if (FType != TErrType.EError)
            {
                return;
            }

            StringBuilder lErr = new StringBuilder();

            lErr.AppendLine("Error happens at");

            // Only an empty string hides a line; a null field left by Clear still prints its label
            // followed by nothing.
            if (FClass != "")
            {
                lErr.AppendLine("Class  : " + FClass);
            }

            if (FMethod != "")
            {
                lErr.AppendLine("Method : " + FMethod);
            }

            if (FModule != "")
            {
                lErr.AppendLine("Module : " + FModule);
            }

            if (FMessage != "")
            {
                lErr.AppendLine("Message: " + FMessage);
            }
            TLogMessage.SendError(LogCategory.ErrorHandler, lErr.ToString());
            // Only the bare message reaches the user; the class, method and module go to the log
            // alone.
            ShowMessage.Error(FMessage, System.Windows.Forms.MessageBoxButtons.OK);
        }

        /// <summary>
        /// Unlike HandleError it prints every label regardless of empty values and shows no message
        /// box here; the text and call stack go to TLogMessage.HandleException.
        /// </summary>
        static private void HandleException()
        {
            if (FType != TErrType.EException)
            {
                return;
            }

            StringBuilder lExc = new StringBuilder();

            lExc.AppendLine("Exception happens at");
            lExc.AppendLine("Class  : " + FClass);
            lExc.AppendLine("Method : " + FMethod);
            lExc.AppendLine("Module : " + FModule);
            lExc.AppendLine("Message: " + FMessage);
            TLogMessage.HandleException(lExc.ToString(), FCallStack);     
        }

        /// <summary>
        /// Parses the XML for its fields, then fills the ErrMsg_Engine resource format with class,
        /// module, method and message as arguments 0 to 3. Returns an empty string when the
        /// resource has no such entry.
        /// </summary>
        static public String GetErrorToString(String aXML)
        {
            TErrType lErrType = GetErrorType(aXML);
            ResourceManager lResMgr = new ResourceManager("ZenmeMex.Common.rcCommon", Assembly.GetExecutingAssembly());

            String lFormat = lResMgr.GetString("ErrMsg_Engine");
            if (lFormat != null)
            {
                return String.Format(lFormat, FClass, FModule, FMethod, FMessage);
            }
            return String.Empty;
        }
    }
}
