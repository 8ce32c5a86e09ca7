// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCollection (DevExpress, not served): the repository
// items a grid or tree holds.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }

        /// <summary>Makes, adds and returns the repository item of the editor kind named (for example "CheckEdit").</summary>
        public RepositoryItem Add(string editorName)
        {
            Type t = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors[editorName]?.RepositoryType
                ?? typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName, true);
            var item = (RepositoryItem)Activator.CreateInstance(t);
            Add(item);
            return item;
        }
    }
}
