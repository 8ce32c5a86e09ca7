/*
 * Carries the state of one search for a concurrent rule: the object searched for, the matching
 * object found in the table, the action being checked, and the action and status values recorded
 * on a hit. The object and action are given at construction, and ConcurrentAction has no setter,
 * so it stays fixed. The table match, the result code and the hit values are filled in later.
 */
namespace Torritix.Tuning.Common.Business.Concurrent 
{

    /// <summary>
    /// when a TConcurrentObj hit the rule, the
    /// hit bject will be set to a instance of this object.
    /// 
    /// </summary>
    public class TConcurrentSearchingObj 
    {
        private TConcurrentObj pConcurrentObj = null;
        private TConcurrentObj pConcurrentObjInTable = null;
        private ConcurrentAction pConcurrentAction;
        private object pActionHit = null;
        private object pStatusHit = null;
        public TConcurrentObj ConcurrentObj{
            get{
                return pConcurrentObj;
            }
            set{
                pConcurrentObj = value;
            }
        }
        public TConcurrentObj ConcurrentObjInTable{
            get{
                return pConcurrentObjInTable;
            }
            set{
                pConcurrentObjInTable = value;
            }
        }
        public ConcurrentAction ConcurrentAction{
            get{
                return pConcurrentAction;
            }
        }
        /// <summary>
        /// Starts at NoHit, so a search object whose result is never set reports no hit.
        /// </summary>
        private ConcurrentSearchingRtn pHitRuleAt = ConcurrentSearchingRtn.NoHit;
        public ConcurrentSearchingRtn HitConcurrentRuleRtn{
            get{
                return pHitRuleAt;
            }
            set{
                pHitRuleAt = value;
            }
        }
        public object ActionHit{
            get{
                return pActionHit;
            }
        }
        public object StatusHit{
            get{
                return pStatusHit;
            }
        }
        public TConcurrentSearchingObj(TConcurrentObj aConcurrentObj, ConcurrentAction aConcurrentAction)
        {
            pConcurrentObj = aConcurrentObj;
            pConcurrentAction = aConcurrentAction;
        }

        /// <summary>
        /// Sets both hit values together; this is the only way to change ActionHit and StatusHit,
        /// which stay null until it is called.
        /// </summary>
        public void UpdateConcurrentHitObj(object aActionHit, object aStatusHit)
        {
            pActionHit = aActionHit;
            pStatusHit = aStatusHit;
        }

    }

}
