/*
 * Sorts a SetState value into the stages of the analyze-impact workflow: setup, source collection,
 * collection errors, collecting or collected, and impact analysis. Each method is a switch over
 * the enum that shares no state, so they can be called in any order. IsSetSourceCollectStage is
 * built on three of the other methods, so changing which states count as setup, startable or error
 * also changes its result.
 */
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class AIMState
    {
        public static bool IsSetupSourceStage(SetState state)
        {
            switch (state)
            {
                case SetState.SetupAnalyzeSetting:
                case SetState.SetupSource:
                case SetState.SetupCriteria:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only SetupAnalyzeSetting counts as not completed. Every other state returns true,
        /// including SetupSource and all collect and analyze states.
        /// </summary>
        public static bool IsSetAnalyzeSettingCompletedStage(SetState aSetState)
        {
            switch (aSetState)
            {
                case SetState.SetupAnalyzeSetting:
                    return false;
                default:
                    return true;
            }
        }

        public static bool IsSetSourceCollectStage(SetState aSetState)
        {
            switch (aSetState)
            {
                // These four states are accepted directly. Any other state falls through to the
                // three helper methods. For example, SCFillingPlan passes through
                // IsCollectStageCanStartProcess, while AIAnalyzing returns false because no helper
                // accepts it.
                case SetState.SCAbortingSQL:
                case SetState.SCAbortedSQL:
                case SetState.SCRestarting:
                case SetState.SCPausingPlan:
                    return true;
                default:
                    return (IsCollectStageCanStartProcess(aSetState) 
                        || IsCollectStageError(aSetState) 
                        || IsSetupSourceStage(aSetState));
            }
        }

        public static bool IsCollectStageCanStartProcess(SetState state)
        {
            switch (state)
            {
                case SetState.SCSQLFilled:
                case SetState.SCFillingSQL:
                case SetState.SCPlanFilled:
                case SetState.SCPausedPlan:
                case SetState.SCFillingPlan:
                    return true;
                default:
                    return false;
            }
        }

        //for use of showing the content of progess panel specific for source
        public static bool IsCollectStageError(SetState state)
        {
            // Only the two filling errors count here; abort states are handled by
            // IsSetSourceCollectStage instead.
            switch (state)
            {
                case SetState.SCErrorFillingSQL:
                case SetState.SCErrorFillingPlan:
                    return true;
                default:
                    return false;
            }
        }

        //for swing the use of progress panel
        public static bool IsCollectStage(SetState state)
        {
            // This is the exact complement of IsSetupSourceStage, so every impact-stage state also
            // returns true here.
            switch (state)
            {
                case SetState.SetupAnalyzeSetting:
                case SetState.SetupSource:
                case SetState.SetupCriteria:
                    return false;
                default:
                    return true;
            }
        }

        public static bool IsCollectedStage(SetState state)
        {
            // This differs from IsCollectStage only by also rejecting the two filling states. So
            // SCFillingSQL is a collect stage but not a collected one, while AIAnalyzed counts as
            // collected.
            switch (state)
            {
                case SetState.SetupAnalyzeSetting:
                case SetState.SetupSource:
                case SetState.SetupCriteria:
                case SetState.SCFillingSQL:
                case SetState.SCFillingPlan:
                    return false;
                default:
                    return true;
            }
        }

        public static bool IsCollectingStage(SetState state)
        {
            switch (state)
            {
                // These are exactly the two states that IsCollectedStage rejects beyond the setup
                // states.
                case SetState.SCFillingSQL:
                case SetState.SCFillingPlan:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsImpactStage(SetState aSetState)
        {
            switch (aSetState)
            {
                case SetState.AIAnalyzing:
                case SetState.AIStoppingAnalyze:
                case SetState.AIStoppedAnalyze:
                case SetState.AIErrorAnalyze:
                case SetState.AIAnalyzed:
                    return true;
                default:
                    return false;
            }
        }
    }
}
