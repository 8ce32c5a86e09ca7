/*
 * Keeps a shared table of keyed entries, each with a list of actions and one status, and decides
 * whether incoming actions may join it by testing them against registered conflict rules.
 * ConcurrentManipulation handles a batch of requests under a lock on the table. Its first pass
 * checks add requests against the rules and for duplicate actions, and it also removes actions,
 * updates statuses or only searches, as each request asks. Its second pass applies the add
 * requests, but only when no add request in the batch hit a rule or a duplicate. An entry is
 * dropped once it has no actions and the constructor's predicate calls its status completed. The
 * counting methods walk the table and tally actions per entry, using counting rules and
 * status-to-action mappings to group or suppress them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZenmeMex.Common.Business.Concurrent
{
    public sealed class ConcurrentProcessor
    {

        /// <summary>
        /// Decides whether a status counts as finished. Every removal or skipped add in this class
        /// asks it only after the entry's action list is empty, so an entry with live actions is
        /// never dropped. It may receive a null status.
        /// </summary>
        private Predicate<object> ConcurrentStatusShouldCompleted;
        /// <summary>
        /// Conflict rules consulted by the add/update and search-only branches of
        /// ConcurrentManipulation, tried in insertion order.
        /// </summary>
        private List<TConcurrentRule> FConcurrentRule = new List<TConcurrentRule>(0);

        /// <summary>
        /// Rules used only by the counting methods: to group actions under a rule's ActionToCheck,
        /// and to suppress an action while that rule's ActionToCheck is present.
        /// </summary>
        private List<TConcurrentRule> FConcurrentCountingRule = new List<TConcurrentRule>(0);

        /// <summary>
        /// Status-to-action mappings read by MappingConcurrentStatusToAction. The first mapping
        /// whose status list matches wins.
        /// </summary>
        private List<TConcurrentActionStatusMapping> FConcurrentMapping = new List<TConcurrentActionStatusMapping>(0);

        /// <summary>
        /// The live table. ConcurrentManipulation and both counting methods lock this list for
        /// their whole scan, and ConcurrentManipulation adds and removes entries in it.
        /// </summary>
        private List<TConcurrentObj> FConcurrentObj = new List<TConcurrentObj>(0);

        /// <summary>
        /// The predicate is required because completion checks run on every removal path and on
        /// every add.
        /// </summary>
        public ConcurrentProcessor(Predicate<object> aConcurrentStatusShouldCompleted)
        {
            if (aConcurrentStatusShouldCompleted == null)
            {
                throw new ArgumentNullException(rcCommonBusiness.AConcurrentStatusShouldCompletedIsNull);
            }
            ConcurrentStatusShouldCompleted = aConcurrentStatusShouldCompleted;
        }

        /// <summary>
        /// A conflict rule. When an incoming entry carries ActionToCheck, a table entry that holds
        /// any action in ActionAtConcurrentTable, or whose status is in StatusAtConcurrentTable,
        /// counts as a conflict.
        /// </summary>
        [DebuggerDisplay("Action: {this.pActionToCheck} | Status: {this.pStatusToCheck}")]
        private class TConcurrentRule
        {
            private object pActionToCheck;

            private List<object> pActionAtConcurrentTable;

            private List<object> pStatusAtConcurrentTable;

            public object ActionToCheck
            {
                get
                {
                    return pActionToCheck;
                }
            }

            public List<object> ActionAtConcurrentTable
            {
                get
                {
                    return pActionAtConcurrentTable;
                }
            }

            public List<object> StatusAtConcurrentTable
            {
                get
                {
                    return pStatusAtConcurrentTable;
                }
            }

            /// <summary>
            /// The lists are kept by reference, so a caller that later edits them changes the rule.
            /// aStatusToCheck is accepted but not stored.
            /// </summary>
            public TConcurrentRule(object aActionToCheck, object aStatusToCheck, List<object> aActionAtConcurrentTable, List<object> aStatusAtConcurrentTable)
            {
                pActionAtConcurrentTable = aActionAtConcurrentTable;
                pStatusAtConcurrentTable = aStatusAtConcurrentTable;
                pActionToCheck = aActionToCheck;
            }

            /// <summary>
            /// Returns the table entry's own status when it matches any listed status, otherwise
            /// null. A null status never matches, so it yields null.
            /// </summary>
            private object StatusHittedByConcurrentTable(TConcurrentObj ConcurrentObjAtConcurrentTable, TObjectMatchStyle aObjectMatchStyle)
            {
                foreach (object oStatus in pStatusAtConcurrentTable)
                {
                    if (IsObjectMatchedInSpecifiedWay(oStatus, ConcurrentObjAtConcurrentTable.Status, aObjectMatchStyle))
                    {
                        return ConcurrentObjAtConcurrentTable.Status;
                    }
                }
                return null;
            }

            /// <summary>
            /// The outer loop runs over the table entry's actions, so among several matching
            /// actions the first one in the entry's order is returned, not the first one in the
            /// rule's list.
            /// </summary>
            private object ActionHittedByConcurrentTable(TConcurrentObj ConcurrentObjAtConcurrentTable, TObjectMatchStyle aObjectMatchStyle)
            {
                foreach (object oAction in ConcurrentObjAtConcurrentTable.Action)
                {
                    foreach (object oTargetAction in pActionAtConcurrentTable)
                    {
                        if (IsObjectMatchedInSpecifiedWay(oAction, oTargetAction, aObjectMatchStyle))
                        {
                            return oAction;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Both out values are cleared first, so on a false result they are always null.
            /// Callers rely on this: the duplicate branch passes them on as nulls.
            /// </summary>
            public bool ConcurrentRuleHit(TConcurrentObj ConcurrentObjToCheck, TConcurrentObj ConcurrentObjAtConcurrentTable, ref object aActionHit, ref object aStatusHit, TObjectMatchStyle aObjectMatchStyle)
            {
                aStatusHit = null;
                aActionHit = null;
                // Only the first incoming action equal to ActionToCheck is considered. If that
                // action finds no conflict, the method returns false without trying later incoming
                // actions.
                foreach (object oActionToCheck in ConcurrentObjToCheck.Action)
                {
                    if (IsObjectMatchedInSpecifiedWay(oActionToCheck, ActionToCheck, aObjectMatchStyle))
                    {
                        aActionHit = ActionHittedByConcurrentTable(ConcurrentObjAtConcurrentTable, aObjectMatchStyle);
                        aStatusHit = StatusHittedByConcurrentTable(ConcurrentObjAtConcurrentTable, aObjectMatchStyle);
                        // True when either the action or the status conflicts. For example, with
                        // ActionAtConcurrentTable [B] and StatusAtConcurrentTable [S], a table
                        // entry with actions [C] and status S gives a null action hit, a status
                        // hit of S, and a result of true.
                        return (aActionHit != null) || (aStatusHit != null);
                    }
                }
                return false;
            }

            /// <summary>
            /// Tells whether the given action is one of the actions this rule watches for in the
            /// table. The counting code uses it to find rules that could suppress that action.
            /// </summary>
            public bool ActionAtConcurrentTableHint(object aSearchingAction, TObjectMatchStyle aObjectMatchStyle)
            {
                foreach (object oAction in pActionAtConcurrentTable)
                {
                    if (IsObjectMatchedInSpecifiedWay(aSearchingAction, oAction, aObjectMatchStyle))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Maps a list of statuses to a single action, so that a status can be counted as the
        /// action it implies.
        /// </summary>
        private class TConcurrentActionStatusMapping
        {
            private object pAction;

            private List<object> pStatus;

            public TConcurrentActionStatusMapping(object aAction, List<object> aStatus)
            {
                pAction = aAction;
                pStatus = aStatus;
            }

            public object Action
            {
                get
                {
                    return pAction;
                }
            }

            public List<object> Status
            {
                get
                {
                    return pStatus;
                }
            }

            /// <summary>
            /// The table status is passed as the second argument, so under the default style the
            /// listed status's Equals decides the match.
            /// </summary>
            public bool StatusMatch(object aStatus, TObjectMatchStyle aObjectMatchStyle)
            {
                foreach (object oStatus in pStatus)
                {
                    if (IsObjectMatchedInSpecifiedWay(oStatus, aStatus, aObjectMatchStyle))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Takes a lock on the rule list for the add. The readers in ConcurrentManipulation
        /// enumerate this list under the table lock instead.
        /// </summary>
        public void AddConcurrentRule(object aActionToCheck, object aStatusToCheck, List<object> aActionAtConcurrentTable, List<object> aStatusAtConcurrentTable)
        {
            lock (FConcurrentRule)
            {
                FConcurrentRule.Add(new TConcurrentRule(aActionToCheck, aStatusToCheck, aActionAtConcurrentTable, aStatusAtConcurrentTable));
            }
        }

        /// <summary>
        /// Same shape as a conflict rule, but stored for counting only. It never blocks an add.
        /// </summary>
        public void AddConcurrentCountingRule(object aActionToCheck, object aStatusToCheck, List<object> aActionAtConcurrentTable, List<object> aStatusAtConcurrentTable)
        {
            lock (FConcurrentCountingRule)
            {
                FConcurrentCountingRule.Add(new TConcurrentRule(aActionToCheck, aStatusToCheck, aActionAtConcurrentTable, aStatusAtConcurrentTable));
            }
        }

        public void AddConcurrentMappingTable(object aAction, List<object> aListOfStatus)
        {
            lock (FConcurrentMapping)
            {
                FConcurrentMapping.Add(new TConcurrentActionStatusMapping(aAction, aListOfStatus));
            }
        }

        /// <summary>
        /// Returns the action of the first mapping, in insertion order, that lists the status, or
        /// null when none does or the status is null.
        /// </summary>
        public object MappingConcurrentStatusToAction(object aStatus, TObjectMatchStyle aObjectMatchStyle)
        {
            foreach (TConcurrentActionStatusMapping oMapping in FConcurrentMapping)
            {
                if (oMapping.StatusMatch(aStatus, aObjectMatchStyle))
                {
                    return oMapping.Action;
                }
            }
            return null;
        }

        /// <summary>
        /// Decides whether the counting pass should count aSearchingAction against one table entry.
        /// The action qualifies when the entry holds it or it equals the entry's status-derived
        /// action. Failing that, it qualifies through the searching side's status-derived action.
        /// In either case it is rejected when a counting rule lists the tested action and that
        /// rule's ActionToCheck is already in the entry. For example, with table actions [P, Q] and
        /// a rule P watching [Q], Q is rejected and P is counted.
        /// </summary>
        private bool IsValidConcurrentCountingAction(object aSearchingAction, TConcurrentObj aConcurrentObject, object aSearchingStatusAction, object aConcurrentStatusAction, TObjectMatchStyle aObjectMatchStyle)
        {
            // A null aConcurrentStatusAction never matches, so this branch then depends only on
            // the entry's action list.
            if ((aConcurrentObject.SearchActioin(aSearchingAction, aObjectMatchStyle) != null) || IsObjectMatchedInSpecifiedWay(aSearchingAction, aConcurrentStatusAction, aObjectMatchStyle))
            {
                foreach (TConcurrentRule oConcurrentRule in FConcurrentCountingRule)
                {
                    if (oConcurrentRule.ActionAtConcurrentTableHint(aSearchingAction, aObjectMatchStyle))
                    {
                        // ActionToCheck is compared with the status-derived action through the
                        // match style.
                        if ((aConcurrentObject.SearchActioin(oConcurrentRule.ActionToCheck, aObjectMatchStyle) != null) || ((aConcurrentStatusAction != null) && IsObjectMatchedInSpecifiedWay(oConcurrentRule.ActionToCheck, aConcurrentStatusAction, aObjectMatchStyle)))
                        {
                            // A suppressing action is present, so this action is not counted
                            // separately.
                            return false;
                        }
                    }
                }
                return true;
            }
            else if ((aConcurrentObject.SearchActioin(aSearchingStatusAction, aObjectMatchStyle) != null) || IsObjectMatchedInSpecifiedWay(aSearchingStatusAction, aConcurrentStatusAction, aObjectMatchStyle))
            {
                // Same suppression test, keyed on the searching entry's status-derived action
                // instead of the action itself. The caller still counts aSearchingAction when this
                // returns true.
                foreach (TConcurrentRule oConcurrentRule in FConcurrentCountingRule)
                {
                    if (oConcurrentRule.ActionAtConcurrentTableHint(aSearchingStatusAction, aObjectMatchStyle))
                    {
                        if ((aConcurrentObject.SearchActioin(oConcurrentRule.ActionToCheck, aObjectMatchStyle) != null) || ((aConcurrentStatusAction != null) && IsObjectMatchedInSpecifiedWay(oConcurrentRule.ActionToCheck, aConcurrentStatusAction, aObjectMatchStyle)))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            // Neither the action nor the status-derived action belongs to this entry.
            return false;
        }

        /// <summary>
        /// Finds the first counting rule that lists the value among its table actions or table
        /// statuses, and returns that rule's ActionToCheck as the group. Within each rule, actions
        /// are checked before statuses. It returns null when the value is in no counting rule.
        /// </summary>
        private object GroupUpActionAndStatusToCount(object aSearchConcurrentAction, TObjectMatchStyle aObjectMatchStyle)
        {
            foreach (TConcurrentRule oConcurrentRule in FConcurrentCountingRule)
            {
                foreach (object oAction in oConcurrentRule.ActionAtConcurrentTable)
                {
                    if (IsObjectMatchedInSpecifiedWay(oAction, aSearchConcurrentAction, aObjectMatchStyle))
                    {
                        return oConcurrentRule.ActionToCheck;
                    }
                }
                foreach (object oStatus in oConcurrentRule.StatusAtConcurrentTable)
                {
                    if (IsObjectMatchedInSpecifiedWay(oStatus, aSearchConcurrentAction, aObjectMatchStyle))
                    {
                        return oConcurrentRule.ActionToCheck;
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// Processes each request by its ConcurrentAction and records a per-request result in
        /// HitConcurrentRuleRtn. It returns an overall result. Removals and status updates take
        /// effect during the first pass. Add requests are collected and applied only in the second
        /// pass, so within one batch they always land after every removal, whatever the list order.
        /// </summary>
        public ConcurrentSearchingRtn ConcurrentManipulation(TConcurrentObj aCountingKeys, ref List<TConcurrentSearchingObj> aListOfConcurrentSearchObjs, ref ConcurrentSummary aConcurrentSummary, TObjectMatchStyle aObjectMatchStyle)
        {
            object oPreactHit = null;
            object oPostactHit = null;
            object oActionHit = null;
            TConcurrentObj oCurrConcurentObj;
            ConcurrentAction oAction;
            object oStatusHit = null;
            // Cleared only by the add/update branches, when a request hits a rule or a duplicate.
            // One such hit cancels every add in the batch.
            bool oIfAllPostActionUpdate = true;
            ConcurrentSearchingRtn oReturnStatus = ConcurrentSearchingRtn.AllConcurrentNoHit;
            // Set whenever any request hits a rule, removes an action or changes a status. It
            // gates the counting refresh at the end.
            bool oAddJustOneForCount = false;
            lock (FConcurrentObj)
            {
                foreach (TConcurrentSearchingObj oConcurrentSearchObj in aListOfConcurrentSearchObjs)
                {
                    oCurrConcurentObj = oConcurrentSearchObj.ConcurrentObj;
                    oAction = oConcurrentSearchObj.ConcurrentAction;
                    // Null is never returned from here. Unknown actions fall to the default branch
                    // and report NoHit.
                    switch (oAction)
                    {
                        case ConcurrentAction.AddUpdateObjIfRuleNotHitNoDuplicate:
                        case ConcurrentAction.AddUpdateObjIfRuleNotHit: //---------------------- Add and update concurrent table
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            // A request is compared with every entry whose keys match at any
                            // level. The last entry with a whole-key match becomes the merge
                            // target, unless a hit stops the scan first.
                            foreach (TConcurrentObj oConcurrentObjAtConcurrentTable in this.FConcurrentObj)
                            {
                                // Search concurrent rule obj that the key match the current obj
                                if (oConcurrentObjAtConcurrentTable.IsKeyMatchAnyLevel(oCurrConcurentObj.Keys))
                                {
                                    // With no conflict rules registered this loop has no
                                    // iterations, so the duplicate test below, which sits inside
                                    // it, is never evaluated.
                                    foreach (TConcurrentRule oConcurrentRule in this.FConcurrentRule) // Checking Postaction Hit with action for add concurrent rule
                                    {
                                        if (oConcurrentRule.ConcurrentRuleHit(oCurrConcurentObj, oConcurrentObjAtConcurrentTable, ref oActionHit, ref oStatusHit, aObjectMatchStyle))
                                        {
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithAnyAct;
                                            // A duplicate result already recorded by an earlier
                                            // request is not overwritten. In that case
                                            // oIfAllPostActionUpdate is already false.
                                            if (oReturnStatus != ConcurrentSearchingRtn.AnyConcurrentObjHitWithDupAction)
                                            {
                                                oReturnStatus = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                                oIfAllPostActionUpdate = false;
                                            }
                                            oConcurrentSearchObj.UpdateConcurrentHitObj(oActionHit, oStatusHit);
                                            oAddJustOneForCount = true;
                                            goto FOREACH_CYCLE;
                                        }
                                        // Tested only after the current rule missed. That makes
                                        // the out values null here, so UpdateConcurrentHitObj
                                        // receives null, null.
                                        if (
                                                (oAction == ConcurrentAction.AddUpdateObjIfRuleNotHitNoDuplicate)
                                                && 
                                                (oConcurrentObjAtConcurrentTable.IsAnyActionDuplication(oCurrConcurentObj.Action, aObjectMatchStyle))
                                           ) // Actioin postion conflict with other action
                                        {
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithDupAct;
                                            // A duplicate sets the overall result only when
                                            // nothing has hit yet, so a rule hit reported earlier
                                            // in the batch takes precedence.
                                            oReturnStatus = oReturnStatus == ConcurrentSearchingRtn.AllConcurrentNoHit ? ConcurrentSearchingRtn.AnyConcurrentObjHitWithDupAction : oReturnStatus;
                                            oIfAllPostActionUpdate = false;
                                            oConcurrentSearchObj.UpdateConcurrentHitObj(oActionHit, oStatusHit);
                                            oAddJustOneForCount = true;
                                            goto FOREACH_CYCLE;
                                        }
                                    }
                                // Reached both after a hit and after all rules miss. In either
                                // case the whole-key match is recorded, so the later merge knows
                                // which entry to extend.
                                FOREACH_CYCLE:
                                    if (oConcurrentObjAtConcurrentTable.IsWholeKeysMatched(oCurrConcurentObj.Keys)) // prepare for add action and status to concurrent obj table
                                    {
                                        oConcurrentSearchObj.ConcurrentObjInTable = oConcurrentObjAtConcurrentTable;
                                    }

                                    // After a hit, the remaining table entries are skipped for
                                    // this request. On a miss the scan continues.
                                    if (oConcurrentSearchObj.HitConcurrentRuleRtn != ConcurrentSearchingRtn.NoHit)
                                    {
                                        goto FOREACH_CONTINUE;
                                    }
                                }
                            }
                            break;
                        case ConcurrentAction.RemoveAction: //---------------------- remove preact and postaction
                            // Only the first table entry whose whole key matches is touched. From
                            // it, at most one action, the first incoming action found there, is
                            // removed.
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            foreach (TConcurrentObj oConcurrentObjAtConcurrentTable in FConcurrentObj)
                            {
                                if (oConcurrentObjAtConcurrentTable.IsWholeKeysMatched(oCurrConcurentObj.Keys))
                                {
                                    foreach (object oAO1 in oCurrConcurentObj.Action)
                                    {
                                        oPreactHit = oConcurrentObjAtConcurrentTable.SearchActioin(oAO1, aObjectMatchStyle);
                                        if (oPreactHit != null)
                                        {
                                            // The table list is changed inside its own
                                            // enumeration. Each path that removes from it leaves
                                            // the loop immediately, through the goto, before the
                                            // next MoveNext would throw.
                                            oConcurrentObjAtConcurrentTable.Action.Remove(oPreactHit);
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ActionRemoved;
                                            // A table entry emptied of actions stays in the table
                                            // until its status is completed. It is then dropped,
                                            // and the overall result reports a hit.
                                            if ((oConcurrentObjAtConcurrentTable.Action.Count == 0) && ConcurrentStatusShouldCompleted(oConcurrentObjAtConcurrentTable.Status))
                                            {
                                                FConcurrentObj.Remove(oConcurrentObjAtConcurrentTable);
                                                oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ConcurrentObjectRemvoed;
                                                oReturnStatus = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            }
                                            oAddJustOneForCount = true;
                                            goto FOREACH_CONTINUE;
                                        }
                                    }
                                    // A whole-key match with none of the actions present still
                                    // ends the search for this request, and the result stays
                                    // NoHit.
                                    goto FOREACH_CONTINUE;
                                }
                            }
                            break;
                        case ConcurrentAction.UpdateStatus: //---------------------- update status
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            foreach (TConcurrentObj oConcurrentObjAtConcurrentTable in FConcurrentObj)
                            {
                                if (oConcurrentObjAtConcurrentTable.IsWholeKeysMatched(oCurrConcurentObj.Keys))
                                {
                                    // A null status on either side never compares equal. An
                                    // incoming null therefore overwrites the stored status and
                                    // reports StatusUpdated.
                                    if ((oConcurrentObjAtConcurrentTable != null) && (oCurrConcurentObj != null) && IsObjectMatchedInSpecifiedWay(oConcurrentObjAtConcurrentTable.Status, oCurrConcurentObj.Status, aObjectMatchStyle))
                                    {
                                        oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.StatusEqual;
                                    }
                                    else
                                    {
                                        // Changing the status can complete an entry that already
                                        // has no actions, so the same removal check follows.
                                        oConcurrentObjAtConcurrentTable.Status = oCurrConcurentObj.Status;
                                        oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.StatusUpdated;
                                        if ((oConcurrentObjAtConcurrentTable.Action.Count == 0) && ConcurrentStatusShouldCompleted(oConcurrentObjAtConcurrentTable.Status))
                                        {
                                            FConcurrentObj.Remove(oConcurrentObjAtConcurrentTable);
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ConcurrentObjectRemvoed;
                                            oReturnStatus = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                        }
                                        oAddJustOneForCount = true;
                                    }
                                    goto FOREACH_CONTINUE;
                                }
                            }
                            break;
                        case ConcurrentAction.IsRuleNotHit: //--------------------- Only search concurrent 
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            // Search only: the table is not changed. The break leaves only the
                            // rule loop, so later matching entries can hit again and call
                            // UpdateConcurrentHitObj again.
                            foreach (TConcurrentObj oConcurrentObjAtConcurrentTable in this.FConcurrentObj)
                            {
                                if (oConcurrentObjAtConcurrentTable.IsKeyMatchAnyLevel(oCurrConcurentObj.Keys))
                                {
                                    foreach (TConcurrentRule oConcurrentRule in this.FConcurrentRule)
                                    {
                                        if (oConcurrentRule.ConcurrentRuleHit(oCurrConcurentObj, oConcurrentObjAtConcurrentTable, ref oActionHit, ref oStatusHit, aObjectMatchStyle))
                                        {
                                            oConcurrentSearchObj.UpdateConcurrentHitObj(oActionHit, oStatusHit);
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithAnyAct;
                                            // Unlike the add branch, this overwrites an earlier
                                            // duplicate result.
                                            oReturnStatus = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            oAddJustOneForCount = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        case ConcurrentAction.IsRuleNotHit_MatchedKeyOnly: // Search concurrent with strict key match
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            foreach (TConcurrentObj oConcurrentObjAtConcurrentTable in this.FConcurrentObj)
                            {
                                // Same as the search-only branch above, but only entries whose
                                // whole key matches are compared.
                                if (oConcurrentObjAtConcurrentTable.IsWholeKeysMatched(oCurrConcurentObj.Keys))
                                {
                                    foreach (TConcurrentRule oConcurrentRule in this.FConcurrentRule)
                                    {
                                        if (oConcurrentRule.ConcurrentRuleHit(oCurrConcurentObj, oConcurrentObjAtConcurrentTable, ref oActionHit, ref oStatusHit, aObjectMatchStyle))
                                        {
                                            oConcurrentSearchObj.UpdateConcurrentHitObj(oActionHit, oStatusHit);
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithAnyAct;
                                            oReturnStatus = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            oAddJustOneForCount = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        case ConcurrentAction.RemoveAction_OneLowerLevel: // remove action with one level less key match
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            foreach (TConcurrentObj oConcurrentObjAtConcurrentTable in FConcurrentObj)
                            {
                                // Entries are tried in table order until one of them gives up a
                                // matching action. At most one action is removed from that entry.
                                if (oConcurrentObjAtConcurrentTable.IsKeyMatchOneLowerLeve(oCurrConcurentObj.Keys))
                                {
                                    foreach (object oAO1 in oCurrConcurentObj.Action)
                                    {
                                        oPreactHit = oConcurrentObjAtConcurrentTable.SearchActioin(oAO1, aObjectMatchStyle);
                                        if (oPreactHit != null)
                                        {
                                            oConcurrentObjAtConcurrentTable.Action.Remove(oPreactHit);
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ActionRemoved;
                                            if ((oConcurrentObjAtConcurrentTable.Action.Count == 0) && ConcurrentStatusShouldCompleted(oConcurrentObjAtConcurrentTable.Status))
                                            {
                                                FConcurrentObj.Remove(oConcurrentObjAtConcurrentTable);
                                                oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ConcurrentObjectRemvoed;
                                                oReturnStatus = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            }
                                            oAddJustOneForCount = true;
                                            // Stops at the first incoming action that was found
                                            // and removed.
                                            break;
                                        }
                                    }
                                    // The table list was just changed, so the enumeration must
                                    // stop here. Breaking out of the loop and then the switch ends
                                    // this request.
                                    if (oConcurrentSearchObj.HitConcurrentRuleRtn == ConcurrentSearchingRtn.ConcurrentObjectRemvoed)
                                    {
                                        break;
                                    }
                                    else if (oConcurrentSearchObj.HitConcurrentRuleRtn == ConcurrentSearchingRtn.ActionRemoved)
                                    {
                                        // An action was removed but the entry stays, so this
                                        // request is done.
                                        goto FOREACH_CONTINUE;
                                    }
                                }
                            }
                            break;
                        case ConcurrentAction.RemoveAction_AllLowerLevel: // remove action with root level key match
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            // Every entry matching at root level is processed here, so emptied
                            // entries are collected and removed after the scan rather than during
                            // it.
                            var oObjGoingToRemove = new List<TConcurrentObj>();
                            foreach (TConcurrentObj oConcurrentObjAtConcurrentTable in FConcurrentObj)
                            {
                                if (oConcurrentObjAtConcurrentTable.IsKeyMatchRootLevel(oCurrConcurentObj.Keys))
                                {
                                    // Unlike the other remove branches, every incoming action
                                    // found in an entry is removed, across all matching entries.
                                    // The per-request result reflects the most recent removal.
                                    foreach (object oAO1 in oCurrConcurentObj.Action)
                                    {
                                        oPreactHit = oConcurrentObjAtConcurrentTable.SearchActioin(oAO1, aObjectMatchStyle);
                                        if (oPreactHit != null)
                                        {
                                            oConcurrentObjAtConcurrentTable.Action.Remove(oPreactHit);
                                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ActionRemoved;
                                            if ((oConcurrentObjAtConcurrentTable.Action.Count == 0) && ConcurrentStatusShouldCompleted(oConcurrentObjAtConcurrentTable.Status))
                                            {
                                                // The entry stays in the table until the loop below,
                                                // so the enumeration stays valid.
                                                oObjGoingToRemove.Add(oConcurrentObjAtConcurrentTable);
                                                oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ConcurrentObjectRemvoed;
                                                oReturnStatus = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            }
                                            oAddJustOneForCount = true;
                                        }
                                    }
                                }
                            }
                            foreach (TConcurrentObj oObj in oObjGoingToRemove)
                            {
                                FConcurrentObj.Remove(oObj);
                            }
                            break;
                        default:
                            oConcurrentSearchObj.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            break;
                    }
                FOREACH_CONTINUE:;
                }
                // Runs only when no add request in the batch was blocked. For example, if the
                // second of two add requests hits a rule, neither request is added.
                if (oIfAllPostActionUpdate)
                {
                    foreach (TConcurrentSearchingObj oConcurrentSearchObj in aListOfConcurrentSearchObjs)
                    {
                        oCurrConcurentObj = oConcurrentSearchObj.ConcurrentObj;
                        oAction = oConcurrentSearchObj.ConcurrentAction;
                        // Only add requests that passed every check in the first pass are applied.
                        if ((oAction == ConcurrentAction.AddUpdateObjIfRuleNotHitNoDuplicate) || (oAction == ConcurrentAction.AddUpdateObjIfRuleNotHit))
                        {
                            if (oConcurrentSearchObj.HitConcurrentRuleRtn == ConcurrentSearchingRtn.NoHit)
                            {
                                // With no whole-key entry, the incoming object itself, not a copy,
                                // becomes the new table entry.
                                if (oConcurrentSearchObj.ConcurrentObjInTable == null)
                                {
                                    // Null actions are stripped in place. The index steps back
                                    // after each RemoveAt so that the element shifted into slot i
                                    // is checked too.
                                    for (int i = 0; i <= oCurrConcurentObj.Action.Count - 1; i++)
                                    {
                                        if (oCurrConcurentObj.Action[i] == null)
                                        {
                                            oCurrConcurentObj.Action.RemoveAt(i);
                                            i--;
                                        }
                                    }
                                    // An object with no actions and a completed status is not
                                    // added, since it would be removed at once.
                                    if ((oCurrConcurentObj.Action.Count > 0) || !ConcurrentStatusShouldCompleted(oCurrConcurentObj.Status))
                                    {
                                        FConcurrentObj.Add(oCurrConcurentObj);
                                    }
                                }
                                else
                                {
                                    // Merging appends the incoming actions without any duplicate
                                    // check. Null actions are skipped.
                                    foreach (object oA in oCurrConcurentObj.Action)
                                    {
                                        if (oA != null)
                                        {
                                            oConcurrentSearchObj.ConcurrentObjInTable.Action.Add(oA);
                                        }
                                    }
                                    // A null incoming status keeps the stored one, so an add can
                                    // never clear a status.
                                    if (oCurrConcurentObj.Status != null)
                                    {
                                        oConcurrentSearchObj.ConcurrentObjInTable.Status = oCurrConcurentObj.Status;
                                    }
                                    // The merge can leave an entry with no actions and a completed
                                    // status, for example when only a completed status was sent.
                                    // Such an entry is dropped.
                                    if ((oConcurrentSearchObj.ConcurrentObjInTable.Action.Count == 0) && ConcurrentStatusShouldCompleted(oConcurrentSearchObj.ConcurrentObjInTable.Status))
                                    {
                                        FConcurrentObj.Remove(oConcurrentSearchObj.ConcurrentObjInTable);
                                    }
                                }
                            }
                        }

                        // Clears the merge target so that a request object reused in a later batch
                        // starts clean. This runs only when the add pass runs.
                        oConcurrentSearchObj.ConcurrentObjInTable = null;
                    }
                }
            }

            // Now update the count if needed.
            if (oAddJustOneForCount && (aCountingKeys.Keys != null) && (aCountingKeys.Keys.Count > 0))
            {
                // The counting keys are wrapped as a one-item filter. Matching uses OneLowerLevel,
                // and the caller's summary is replaced. Without a hit or change, or with empty
                // keys, aConcurrentSummary is left as passed.
                var oFilterToCount = new List<TConcurrentObj>(0);
                oFilterToCount.Add(aCountingKeys);
                // Runs after the table lock is released. The counting method takes the lock again
                // itself.
                aConcurrentSummary =
                    ConcurrentCountingAllProcesses(oFilterToCount, TKeyMatchStyle.OneLowerLevel, aObjectMatchStyle);
            }
            // The overall result is AllConcurrentNoHit unless some request hit a rule, hit a
            // duplicate or removed an entry.
            return oReturnStatus;
        }

        /// <summary>
        /// Uses empty counting keys, so the counting step is always skipped and no summary is
        /// produced. It compares with Equals.
        /// </summary>
        public ConcurrentSearchingRtn ConcurrentManipulation(ref List<TConcurrentSearchingObj> aListOfConcurrentSearchObjs)
        {
            ConcurrentSummary oConcurrentSummary = null;
            var oKeys = new TConcurrentObj(new List<string>(0), null, null);
            return ConcurrentManipulation(oKeys, ref aListOfConcurrentSearchObjs, ref oConcurrentSummary, TObjectMatchStyle.Equals);
        }

        /// <summary>
        /// For each searching key, every matching table entry adds at most one to each distinct
        /// counted value. Grouped values are passed with the flag true, ungrouped ones with false.
        /// An entry matched by two searching keys is counted twice.
        /// </summary>
        public ConcurrentSummary ConcurrentCountingAllProcesses(List<TConcurrentObj> aSearchingKeys,TKeyMatchStyle aKeyMatchStyle, TObjectMatchStyle aObjectMatchStyle)
        {
            var oConcurrentSummary = new ConcurrentSummary();
            var oMustCountAction = new Dictionary<object, object>(0);
            var oShouldCountAction = new Dictionary<object, object>(0);
            object oActionHit = null;
            lock (FConcurrentObj)
            {
                foreach (TConcurrentObj oSearchingKey in aSearchingKeys)
                {
                    foreach (TConcurrentObj oConcurrentRecord in FConcurrentObj)
                    {
                        // Each entry is tested with the caller's key match style, unlike
                        // ConcurrentCountingProcess, which always matches one level lower.
                        if (oConcurrentRecord.IsKeysMatchedInSpecifiedWay(oSearchingKey.Keys, aKeyMatchStyle))
                        {
                            // The sets are per entry, so deduplication never spans two entries.
                            oMustCountAction.Clear();
                            oShouldCountAction.Clear();
                            foreach (object oAction in oConcurrentRecord.Action)
                            {
                                if (oAction != null)
                                {
                                    // For example, with a counting rule X listing action A and
                                    // status S, an entry with actions [A, B] and status S yields
                                    // must {X} and should {B}. Both X and B are counted once.
                                    oActionHit = GroupUpActionAndStatusToCount(oAction, aObjectMatchStyle);
                                    if (oActionHit != null)
                                    {
                                        // Keys built from the match style make the dictionary
                                        // treat two values as the same exactly when the match
                                        // style would.
                                        var oKey = ObjectEqualityKey(oActionHit, aObjectMatchStyle);
                                        if (!oMustCountAction.ContainsKey(oKey))
                                        {
                                            oMustCountAction.Add(oKey, oActionHit);
                                        }
                                    }
                                    else
                                    {
                                        // Values belonging to no counting rule are counted under
                                        // themselves.
                                        var oKey = ObjectEqualityKey(oAction, aObjectMatchStyle);

                                        if (!oShouldCountAction.ContainsKey(oKey))
                                        {
                                            oShouldCountAction.Add(oKey, oAction);
                                        }
                                    }
                                }
                            }
                            // The status is grouped like an action, so a status that a counting
                            // rule lists merges into the same group as that rule's actions.
                            if (oConcurrentRecord.Status != null)
                            {
                                oActionHit = GroupUpActionAndStatusToCount(oConcurrentRecord.Status, aObjectMatchStyle);
                                if (oActionHit != null)
                                {
                                    var oKey = ObjectEqualityKey(oActionHit, aObjectMatchStyle);
                                    if (!oMustCountAction.ContainsKey(oKey))
                                    {
                                        oMustCountAction.Add(oKey, oActionHit);
                                    }
                                }
                                else
                                {
                                    var oKey = ObjectEqualityKey(oConcurrentRecord.Status, aObjectMatchStyle);
                                    if (!oShouldCountAction.ContainsKey(oKey))
                                    {
                                        oShouldCountAction.Add(oKey, oConcurrentRecord.Status);
                                    }
                                }
                            }

                            // The stored value, not the dictionary key, is what the summary
                            // counts.
                            foreach (KeyValuePair<object, object> oMustCountPair in oMustCountAction)
                            {
                                object oKey = oMustCountPair.Value;
                                oConcurrentSummary.UpdateActionCount(oKey, 1, true,aObjectMatchStyle);
                            }
                            foreach (KeyValuePair<object, object> oShouldCountPair in oShouldCountAction)
                            {
                                object oKey = oShouldCountPair.Value;
                                oConcurrentSummary.UpdateActionCount(oKey, 1, false, aObjectMatchStyle);
                            }
                        }
                    }
                }
            }
            return oConcurrentSummary;
        }

        /// <summary>
        /// Counts actions for each searching object against every table entry one key level below
        /// it. Status-to-action mappings and counting rules decide which actions count.
        /// </summary>
        public ConcurrentSummary ConcurrentCountingProcess(List<TConcurrentObj> aSearchingKeys, TObjectMatchStyle aObjectMatchStyle)
        {
            var oConcurrentSummary = new ConcurrentSummary();

            object oActionHitCount = null;
            object oActionHitConcurrent = null;
            bool oCanUpdateThroughConcurrentTable = false;
            lock (FConcurrentObj)
            {
                foreach (TConcurrentObj oConcurrentObj in aSearchingKeys)
                {
                    // A searching object with no status and no real actions borrows them from each
                    // matching entry, so the count reflects the table itself.
                    oCanUpdateThroughConcurrentTable =
                        ((oConcurrentObj.Status == null) &&
                         ((oConcurrentObj.Action == null) ||
                          (oConcurrentObj.Action.Count == 0) ||
                          (oConcurrentObj.Action[0] == null)));

                    // Every matching entry is counted. A borrowing searching object is overwritten
                    // by each match in turn.
                    foreach (TConcurrentObj oConcurrentObjInConcurrentTable in FConcurrentObj)
                    {
                        if (oConcurrentObjInConcurrentTable.IsKeyMatchOneLowerLeve(oConcurrentObj.Keys))
                        {
                            if (oCanUpdateThroughConcurrentTable)
                            {
                                // This assigns the entry's list reference, not a copy. The
                                // searching object and the table entry then share one action list.
                                oConcurrentObj.Action = oConcurrentObjInConcurrentTable.Action;
                                oConcurrentObj.Status = oConcurrentObjInConcurrentTable.Status;
                            }
                            oActionHitConcurrent = null;

                            // Mapping Status to Action
                            if (oConcurrentObjInConcurrentTable.Status != null)
                            {

                                // When the status maps to an action the entry already holds, the
                                // mapped action is dropped, so it is not counted twice.
                                oActionHitConcurrent = MappingConcurrentStatusToAction(oConcurrentObjInConcurrentTable.Status, aObjectMatchStyle);

                                if (oActionHitConcurrent != null)
                                {
                                    if (oConcurrentObjInConcurrentTable.SearchActioin(oActionHitConcurrent, aObjectMatchStyle) != null)
                                    {
                                        oActionHitConcurrent = null;
                                    }
                                }
                                else
                                {
                                    // A status without a mapping is counted as itself, using the
                                    // overload without the grouping flag.
                                    oConcurrentSummary.UpdateActionCount(oConcurrentObjInConcurrentTable.Status, 1, aObjectMatchStyle);
                                }
                            }

                            if (oConcurrentObj.Status != null)
                            {
                                // The searching object's status-derived action is treated the same
                                // way. It is set only when the searching object has a status.
                                oActionHitCount = MappingConcurrentStatusToAction(oConcurrentObj.Status, aObjectMatchStyle);
                                if ((oActionHitCount != null) && (oConcurrentObj.SearchActioin(oActionHitCount, aObjectMatchStyle) != null))
                                {
                                    oActionHitCount = null;
                                }
                            }

                            //---------------------------------------------------------------------
                            // Normal Processes
                            // ------------------------------------------------------------------
                            if (oConcurrentObj.Action != null)
                            foreach (object oAction in oConcurrentObj.Action)
                            {
                                // Each action of the searching object counts once per matching
                                // entry, if the counting rules allow it.
                                if (this.IsValidConcurrentCountingAction(oAction, oConcurrentObjInConcurrentTable, oActionHitCount, oActionHitConcurrent, aObjectMatchStyle))
                                {
                                    oConcurrentSummary.UpdateActionCount(oAction, 1, aObjectMatchStyle);
                                }
                            }
                        }
                    }
                }
            }
            return oConcurrentSummary;
        }

        /// <summary>
        /// A null on either side never matches, not even null with null. The default style uses the
        /// first object's Equals.
        /// </summary>
        public static bool IsObjectMatchedInSpecifiedWay(object aObject1, object aObject2, TObjectMatchStyle aObjectMatchStyle)
        {
            switch (aObjectMatchStyle)
            {
                case TObjectMatchStyle.GetTypeToStringAndToString:
                    // Requires the same runtime type, so a boxed 5 as int and the string "5" do
                    // not match, though their ToString values agree.
                    return ((aObject1 != null) && (aObject2 != null) && (aObject1.GetType() == aObject2.GetType()) && (aObject1.ToString() == aObject2.ToString()));
                default:
                    // Instances of a class that does not override Equals match only when they are
                    // the same object. Under the style above they could match through equal
                    // ToString output.
                    return ((aObject1 != null) && (aObject2 != null) && aObject1.Equals(aObject2));
            }
        }

        /// <summary>
        /// Builds a dictionary key that compares the same way IsObjectMatchedInSpecifiedWay does.
        /// Under the string style, the type name and ToString are joined into one string.
        /// </summary>
        public static object ObjectEqualityKey(object o, TObjectMatchStyle aObjectMatchStyle)
        {
            if (o != null)
            {
                switch (aObjectMatchStyle)
                {
                    case TObjectMatchStyle.GetTypeToStringAndToString:
                        return o.GetType().ToString() + "_" + o.ToString();
                    default:
                        return o;
                }
            }
            else
            {
                // Callers in this class pass only non-null values, since a null dictionary key
                // would throw.
                return null;
            }
        }
    }
}
