using ZenmeMex.Common;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>The commands Analyze Impact hands to the other Oracle controllers (written from its callers).</summary>
    public enum WorkflowControllerCommandType { RerunTCC, AnalyzeImpact, RerunInspector }

    /// <summary>How SQL Lab opens a statement sent to it.</summary>
    public enum LabMode { Standard, Baseline, SQLab, SQLRewrite, PlanControl }

    /// <summary>A statement sent to SQL Lab: its text, connection, parsing schema and the lab mode.</summary>
    public class WFSSQLToLab
    {
        public string SQLText, ConProfile, ParsingUser;
        public LabMode Mode;
    }

    /// <summary>A statement sent to the optimization queue, with the module that sends it.</summary>
    public class WFSSQLinQueue
    {
        public string SQLText, ConProfile, ParsingUser;
        public TBaseCommon.ProductModule SourceModule;
    }

    /// <summary>An engine reply that reports an error (an &lt;Error&gt; document) outside the dispatcher.</summary>
    public class TNonDispatchCOMError : ZenmeMex.SQLSvr.Common.TCOMError
    {
    }
}
