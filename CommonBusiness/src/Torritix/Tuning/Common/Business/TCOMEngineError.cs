/*
 * An exception whose details come from an XML error description. loadXML reads the XML once, from
 * start to end. After an Error element is found, it takes the element's type attribute and the
 * text of any later Class, Method, Module and Message elements. It then sets Source from the
 * class, module and method, and Message adds the parsed message to the base exception message.
 */
using System;
using System.IO;
using System.Xml;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.Common.Business
{
    public class TCOMEngineError : Exception
    {
        protected const string C_Error = "Error";
        protected const string C_Errtype = "type";
        protected const string C_ErrModule = "Module";
        protected const string C_ErrClass = "Class";
        protected const string C_ErrMethod = "Method";
        protected const string C_ErrMessage = "Message";

        public TCOMEngineError() { }

        public string Type
        {
            get { return this.FType; }
        }

        public override string Message
        {
            // Appends the parsed text to the base message; before loadXML runs, or if no Message
            // element was read, nothing follows " TCOMError: ".
            get { return base.Message + " TCOMError: " + this.FMessage; }
        }

        public bool loadXML(string aXML)
        {
            bool ret = false;
            using (StringReader xtrIO = new StringReader(aXML))
            {
                using (XmlReader xrXml = XmlReader.Create(xtrIO))
                {
                    // MoveToContent places the reader on the root element, and the do-while checks
                    // that node before the first Read, so a root named Error is recognized.
                    xrXml.MoveToContent();

                    do
                    {
                        if (xrXml.NodeType == XmlNodeType.Element)
                        {
                            // Elements before the first Error element are ignored; Type is null if
                            // no Error element is found or if it has no type attribute.
                            if (xrXml.Name == C_Error)
                            {
                                ret = true;
                                this.FType = xrXml.GetAttribute(C_Errtype);
                            }

                            // The checks for the four field names run only after an Error element
                            // has been found, whether or not the field elements are nested inside
                            // it.
                            if (ret)
                            {
                                if (xrXml.Name == C_ErrClass)
                                {
                                    this.FClass = TBaseXMLOperator.readNodeValue(xrXml);
                                }
                                else if (xrXml.Name == C_ErrMethod)
                                {
                                    this.FMethod = TBaseXMLOperator.readNodeValue(xrXml);
                                }
                                else if (xrXml.Name == C_ErrModule)
                                {
                                    this.FModule = TBaseXMLOperator.readNodeValue(xrXml);
                                }
                                else if (xrXml.Name == C_ErrMessage)
                                {
                                    this.FMessage = TBaseXMLOperator.readNodeValue(xrXml);
                                }
                            }
                        }
                    } while (xrXml.Read());
                }
            }

            // Joins class, module and method in that order; for example, Engine, Core and Run give
            // Source "Engine.Core.Run". Source is set even when no Error element was found, and
            // any missing part is left out between the dots.
            this.Source = this.FClass + '.' + this.FModule + '.' + this.FMethod;

            return ret;
        }

        #region internal variables
        private String FType;
        private String FClass;
        private String FMethod;
        private String FModule;
        private String FMessage;
        #endregion
    }
}
