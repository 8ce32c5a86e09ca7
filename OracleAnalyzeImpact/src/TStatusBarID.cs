// Written for the build: no copy came with the source. The texts of Analyze Impact's status bar (ucAIMBaseUI).
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum TStatusBarID { LeftText, AnalyzeImpact }
}
