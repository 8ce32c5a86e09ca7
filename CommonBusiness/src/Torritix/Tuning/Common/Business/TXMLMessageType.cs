/*
 * Maps engine XML reply strings to TMessageType values through one shared instance. getMessageType
 * matches a few fixed strings exactly, then tries a Status-prefix test, and treats anything else
 * as content.
 */
namespace ZenmeMex.Common.Business
{
    using System;

    public class TXMLMessageType
    {
        public static readonly TXMLMessageType Intance = new TXMLMessageType();

        private TXMLMessageType()
        {
        }

        public TMessageType getMessageType(string aXML)
        {
            switch (aXML)
            {
                case "<Abort>Complete</Abort>":
                    return TMessageType.Abort;

                case "<Dispatcher>Invalid</Dispatcher>":
                    return TMessageType.Dispatcher_Invalid;

                case "<Dispatcher>Wait</Dispatcher>":
                    return TMessageType.Dispatcher_Wait;

                case "<Error>No XML return from engine.</Error>":
                case "<Error>Unable To Execute COM Server</Error>":
                    return TMessageType.Engine_Error;
            }
            // "<Status code=\"0\"/>" gives Complete, but "<Status>x</Status>" gives Content; a
            // null aXML throws here.
            if (aXML.StartsWith("<Status") && !aXML.EndsWith("Status>"))
            {
                return TMessageType.Complete;
            }
            return TMessageType.Content;
        }
    }
}
