// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress, not served): a number editor with up and down buttons
// (Increment steps, kept within MinValue..MaxValue when they differ). A designer's plain EditorButton is the spin edit's
// default button, its up/down pair: it shows no button of its own.
using System;
using System.Globalization;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() : this(null) { }

        internal SpinEdit(RepositoryItem properties) : base(properties)
        {
            Properties.Buttons.Changed += (s, e) => SpinButtons();
            SpinButtons();
            fEditValue = 0m;
        }

        /// <summary>Takes out a plain button (the parameterless EditorButton's kind, no caption or image) and shows the up/down pair once.</summary>
        private void SpinButtons()
        {
            EditorButtonCollection lButtons = Properties.Buttons;
            EditorButton lPlain = lButtons.FirstOrDefault(b => b.Kind == ButtonPredefines.Ellipsis && string.IsNullOrEmpty(b.Caption) && b.Image == null);
            if (lPlain != null)
                lButtons.Remove(lPlain);
            else if (!lButtons.Any(b => b.Kind == ButtonPredefines.SpinUp))
                lButtons.AddRange(new[] { new EditorButton(ButtonPredefines.SpinUp), new EditorButton(ButtonPredefines.SpinDown) });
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
