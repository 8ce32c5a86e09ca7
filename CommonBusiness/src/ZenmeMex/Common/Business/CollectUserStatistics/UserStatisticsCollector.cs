/*
 * A process-wide singleton that forwards usage telemetry to a ReactiveTelemetry client. Initialize
 * must run once before Instance is read, and Instance throws until it has. Initialize parses the
 * product and sub-product GUIDs, stores the version and tier, merges the detailed-version
 * attributes and gets the client for the product GUID. Each Send method returns early unless
 * AllowCollectUserStatistics is true. Otherwise it builds an attribute dictionary from
 * DetailedVersion, merged with caller values in some overloads, and passes it through
 * ReviseReactiveAdditionalAttributeName before calling the client. Any exception from that work is
 * logged under UserExperience and not rethrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZenmeMex.Common.Business.DebugLog;
using Quest.Reactive;

namespace ZenmeMex.Common.Business.CollectUserStatistics
{
    /// <summary>
    /// This singleton class helps with collecting changes/academy usage statistics
    /// </summary>
    public class UserStatisticsCollector
    {
        #region Fields

        /// <summary>
        /// Built eagerly, but it is reachable only through Instance, which refuses to return it
        /// before Initialize has set Initialized.
        /// </summary>
        private static readonly UserStatisticsCollector FInstance = new UserStatisticsCollector();
        private static Guid ProductGuid;
        /// <summary>
        /// Starts empty and is replaced with a merged copy in Initialize; every event sends its
        /// entries as attributes.
        /// </summary>
        private static Dictionary<string, string> DetailedVersion = new Dictionary<string, string>();
        private static bool Initialized = false;
        private static ReactiveTelemetry FReactiveObject = null;
        private static Guid SubProductGuid;
        private static string FTier = null;
        /// <summary>
        /// An instance field that defaults to false, so no event is sent until a caller sets
        /// AllowCollectUserStatistics to true.
        /// </summary>
        private bool AllowCollect;
        private static string ProductVersion;
        private static readonly string C_Space = " ";
        private static readonly string C_Underscope = "_";

        #endregion

        #region Properties

        /// <summary>
        /// Access to singleton class
        /// </summary>
        public static UserStatisticsCollector Instance
        {
            get
            {
                if (!Initialized)
                {
                    throw new Exception("UserStatisticsCollector is not initialized");
                }
                return FInstance;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Empty constructor. Prevents from having a public constructor
        /// </summary>
        private UserStatisticsCollector()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calls Initialize() method to prepare the singleton object.
        ///
        /// Should be called after all the TAs has been initialized.
        /// </summary>
        /// <param name="aProductGuid"></param>
        /// <param name="aSubProductGuid"></param>
        /// <param name="aProductVersion"></param>
        /// <param name="aDetailedVersion"></param>
        [Obsolete("Please pass Tier when you init Reactive client")]
        public static void Initialize(string aProductGuid, string aSubProductGuid, string aProductVersion, Dictionary<string, string> aDetailedVersion)
        {
            // Forwards with an empty tier, so events from this path carry string.Empty as the
            // tier.
            Initialize(aProductGuid, aSubProductGuid, aProductVersion, string.Empty, aDetailedVersion);
        }
        /// <summary>
        /// Calls Initialize() method to prepare the singleton object.
        ///
        /// Should be called after all the TAs has been initialized.
        /// </summary>
        /// <param name="aProductGuid"></param>
        /// <param name="aSubProductGuid"></param>
        /// <param name="aProductVersion"></param>
        /// <param name="aTier"></param>
        /// <param name="aDetailedVersion"></param>
        public static void Initialize(string aProductGuid, string aSubProductGuid, string aProductVersion, string aTier, Dictionary<string, string> aDetailedVersion)
        {
            // Makes a second call fail, which keeps the static GUIDs, version and client from
            // changing after events may already have been sent.
            if (Initialized)
            {
                throw new Exception("UserStatisticsCollector is already initialized");
            }
            // new Guid throws on a malformed string before Initialized is set, so the call can be
            // made again.
            ProductGuid = new Guid(aProductGuid);
            SubProductGuid = new Guid(aSubProductGuid);
            FTier = aTier;
            ProductVersion = aProductVersion;
            // Concat followed by ToDictionary builds a new dictionary rather than keeping the
            // caller's. Example: an empty DetailedVersion plus {"Build":"12"} gives
            // {"Build":"12"}. A null argument makes Concat throw before Initialized is set.
            DetailedVersion = DetailedVersion.Concat(aDetailedVersion).ToDictionary(a => a.Key, b => b.Value);

            Initialized = true;

            FReactiveObject = ReactiveTelemetry.Get(ProductGuid);
        }

        /// <summary>
        /// If TRUE, userstatistics will be collected about the usage of
        /// advantage database academy
        /// </summary>
        public bool AllowCollectUserStatistics
        {
            get
            {
                return AllowCollect;
            }
            set
            {
                if (value != AllowCollect)
                {
                    AllowCollect = value;
                }
            }
        }

        /// <summary>
        ///  Turns on Reactive telemetry, starts sending messages to Reactive server
        /// </summary>
        public void TurnOnReactiveTelemetry()
        {
            try
            {
                // Opt-in and queue activation share one try block. If SetOptInState throws,
                // ActivateTransmitQueue is skipped and only the log entry remains.
                FReactiveObject.SetOptInState(true);

                FReactiveObject.ActivateTransmitQueue();
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        /// <summary>
        /// Turns off Reactive telemetry, stops sending messages to Reactive server
        /// </summary>
        public void TurnOffReactiveTelemetry()
        {
            try
            {
                // Unlike the Send methods, neither turn-on nor turn-off checks
                // AllowCollectUserStatistics. Turning off also leaves that flag unchanged, so the
                // Send methods still call the client afterwards.
                FReactiveObject.DeactivateTransmitQueue(true);
                FReactiveObject.Close(ProductGuid);

            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        /// <summary>
        /// Sends something to Reactive saying the Tuning Suite has been started.
        /// </summary>
        public void SendAppStartEvent()
        {
            // The opt-out check comes before the try, so a disabled collector never touches the
            // client or the attribute dictionary.
            if (false == AllowCollectUserStatistics) return;
            try
            {
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(DetailedVersion);
                FReactiveObject.AppStartEvent(SubProductGuid, DateTime.UtcNow, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        /// <summary>
        /// Sends something to Reactive saying the Tuning Suite has been closed.
        /// </summary>
        public void SendAppStopEvent()
        {
            if (false == AllowCollectUserStatistics) return;
            try
            {
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(DetailedVersion);
                FReactiveObject.AppStopEvent(SubProductGuid, DateTime.UtcNow, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        /// <summary>
        /// Sends information about the system to Reactive.
        /// </summary>
        public void SendSystemProfileEvent()
        {
            if (false == AllowCollectUserStatistics) return;
            try
            {
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(DetailedVersion);
                FReactiveObject.SystemProfileEvent(SubProductGuid, DateTime.UtcNow, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        /// <summary>
        /// Sends something to Reactive about what Academy feature the user tried to use
        /// </summary>
        /// <param name="text">the feature that the user clicked on</param>
        public void SendFeatureEvent(string text)
        {
            // Uses an empty category and otherwise behaves like the two-argument overload.
            SendFeatureEvent(string.Empty, text);
        }
        /// <summary>
        /// Sends something to Reactive about what Academy feature the user tried to use
        /// </summary>
        /// <param name="category"></param>
        /// <param name="text">the feature that the user clicked on</param>
        public void SendFeatureEvent(string category, string text)
        {
            // A null or whitespace feature text is dropped silently, even when collection is
            // enabled.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            if (false == AllowCollectUserStatistics) return;
            try
            {
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(DetailedVersion);
                FReactiveObject.FeatureClickStreamEvent(SubProductGuid, DateTime.UtcNow, category, text, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        public void SendFeatureEvent(string text, Dictionary<string, string> optionalValues)
        {
            SendFeatureEvent(string.Empty, text, optionalValues);
        }

        public void SendFeatureEvent(string category, string text, Dictionary<string, string> optionalValues)
        {
            // Unlike the overload without optionalValues, a null or empty dictionary drops the
            // event entirely, rather than sending only DetailedVersion.
            if (string.IsNullOrWhiteSpace(text) || optionalValues == null || optionalValues.Count == 0)
            {
                return;
            }
            if (false == AllowCollectUserStatistics) return;

            try
            {
                // ToDictionary throws on a key that is present in both dictionaries. Example: a
                // caller key "Build" next to a DetailedVersion key "Build" raises
                // ArgumentException, which is caught and logged, so no event is sent.
                optionalValues = optionalValues.Concat(DetailedVersion).ToDictionary(a => a.Key, b => b.Value);
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(optionalValues);
                FReactiveObject.FeatureClickStreamEvent(SubProductGuid,DateTime.UtcNow, category, text, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        public Guid SendFeatureEnterEvent(string category, string featureIdentifier)
        {
            // An empty dictionary makes the merged attributes equal DetailedVersion, so the event
            // still goes out, unlike the SendFeatureEvent overload that rejects empty values.
            Dictionary<string, string> optionalValues = new Dictionary<string, string>();
            return SendFeatureEnterEvent(category, featureIdentifier, optionalValues);
        }

        /// <summary>
        /// Returns the client's token, which SendFeatureExitEvent needs. It returns Guid.Empty when
        /// the identifier is blank, collection is off, or the call fails.
        /// </summary>
        public Guid SendFeatureEnterEvent(string category, string featureIdentifier, Dictionary<string, string> optionalValues)
        {
            if (string.IsNullOrWhiteSpace(featureIdentifier))
            {
                return Guid.Empty;
            }
            if (false == AllowCollectUserStatistics) return Guid.Empty;

            try
            {
                // A null optionalValues makes Concat throw ArgumentNullException inside the try,
                // so the method logs the error and returns Guid.Empty.
                optionalValues = optionalValues.Concat(DetailedVersion).ToDictionary(a => a.Key, b => b.Value);
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(optionalValues);
                return FReactiveObject.FeatureEnterEvent(SubProductGuid, DateTime.UtcNow, category, featureIdentifier, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }

            return Guid.Empty;
        }

        public void SendFeatureExitEvent(Guid token, string category, string featureIdentifier)
        {
            Dictionary<string, string> optionalValues = new Dictionary<string, string>();
            SendFeatureExitEvent(token, category, featureIdentifier, optionalValues);
        }

        public void SendFeatureExitEvent(Guid token, string category, string featureIdentifier, Dictionary<string, string> optionalValues)
        {
            // An exit whose enter returned Guid.Empty is skipped silently here, so failed enters
            // never produce unmatched exits.
            if (string.IsNullOrWhiteSpace(featureIdentifier) ||token == Guid.Empty)
            {
                return;
            }
            if (false == AllowCollectUserStatistics) return;

            try
            {
                optionalValues = optionalValues.Concat(DetailedVersion).ToDictionary(a => a.Key, b => b.Value);
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(optionalValues);
                FReactiveObject.FeatureExitEvent(SubProductGuid, token, DateTime.UtcNow, category, featureIdentifier, ProductVersion, FTier, additionalAttributes);

            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        /// <summary>
        /// Rewrites attribute keys only when TBaseCommon.DatabaseType is Oracle. For other types
        /// the same dictionary instance is returned unchanged, including null.
        /// </summary>
        private static Dictionary<string, string> ReviseReactiveAdditionalAttributeName(Dictionary<string, string> aAdditionalAttributes)
        {
            if (TBaseCommon.DatabaseType != TDatabaseType.Oracle)
            {
                return aAdditionalAttributes;
            }
            if(aAdditionalAttributes == null)
            {
                 return null;
            }
            // An empty input yields a new empty dictionary rather than the caller's instance.
            if(!aAdditionalAttributes.Keys.Any())
            {
                return new Dictionary<string, string>();
            }

            Dictionary<string, string> retDictionary = new Dictionary<string, string>();
            foreach (var kvp in aAdditionalAttributes)
            {
                if(kvp.Key.Contains(C_Space))
                {
                    var key = kvp.Key.Replace(C_Space, C_Underscope);
                    // Spaces become underscores, so "Build Number" turns into "Build_Number". If a
                    // key such as "Build_Number" already exists next to it, Add throws, and the
                    // calling Send method catches and logs the error.
                    retDictionary.Add(key, kvp.Value);
                    continue;
                }
                retDictionary.Add(kvp.Key, kvp.Value);
            }
            return retDictionary;
        }

        /// <summary>
        /// Sends something to Reactive about what exception has occured
        /// </summary>
        /// <param name="aEx"></param>
        public void SendExceptionEvent(Exception aEx)
        {
            if (false == AllowCollectUserStatistics) return;
            try
            {
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(DetailedVersion);
                // The exception object goes to the client as is, with the same DetailedVersion
                // attributes as the other events.
                FReactiveObject.DotNetExceptionEvent(SubProductGuid, DateTime.UtcNow, aEx, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        /// <summary>
        /// Send something to indicate the Target System Profile
        /// </summary>
        /// <param name="aTargetSystemType"></param>
        /// <param name="aTargetSystemVersion"></param>
        public void SendTargetSystemProfileEvent(TDatabaseType aTargetSystemType, string aTargetSystemVersion)
        {
            if (false == AllowCollectUserStatistics) return;
            try
            {
                var additionalAttributes = ReviseReactiveAdditionalAttributeName(DetailedVersion);
                // The target kind is always the literal "Database", and the enum member name is
                // sent as the system type.
                FReactiveObject.TargetSystemProfileEvent(SubProductGuid, DateTime.UtcNow, "Database", aTargetSystemType.ToString(), aTargetSystemVersion, ProductVersion, FTier, additionalAttributes);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.UserExperience, ex);
            }
        }

        #endregion
    }
}
