/*
 * Lists seventeen controller actions; because there is no None member, PromptQuit is 0 and is the
 * value of an unset field of this type.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum ControllerAction
    {
        PromptQuit,

        UpdateSetName,

        UpdateSetState,

        UpdateSetRunMode,

        UpdateConnectionProfile,

        FocusSet,

        DeleteSetSQLs,

        UpdateSQLCounters,

        UpdateSearchTime,

        NewSet_QAIT,

        CheckIfAnyOtherActiveSession,

        NewIndexingWorkflow,

        NewSQLWorkflow,

        CloseAllOpenedSet,

        UpdateSetID,

        UpdateErrorMessage,

        UpdateValidatePlanStatus   
    }
}
