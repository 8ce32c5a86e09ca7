/*
 * Carries the set before and after a current-set change so that event handlers can compare them.
 */
using System;

namespace ZenmeMex.SQLSvr.UIA
{
	#region CurrentSetChangeEventHandler

	public class CurrentSetChangeEventArgs : EventArgs
	{
		private Set FOldSet;
		private Set FNewSet;

		public Set OldSet 
		{ 
			get { return FOldSet; }
		}

		public Set NewSet
		{ 
			get { return FNewSet; }
		}

		/// <summary>
		/// Stores both references as given, with no null checks.
		/// </summary>
		public CurrentSetChangeEventArgs(Set aOldSet, Set aNewSet)
		{
			FOldSet = aOldSet;
			FNewSet = aNewSet;
		}
	}

	#endregion CurrentSetChangeEventHandler
}
