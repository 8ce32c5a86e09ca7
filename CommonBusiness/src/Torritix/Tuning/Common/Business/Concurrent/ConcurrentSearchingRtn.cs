namespace Torritix.Tuning.Common.Business.Concurrent
{
	/// <summary>
	/// Result of a concurrent search; the trailing notes name the actions each value belongs to.
	/// </summary>
	public enum ConcurrentSearchingRtn
	{
		AllConcurrentNoHit,
			AnyConcurrentObjHitWithDupAction, //only for AddUpdateObjIfRuleNotHitNoDuplicate
			AnyConcurrentObjHitWithAction, //for AddUpdateObjIfRuleNotHit, AddIfConcurrentObjNoHit_NA
			NoHit,
			HitWithDupAct, HitWithAnyAct, 
			ActionRemoved, ConcurrentObjectRemvoed, //for RemoveAction
			StatusUpdated, StatusEqual //for UpdateStatus
	}
}
