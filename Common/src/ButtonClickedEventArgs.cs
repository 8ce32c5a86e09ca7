using System;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Event arguments for a clicked <see cref="HeadButton"/>.
	/// </summary>
	public class ButtonClickedEventArgs :EventArgs
	{
		/// <summary>
		/// Defines the <see cref="HeadButton"/> object holding information about a clicked button.
		/// </summary>
		public readonly HeadButton Button; 
		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonClickedEventArgs"/> class with specific settings.
		/// </summary>
		public ButtonClickedEventArgs(HeadButton button)
		{
			// The reference is stored as given, so handlers see the live button, not a snapshot.
			Button = button;
		}
	}
}
