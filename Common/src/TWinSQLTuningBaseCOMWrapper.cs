// Written from its callers (017 UIAEngine, 005 AIMEngine); no file held it. The WinForms engine wrapper: its engines
// live in the program's engine host, PRIVILIA.Host, unless a subclass names another (UIAEngine: PRIVILIA.UIAHost).
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    public abstract class TWinSQLTuningBaseCOMWrapper : TSQLTuningBaseCOMWrapper
    {
        protected override TBasePRIVILIA CreatePRIVILIA()
        {
            return PRIVILIA.Host;
        }
    }
}
