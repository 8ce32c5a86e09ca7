/*
 * Kinds of SQL conversion; NotAssigned is 0, the default, and each Cobol_ variant is a separate
 * value from COBOL.
 */
using System.Windows.Forms;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Common
{
    public enum TConversionType
    {
        NotAssigned,
        COBOL,
        CursorExecPlan,
        ExternalParameter,
        IntoClause,
        LocalVariables,
        Trigger,
        SCLD,
        Cobol_VCoC,
        Cobol_VCo,
        Cobol_VC,
        Cobol_CoC,
        Cobol_V,
        Cobol_Co,
        Cobol_C,
        Date,
    }
}
