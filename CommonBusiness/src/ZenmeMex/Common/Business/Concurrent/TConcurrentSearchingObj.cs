/*
 * Carries the state of one concurrent-rule search: the object being checked, the matching object
 * found in the table, the action under test, the search result and the action and status that
 * caused a hit. The action is fixed at construction. ActionHit and StatusHit change only together,
 * through UpdateConcurrentHitObj.
 */
using System.Collections.Concurrent;

namespace ZenmeMex.Common.Business.Concurrent
{
    public class TConcurrentSearchingObj
    {
        private TConcurrentObj pConcurrentObj;
        public TConcurrentObj ConcurrentObj
        {
            get { return pConcurrentObj; }
            set { pConcurrentObj = value; }
        }
        private TConcurrentObj pConcurrentObjInTable;
        public TConcurrentObj ConcurrentObjInTable
        {
            get { return pConcurrentObjInTable; }
            set { pConcurrentObjInTable = value; }
        }
        private ConcurrentAction pConcurrentAction;
        public ConcurrentAction ConcurrentAction
        {
            get { return pConcurrentAction; }
        }
        /// <summary>
        /// Starts as NoHit and stays so until a caller sets HitConcurrentRuleRtn.
        /// </summary>
        private ConcurrentSearchingRtn pHitRuleAt = ConcurrentSearchingRtn.NoHit;
        public ConcurrentSearchingRtn HitConcurrentRuleRtn
        {
            get { return pHitRuleAt; }
            set { pHitRuleAt = value; }
        }
        private object pActionHit;
        public object ActionHit
        {
            get { return pActionHit; }
        }
        private object pStatusHit;
        public object StatusHit
        {
            get { return pStatusHit; }
        }
        public TConcurrentSearchingObj(TConcurrentObj aConcurrentObj, ConcurrentAction aConcurrentAction)
        {
            pConcurrentObj = aConcurrentObj;
            pConcurrentAction = aConcurrentAction;
        }

        /// <summary>
        /// Overwrites both hit values together, so passing nulls clears both.
        /// </summary>
        public void UpdateConcurrentHitObj(object aActionHit, object aStatusHit)
        {
            pActionHit = aActionHit;
            pStatusHit = aStatusHit;
        }
    }
}
