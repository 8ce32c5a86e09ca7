/*
 * Plain struct grouping stats XML text, a connection profile, a parsing user and a source module.
 */
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.Common
{
	public struct WFSJobToUIA
	{
	    public string StatsXML;
		
	    public string ConProfile;
		
	    public string ParsingUser;

	    public TBaseCommon.ProductModule SourceModule;
	}
}
