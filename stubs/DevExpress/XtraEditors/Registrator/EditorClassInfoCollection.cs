// Stand-in for DevExpress.XtraEditors.Registrator.EditorClassInfoCollection (DevExpress, not served): registered editor
// kinds by name.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name] { get { return this.LastOrDefault(i => i.Name == name); } }

        public bool Contains(string name) { return this[name] != null; }
    }
}
