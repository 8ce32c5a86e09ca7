// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress, not served): a number editor with up and down buttons
// (Increment steps, kept within MinValue..MaxValue when they differ).
using System;
using System.Globalization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() : this(null) { }

        internal SpinEdit(RepositoryItem properties) : base(properties)
        {
            if (Properties.Buttons.Count == 0) Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.SpinUp), new EditorButton(ButtonPredefines.SpinDown) });
            fEditValue = 0m;
        }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        protected override bool ParseTextImmediately { get { return false; } }

        public decimal Value
        {
            get { try { return Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return 0; } }
            set { EditValue = Clamp(value); }
        }

        private decimal Clamp(decimal v)
        {
            if (!Properties.IsFloatValue) v = Math.Round(v);
            return Properties.MinValue == Properties.MaxValue ? v : Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
        }

        protected override object ParseEditText(string text)
        {
            decimal d;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? Clamp(d) : EditValue;
        }

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.SpinUp) Value += Properties.Increment;
            else if (button.Kind == ButtonPredefines.SpinDown) Value -= Properties.Increment;
            base.OnClickButton(button);
        }
    }
}
