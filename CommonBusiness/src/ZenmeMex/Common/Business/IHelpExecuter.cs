using System;

namespace ZenmeMex.Common.Business
{
	#region Interface IHelpExecuter

	/// <summary>
	/// Implementations locate the help file and open it at the topic for the current screen.
	/// </summary>
	public interface IHelpExecuter
	{
		#region Interface

		/// <summary>
		/// Shows the help (chm) scrolled down to the context of the provided
		/// topicId.
		/// </summary>
		void ShowContextHelp(string aFilePath, String aTopicId);

		/// <summary>
		/// Returns the help file path, meant to be passed to ShowContextHelp.
		/// </summary>
		string GetHelpFilePath();

		#endregion
	}

	#endregion
}
