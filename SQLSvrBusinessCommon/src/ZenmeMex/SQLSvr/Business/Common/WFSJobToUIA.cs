/*
 * Carries a job's StatsXML text with its connection profile, parsing database and user, and the
 * module that sent it.
 */
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public struct WFSJobToUIA
    {
        public string               StatsXML;
        public string               ConProfile;
        public string               ParsingDatabase;
        public string               ParsingUser;
        public TBaseCommon.ProductModule SourceModule;
    }
}
