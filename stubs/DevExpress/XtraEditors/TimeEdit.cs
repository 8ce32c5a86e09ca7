// Stand-in for DevExpress.XtraEditors.TimeEdit (DevExpress, not served): a time editor. Its text is the value formatted
// by the mask manager CreateMaskManager makes from Properties.Mask; typed text is read back on leaving; the up and
// down buttons step by a minute.
using System;
using System.Globalization;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TimeEdit : ButtonEdit
    {
        public TimeEdit() : this(null) { }

        internal TimeEdit(RepositoryItem properties) : base(properties)
        {
            if (Properties.Buttons.Count == 0) Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.SpinUp), new EditorButton(ButtonPredefines.SpinDown) });
        }

        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "TimeEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }
        protected override bool ParseTextImmediately { get { return false; } }

        public DateTime Time
        {
            get { return EditValue is DateTime d ? d : EditValue is TimeSpan t ? new DateTime(t.Ticks) : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected virtual MaskManager CreateMaskManager(MaskProperties mask)
        {
            return new DateTimeMaskManager(mask.EditMask, false, mask.Culture ?? CultureInfo.CurrentCulture, true);
        }

        protected override string GetDisplayText(object value)
        {
            if (!(value is DateTime) && !(value is TimeSpan)) return base.GetDisplayText(value);
            MaskManager m = CreateMaskManager(Properties.Mask);
            m.SetInitialEditValue(value is TimeSpan t ? new DateTime(t.Ticks) : value);
            return m.GetCurrentEditText();
        }

        protected override object ParseEditText(string text)
        {
            DateTime d;
            return DateTime.TryParse(text, out d) ? (object)d : text;
        }

        protected override void OnClickButton(EditorButton button)
        {
            // Each spin button here moves the value by exactly one minute, wherever the caret is,
            // while DevExpress's TimeEdit spins whichever part of the time (hours, minutes or
            // seconds) the caret sits in.
            int step = button.Kind == ButtonPredefines.SpinUp ? 1 : button.Kind == ButtonPredefines.SpinDown ? -1 : 0;
            if (step != 0) EditValue = EditValue is TimeSpan t ? (object)t.Add(TimeSpan.FromMinutes(step)) : Time.AddMinutes(step);
            base.OnClickButton(button);
        }
    }
}
