/*
 * Turns an error reply from the engine, given as XML text, into an exception. GetError first runs
 * a cheap substring test for the opening Error tag, then walks every node with an XmlReader. The
 * Error element's type attribute supplies Type, and the Class, Method, Module and Message elements
 * supply the rest. It returns null when no Error element is found, so callers can test a reply
 * without catching anything.
 */
using System;
using System.Xml;
using System.IO;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// Represents an exception Engined might throw
    /// </summary>
    public class UIAEngineError : Exception
    {
        #region Consts

        protected const string C_Error = "Error";
        protected const string StartOfErrorNode = "<Error";
        protected const string C_Errtype = "type";
        protected const string C_ErrModule = "Module";
        protected const string C_ErrClass = "Class";
        protected const string C_ErrMethod = "Method";
        protected const string C_ErrMessage = "Message";

        #endregion

        #region Fields

        private string FType;
        private string FClass;
        private string FMethod;
        private string FModule;
        private string FMessage;

        #endregion

        #region Properties
        /// <summary>
        /// The type of the error
        /// </summary>
        public string Type
        {
            get { return FType; }
        }

        /// <summary>
        /// Overridden so Message returns the parsed text rather than the base exception's message.
        /// </summary>
        public override string Message
        {
            get { return FMessage; }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Parse error from string, if is not an error, return null
        /// </summary>
        public static UIAEngineError GetError(string aXML)
        {
            string vType = "";
            string vClass = "";
            string vMethod = "";
            string vModule = "";
            string vMessage = "";
            bool found = false;

            // Text without "<Error" skips parsing entirely; a null string throws here instead of
            // returning null.
            if (aXML.Contains(StartOfErrorNode))
            {
                using (StringReader stringReader = new StringReader(aXML))
                {
                    // XmlReader throws on malformed XML, and that exception propagates out of
                    // GetError.
                    using (XmlReader xmlReader = XmlReader.Create(stringReader))
                    {
                        xmlReader.MoveToContent();
                        do
                        {
                            if (xmlReader.NodeType == XmlNodeType.Element)
                            {
                                //get the errType first
                                if (xmlReader.Name == C_Error)
                                {
                                    found = true;
                                    // GetAttribute gives null when the attribute is missing, so
                                    // Type can be null even though the defaults are empty strings.
                                    vType = xmlReader.GetAttribute(C_Errtype);
                                }

                                // found is never reset, so after the Error element any later
                                // element named Class, Method, Module or Message, nested or not,
                                // overwrites the stored value.
                                if (found)
                                {
                                    if (xmlReader.Name == C_ErrClass)
                                        vClass = TXMLOperator.readNodeValue(xmlReader);
                                    else if (xmlReader.Name == C_ErrMethod)
                                        vMethod = TXMLOperator.readNodeValue(xmlReader);
                                    else if (xmlReader.Name == C_ErrModule)
                                        vModule = TXMLOperator.readNodeValue(xmlReader);
                                    else if (xmlReader.Name == C_ErrMessage)
                                        vMessage = TXMLOperator.readNodeValue(xmlReader);
                                }
                                
                            } //when current node is element
                        }
                        while (xmlReader.Read());
                        //reader stops reading when reaches EOF
                    }
                }
            }

            // Source joins class, module and method with dots. For example, Class A, Module B and
            // Method C give "A.B.C", and a missing Module leaves "A..C".
            if (found)
                return new UIAEngineError()
                {
                    FType = vType,
                    FClass = vClass,
                    FMethod = vMethod,
                    FModule = vModule,
                    FMessage = vMessage,
                    Source = vClass + '.' + vModule + '.' + vMethod
                };
            else
                return null;
        }

        #endregion
    }
}
