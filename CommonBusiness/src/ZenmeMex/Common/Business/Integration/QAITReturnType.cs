/*
 * Lists the kinds of results an integration can return.
 */
namespace ZenmeMex.Common.Business.Integration
{
	public enum QAITReturnType
	{
		None,
		OnReturnSQL,
		OnRunScript,
		OnOpenScript,
		OnAnalyzeObject,
		OnReturnHTMLReport,
		OnReturnDataTable,
		OnReturnIndexReport
	}
}
