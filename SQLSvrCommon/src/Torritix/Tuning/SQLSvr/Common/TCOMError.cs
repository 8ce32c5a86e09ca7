using System;
using System.Linq;

namespace ZenmeMex.SQLSvr.Common {
    /// <summary>
    /// This exception will be thrown when something wrong during COM Call happens.
    /// </summary>
    public class TCOMError : Exception
    {
        /// <summary>
        /// Constructors.
        /// </summary>
        public TCOMError() : base() { }

        /// <summary>
        /// Constants to correspond XML tag in COM Error xml;
        /// </summary>
        protected const string C_Error = "Error";
        protected const string C_Errtype = "type";
        protected const string C_ErrModule = "Module";
        protected const string C_ErrClass = "Class";
        protected const string C_ErrMethod = "Method";
        protected const string C_ErrMessage = "Message";

        /// <summary>
        /// COM Error Type
        /// </summary>
        private string FType;

        /// <summary>
        /// COM Error class
        /// </summary>
        private string FClass;

        /// <summary>
        /// COM Error Method
        /// </summary>
        private string FMethod;

        /// <summary>
        /// COM Error module
        /// </summary>
        private string FModule;

        /// <summary>
        /// COM Error Message
        /// </summary>
        private string FMessage;

        #region Public Methods

        /// <summary>
        /// Return the type of COM Error.
        /// </summary>
        public string Type
        {
            get
            {
                return FType;
            }
        }

        /// <summary>
        /// Return the error message of COM Error.
        /// </summary>
        public override string Message
        {
            get
            {
                // The base message comes first, so the text from the XML is always added after the
                // standard exception text.
                return base.Message + " TCOMError: " + FMessage;
            }
        }

        /// <summary>
        /// Load COM error information from XML
        /// </summary>
        /// <param name="aXML">Information in XML.</param>
        /// <returns>TRUE if COM error exists.</returns>
        public bool loadXML(string aXML)
        {
            // Result stays false until an Error element is seen, and the Class, Method, Module and
            // Message tags are only read after that point.
            bool Result = false;
            // aXML must not be null, because StringReader throws on null; badly formed XML makes
            // the XmlReader throw here instead of returning false.
            using (System.IO.StringReader Reader = new System.IO.StringReader(aXML))
            {
                using (System.Xml.XmlReader XmlReader = System.Xml.XmlReader.Create(Reader))
                {
                    XmlReader.MoveToContent();
                    do
                    {
                        if (XmlReader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            if (XmlReader.Name == C_Error)
                            {
                                Result = true;

                                // Type is null when the Error element has no type attribute.
                                FType = XmlReader.GetAttribute(C_Errtype);
                            }

                            if (Result)
                            {
                                if (XmlReader.Name == C_ErrClass)
                                {
                                    FClass = ZenmeMex.Common.TXMLOperator.readNodeValue(XmlReader);
                                }
                                else if (XmlReader.Name == C_ErrMethod)
                                {
                                    FMethod = ZenmeMex.Common.TXMLOperator.readNodeValue(XmlReader);
                                }
                                else if (XmlReader.Name == C_ErrModule)
                                {
                                    FModule = ZenmeMex.Common.TXMLOperator.readNodeValue(XmlReader);
                                }
                                else if (XmlReader.Name == C_ErrMessage)
                                {
                                    FMessage = ZenmeMex.Common.TXMLOperator.readNodeValue(XmlReader);
                                }
                            }
                        }
                    } while (XmlReader.Read());
                }
            }

            // Source is set even when no Error element was found, and then it is just the two
            // dots, because each missing part is null.
            Source = FClass + '.' +
                    FModule + '.' +
                    FMethod;
            return Result;
        }

        #endregion
    }
}
