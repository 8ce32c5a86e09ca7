// Written for the build: no copy came with the source. The source-code file kinds, in the order of
// the source-code page's type choices (ArrStrSourceCodeType: "Text/Binary", "COBOL").
namespace ZenmeMex.SQLSvr.Common
{
    public enum TSourceCodeFileType
    {
        Text,
        COBOL
    }
}
