/*
 * Keeps the details of one error in static fields shared by the whole process. These are filled
 * either by parsing an error XML in LoadXML or directly by SetErrorMessage and
 * SetExceptionMessage, and read back through the static properties. GetErrorType clears the state
 * before loading, while LoadXML alone adds to whatever is already there. There is no locking, so
 * every thread sees and changes the same fields. IsErrorMessage is separate: it hands the XML to
 * TCOMEngineError and leaves the static fields alone.
 */
using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;
using System;
using System.Collections.Generic;

using System.Xml;
using System.IO;

namespace ZenmeMex.Common.Business {
   /// <summary>
   /// A coded parameter sets ArgMsgCode and possibly ArgPara; an uncoded one sets only ArgMsgStr.
   /// </summary>
   public class TArgMsg {
      public String ArgMsgCode;
      public String ArgMsgStr;
      public String ArgPara;
   }


   public static class TErrHandler {
      private static TErrType FType = TErrType.EUnknown;
      private static String FClass = null;
      private static String FMethod = null;
      private static String FModule = null;
      private static String FMessage = null;
      private static String FCallStack = null;
      private static String FErrorCode = null;
      /// <summary>
      /// The same list instance lives for the whole process; Clear empties it in place, so a list
      /// obtained from Parameters is emptied too.
      /// </summary>
      private static List<TArgMsg> FParameters = new List< TArgMsg>(0);

      private const String C_Error = "Error";
      public const String StartOfErrorNode = "<Error";
      private const String C_Type = "type";
      private const string C_Module = "Module";
      private const String C_Class = "Class";
      private const String C_Method = "Method";
      private const String C_Message = "Message";
      public const String C_ErrorCode = "ErrorCode";
      public const String C_ErrorParam = "Parameter";
      public const String C_ErrorParamCode = "parameterCode";
      private const String C_CallStack = "CallStack";

      public static void Clear() {
         FType = TErrType.EUnknown;
         FClass = null;
         FMethod = null;
         FModule = null;
         FMessage = null;
         FErrorCode = null;
         FCallStack = null;
         FParameters.Clear();
      }

      public static void LoadXML(String aXML) {
         // Input that does not contain "<Error" leaves the state unchanged; a null string throws
         // from Contains.
         if (aXML.Contains(StartOfErrorNode)) {
            using (StringReader lSr = new StringReader(aXML)) {
               using (XmlReader xr = XmlReader.Create(lSr)) {
                  xr.MoveToContent();
                  // Every node of the document is visited; elements with other names fall to the
                  // default case and are skipped.
                  do {
                     if (xr.NodeType == XmlNodeType.Element) {
                        switch (xr.Name) {
                           case C_Error: {
                                 String lErrType = xr.GetAttribute(C_Type);
                                 try {
                                    // Parsing ignores case, so type="eerror" matches EError; a
                                    // missing attribute gives null, which Enum.Parse rejects,
                                    // landing in the catch.
                                    FType = (TErrType)Enum.Parse(typeof(TErrType), lErrType, true);
                                 }
                                 catch (Exception e) {
                                    FType = TErrType.EUnknown;
                                    TBaseLogMessage.SendError(LogCategory.ErrorHandler, String.Format("Error type is unknown: {0}", e.Message));
                                 }
                                 FErrorCode = xr.GetAttribute(C_ErrorCode);
                              }
                              break;
                           case C_Class: {
                                 FClass = TBaseXMLOperator.readNodeValue(xr);
                              }
                              break;
                           case C_Method: {
                                 FMethod = TBaseXMLOperator.readNodeValue(xr);
                              }
                              break;
                           case C_Module: {
                                 FModule = TBaseXMLOperator.readNodeValue(xr);
                              }
                              break;
                           case C_Message: {
                                 FMessage = TBaseXMLOperator.readNodeValue(xr);
                              }
                              break;
                           case C_CallStack: {
                                 FCallStack = TBaseXMLOperator.readNodeValue(xr);
                              }
                              break;
                           case C_ErrorParam: {
                                 TArgMsg lArgMsg = new TArgMsg();

                                 // GetAttribute sees only the node the reader is on, so the code
                                 // is read before the reader is handed to readNodeValue.
                                 String lErrParamCode = xr.GetAttribute(C_ErrorParamCode);
                                 String lErrParamStr = TBaseXMLOperator.readNodeValue(xr);

                                 // For example, <Parameter parameterCode="P1">abc</Parameter>
                                 // gives ArgMsgCode "P1" and ArgPara "abc", while
                                 // <Parameter>abc</Parameter> gives ArgMsgStr "abc".
                                 if (!String.IsNullOrEmpty(lErrParamCode)) {
                                    lArgMsg.ArgMsgCode = lErrParamCode;
                                    if (!String.IsNullOrEmpty(lErrParamStr)) {
                                       lArgMsg.ArgPara = lErrParamStr;
                                    }
                                 }
                                 else {
                                    lArgMsg.ArgMsgStr = lErrParamStr;
                                 }
                                 FParameters.Add(lArgMsg);
                              }
                              break;
                           default: {
                              }
                              break;
                        }
                     }
                  }
                  while (xr.Read());
               }
            }
         }
      }

      public static TErrType Type {
         get { return FType; }
      }

      public static String Class {
         get { return FClass; }
      }

      public static String Method {
         get { return FMethod; }
      }

      public static String Module {
         get { return FModule; }
      }

      public static String Message {
         get { return FMessage; }
         set { FMessage = value; }
      }

      public static String ErrorCode {
         get { return FErrorCode; }
      }

      public static List<TArgMsg> Parameters {
         get { return FParameters; }
      }

      public static String CallStack {
         get { return FCallStack; }
      }

      public static TErrType GetErrorType(String aXML) {
         // Clearing first keeps fields and parameters from an earlier error out of the result.
         Clear();
         LoadXML(aXML);
         return FType;
      }

      /// <summary>
      /// CallStack and Parameters are left as they were, so call Clear first when earlier values
      /// must not remain.
      /// </summary>
      public static void SetErrorMessage(String aClass, String aMethod, String aModule, String aErrorCode,String aMessage) {
         FType = TErrType.EError;
         FClass = aClass;
         FMethod = aMethod;
         FModule = aModule;
         FMessage = aMessage;
         FErrorCode = aErrorCode;
      }

      public static void SetExceptionMessage(String aClass, String aMethod, String aModule, String aErrorCode, String aMessage, String aCallStack) {
         FType = TErrType.EException;
         FClass = aClass;
         FMethod = aMethod;
         FModule = aModule;
         FMessage = aMessage;
         FErrorCode = aErrorCode;
         FCallStack = aCallStack;
      }

      /// <summary>
      /// Returns null when TCOMEngineError.loadXML reports false; the static error state is not
      /// touched.
      /// </summary>
      public static TCOMEngineError IsErrorMessage(String aXML) {

         TCOMEngineError lError = new TCOMEngineError();

         if (lError.loadXML(aXML)) {
            return lError;
         }

         return null;
      }
   }
}
