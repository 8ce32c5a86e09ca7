// Stand-in for DevExpress.XtraEditors.ListBoxControl (DevExpress, not served): a WinForms ListBox (items or a bound
// DataSource with DisplayMember/ValueMember) with an appearance and a look-and-feel; GetItemText takes an item index.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            IntegralHeight = false;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        /// <summary>The text shown for the item at index (empty when there is none).</summary>
        public string GetItemText(int index)
        {
            return index >= 0 && index < Items.Count ? GetItemText(Items[index]) : string.Empty;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
