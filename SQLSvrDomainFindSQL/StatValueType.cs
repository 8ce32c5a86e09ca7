// StatValueType: the values Find SQL's code (012) names; written from its callers.
namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public enum StatValueType
    {
        CPU,
        Duration,
        MicroSecond,
        MiliSecond,
        None,
        Simple
    }
}
