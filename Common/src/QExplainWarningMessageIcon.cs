/*
 * Message icons for warning, information, question and error, numbered 0 to 3.
 */
namespace ZenmeMex.Common
{
    public enum QExplainWarningMessageIcon
    {
        w_WARNING = 0,
        w_INFORMATION = 1,
        w_QUESTION = 2,
        w_ERROR = 3
    }
}
