/*
 * Declares opening a help file whole, at a topic id or at a keyword, and getting the help file
 * path.
 */
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business
{
	public interface IHelpExecuter
	{
		// Methods
		void ShowContextHelp(string aFilePath);
		void ShowContextHelp(string aFilePath, string aTopicId);
		void ShowContextHelpWithKeyword(string aFilePath, string aKeyword);
		string GetHelpFilePath();
	}
}
