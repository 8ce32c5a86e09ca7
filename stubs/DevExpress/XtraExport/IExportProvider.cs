// Stand-in for DevExpress.XtraExport.IExportProvider (DevExpress, not served): a target an export link writes rows to.
using System.Collections.Generic;

namespace DevExpress.XtraExport
{
    public interface IExportProvider
    {
        void Commit(IList<string> captions, IList<IList<string>> rows);
    }
}
