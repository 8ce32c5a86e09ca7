// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCollection (DevExpress, not served): the repository
// items a grid or tree holds.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
    }
}
