/*
 * Carries a connection profile to event handlers, which write back a validation flag and message
 * for the code that raised the event.
 */
#region using
using System;
using System.Windows.Forms;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
#endregion

namespace Torritix.Tuning.SQLSvr.Common
{
	public class ValidateConnectionEventArgs : EventArgs
	{
		#region attributes
		ConnectionProfile FProfile;
		string FMessage;
		bool FValidation;
		#endregion

		public bool Validation
		{
			get { return FValidation; }
			set { FValidation = value; }
		}

		public string Message
		{
			get { return FMessage; }
			set { FMessage = value; }
		}

		/// <summary>
		/// Read-only, and null when the parameterless constructor was used.
		/// </summary>
		public ConnectionProfile ConnProfile
		{
			get { return FProfile; }
		}

		public ValidateConnectionEventArgs()
		{
			this.FValidation = false;
			this.FMessage = string.Empty;
		}

		/// <summary>
		/// Chaining to this() leaves Message empty rather than null.
		/// </summary>
		public ValidateConnectionEventArgs(ConnectionProfile aProfile, bool aValidation) : this()
		{
			this.FProfile = aProfile;
			this.FValidation = aValidation;
		}
	}
}
