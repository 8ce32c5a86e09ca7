/*
 * Holds message texts for the integration service: errors about progress state, and pieces of log
 * lines about commands and their handlers.
 */
using System;

namespace ZenmeMex.Common.Business
{
	// TuningCommon.Module

	// This is the constant declaration for IntegrationService module.
	public static class IntegrationServiceConst
	{
		public const string UnsupportedCategory = "Unsupported category: ";
		public const string CannotDisposeAWorkingProgressProgressKeyIs = "Cannot dispose a working progress. Progress key is ";
        /// <summary>
        /// These three each take one {0} argument, the progress key;
        /// Format(Progress0AlreadyDisposed, "p1") gives Progress [p1] already disposed.
        /// </summary>
        public const string Progress0DidnotStarted = "Progress [{0}] didnot started.";
        public const string Progress0IsNotAllowReStart = "Progress [{0}] is not allow re-start.";
        public const string Progress0AlreadyDisposed = "Progress [{0}] already disposed.";
		public const string IntegrationServiceIntegrate = "IntegrationService.Integrate";
		/// <summary>
		/// Command opens a bracket and DidnotHasHandler closes it, so Command + "X" +
		/// DidnotHasHandler reads Command [X] did not has handler.
		/// </summary>
		public const string DidnotHasHandler = "] did not has handler";
		public const string Command = "Command [";
		public const string HandleCommandBy = "Handle command by ";
		public const string MessageIs = "Message is ";
		public const string CommandIs = "Command is ";
	}
}
