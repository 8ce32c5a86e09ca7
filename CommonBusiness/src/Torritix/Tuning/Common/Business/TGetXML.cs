/*
 * TGetXMLType starts at 1, so its default value 0 matches no member.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate string TGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType);

    public enum TGetXMLType
    {
        Normal=1,
        Abort,
        Pause
    }
}
