/*
 * Fields passed with a job: statistics XML, connection profile and parsing user.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public struct WFSJobToGI
    {
        public string StatsXML;
        public string ConProfile;
        public string ParsingUser;
    }
}
