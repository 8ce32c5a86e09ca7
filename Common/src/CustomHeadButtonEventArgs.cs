using System;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Provides the editor of a head button to an event handler.
	/// </summary>
	public class CustomHeadButtonEventArgs :EventArgs
	{
		/// <summary>
		/// Defines the <see cref="HeadButtonInnerEditor"/> object holding information about the event.
		/// </summary>
		public readonly HeadButtonInnerEditor Editor;

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomHeadButtonEventArgs"/> class with specified settings.
		/// </summary>
		/// <param name="editor">A <see cref="HeadButtonInnerEditor"/> object that displays the button.</param>
		public CustomHeadButtonEventArgs(HeadButtonInnerEditor editor)
		{
			// Stored as given; handlers reach the shown button through InnerHeadButton, which
			// stays null until the owner sets it.
			Editor = editor;
		}
	}
}
