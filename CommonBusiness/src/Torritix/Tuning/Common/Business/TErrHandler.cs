using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;

using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// There are 2 static method for + XML write. 
    /// Strings for returning are from SendFeature and StrConstant.
    /// 
    /// Static method for - XML read. Strings for error amendment are from here.
    /// </summary>
    public static class TErrHandler
    {
        // 每次调用SetErrorMessage或SetExceptionMessage前都会先调用Clear()，所以这里的默认值实质上没有任何意义。
        private static TErrType FType = TErrType.EUnknown;
        /// <summary>
        /// The state is static and shared process-wide. Concurrent parses or setters overwrite each
        /// other, so callers must read the results before the next call.
        /// </summary>
        private static String FClass = null;
        private static String FMethod = null;
        private static String FModule = null;
        private static String FMessage = null;
        private static String FCallStack = null;
        private static String FErrorCode = null;
        private static List<TArgMsg> FParameters = new List<TArgMsg>(0);

        // Error xml 的格式常量: Node, Attribute
        private const String C_Error = "Error";
        private const String StartOfErrorNode = "<Error";

        private const String C_Type = "type";
        private const String C_Module = "Module";
        private const String C_Class = "Class";
        private const String C_Method = "Method";

        private const String C_Message = "Message";
        public const String C_ErrorCode = "ErrorCode";
        public const String C_ErrorParam = "Parameter";
        public const String C_ErrorParamCode = "parameterCode";

        private const String C_CallStack = "CallStack";

        /// <summary>
        /// Set each field to its original value. If there is no
        /// read function. 
        /// </summary>
        public static void Clear()
        {
            // 清除一次以前的记录
            FType = TErrType.EUnknown; 
            FClass = null;
            FMethod = null;
            FModule = null;
            FMessage = null;
            FErrorCode = null;
            FCallStack = null;
            FParameters.Clear();
        }
              
        /// <summary>
        /// Parse error XML text
        /// </summary>
        /// <param name="aXML"></param>
        public static void LoadXML(String aXML)
        {
            // This is a plain substring test, so input without "<Error" is left unparsed and
            // earlier state stays as it was. A null string throws here.
            if (aXML.Contains(StartOfErrorNode))
            {
                using (StringReader SR = new StringReader(aXML))
                using (XmlReader XReader = XmlReader.Create(SR))
                {
                    // MoveToContent positions the reader on the root element, so the do-while
                    // checks the root before the first Read advances.
                    XReader.MoveToContent();

                    do
                    {
                        if (XReader.NodeType == XmlNodeType.Element)
                        {
                            switch (XReader.Name)
                            {
                                case C_Error: // 如果需要，可以解析 Error 节点内的 Attribute
                                    String SErrType = XReader.GetAttribute(C_Type);
                                    try
                                    {
                                        // SErrType = null 则抛出 ArgumentNullException
                                        // SErrType 不是枚举中的一个则抛出 ArgumentException
                                        FType = (TErrType)Enum.Parse(typeof(TErrType), SErrType, true);
                                    }
                                    catch (Exception e)
                                    {
                                        FType = TErrType.EUnknown;
                                        TBaseLogMessage.SendError(LogCategory.ErrorHandler, 
                                            String.Format("Error type is unknown: {0}", e.Message));
                                    }

                                    // The error code comes from an attribute of Error, not from a
                                    // child element.
                                    FErrorCode = XReader.GetAttribute(C_ErrorCode);
                                    break;

                                case C_Class:
                                    // readNodeValue is assumed to advance the reader. The loop's
                                    // Read then moves on again and could skip a directly adjacent
                                    // sibling element.
                                    FClass = TBaseXMLOperator.readNodeValue(XReader);
                                    break;

                                case C_Method:
                                    FMethod = TBaseXMLOperator.readNodeValue(XReader);
                                    break;

                                case C_Module:
                                    FModule = TBaseXMLOperator.readNodeValue(XReader);
                                    break;

                                case C_Message:
                                    FMessage = TBaseXMLOperator.readNodeValue(XReader);
                                    break;

                                case C_CallStack:
                                    FCallStack = TBaseXMLOperator.readNodeValue(XReader);
                                    break;
                                // 错误码所包含参数
                                case C_ErrorParam:
                                    TArgMsg ArgMsgTemp = new TArgMsg();
                                    // 错误码非空
                                    String ErrorCodeMetric = XReader.GetAttribute(C_ErrorParamCode);
                                    String ErrorParamValueTemp = TBaseXMLOperator.readNodeValue(XReader);
                                    // When a code is present, the text is kept as ArgPara and only
                                    // if non-empty, so ArgMsgStr stays null. Without a code, the
                                    // text becomes ArgMsgStr, even when it is empty or null.
                                    if (ErrorCodeMetric != null && ErrorCodeMetric != string.Empty)
                                    {
                                        ArgMsgTemp.ArgMsgCode = ErrorCodeMetric;
                                        if (ErrorParamValueTemp != null && ErrorParamValueTemp != string.Empty)
                                        {
                                            ArgMsgTemp.ArgPara = ErrorParamValueTemp;
                                        }
                                    }
                                    else
                                    {
                                        ArgMsgTemp.ArgMsgStr = ErrorParamValueTemp;
                                    }
                                    // Parameters are appended in document order, and that order is
                                    // significant. LoadXML never clears the list, so callers must
                                    // call Clear first, as GetErrorType does.
                                    FParameters.Add(ArgMsgTemp);
                                    break;

                            }
                        }
                    }
                    while (XReader.Read());
                }
            }
        }

        /// <summary>
        /// Error types handled by TCOMEngine. 
        /// </summary>
        public static TErrType Type
        {
            get { return FType; }
        }

        /// <summary>
        /// Concrete file, which error is occurred in.
        /// </summary>
        public static String Class
        {
            get { return FClass; }
        }
    
        /// <summary>
        /// Concrete method, which error is occurred in.
        /// </summary>
        public static String Method
        {
            get { return FMethod; }
        }

        /// <summary>
        /// Concrete module., which error is occurred in.
        /// </summary>
        public static String Module
        {
            get { return FModule; }
        }
        
        /// <summary>
        /// Error description in detail.
        /// </summary>
        public static String Message
        {
            get { return FMessage; }
            // Only Message can be set from outside; the other fields change only through LoadXML
            // or the setters.
            set { FMessage = value; }
        }

        /// <summary>
        /// Error code
        /// </summary>
        public static String ErrorCode
        {
            get { return FErrorCode; }
        }

        /// <summary>
        /// 错误信息中包含的一些参数
        /// </summary>
        public static List<TArgMsg> Parameters
        {
            get { return FParameters;}
        }

        /// <summary>
        /// the stack that exception happened
        /// </summary>
        public static String CallStack
        {
            get { return FCallStack; }
        }
        /// <summary>
        /// Get error type from XML, normally its node is <Error>
        /// </summary>
        public static TErrType GetErrorType(String aXML)
        {
            // Clearing first keeps values and parameters from an earlier parse from leaking into
            // this result.
            Clear();
            LoadXML(aXML);
            return FType;
        }

        /// <summary>
        /// Heartbeat command is occurred in TCOMEngine, not TBaseCopyData.SendXmlterr
        /// is used to send string <Error></Error> including opened field.
        /// </summary>
        public static void SetErrorMessage(String aClass, String aMethod,
            String aModule, String aErrorCode, String aMessage)
        {
            // These setters do not call Clear, so Parameters from an earlier load remain unless
            // Clear is called.
            FType = TErrType.EError;
            FClass = aClass;
            FMethod = aMethod;
            FModule = aModule;
            FMessage = aMessage;
            // The setter leaves FCallStack untouched, so a stack from an earlier exception
            // survives.
            FErrorCode = aErrorCode;
        }

        /// <summary>
        /// In some exception place, we need save the exception information to here.
        /// </summary>
        /// <param name="aClass">the exception's class stored</param>
        /// <param name="aMethod">the exception's method stored</param>
        /// <param name="aModule">the exception's module stored</param>
        /// <param name="aMessage">the exception's message stored</param>
        /// <param name="aCallStack">the exception's callstack stored</param>
        public static void SetExceptionMessage(String aClass, String aMethod,
            String aModule, String aErrorCode, String aMessage, String aCallStack)
        {
            FType = TErrType.EException;
            FClass = aClass;
            FMethod = aMethod;
            FModule = aModule;
            FMessage = aMessage;
            FErrorCode = aErrorCode;
            FCallStack = aCallStack;
        }

        /// <summary>
        /// Check received text is error message.
        /// </summary>
        public static Exception IsErrorMessage(String aXML)
        {
            TCOMEngineError Error = new TCOMEngineError();
            // Parsing goes through TCOMEngineError and leaves this class's static fields
            // untouched.
            if (Error.loadXML(aXML))
            {
                return Error;
            }
            return null;
        }
    }
}
