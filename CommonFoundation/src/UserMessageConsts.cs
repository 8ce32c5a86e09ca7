/*
 * Defines fixed English captions for error, warning and information messages, plus placeholder
 * text for an unknown internal problem.
 */
namespace ZenmeMex.Common.Foundation
{
    public static class UserMessageConsts
    {
        public const string UnknownError = @"Unknown Error";
        public const string InternalError = @"Internal Error";
        public const string Warning = @"Warning";
        public const string Error = @"Error";
        public const string Information = @"Information";

        public const string UnknownInternalProblem = @"<Unknown Internal Problem>";
    }
}
