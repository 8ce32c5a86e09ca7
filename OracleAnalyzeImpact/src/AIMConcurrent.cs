/*
 * Builds a fixed table of concurrency rules by handing each rule to a caller-supplied callback
 * instead of storing it. AddRule runs through seventeen blocks in a fixed order. Each block names
 * one Processing value to check and fills a list of Processing actions that may run at the same
 * time as it. It then calls the callback once with that value, a null second argument, the action
 * list and a second list that is never filled. The class keeps no state, so whatever the rules
 * mean at run time depends on how the callback records and looks them up.
 */
using System.Collections.Generic;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Holds no fields; its only behavior is the static AddRule method, so it never needs to be
    /// instantiated.
    /// </summary>
    class AIMConcurrent
    {
        /// <summary>
        /// Callback shape for recording one rule: a value to check, an optional status, the actions
        /// allowed alongside it and the statuses allowed alongside it. Both lists arrive typed as
        /// object, so the receiver must cast the entries back to Processing to compare them.
        /// </summary>
        public delegate void AddConcurrentRule(object aActionToCheck,object aStatusToCheck, List<object> aActionAtConcurrentTable, List<object> aStatusAtConcurrentTable);

        /// <summary>
        /// Calls addConcurrentRule synchronously once per block, seventeen times in all, in source
        /// order. A callback that builds a lookup therefore sees later rules after earlier ones.
        /// Nothing is returned, and any exception thrown by the callback stops the remaining
        /// registrations.
        /// </summary>
        public static void AddRule(AddConcurrentRule addConcurrentRule)
        {
            #region FEATURES
            // Reassigned before every call; it is passed as the callback's first argument, the one
            // named aActionToCheck.
            Processing lvStatusToCheck;
            // Each block replaces this list before filling it, so a callback that keeps the
            // reference keeps a list that later blocks never touch.
            List<object> lvActionThatCanOccurAtConcurrent = new List<object>();
            // Recreated per block but never added to, so every rule reaches the callback with an
            // empty status list rather than null.
            List<object> lvActionForStatusThatCanOccurAtConcurrent = new List<object>();

            //---------------------------------------------------------------------------------
            // Selecting Set's in SelectSet State
            //---------------------------------------------------------------------------------
            lvStatusToCheck = Processing.ModifyCollectCriteria;
            // Order of insertion is kept by List, so the callback sees Collect before Analyze for
            // this rule.
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Analyze);
            // The second argument is null here and in every later call, so no rule in this table
            // is keyed on a status.
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);


            //---------------------------------------------------------------------------------
            // Selecting Set's which whose selection page is on Advacned Advisor page
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            // Both lists must be new before the Add calls below; without the first reassignment,
            // Collect and Analyze from the previous rule would also land in this one.
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            lvStatusToCheck = Processing.CheckProgress;
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadSet);
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadImpactSummary);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Analyze);
            lvActionThatCanOccurAtConcurrent.Add(Processing.ValidateSQL);
            lvActionThatCanOccurAtConcurrent.Add(Processing.AbortValidateSQL);
            // With six entries, this is the second-largest set; only the DeleteSet rule lists more
            // actions.
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            //---------------------------------------------------------------------------------
            // On pressing collect button already collection is running then its should perform below action
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // A single-entry rule: CheckCollect lists only Collect, which lets a check on
            // collection match a collection already under way.
            lvStatusToCheck = Processing.CheckCollect;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            //---------------------------------------------------------------------------------
            // On pressing stop button already Abort is running then its should perform below action
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // Two actions, Abort and AbortValidateSQL, so the abort check matches either kind of
            // stop.
            lvStatusToCheck = Processing.CheckAbort;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Abort);
            lvActionThatCanOccurAtConcurrent.Add(Processing.AbortValidateSQL);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            //---------------------------------------------------------------------------------
            // On pressing manual scan button already collection and analyze is running then its should perform below action
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // Here a plain action, ManualScan, is the checked value, not a Check-prefixed one, and
            // it lists Collect and Analyze.
            lvStatusToCheck = Processing.ManualScan;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Analyze);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            //---------------------------------------------------------------------------------
            // On pressing manual scan button already manual scan is running then its should perform below action
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // Pairs with the rule above: CheckManualScan lists only ManualScan, while ManualScan
            // itself lists Collect and Analyze.
            lvStatusToCheck = Processing.CheckManualScan;
            lvActionThatCanOccurAtConcurrent.Add(Processing.ManualScan);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            //---------------------------------------------------------------------------------
            // SET Switch Scenarios
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // Four actions; unlike the CheckProgress rule, this one leaves out Analyze and
            // AbortValidateSQL.
            lvStatusToCheck = Processing.CheckAllowCloseSet;
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadSet);
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadImpactSummary);
            lvActionThatCanOccurAtConcurrent.Add(Processing.ValidateSQL);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            //---------------------------------------------------------------------------------
            // Da;ete Set Scanarios
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // The largest rule, with eight actions: every action named in the CheckProgress rule
            // plus Abort and ManualScan.
            lvStatusToCheck = Processing.DeleteSet;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Analyze);
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadSet);
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadImpactSummary);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Abort);
            lvActionThatCanOccurAtConcurrent.Add(Processing.AbortValidateSQL);
            lvActionThatCanOccurAtConcurrent.Add(Processing.ManualScan);
            lvActionThatCanOccurAtConcurrent.Add(Processing.ValidateSQL);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            //---------------------------------------------------------------------------------
            // Recover Set Scanarios
            //---------------------------------------------------------------------------------
            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // Six actions: the DeleteSet set without LoadImpactSummary and ValidateSQL.
            lvStatusToCheck = Processing.CheckAllowRecoverCrash;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Analyze);
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadSet);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Abort);
            lvActionThatCanOccurAtConcurrent.Add(Processing.AbortValidateSQL);
            lvActionThatCanOccurAtConcurrent.Add(Processing.ManualScan);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // From here on the blocks carry no heading comments. Most pair a Check value with the
            // single action it checks, as CheckValidateSQL does with ValidateSQL.
            lvStatusToCheck = Processing.CheckValidateSQL;
            lvActionThatCanOccurAtConcurrent.Add(Processing.ValidateSQL);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            lvStatusToCheck = Processing.CheckAbortValidateSQL;
            lvActionThatCanOccurAtConcurrent.Add(Processing.AbortValidateSQL);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // The same value and action as the CheckCollect rule registered earlier, so the
            // callback receives this pair twice; the result depends on how it treats a repeated
            // key.
            lvStatusToCheck = Processing.CheckCollect;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // The checked value names an abort of collection, yet the only allowed action listed
            // is Collect.
            lvStatusToCheck = Processing.CheckAbortCollectSQL;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            lvStatusToCheck = Processing.CheckAnalyze;
            lvActionThatCanOccurAtConcurrent.Add(Processing.Analyze);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // Five actions, the broadest of the later rules: RemoveSQL together with Collect,
            // ValidateSQL and both abort actions.
            lvStatusToCheck = Processing.CheckRemoveSQL;
            lvActionThatCanOccurAtConcurrent.Add(Processing.RemoveSQL);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Collect);
            lvActionThatCanOccurAtConcurrent.Add(Processing.ValidateSQL);
            lvActionThatCanOccurAtConcurrent.Add(Processing.Abort);
            lvActionThatCanOccurAtConcurrent.Add(Processing.AbortValidateSQL);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // A single-action rule: CheckLoadImpactSummary lists only LoadImpactSummary.
            lvStatusToCheck = Processing.CheckLoadImpactSummary;
            lvActionThatCanOccurAtConcurrent.Add(Processing.LoadImpactSummary);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            lvActionThatCanOccurAtConcurrent = new List<object>();
            lvActionForStatusThatCanOccurAtConcurrent = new List<object>();
            // The last registration; once this call returns, AddRule has handed all seventeen
            // rules to the callback.
            lvStatusToCheck = Processing.CheckRestartAnalyze;
            lvActionThatCanOccurAtConcurrent.Add(Processing.RestartAnalyze);
            addConcurrentRule(lvStatusToCheck, null, lvActionThatCanOccurAtConcurrent, lvActionForStatusThatCanOccurAtConcurrent);

            #endregion


        }
    }
}
