// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit (DevExpress, not served): date editor settings;
// without a display format dates show in the short date pattern.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;

        protected internal override Control CreateEditor() { return new DateEdit(this); }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue is DateTime d && string.IsNullOrEmpty((format ?? DisplayFormat).FormatString))
                editValue = d.ToString("d", CultureInfo.CurrentCulture);
            return base.GetDisplayText(format, editValue);
        }
    }
}
