/*
 * Two summary view modes: server info or server details.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
	public enum SummaryView
	{
		ViewServerInfo,
		ViewServerDetails
	}
}
