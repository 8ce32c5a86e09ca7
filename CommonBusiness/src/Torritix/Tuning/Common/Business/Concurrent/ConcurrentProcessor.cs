/*
 * Keeps a table of concurrent objects, each with keys, a list of actions and a status, and applies
 * batches of requests to it under a lock. Each request is checked against registered rules and may
 * be added, merged, removed or have its status updated. Rules, counting rules and status-to-action
 * mappings are registered first through the Add methods. ConcurrentManipulation then writes a
 * result onto each TConcurrentSearchingObj and returns one overall ConcurrentSearchingRtn. New
 * objects are added or merged only when no add-type request in the batch hit a rule or a
 * duplicate; when anything hit, a counting pass groups child actions and statuses under parent
 * actions and returns a ConcurrentSummary. All comparisons go through
 * IsObjectMatchedInSpecifiedWay, so the TObjectMatchStyle passed in decides what counts as the
 * same action or status.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Torritix.Tuning.Common.Business.Concurrent
{
    public sealed class ConcurrentProcessor
    {
        

        /// <summary>
        /// A rule fires when a checked object carries ActionToCheck and a table object holds any
        /// action from ActionAtConcurrentTable or has a status listed in StatusAtConcurrentTable.
        /// Counting rules reuse the same shape: ActionToCheck is the parent that the listed actions
        /// and statuses are grouped under.
        /// </summary>
        [DebuggerDisplay("Action: {this.pActionToCheck} | Status: {this.pStatusToCheck}")]
        private class TConcurrentRule
        {
            private Object pActionToCheck;
            private List<Object> pActionAtConcurrentTable;
            private List<Object> pStatusAtConcurrentTable;


            public Object ActionToCheck
            {
                get { return pActionToCheck; }
            }


            public List<Object> ActionAtConcurrentTable
            {
                get { return pActionAtConcurrentTable; }
            }


            public List<Object> StatusAtConcurrentTable
            {
                get { return pStatusAtConcurrentTable; }
            }

            public TConcurrentRule(Object aActionToCheck, Object aStatusToCheck, List<Object> aActionAtConcurrentTable, List<Object> aStatusAtConcurrentTable)
            {
                // The lists are stored as the references the caller passed, so later changes the
                // caller makes to those lists change the rule too.
                this.pActionAtConcurrentTable = aActionAtConcurrentTable;
                this.pStatusAtConcurrentTable = aStatusAtConcurrentTable;
                this.pActionToCheck = aActionToCheck;
            }

            /// <summary>
            /// Returns the table object's own status, not the listed entry, when any listed status
            /// matches it; a null status never matches, so the result is then null.
            /// </summary>
            private Object StatusHittedByConcurrentTable(TConcurrentObj ConcurrentObjAtConcurrentTable, TObjectMatchStyle aObjectMatchStyle)
            {
                foreach (Object tstatus in StatusAtConcurrentTable)
                {
                    if (IsObjectMatchedInSpecifiedWay(tstatus, ConcurrentObjAtConcurrentTable.Status, aObjectMatchStyle))
                    {
                        return ConcurrentObjAtConcurrentTable.Status;
                    }
                
                }
                return null;
            }

            /// <summary>
            /// Walks the table object's actions in their own order and returns the first one that
            /// matches any rule entry, so that order decides which hit is reported. Example: object
            /// actions [X, Y] with rule list [Y, X] gives X.
            /// </summary>
            private Object ActionHittedByConcurrentTable(TConcurrentObj ConcurrentObjAtConcurrentTable, TObjectMatchStyle aObjectMatchStyle)
            {
             
                foreach (Object obj in ConcurrentObjAtConcurrentTable.Action )
                 {                   
                    foreach (Object tobj in ActionAtConcurrentTable)
	                {
                        if (IsObjectMatchedInSpecifiedWay(obj,tobj,aObjectMatchStyle))
                        {
                            return obj;
                        }
	                }
                 }
                return null;
            }


            /// <summary>
            /// Both ref outputs are cleared first, so a false result always leaves them null, and
            /// ConcurrentManipulation passes them on even after a false result.
            /// </summary>
            public bool ConcurrentRuleHit(TConcurrentObj ConcurrentObjToCheck, TConcurrentObj ConcurrentObjAtConcurrentTable, 
                                            ref Object aActionHit, ref Object aStatusHit, TObjectMatchStyle aObjectMatchStyle)
            {

                aStatusHit = null;
                aActionHit = null;

                foreach (Object obj in ConcurrentObjToCheck.Action)
                {
                    // Only the first action that matches ActionToCheck is looked at; the method
                    // returns at once, even when neither lookup below finds anything.
                    if (IsObjectMatchedInSpecifiedWay(obj, ActionToCheck, aObjectMatchStyle))
                    {
                        aActionHit = ActionHittedByConcurrentTable(ConcurrentObjAtConcurrentTable, aObjectMatchStyle);
                        aStatusHit = StatusHittedByConcurrentTable(ConcurrentObjAtConcurrentTable, aObjectMatchStyle);
                        return (aActionHit != null || aStatusHit != null);                        
                    }
                
                }
                return false;  
            }

            /// <summary>
            /// True when the given action is one of this rule's listed actions; the counting code
            /// uses it to find rules that treat an action as a child.
            /// </summary>
            public bool ActionAtConcurrentTableHint(Object aSearchingAction, TObjectMatchStyle aObjectMatchStyle)
            {
                
                foreach (Object t in ActionAtConcurrentTable)
	            {
                        if (IsObjectMatchedInSpecifiedWay(aSearchingAction,t,aObjectMatchStyle))
                        {
                            return true;
                        }
	            }
                return false;
  
            }
            
        }

        /// <summary>
        /// Ties one action to the statuses that stand for it, so MappingConcurrentStatusToAction
        /// can turn a status into the action it implies.
        /// </summary>
        private class TConcurrentActionStatusMapping
        { 
            private Object pAction;
            private List<Object> pStatus;


            public TConcurrentActionStatusMapping(Object aAction, List<Object> aStatus)
            {
                this.pAction = aAction;
                this.pStatus = aStatus;
            }


            public Object Action
            {
                get { return pAction; }
            }


            public List<Object> Status
            {
                get { return pStatus; }
            }


            /// <summary>
            /// True when any listed status matches; an empty list always gives false.
            /// </summary>
            public Boolean StatusMatch(Object aStatus, TObjectMatchStyle aObjectMatchStyle)
            {

                foreach (Object tstatus in pStatus)
                {
                    if (IsObjectMatchedInSpecifiedWay(tstatus, aStatus, aObjectMatchStyle))
                    {
                        return true;
                    }
                }
                return false; //if not found

            }
           

        }//TConcurrentActionStatusMapping

        /// <summary>
        /// Asked whenever an object's action list is empty; only when it returns true is the object
        /// dropped from the table or left out of it.
        /// </summary>
        Predicate<Object> ConcurrentStatusShouldCompleted; //return TRUE if the status should be completed when action is gone.
        /// <summary>
        /// Conflict rules used by the add and IsRuleNotHit requests, tried in the order they were
        /// added.
        /// </summary>
        List<TConcurrentRule> FConcurrentRule = new List<TConcurrentRule>(0);
        /// <summary>
        /// Rules used only by counting, to group child actions and statuses under a parent action.
        /// </summary>
        List<TConcurrentRule> FConcurrentCountingRule = new List<TConcurrentRule>(0);
        /// <summary>
        /// Searched in registration order; the first mapping whose statuses match wins.
        /// </summary>
        List<TConcurrentActionStatusMapping> FConcurrentMapping = new List<TConcurrentActionStatusMapping>(0);
        /// <summary>
        /// The table itself; it is also the lock object for manipulation and for both counting
        /// methods.
        /// </summary>
        List<TConcurrentObj> FConcurrentObj = new List<TConcurrentObj>(0);
        

        /// <summary>
        /// The predicate is required because every removal path calls it directly.
        /// </summary>
        public ConcurrentProcessor(Predicate<Object> aConcurrentStatusShouldCompleted)
        {
            if (aConcurrentStatusShouldCompleted == null)
                throw new ArgumentNullException(rcCommonBusiness.AConcurrentStatusShouldCompletedIsNull);

            this.ConcurrentStatusShouldCompleted = aConcurrentStatusShouldCompleted;
        }

        
        /// <summary>
        /// Appends a conflict rule; the first rule that fires for a table object ends the rule
        /// search for that object.
        /// </summary>
        public void AddConcurrentRule(Object aActionToCheck, Object aStatusToCheck, List<Object> aActionAtConcurrentTable, List<Object> aStatusAtConcurrentTable)
        {


            lock( FConcurrentRule)
            {

                FConcurrentRule.Add(new TConcurrentRule(aActionToCheck, aStatusToCheck, aActionAtConcurrentTable, aStatusAtConcurrentTable));
            }
        }



        /// <summary>
        /// Appends a counting rule; when two rules list the same child,
        /// GroupUpActionAndStatusToCount uses the one added first.
        /// </summary>
        public void AddConcurrentCountingRule(Object aActionToCheck, Object aStatusToCheck, List<Object> aActionAtConcurrentTable, List<Object> aStatusAtConcurrentTable)
        {

            lock (FConcurrentCountingRule)
            {

                FConcurrentCountingRule.Add(new TConcurrentRule(aActionToCheck, aStatusToCheck, aActionAtConcurrentTable, aStatusAtConcurrentTable));
            }
        }

        /// <summary>
        /// Registers an action and the statuses that map to it; an earlier mapping shadows a later
        /// one for the same status.
        /// </summary>
        public void AddConcurrentMappingTable(Object aAction, List<Object> aListOfStatus)
        {
            lock (FConcurrentMapping )
            {
                FConcurrentMapping.Add(new TConcurrentActionStatusMapping(aAction, aListOfStatus));
            }
        }


        /// <summary>
        /// Returns the action of the first mapping that lists a matching status, or null when none
        /// does or when aStatus is null, since null never matches.
        /// </summary>
        public Object MappingConcurrentStatusToAction(Object aStatus, TObjectMatchStyle aObjectMatchStyle)
        {
           
            foreach (TConcurrentActionStatusMapping t in FConcurrentMapping)
            {
                if (t.StatusMatch(aStatus,aObjectMatchStyle))
                {
                    return t.Action; 
                }
            }
            return null;   //not found
            
        }


        /// <summary>
        /// Decides whether an action of the checked object is counted against one table object. The
        /// action qualifies when it is on the table object or equals the action mapped from the
        /// table object's status. Failing that, it qualifies when aSearchingStatusAction, the
        /// action mapped from the checked object's status, is on the table object or equals that
        /// mapped action. In either case it is rejected when a counting rule lists the tested
        /// action as a child and the rule's parent is already present.
        /// </summary>
        private Boolean IsValidConcurrentCountingAction(Object aSearchingAction, TConcurrentObj aConcurrentObject, Object aSearchingStatusAction, Object aConcurrentStatusAction, TObjectMatchStyle aObjectMatchStyle)
        {

            //if the action is parent action in the ConcurrentObjToCheck or parent action of Concurrent status is hit, then take concurent action hit without checking sub rule of this action
            if ((aConcurrentObject.SearchActioin(aSearchingAction, aObjectMatchStyle) != null) ||
                 IsObjectMatchedInSpecifiedWay(aSearchingAction, aConcurrentStatusAction, aObjectMatchStyle)
               )
            {

                // Example: counting rule with parent P and child C, table object actions [P, C].
                // Searching C: C is found, the rule lists C and P is present, so false. Searching
                // P: no rule lists P as a child, so true.
                foreach (TConcurrentRule tcr in FConcurrentCountingRule)
                {
                    if (tcr.ActionAtConcurrentTableHint(aSearchingAction, aObjectMatchStyle))
                    {
                        // The parent counts as present if it is among the table object's actions
                        // or equals the action implied by its status.
                        if (aConcurrentObject.SearchActioin(tcr.ActionToCheck, aObjectMatchStyle) != null || (aConcurrentStatusAction != null && IsObjectMatchedInSpecifiedWay(tcr.ActionToCheck, aConcurrentStatusAction, aObjectMatchStyle)))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            //if the action is parent action in the ConcurrentObjToCheck or parent action of Concurrent status is hit, then take concurent action hit without checking sub rule of this action
            if ((aConcurrentObject.SearchActioin(aSearchingStatusAction, aObjectMatchStyle) != null) ||
                 IsObjectMatchedInSpecifiedWay(aSearchingStatusAction, aConcurrentStatusAction, aObjectMatchStyle)
               )
            {
                foreach (TConcurrentRule tcr in FConcurrentCountingRule)
                {
                    if (tcr.ActionAtConcurrentTableHint(aSearchingStatusAction, aObjectMatchStyle))
                    {
                        if (aConcurrentObject.SearchActioin(tcr.ActionToCheck, aObjectMatchStyle) != null || (aConcurrentStatusAction != null && IsObjectMatchedInSpecifiedWay(tcr.ActionToCheck, aConcurrentStatusAction, aObjectMatchStyle)))
                        {
                            return false;
                        }
                    }
                }
                return true;

            }

            // Neither the action nor the checked object's status action touches this table object,
            // so nothing is counted.
            return false;

        }



        /// <summary>
        /// Maps a child action or status to the parent ActionToCheck of the first counting rule
        /// that lists it among its actions or statuses. Null means the value is not grouped and is
        /// counted as itself.
        /// </summary>
        private Object GroupUpActionAndStatusToCount(Object aSearchConcurrentAction, TObjectMatchStyle aObjectMatchStyle)
        {
            foreach (TConcurrentRule ttrule in FConcurrentCountingRule)
            {
                foreach (Object obj in ttrule.ActionAtConcurrentTable)
	            {
                    if (IsObjectMatchedInSpecifiedWay(obj, aSearchConcurrentAction, aObjectMatchStyle)) 
                    {
                        return ttrule.ActionToCheck; 
                    }
	            }
                foreach (Object obj in ttrule.StatusAtConcurrentTable)
	            {
                    if (IsObjectMatchedInSpecifiedWay(obj, aSearchConcurrentAction, aObjectMatchStyle))
                    {
                        return ttrule.ActionToCheck; 
                    }
	            }
            
            }

            return null;

        }
                

 
        /// <summary>
        /// Handles every request under the table lock and writes HitConcurrentRuleRtn, plus any hit
        /// objects, onto each one. It then adds or merges add-type requests only if the whole batch
        /// stayed free of hits, and recounts when anything hit. The return value starts at
        /// AllConcurrentNoHit and only rises; a duplicate result, once set, is not replaced by a
        /// plain rule hit.
        /// </summary>
        public ConcurrentSearchingRtn ConcurrentManipulation(TConcurrentObj aCountingKeys, ref  List<TConcurrentSearchingObj> aListOfConcurrentSearchObjs, ref  ConcurrentSummary aConcurrentSummary, TObjectMatchStyle aObjectMatchStyle)
        {
            Object ActionHit = null;
            Object StatusHit = null;
            TConcurrentObj CocurrentObj;
            ConcurrentAction CocurrentAction;
            Object tActionObjectToRemove = null;
            Object tStatusObjectToUpdate = null;
            // Overall result for the batch.
            ConcurrentSearchingRtn tcsr = ConcurrentSearchingRtn.AllConcurrentNoHit;
            // Cleared only by add-type requests that hit a rule or a duplicate; it gates the add
            // and merge pass for the whole batch.
            Boolean tAllConcurrentNoHit = true;
            // Set by any request that hit a rule or changed the table; it triggers the recount
            // after the lock is released.
            Boolean tConcurrentHit = false;

            lock (FConcurrentObj)
            {
                foreach (TConcurrentSearchingObj t in aListOfConcurrentSearchObjs)
                {

                    CocurrentObj = t.ConcurrentObj;
                    CocurrentAction = t.ConcurrentAction;

                    switch (CocurrentAction)
                    {
                        // Both add kinds first look for conflicts: each table object whose keys
                        // match at any level is tested against each rule in order.
                        case ConcurrentAction.AddUpdateObjIfRuleNotHitNoDuplicate:
                        case ConcurrentAction.AddUpdateObjIfRuleNotHit:
                            

                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            foreach (TConcurrentObj tconcobj in FConcurrentObj)
                            {
                                if (tconcobj.IsKeyMatchAnyLevel(CocurrentObj.Keys))
                                {
                                    foreach (TConcurrentRule trule in FConcurrentRule)
                                    {
                                        if (trule.ConcurrentRuleHit(CocurrentObj, tconcobj, ref ActionHit, ref StatusHit, aObjectMatchStyle))
                                        {
                                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithAnyAct;
                                            // A duplicate result from an earlier request takes
                                            // precedence and is kept; only a weaker result is
                                            // raised to AnyConcurrentObjHitWithAction.
                                            if (tcsr != ConcurrentSearchingRtn.AnyConcurrentObjHitWithDupAction)
                                            {
                                                tcsr = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                                tAllConcurrentNoHit = false;
                                            }
                                            t.UpdateConcurrentHitObj(ActionHit, StatusHit);
                                            tConcurrentHit = true;
                                            break;
                                        }
                                        else if (CocurrentAction == ConcurrentAction.AddUpdateObjIfRuleNotHitNoDuplicate && tconcobj.IsAnyActionDuplication(CocurrentObj.Action, aObjectMatchStyle))
                                        {
                                            // Reached only for the NoDuplicate kind when the
                                            // current rule did not fire. Because this test sits
                                            // inside the rule loop, it runs only when at least one
                                            // rule is registered, and a duplicate ends the loop
                                            // before later rules are tried.
                                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithDupAct;
                                            if (tcsr == ConcurrentSearchingRtn.AllConcurrentNoHit)
                                            {
                                                tcsr = ConcurrentSearchingRtn.AnyConcurrentObjHitWithDupAction;
                                            }
                                            tAllConcurrentNoHit = false;
                                            // ConcurrentRuleHit has just returned false, so both
                                            // hit values passed here are null.
                                            t.UpdateConcurrentHitObj(ActionHit, StatusHit);
                                            tConcurrentHit = true;
                                            break;
                                        }
                                    }
                                    // Remembers an exact key match even when a rule fired, but
                                    // only the add pass below uses it, and only for requests still
                                    // at NoHit.
                                    if (tconcobj.IsWholeKeysMatched(CocurrentObj.Keys))
                                    {
                                        t.ConcurrentObjInTable = tconcobj;
                                    }

                                    // Stop at the first table object that produced a hit or a
                                    // duplicate.
                                    if (t.HitConcurrentRuleRtn != ConcurrentSearchingRtn.NoHit)
                                    {
                                        break;
                                    }
                                }
                            }
                            break;

                        // Removes at most one action: the first of the request's actions found on
                        // the first table object whose keys match exactly.
                        case ConcurrentAction.RemoveAction:

                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;

                            foreach (TConcurrentObj tconcobj in FConcurrentObj)
                            {
                                if (tconcobj.IsWholeKeysMatched(CocurrentObj.Keys))
                                {
                                    foreach (Object tarctionToCheck in CocurrentObj.Action)
                                    {
                                        tActionObjectToRemove = tconcobj.SearchActioin(tarctionToCheck, aObjectMatchStyle);

                                        if (tActionObjectToRemove != null)
                                        {
                                            tconcobj.Action.Remove(tActionObjectToRemove);
                                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ActionRemoved;

                                            // An emptied object is dropped only if the predicate
                                            // says its status is complete; otherwise it stays in
                                            // the table with no actions.
                                            if (tconcobj.Action.Count == 0 && this.ConcurrentStatusShouldCompleted(tconcobj.Status))
                                            {
                                                // Removing from FConcurrentObj inside its own
                                                // foreach works only because the breaks that follow
                                                // leave both loops before the enumerator moves
                                                // again; the next iteration would otherwise throw
                                                // InvalidOperationException.
                                                this.FConcurrentObj.Remove(tconcobj);
                                                t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ConcurrentObjectRemvoed;
                                                tcsr = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            }
                                            tConcurrentHit = true;
                                            break;

                                        }


                                    }
                                    // Only the first exact key match is handled, whether or not an
                                    // action was found on it.
                                    break;
                                }
                            }
                            break;
                        // Like RemoveAction, but tries each table object whose keys match one
                        // level lower and moves on to the next candidate until one action has been
                        // removed.
                        case ConcurrentAction.RemoveAction_OneLowerLevel:
                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;

                            foreach (TConcurrentObj tconcobj in FConcurrentObj)
                            {
                                if (tconcobj.IsKeyMatchOneLowerLeve(CocurrentObj.Keys))
                                {
                                    foreach (Object tarctionToCheck in CocurrentObj.Action)
                                    {
                                        tActionObjectToRemove = tconcobj.SearchActioin(tarctionToCheck, aObjectMatchStyle);

                                        if (tActionObjectToRemove != null)
                                        {
                                            tconcobj.Action.Remove(tActionObjectToRemove);
                                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ActionRemoved;

                                            if (tconcobj.Action.Count == 0 && this.ConcurrentStatusShouldCompleted(tconcobj.Status))
                                            {
                                                this.FConcurrentObj.Remove(tconcobj);
                                                t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ConcurrentObjectRemvoed;
                                                tcsr = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            }
                                            tConcurrentHit = true;
                                            break;
                                        }
                                    }
                                    // Leaves the table loop once an action was removed, which also
                                    // keeps the list from being enumerated again after an object
                                    // was deleted from it.
                                    if (t.HitConcurrentRuleRtn == ConcurrentSearchingRtn.ConcurrentObjectRemvoed || t.HitConcurrentRuleRtn == ConcurrentSearchingRtn.ActionRemoved)
                                    {
                                        break;
                                    }

                                }
                            }
                            break;



                        // Overwrites the status of the first exact key match unless it already
                        // matches. A null status in the request never matches, so it replaces the
                        // stored status with null.
                        case ConcurrentAction.UpdateStatus:

                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;

                            foreach (TConcurrentObj tconcobj in FConcurrentObj)
                            {
                                if (tconcobj.IsWholeKeysMatched(CocurrentObj.Keys))
                                {
                                    if (tconcobj != null && CocurrentObj != null && IsObjectMatchedInSpecifiedWay(tconcobj.Status, CocurrentObj.Status, aObjectMatchStyle))
                                    {
                                        // An equal status counts as no change and does not trigger
                                        // the recount.
                                        t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.StatusEqual;
                                        break;
                                    }

                                    else
                                    {

                                        tconcobj.Status = CocurrentObj.Status;


                                        t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.StatusUpdated;

                                        // The new status may complete an object that has no
                                        // actions left, and such an object is removed here.
                                        if (tconcobj.Action.Count == 0 && this.ConcurrentStatusShouldCompleted(tconcobj.Status))
                                        {
                                            this.FConcurrentObj.Remove(tconcobj);
                                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.ConcurrentObjectRemvoed;
                                            tcsr = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                        }
                                        tConcurrentHit = true;
                                        break;
                                    }

                                }
                            }

                            break;

                        // A check that changes nothing: each table object matching at any level is
                        // tested. Nothing breaks out of the table loop, so UpdateConcurrentHitObj
                        // is called once for each table object where a rule fires.
                        case ConcurrentAction.IsRuleNotHit:
                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;

                            foreach (TConcurrentObj tconcobj in FConcurrentObj)
                            {
                                if (tconcobj.IsKeyMatchAnyLevel(CocurrentObj.Keys))
                                {
                                    foreach (TConcurrentRule trule in FConcurrentRule)
                                    {
                                        if (trule.ConcurrentRuleHit(CocurrentObj, tconcobj, ref ActionHit, ref StatusHit, aObjectMatchStyle))
                                        {
                                            t.UpdateConcurrentHitObj(ActionHit, StatusHit);
                                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithAnyAct;
                                            tcsr = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            tConcurrentHit = true;
                                            break;
                                        }
                                    }

                                }

                            }
                            break;



                        // Same check, limited to table objects whose keys match exactly.
                        case ConcurrentAction.IsRuleNotHit_MatchedKeyOnly:
                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;

                            foreach (TConcurrentObj tconcobj in FConcurrentObj)
                            {
                                if (tconcobj.IsWholeKeysMatched(CocurrentObj.Keys))
                                {
                                    foreach (TConcurrentRule trule in FConcurrentRule)
                                    {
                                        if (trule.ConcurrentRuleHit(CocurrentObj, tconcobj, ref ActionHit, ref StatusHit, aObjectMatchStyle))
                                        {
                                            t.UpdateConcurrentHitObj(ActionHit, StatusHit);
                                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.HitWithAnyAct;
                                            tcsr = ConcurrentSearchingRtn.AnyConcurrentObjHitWithAction;
                                            tConcurrentHit = true;
                                            break;

                                        }
                                    }

                                }

                            }
                            break;


                        // Unknown request kinds are reported as NoHit and change nothing.
                        default:
                            t.HitConcurrentRuleRtn = ConcurrentSearchingRtn.NoHit;
                            break;
                    }


                }
                // One hit by any add-type request blocks the adds of the whole batch, while
                // remove, update and check requests never block it.
                if (tAllConcurrentNoHit)
                {
                    foreach (TConcurrentSearchingObj t in aListOfConcurrentSearchObjs)
                    {

                        CocurrentObj = t.ConcurrentObj;
                        CocurrentAction = t.ConcurrentAction;
                        if (CocurrentAction == ConcurrentAction.AddUpdateObjIfRuleNotHitNoDuplicate || CocurrentAction == ConcurrentAction.AddUpdateObjIfRuleNotHit)
                        {
                            if (t.HitConcurrentRuleRtn == ConcurrentSearchingRtn.NoHit)
                            {
                                // No exact key match in the table, so the request object itself is
                                // added as a new entry.
                                if (t.ConcurrentObjInTable == null)
                                {

                                    // Strips null actions in place; i advances only when nothing
                                    // was removed, so the element that slides into slot i is
                                    // checked too. Example: [A, null, null, B] becomes [A, B].
                                    for (Int32 i = 0; i <= CocurrentObj.Action.Count - 1; )
                                    {
                                        if (CocurrentObj.Action[i] == null)
                                        {
                                            CocurrentObj.Action.RemoveAt(i);
                                        }
                                        else
                                        {
                                            i += 1;
                                        }

                                    }

                                    // An entry with no actions and a completed status is not
                                    // added.
                                    if (CocurrentObj.Action.Count > 0 || (!this.ConcurrentStatusShouldCompleted(CocurrentObj.Status)))
                                    {
                                        this.FConcurrentObj.Add(CocurrentObj);
                                    }
                                }
                                else
                                {
                                    // Merges into the existing entry: non-null actions are
                                    // appended without a duplicate check, and the status is
                                    // replaced only by a non-null one.
                                    foreach (Object objAction in CocurrentObj.Action)
                                    {
                                        if (objAction != null)
                                        {
                                            t.ConcurrentObjInTable.Action.Add(objAction);
                                        }
                                        
                                    }
                                    if (CocurrentObj.Status != null)
                                    {
                                        t.ConcurrentObjInTable.Status = CocurrentObj.Status;
                                    }
                                    // The merge can leave the entry empty with a completed status,
                                    // and then it is dropped; this loop walks the request list, so
                                    // removing from the table is allowed here.
                                    if (t.ConcurrentObjInTable.Action.Count == 0 && this.ConcurrentStatusShouldCompleted(t.ConcurrentObjInTable.Status))
                                    {
                                        this.FConcurrentObj.Remove(t.ConcurrentObjInTable);
                                    }
                                
                                }
                            }
                        }

                        // Clears the table reference on every request once the add pass is done.
                        t.ConcurrentObjInTable = null;
                    }
                
                
                }
            }



            if (tConcurrentHit)
            {
                // Counting needs at least one key; the overload below passes an empty key list, so
                // it never counts.
                if ((aCountingKeys.Keys != null) && aCountingKeys.Keys.Count > 0)
                {
                    List<TConcurrentObj> tObjForCounting = new List<TConcurrentObj>(0);
                    tObjForCounting.Add(aCountingKeys);
                    // Counts table objects one level below aCountingKeys and replaces the caller's
                    // summary. This runs after the lock is released, and
                    // ConcurrentCountingAllProcesses takes the lock again.
                    aConcurrentSummary = ConcurrentCountingAllProcesses(tObjForCounting, TKeyMatchStyle.OneLowerLevel, aObjectMatchStyle);
                }

            }
            return tcsr;
        }

        /// <summary>
        /// Short form: exact Equals matching, no recount, and the summary is discarded.
        /// </summary>
        public ConcurrentSearchingRtn ConcurrentManipulation(ref List<TConcurrentSearchingObj> aListOfConcurrentSearchObjs)
        {
            ConcurrentSummary t0 = null;
            List<String> tlist = new List<String>(0);

          

            // Empty keys make the Keys.Count test in the main overload skip counting.
            TConcurrentObj tobj = new TConcurrentObj(tlist, null, null);

            return ConcurrentManipulation(tobj, ref aListOfConcurrentSearchObjs, ref  t0, TObjectMatchStyle.Equals);

        }
        /// <summary>
        /// For each search key and each table object whose keys match in the given style, gathers
        /// the object's actions and status and swaps any value listed by a counting rule for that
        /// rule's parent. Each distinct parent and each distinct ungrouped value is then counted
        /// once for that object. Example: actions [C1, C2], both children of parent P, and status S
        /// listed nowhere: P is counted once with true and S once with false. A table object
        /// matching several search keys is counted once per key.
        /// </summary>
        public ConcurrentSummary ConcurrentCountingAllProcesses(List<TConcurrentObj> aSearchingKeys, TKeyMatchStyle aKeyMatchStyle, TObjectMatchStyle aObjectMatchStyle)
        {
            ConcurrentSummary ConcurrentAnalysis = new ConcurrentSummary();
            // Keys come from ObjectEqualityKey, so de-duplication follows the same match style as
            // IsObjectMatchedInSpecifiedWay.
            Dictionary<Object, Object> tParentActions = new Dictionary<object, object>(0) ; //Action
            Dictionary<Object, Object> tChildrenActions = new Dictionary<object, object>(0) ; // action
            Object tAction = null;
            

            lock(this.FConcurrentObj)
            {
                foreach (TConcurrentObj t0 in aSearchingKeys)
                {
                    foreach (TConcurrentObj t in this.FConcurrentObj)
                    {
                        if (t.IsKeysMatchedInSpecifiedWay(t0.Keys, aKeyMatchStyle))
                        {
                            // Cleared for each table object, so de-duplication applies within one
                            // object, not across the table.
                            tParentActions.Clear();
                            tChildrenActions.Clear();
                            foreach (Object o in t.Action)
                            {
                                // Null entries are skipped; ObjectEqualityKey would return null,
                                // and a null Dictionary key throws ArgumentNullException.
                                if (o != null)
                                {

                                    tAction = this.GroupUpActionAndStatusToCount(o, aObjectMatchStyle);

                                    if (tAction != null)
                                    {
                                        Object k0 = ObjectEqualityKey(tAction, aObjectMatchStyle);

                                        if (!tParentActions.ContainsKey(k0))
                                        {
                                            tParentActions.Add(k0, tAction);
                                        }
                                    }
                                    else
                                    {
                                        Object k1 = ObjectEqualityKey(o, aObjectMatchStyle);
                                        if (!tChildrenActions.ContainsKey(k1))
                                        {
                                            tChildrenActions.Add(k1, o);
                                        }
                                    }
                                }
                            }
                            // The status goes through the same grouping as the actions, so a
                            // status listed in a counting rule counts toward its parent.
                            if (t.Status != null)
                            {
                                tAction = this.GroupUpActionAndStatusToCount(t.Status, aObjectMatchStyle);
                                if (tAction != null)
                                {
                                    Object k0 = ObjectEqualityKey(tAction, aObjectMatchStyle);
                                    
                                    if (!tParentActions.ContainsKey(k0))
                                    {
                                        tParentActions.Add(k0, tAction);
                                    }
                                }

                                else
                                {
                                    Object k1 = ObjectEqualityKey(t.Status, aObjectMatchStyle);
                                    if (!tChildrenActions.ContainsKey(k1))
                                    {
                                        tChildrenActions.Add(k1, t.Status);
                                    }
                                }
                            }

                            foreach (KeyValuePair<Object, Object> kvp in tParentActions)
                            {
                                Object tActionHashKey = kvp.Value;
                                // true is passed for parent entries; the loop below passes false
                                // for ungrouped values.
                                ConcurrentAnalysis.UpdateActionCount(tActionHashKey, 1, true, aObjectMatchStyle);
                            }

                            foreach (KeyValuePair<Object, Object> kvp in tChildrenActions)
                            {
                                Object tActionHashKey = kvp.Value;
                                ConcurrentAnalysis.UpdateActionCount(tActionHashKey, 1, false, aObjectMatchStyle);
                            }
                        }

                    }
                }
            }
            return ConcurrentAnalysis;
        }


        /// <summary>
        /// For each search key, walks the table objects one level below it. Against each one it
        /// counts the search key's own actions that IsValidConcurrentCountingAction accepts, plus
        /// the table object's status when no mapping turns that status into an action.
        /// </summary>
        public ConcurrentSummary ConcurrentCountingProcess(List<TConcurrentObj> aSearchingKeys, TObjectMatchStyle aObjectMatchStyle)
        {
            ConcurrentSummary ConcurrentAnalysis = new ConcurrentSummary();
            Object tAction = null;
            Object tRuleToCountStatus = null;
            Boolean kwLookingnActAndStatus = false;

            lock (this.FConcurrentObj)
            {
                foreach (TConcurrentObj t0 in aSearchingKeys)
                {
                    // A search key with no status and no usable action borrows them from each
                    // matched table object. The flag is computed once per key, so each later match
                    // overwrites the borrowed values on the caller's object.
                    kwLookingnActAndStatus = (t0.Status == null && (t0.Action == null || t0.Action.Count == 0 || t0.Action[0] == null));

                    foreach (TConcurrentObj t in this.FConcurrentObj)
                    {
                        if (t.IsKeyMatchOneLowerLeve(t0.Keys))
                        {
                            if (kwLookingnActAndStatus)
                            {
                                t0.Action = t.Action;
                                t0.Status = t.Status;
                            }
                            tAction = null;

                            if (t.Status != null)
                            {

                                // tAction is the action implied by the table object's status. It
                                // is cleared when the object already holds that action, so that
                                // action is not counted twice; a status that no mapping covers is
                                // counted as itself.
                                tAction = MappingConcurrentStatusToAction(t.Status, aObjectMatchStyle);
                                if (tAction != null)
                                {
                                    if (t.SearchActioin(tAction, aObjectMatchStyle) != null)
                                    {
                                        tAction = null;
                                    }
                                }
                                else
                                {
                                    ConcurrentAnalysis.UpdateActionCount(t.Status, 1, aObjectMatchStyle);
                                }
                            }

                            if (t0.Status != null)
                            {

                                // Same mapping for the search key's status, cleared when the
                                // search key already holds the mapped action.
                                tRuleToCountStatus = MappingConcurrentStatusToAction(t0.Status, aObjectMatchStyle);
                                if ((tRuleToCountStatus != null) && (t0.SearchActioin(tRuleToCountStatus, aObjectMatchStyle) != null))
                                {
                                    tRuleToCountStatus = null;
                                }


                            }

                            //t0 is concurrentObjectToCheck, t is concurrentObject in table
                            if (t0.Action != null)
                            foreach (Object o in t0.Action)
                            {
                                // tRuleToCountStatus is passed as the searching status action and
                                // tAction as the table object's status action.
                                if (IsValidConcurrentCountingAction(o, t, tRuleToCountStatus, tAction, aObjectMatchStyle))
                                {
                                    ConcurrentAnalysis.UpdateActionCount(o, 1, aObjectMatchStyle);
                                }
                            }

                        }

                    }

                }
            }
            return ConcurrentAnalysis;
        }




        /// <summary>
        /// Null never matches, not even against null. Under GetTypeToStringAndToString two values
        /// match when their runtime type and ToString text agree, so distinct instances with equal
        /// text match. A boxed Int32 5 and a boxed Int64 5 match in neither style. Any other style
        /// falls back to Equals.
        /// </summary>
        public static Boolean IsObjectMatchedInSpecifiedWay(Object aObject1, Object aObject2, TObjectMatchStyle aObjectMatchStyle)
        {
            switch (aObjectMatchStyle)
            {
                case TObjectMatchStyle.GetTypeToStringAndToString:
                    return aObject1 != null && aObject2 != null && aObject1.GetType() == aObject2.GetType() && aObject1.ToString() == aObject2.ToString();

                case TObjectMatchStyle.Equals:
                default:
                    return aObject1 != null && aObject2 != null && aObject1.Equals(aObject2);

            }
        }

        /// <summary>
        /// Builds a dictionary key that agrees with IsObjectMatchedInSpecifiedWay. For Equals it is
        /// the object itself, so its Equals and GetHashCode apply; otherwise it is the type name
        /// joined to the ToString text, e.g. an Int32 of 7 gives "System.Int32_7". Null input
        /// returns null, which callers keep out of their dictionaries.
        /// </summary>
        public static Object ObjectEqualityKey(Object o, TObjectMatchStyle aObjectMatchStyle)
        {

            if (o != null)
            {
                switch (aObjectMatchStyle)
                {
                    case TObjectMatchStyle.GetTypeToStringAndToString:
                        return o.GetType().ToString() + "_" + o.ToString();


                    case TObjectMatchStyle.Equals:
                    default:
                        return o;
                }

            }
            return null;
        }



    }
}
