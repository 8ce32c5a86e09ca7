using System.Collections.Generic;

namespace Torritix.Tuning.SQLSvr.Common
{
	#region ConnProfileAndDatabases

	/// <summary> Struct holds Database Connection Profile and Application Databases
	/// </summary>
	public struct ConnProfileAndDatabases
	{
		/// <summary> Database Connection Profile identification string
		/// </summary>
		public string ConnProfileString;
		/// <summary> Database Connection Profile identification string for display
		/// </summary>
		public string ConnProfileStringDisplay;
		/// <summary> List of application databases
		/// </summary>
		public System.Collections.Generic.List<Torritix.Tuning.SQLSvr.Common.DatabaseAndUsers> DatabaseAndUsersList;
	} 

	#endregion
}
