/*
 * Feeds a fixed table of concurrency rules to a caller-supplied delegate. AddRule builds, for each
 * of thirteen Processing actions, a list of other Processing actions entered with it, and calls
 * the delegate once per action with a null status and an empty status list. What the lists mean,
 * and where they are kept, is left to the delegate; this class keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    public static class UIAConcurrent
    {
        #region add Rule
        /// <summary>
        /// The first two arguments name the action and status being checked; the two lists carry
        /// the actions and statuses entered for it in the concurrent table.
        /// </summary>
        public delegate void AddConcurrentRule(Object aActionToCheck, Object aStatusToCheck, List<Object> aActionAtConcurrentTable, List<Object> aStatusAtConcurrentTable);
        /// <summary>
        /// Nothing records earlier calls, so running AddRule twice hands the delegate every rule
        /// twice; whether that matters depends on how the delegate stores them.
        /// </summary>
        public static void AddRule(AddConcurrentRule addConcurrentRule)
        {
            Processing action;
            List<Object> actionMatrix = new List<Object>();
            List<Object> stateMatrix = new List<Object>();

            #region ModifyCollectCriteria
            // Fresh lists are built before each rule so a delegate that keeps the references is
            // not changed by the rules that follow; reusing one list would leave all stored rules
            // sharing its final contents.
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            action = Processing.ModifyCollectCriteria;
            actionMatrix.Add(Processing.Collect);
            actionMatrix.Add(Processing.Advise);
            // The status is passed as null and the status list stays empty here and in every rule
            // below, so each rule is given by actions only.
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region ModifyAdviseCriteria
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            action = Processing.ModifyAdviseCriteria;
            actionMatrix.Add(Processing.Advise);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckProgress
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            // CheckProgress is entered with five actions: both load steps, Collect, Advise and
            // SQLProfilerRead.
            action = Processing.CheckProgress;
            actionMatrix.Add(Processing.LoadSet);
            actionMatrix.Add(Processing.LoadGenSummary);
            actionMatrix.Add(Processing.Collect);
            actionMatrix.Add(Processing.Advise);
            actionMatrix.Add(Processing.SQLProfilerRead);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckCollect
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            // CheckCollect here and CheckAdvise below each pair their own step with
            // SQLProfilerRead.
            action = Processing.CheckCollect;
            actionMatrix.Add(Processing.Collect);
            actionMatrix.Add(Processing.SQLProfilerRead);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckAdvise
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            action = Processing.CheckAdvise;
            actionMatrix.Add(Processing.Advise);
            actionMatrix.Add(Processing.SQLProfilerRead);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckPause
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            action = Processing.CheckPause;
            actionMatrix.Add(Processing.Pause);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region ManualScan
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            // ManualScan appears both as a checked action here and as the only entry for
            // CheckManualScan below.
            action = Processing.ManualScan;
            actionMatrix.Add(Processing.Collect);
            actionMatrix.Add(Processing.Advise);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckManualScan
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            action = Processing.CheckManualScan;
            actionMatrix.Add(Processing.ManualScan);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckAllowCloseSet
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            action = Processing.CheckAllowCloseSet;
            actionMatrix.Add(Processing.LoadSet);
            actionMatrix.Add(Processing.LoadGenSummary);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckIfAskForDetachNeeded
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            // Lists Collect, Advise, Pause and ManualScan but neither load step, unlike DeleteSet
            // below.
            action = Processing.CheckIfAskForDetachNeeded;
            actionMatrix.Add(Processing.Collect);
            actionMatrix.Add(Processing.Advise);
            actionMatrix.Add(Processing.Pause);
            actionMatrix.Add(Processing.ManualScan);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region DeleteSet
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            // DeleteSet has the longest list, six actions: the four of CheckIfAskForDetachNeeded
            // plus LoadSet and LoadGenSummary.
            action = Processing.DeleteSet;
            actionMatrix.Add(Processing.Collect);
            actionMatrix.Add(Processing.Advise);
            actionMatrix.Add(Processing.LoadSet);
            actionMatrix.Add(Processing.LoadGenSummary);
            actionMatrix.Add(Processing.Pause);
            actionMatrix.Add(Processing.ManualScan);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckAllowRecoverCrash
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            // Same entries as DeleteSet except that LoadGenSummary is left out.
            action = Processing.CheckAllowRecoverCrash;
            actionMatrix.Add(Processing.Collect);
            actionMatrix.Add(Processing.Advise);
            actionMatrix.Add(Processing.LoadSet);
            actionMatrix.Add(Processing.Pause);
            actionMatrix.Add(Processing.ManualScan);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion

            #region CheckLoadingGens
            actionMatrix = new List<Object>();
            stateMatrix = new List<Object>();
            // The last rule: CheckLoadingGens lists LoadSet alone.
            action = Processing.CheckLoadingGens;
            actionMatrix.Add(Processing.LoadSet);
            addConcurrentRule(action, null, actionMatrix, stateMatrix);
            #endregion
        }
        #endregion
    }
}
