using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business.Concurrent
{
	/// <summary>
	/// Operations on the concurrent store; None (0) is the default.
	/// </summary>
	public enum ConcurrentAction
	{
		None,
		AddUpdateObjIfRuleNotHitNoDuplicate, //for IsRuleNotHit and then AddUpdateObj with no duplciate key check
		AddUpdateObjIfRuleNotHit, //for IsRuleNotHit and then AddUpdateObj
		RemoveAction,
		UpdateStatus,
		IsRuleNotHit,
		/// <summary>
		/// Checks the rule only against the key that matched.
		/// </summary>
		IsRuleNotHit_MatchedKeyOnly, //only teh matched key only
		RemoveAction_OneLowerLevel
	}
}
