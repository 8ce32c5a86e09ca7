/*
 * Holds event names, command names, status messages, and a type name and DLL name for the
 * telemetry broadcaster.
 */
namespace ZenmeMex.Common.Business
{
	// Telemetry.Broadcaster

	// This is the constant declaration for Telemetry module.
	public static class ReactiveConst
	{
		public const string AppStopEvent = "AppStopEvent";
		public const string AppStartEvent = "AppStartEvent";
		public const string FeatureClickStreamEvent = "FeatureClickStreamEvent";
		public const string SystemProfileEvent = "SystemProfileEvent";
		public const string Close = "Close";
		public const string DeactivateTransmitQueue = "DeactivateTransmitQueue";
		public const string ActivateTransmitQueue = "ActivateTransmitQueue";
		public const string SetOptInState = "SetOptInState";
		public const string Get = "Get";
		/// <summary>
		/// A dotted type name, followed by the file name of a DLL. The two messages after them
		/// report whether a statistics collector has been initialized.
		/// </summary>
		public const string QuestReactiveReactiveTelemetry = "Quest.Reactive.ReactiveTelemetry";
		public const string QuestReactiveDll = "Quest.Reactive.dll";
		public const string UserStatisticsCollectorIsAlreadyInitialized = "UserStatisticsCollector is already initialized";
		public const string UserStatisticsCollectorIsNotInitialized = "UserStatisticsCollector is not initialized";
		public const string OptimizeIndexes = "OptimizeIndexes";
		/// <summary>
		/// Starts with the same text as OptimizeIndexes, then adds a space and a second word.
		/// </summary>
		public const string OptimizeIndexesUIASetupSchedule = "OptimizeIndexes UIASetupSchedule";
		public const string Database = "Database";
	}
}
