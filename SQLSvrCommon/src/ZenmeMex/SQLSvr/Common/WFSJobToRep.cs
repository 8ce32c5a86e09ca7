/*
 * Fields passed with a job: connection profile and pointer XML.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public struct WFSJobToRep
    {
        public string ConnectionProfile;
        public string PointerXML;
    }
}
