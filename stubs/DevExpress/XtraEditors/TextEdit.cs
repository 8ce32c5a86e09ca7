// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress, not served): a WinForms TextBox with an EditValue. Setting
// EditValue shows its display text; typing sets EditValue (after EditValueChanging may cancel). Its Properties may be
// shared with a grid's in-place editors, which raise the repository item's events.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox, IEditValue
    {
        protected object fEditValue, fOldEditValue;
        private readonly RepositoryItem FProperties;
        private bool FLoaded, FShowing;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public TextEdit() : this(null) { }

        internal TextEdit(RepositoryItem properties)
        {
            FProperties = properties ?? EditorRegistrationInfo.Default.Editors[EditorTypeName]?.CreateRepositoryItem() ?? CreateRepositoryItem();
            if (FProperties.OwnerEdit == null) FProperties.OwnerEdit = this;
            FProperties.Appearance.Changed += (s, e) => ApplyProperties();
            FProperties.PropertiesChanged += (s, e) => ApplyProperties();
        }

        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)FProperties; } }
        internal RepositoryItem PropertiesCore { get { return FProperties; } }

        public virtual string EditorTypeName { get { return "TextEdit"; } }
        protected internal virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

        public virtual object EditValue
        {
            get { return fEditValue; }
            set { SetEditValue(value); }
        }

        public object OldEditValue { get { return fOldEditValue; } }
        public bool IsModified { get; set; }
        public bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// ErrorText here only holds the string. DevExpress also shows an error icon beside the
        /// editor, with this text as the icon's tooltip.
        /// </summary>
        public string ErrorText { get; set; } = string.Empty;
        /// <summary>The text shown while the mouse rests on the editor (while ShowToolTips is on).</summary>
        public string ToolTip { get { return FToolTip; } set { FToolTip = value ?? string.Empty; UpdateToolTip(); } }
        public bool ShowToolTips { get { return FShowToolTips; } set { FShowToolTips = value; UpdateToolTip(); } }
        private string FToolTip = string.Empty;
        private bool FShowToolTips = true;
        private ToolTip FTip;

        protected override void Dispose(bool disposing) { if (disposing) FTip?.Dispose(); base.Dispose(disposing); }

        private void UpdateToolTip()
        {
            if (FTip == null && FToolTip.Length == 0) return;
            (FTip ?? (FTip = new ToolTip())).SetToolTip(this, FShowToolTips ? FToolTip : string.Empty);
        }
        /// <summary>
        /// The controller is only stored here, and ToolTip shows through a WinForms ToolTip.
        /// DevExpress shows the editor's tooltip through this controller, or through its default
        /// one when none is set.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }
        public bool IsEditorActive { get { return Focused; } }
        /// <summary>
        /// The style controller is only stored here. In DevExpress, an assigned style controller
        /// gives the editor its appearance, border style and look and feel.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public new BorderStyles BorderStyle { get { return FProperties.BorderStyle; } set { FProperties.BorderStyle = value; } }

        public override string Text
        {
            get { return base.Text; }
            set { EditValue = value; }
        }

        /// <summary>The text shown for the edit value.</summary>
        public string DisplayText { get { return base.Text; } }

        protected virtual string GetDisplayText(object value)
        {
            string text = FProperties.GetDisplayText(null, value);
            if (CustomDisplayText == null) return text;
            var e = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText(this, e);
            return e.DisplayText;
        }

        /// <summary>Turns typed text into the edit value (the text itself by default).</summary>
        protected virtual object ParseEditText(string text) { return text; }

        /// <summary>Whether typing sets the value at once (else when the editor is left).</summary>
        protected virtual bool ParseTextImmediately { get { return true; } }

        private void SetEditValue(object value)
        {
            if (Equals(value, fEditValue)) { ShowValue(); return; }
            var c = new ChangingEventArgs(fEditValue, value);
            OnEditValueChanging(c);
            if (c.Cancel) { ShowValue(); return; }
            fOldEditValue = fEditValue;
            fEditValue = c.NewValue;
            ShowValue();
            IsModified = true;
            OnEditValueChanged();
        }

        /// <summary>Puts the edit value's display text in the box.</summary>
        protected void ShowValue()
        {
            string text = GetDisplayText(fEditValue);
            if (base.Text == text) return;
            FShowing = true;
            try { base.Text = text; } finally { FShowing = false; }
        }

        // DevExpress asks CustomDisplayText again at each draw (e.g. a shortened name after a resize); a refresh does here.
        public override void Refresh() { if (!Focused) ShowValue(); base.Refresh(); }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(this, e);
            FProperties.RaiseEditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            FProperties.RaiseEditValueChanged(this);
        }

        protected virtual void OnLoaded() { }

        /// <summary>The size that shows the whole display text (and the editor's buttons).</summary>
        public virtual System.Drawing.Size CalcBestSize()
        {
            System.Drawing.Size t = TextRenderer.MeasureText(base.Text.Length > 0 ? base.Text : " ", Font);
            int buttons = 0;
            foreach (Control c in Controls) if (c.Visible) buttons += c.Width;
            return new System.Drawing.Size(t.Width + buttons + 8, Math.Max(Height, t.Height + 6));
        }

        /// <summary>Runs Validating and reports whether the value was accepted.</summary>
        public bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            return !e.Cancel;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!FShowing && ParseTextImmediately) SetEditValue(ParseEditText(base.Text));
            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!ParseTextImmediately && base.Text != GetDisplayText(fEditValue)) SetEditValue(ParseEditText(base.Text));
            base.OnLeave(e);
            FProperties.RaiseLeave(this);
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); FProperties.RaiseEnter(this); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); FProperties.RaiseClick(this); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); FProperties.RaiseMouseDown(this, e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); FProperties.RaiseMouseLeave(this); }
        protected override void OnMouseHover(EventArgs e) { base.OnMouseHover(e); FProperties.RaiseMouseHover(this); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); FProperties.RaiseDoubleClick(this); }
        /// <summary>Raised when Validating refused the value; the handler's ErrorText becomes the editor's.</summary>
        public event InvalidValueExceptionEventHandler InvalidValue;

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            FProperties.RaiseValidating(this, e);
            if (e.Cancel && InvalidValue != null)
            {
                var args = new InvalidValueExceptionEventArgs(ErrorText, EditValue);
                InvalidValue(this, args);
                ErrorText = args.ErrorText;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            FProperties.RaiseKeyDown(this, e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter) { Parent?.SelectNextControl(this, true, true, true, true); e.Handled = true; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyProperties();
            if (!FLoaded) { FLoaded = true; OnLoaded(); }
        }

        /// <summary>Copies the repository item's settings onto the box.</summary>
        protected virtual void ApplyProperties()
        {
            FProperties.Appearance.ApplyTo(this);
            base.ReadOnly = FProperties.ReadOnly || ReadOnlyByStyle;
            // Every style except NoBorder gives the same 3D border here. DevExpress draws styles
            // such as Simple, Flat, HotFlat, UltraFlat and Style3D differently.
            base.BorderStyle = FProperties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            if (FProperties is RepositoryItemTextEdit t)
            {
                if (t.MaxLength > 0) MaxLength = t.MaxLength;
                PasswordChar = t.PasswordChar;
                CharacterCasing = t.CharacterCasing;
            }
        }

        internal virtual bool ReadOnlyByStyle { get { return false; } }
    }
}
