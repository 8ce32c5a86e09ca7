/*
 * Holds element and attribute names for error XML, plus a marker text used when reporting COM
 * server errors.
 */
using System;

namespace ZenmeMex.Common.Business
{
	// TuningCommon.Module

	// This is the constant declaration for error handling module.
	public static class ErrHandlerConsts
	{
		public const string CallStack = "CallStack";
		public const string ParameterCode = "parameterCode";
		public const string Parameter = "Parameter";
		public const string ErrorCode = "ErrorCode";
		
		public const string Message = "Message";
		public const string Method = "Method";
		public const string Class = "Class";
		public const string Module = "Module";
		/// <summary>
		/// Type and ParameterCode start in lower case, unlike most names here; XML names are
		/// case-sensitive, so the exact text matters.
		/// </summary>
		public const string Type = "type";
		public const string StartErrorNode = "<";
		
		public const string Error = "Error";
	}

    /// <summary>OOP COMServer error const.</summary>
    public static class ErrorConst
    {
        /// <summary>
        /// Padded with a space on each side so it can sit between other text without joining words.
        /// ErrorConst repeats several ErrHandlerConsts values as separate constants, so editing one
        /// class leaves the other unchanged.
        /// </summary>
        public const string TCOMError = " TCOMError: ";
        public const string Message = "Message";
        public const string Method = "Method";
        public const string Class = "Class";
        public const string Module = "Module";
        public const string Type = "type";
        public const string Error = "Error";
        public const string ErrorCode = "ErrorCode";
    }
}
