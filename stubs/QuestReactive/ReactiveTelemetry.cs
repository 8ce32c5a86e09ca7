// Stand-in for Quest.Reactive.ReactiveTelemetry, the maker's telemetry client.
// One client per product; it accepts every call and sends nothing anywhere.
using System;
using System.Collections.Generic;

namespace Quest.Reactive
{
    public class ReactiveTelemetry
    {
        private static readonly Dictionary<Guid, ReactiveTelemetry> FClients = new Dictionary<Guid, ReactiveTelemetry>();

        public static ReactiveTelemetry Get(Guid aProductGuid)
        {
            lock (FClients)
            {
                ReactiveTelemetry vClient;
                if (!FClients.TryGetValue(aProductGuid, out vClient))
                    FClients[aProductGuid] = vClient = new ReactiveTelemetry();
                return vClient;
            }
        }

        public void SetOptInState(bool aOptIn) { }
        public void ActivateTransmitQueue() { }
        public void DeactivateTransmitQueue(bool aFlush) { }

        public void Close(Guid aProductGuid)
        {
            lock (FClients) FClients.Remove(aProductGuid);
        }

        public void AppStartEvent(Guid aSubProduct, DateTime aUtc, string aVersion, string aTier, Dictionary<string, string> aAttributes) { }
        public void AppStopEvent(Guid aSubProduct, DateTime aUtc, string aVersion, string aTier, Dictionary<string, string> aAttributes) { }
        public void SystemProfileEvent(Guid aSubProduct, DateTime aUtc, string aVersion, string aTier, Dictionary<string, string> aAttributes) { }
        public void FeatureClickStreamEvent(Guid aSubProduct, DateTime aUtc, string aCategory, string aText, string aVersion, string aTier, Dictionary<string, string> aAttributes) { }

        /// <summary>Returns the token that pairs the enter event with its exit event.</summary>
        public Guid FeatureEnterEvent(Guid aSubProduct, DateTime aUtc, string aCategory, string aFeature, string aVersion, string aTier, Dictionary<string, string> aAttributes)
        {
            return Guid.NewGuid();
        }

        public void FeatureExitEvent(Guid aSubProduct, Guid aToken, DateTime aUtc, string aCategory, string aFeature, string aVersion, string aTier, Dictionary<string, string> aAttributes) { }
        public void DotNetExceptionEvent(Guid aSubProduct, DateTime aUtc, Exception aException, string aVersion, string aTier, Dictionary<string, string> aAttributes) { }
        public void TargetSystemProfileEvent(Guid aSubProduct, DateTime aUtc, string aCategory, string aType, string aTypeVersion, string aVersion, string aTier, Dictionary<string, string> aAttributes) { }
    }
}
