using System;

namespace Torritix.Tuning.SQLSvr.Common
{
	#region EnumIdxAdvOptionState

	/// <summary> This is the settings associated to advanced index options.
	/// </summary>
	[Serializable]
	public enum EnumIdxAdvOptionState : int
	{
		/// <summary> Not set yet
		/// </summary>
		NONE,
		/// <summary>
		/// NONE is zero, so an unset field or default value reads as NONE.
		/// </summary>
		ON,
        OFF,
	}

	#endregion
}
