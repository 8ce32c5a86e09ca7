/*
 * Element and attribute names for a heartbeat XML message; HeartbeatXmlEndHeartbeat is a complete,
 * empty, self-closing Heartbeat element.
 */
namespace ZenmeMex.Common.Business
{
    public static class BaseCopyDataConsts
    {
        public const string HeartbeatXmlEndHeartbeat = @"<Heartbeat/>";
        public const string HeartbeatXmlErrorCode = @"ErrorCode";
        public const string HeartbeatXmlEngineHandle = @"EngineHandle";
        public const string HeartbeatXmlHeartbeat = @"Heartbeat";
    }
}
