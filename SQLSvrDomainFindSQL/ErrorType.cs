// ErrorType: the values Find SQL's code (012) names; written from its callers.
namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public enum ErrorType
    {
        NoError, DuplicateInFile, DuplicateInTraceTable, NotExited,
        // read by 015's remark converters: missing columns, bad path, trace outside the root, bad trace file content
        Column, Format, OutOfRange, MissingData, InvalidData, NotBeginRecord
    }
}
