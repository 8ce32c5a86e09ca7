/*
 * Sorts SetState values into the stages of a set's life: setup, collection (the SC states) and
 * advice (the TL, IC and GA states). Cross-cutting tests cover errors, pausing and scheduling. The
 * groups overlap, so one state can pass several tests; for example, SCScheduled counts as a
 * collect, process, scheduling and GA stage state. Several tests are built from others, so editing
 * one list also changes every test that calls it.
 */
namespace ZenmeMex.SQLSvr.UIA
{    
    public static class UIAState
    {
        /// <summary>
        /// True directly for the aborting, aborted, pausing-plan and scheduled states. Otherwise it
        /// is true for any state collect can start processing from, any collect error or any advise
        /// state. SCRestarted matches none of these, so it is a collect-stage state that is not a
        /// process-stage state.
        /// </summary>
        public static bool IsProcessStage(SetState state)
        {
            switch (state)
            {
                case SetState.SCAbortingSQL:
                case SetState.SCAbortedSQL:
                case SetState.SCPausingPlan:
                case SetState.SCScheduled:
                    return true;                                        
                default:
                    return IsCollectStageCanStartProcess(state) || IsCollectStageError(state) || IsAdviseStage(state);
            }
        }

        public static bool IsCollectStageCanStartProcess(SetState state)
        {
            switch (state)
            {
                case SetState.SCFillingSQL:
                case SetState.SCAllFilled:
                case SetState.SCFillingPlan:
                case SetState.SCPausedPlan:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Counts the TL, IC and GA StillScheduling error states as working, because
        /// IsAdviseStageAdvising includes them.
        /// </summary>
        public static bool IsProcessWorking(SetState state)
        {
            return state == SetState.SCFillingSQL || state == SetState.SCFillingPlan || IsAdviseStageAdvising(state);
        }

        public static bool IsCollectStageError(SetState state)
        {
            switch (state)
            {
                case SetState.SCErrorFillingSQL:
                case SetState.SCErrorFillingPlan:
                case SetState.SCErrorFillingPlanStillScheduling:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Collect errors are checked first. SCErrorResetCollect and SCErrorResetResult appear in
        /// neither list, so they are errors but not collect-stage states.
        /// </summary>
        public static bool IsCollectStage(SetState state)
        {
            if (IsCollectStageError(state))
                return true;
            switch (state)
            {
                case SetState.SCFillingSQL:
                case SetState.SCAbortingSQL:
                case SetState.SCAbortedSQL:
                case SetState.SCRestarted:

                case SetState.SCAllFilled:
                case SetState.SCFillingPlan:
                case SetState.SCPausedPlan:
                case SetState.SCPausingPlan:
                case SetState.SCScheduled:
                    return true;
            }
            return false;
        }

        public static bool IsSetupStage(SetState state)
        {
            switch (state)
            {
                case SetState.SetupCriteria:
                case SetState.SetupSource:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The union of the advising, stopped and pausing lists, which share no state.
        /// </summary>
        public static bool IsAdviseStage(SetState state)
        {
            return IsAdviseStageAdvising(state) || IsAdviseStageStopped(state) || IsAdviseStagePausing(state);
        }

        /// <summary>
        /// Includes the StillScheduling error states, so a state such as
        /// GAErrorFillingIndexesStillScheduling is both advising and an error.
        /// </summary>
        public static bool IsAdviseStageAdvising(SetState state)
        {
            switch (state)
            {
                case SetState.TLAllFilled:
                case SetState.TLFillingTable:
                case SetState.TLErrorFillingTableStillScheduling:

                case SetState.ICAllFilled:
                case SetState.ICFillingIndexCandidates:
                case SetState.ICErrorFillingIndexCandidatesStillScheduling:

                case SetState.GAFillingIndexes:
                case SetState.GAErrorFillingIndexesStillScheduling:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Holds the paused states and the error states that lack the StillScheduling suffix.
        /// </summary>
        public static bool IsAdviseStageStopped(SetState state)
        {
            switch (state)
            {
                case SetState.TLPausedTable:
                case SetState.TLErrorFillingTable:

                case SetState.ICPausedIndexCandidates:
                case SetState.ICErrorFillingIndexCandidates:

                case SetState.GAPausedIndexes:
                case SetState.GAErrorFillingIndexes:
                    return true;
            }

            return false;
        }

        public static bool IsAdviseStagePausing(SetState state)
        {
            switch (state)
            {
                case SetState.TLPausingTable:
                case SetState.ICPausingIndexCandidates:
                case SetState.GAPausingIndexes:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Covers SCScheduled and each StillScheduling error state across SC, TL, IC and GA.
        /// </summary>
        public static bool IsAdviseStageScheduling(SetState state)
        {
            switch (state)
            {
                case SetState.SCScheduled:
                case SetState.SCErrorFillingPlanStillScheduling:
                case SetState.TLErrorFillingTableStillScheduling:
                case SetState.ICErrorFillingIndexCandidatesStillScheduling:
                case SetState.GAErrorFillingIndexesStillScheduling:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only a paused plan fill or a plan-fill error allows refreshing all plans.
        /// </summary>
        public static bool CanRefreshAllPlan(SetState state)
        {
            switch (state)
            {
                case SetState.SCPausedPlan:
                case SetState.SCErrorFillingPlan:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the error states of SC, TL, IC and GA, including both reset errors and the
        /// StillScheduling variants.
        /// </summary>
        public static bool IsError(SetState state)
        {
            switch (state)
            {
                case SetState.SCErrorFillingSQL:
                case SetState.SCErrorResetCollect:
                case SetState.SCErrorResetResult:
                case SetState.SCErrorFillingPlan:
                case SetState.SCErrorFillingPlanStillScheduling:
                case SetState.TLErrorFillingTable:
                case SetState.TLErrorFillingTableStillScheduling:
                case SetState.ICErrorFillingIndexCandidates:
                case SetState.ICErrorFillingIndexCandidatesStillScheduling:
                case SetState.GAErrorFillingIndexes:
                case SetState.GAErrorFillingIndexesStillScheduling:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// SCScheduled is counted here too, alongside the GA states.
        /// </summary>
        public static bool IsGAStage(SetState state)
        {
            switch (state)
            {
                case SetState.SCScheduled:
                case SetState.GAFillingIndexes:
                case SetState.GAPausedIndexes:
                case SetState.GAPausingIndexes:
                case SetState.GAErrorFillingIndexes:
                case SetState.GAErrorFillingIndexesStillScheduling:
                    return true;
            }

            return false;
        }
    }
}
