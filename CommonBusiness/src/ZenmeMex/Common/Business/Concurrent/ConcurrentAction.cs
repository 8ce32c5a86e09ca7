/*
 * Lists the operations a concurrency check can request and the outcomes it reports. The outcomes
 * fall into three groups: results over all objects, results for a single object, and removal or
 * status changes.
 */
namespace ZenmeMex.Common.Business.Concurrent
{
    public enum ConcurrentAction
	{
		None,
		AddUpdateObjIfRuleNotHitNoDuplicate,
		AddUpdateObjIfRuleNotHit,
		RemoveAction,
		UpdateStatus,
		IsRuleNotHit,
		IsRuleNotHit_MatchedKeyOnly,
		RemoveAction_OneLowerLevel,
		RemoveAction_AllLowerLevel,
		LogAllKey
	}
	public enum ConcurrentSearchingRtn
	{
		AllConcurrentNoHit,
		AnyConcurrentObjHitWithDupAction,
		AnyConcurrentObjHitWithAction,
		
        NoHit,
		HitWithDupAct,
		HitWithAnyAct,
		
        ActionRemoved,
		ConcurrentObjectRemvoed,
		StatusUpdated,
		StatusEqual
	}
}
