// Stand-in for DevExpress.XtraEditors.Popup.PopupDateEditForm (DevExpress, not served): the month calendar a date
// editor drops down; picking a day closes it with that date (keeping the time of day).
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupDateEditForm : PopupBaseForm
    {
        private readonly MonthCalendar FCalendar = new MonthCalendar { MaxSelectionCount = 1 };

        public PopupDateEditForm(DateEdit ownerEdit) : base(ownerEdit)
        {
            Controls.Add(FCalendar);
            // Mono draws day names and days in cells of the font's height with LineLimit, and lays a line out a pixel
            // taller, so it drew none of them.
            var lFormat = typeof(MonthCalendar).GetField("centered_format", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(FCalendar) as StringFormat;
            if (lFormat != null) lFormat.FormatFlags &= ~StringFormatFlags.LineLimit;
            FCalendar.DateSelected += (s, e) => OwnerEdit.ClosePopupCore(PopupCloseMode.Normal);
        }

        public new DateEdit OwnerEdit { get { return (DateEdit)base.OwnerEdit; } }

        public override object ResultValue { get { return FCalendar.SelectionStart.Date + (OwnerEdit.EditValue is DateTime d ? d.TimeOfDay : TimeSpan.Zero); } }

        protected override Size CalcFormSize() { return FCalendar.Size; }

        public override void ShowPopupForm()
        {
            DateTime d = OwnerEdit.DateTime;
            if (d >= FCalendar.MinDate && d <= FCalendar.MaxDate) FCalendar.SetDate(d);
            base.ShowPopupForm();
        }
    }
}
