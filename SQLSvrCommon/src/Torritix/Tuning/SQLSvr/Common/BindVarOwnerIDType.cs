namespace Torritix.Tuning.SQLSvr.Common
{
	#region Bound variable value stuff

	/// <summary> Types for values
	/// </summary>
	public enum BindVarOwnerIDType : int
	{
        /// <summary>
        /// Implicit values start at zero, so ScenarioID is the default.
        /// </summary>
        ScenarioID,
        TempTableID
	}

	#endregion
}
