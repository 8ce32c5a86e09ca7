// Stand-in for DevExpress.XtraEditors.Registrator.EditorRegistrationInfo (DevExpress, not served): the registered
// editor kinds; an editor whose EditorTypeName is registered takes that kind's repository item as its Properties.
namespace DevExpress.XtraEditors.Registrator
{
    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}
