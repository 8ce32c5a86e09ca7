/*
 * Pairs a TMsgType with its XML text in one value set by the constructor.
 */
namespace ZenmeMex.Common.Business
{
    public struct TXmlMessage
    {
        public TMsgType MsgType;
        public string Xml;
        public TXmlMessage(TMsgType aMsgType, string aXml)
        {
            this.MsgType = aMsgType;
            this.Xml = aXml;
        }
    }
}
