// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress, not served): a WinForms CheckBox whose caption and values
// come from its Properties; EditValue is ValueChecked or ValueUnchecked.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox, IEditValue
    {
        private readonly RepositoryItemCheckEdit FProperties;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public CheckEdit() : this(null) { }

        internal CheckEdit(RepositoryItem properties)
        {
            FProperties = (RepositoryItemCheckEdit)properties ?? new RepositoryItemCheckEdit();
            FProperties.Appearance.Changed += (s, e) => FProperties.Appearance.ApplyTo(this);
            FProperties.PropertiesChanged += (s, e) => AutoCheck = !FProperties.ReadOnly;
            AutoSize = true;
        }

        public RepositoryItemCheckEdit Properties { get { return FProperties; } }
        public bool AutoSizeInLayoutControl { get; set; }
        public object MenuManager { get; set; }

        /// <summary>The text shown while the mouse rests on the check edit.</summary>
        public string ToolTip
        {
            get { return FToolTip; }
            set { FToolTip = value ?? string.Empty; (FTip ?? (FTip = new ToolTip())).SetToolTip(this, FToolTip); }
        }
        private string FToolTip = string.Empty;
        private ToolTip FTip;

        protected override void Dispose(bool disposing) { if (disposing) FTip?.Dispose(); base.Dispose(disposing); }

        public System.Drawing.Size CalcBestSize() { return GetPreferredSize(System.Drawing.Size.Empty); }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); FProperties.RaiseMouseDown(this, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); FProperties.RaiseMouseUp(this, e); }

        public object EditValue
        {
            // Only two states are mapped here. DevExpress check edits also have a grayed state
            // with its own ValueGrayed, which this stub never returns, so an indeterminate box
            // reads as checked.
            get { return Checked ? FProperties.ValueChecked : FProperties.ValueUnchecked; }
            set { Checked = value is bool b ? b : Equals(value, FProperties.ValueChecked); }
        }

        public override string Text
        {
            get { return FProperties.Caption ?? string.Empty; }
            set { FProperties.Caption = value; base.Text = value; }
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); base.Text = FProperties.Caption; }

        /// <summary>Takes a grid cell's value as an in-place editor does: no changed event.</summary>
        internal void LoadValue(object value) { FLoading = true; try { EditValue = value; } finally { FLoading = false; } }
        private bool FLoading;

        /// <summary>A click on the in-place editor's cell.</summary>
        internal void Toggle() { OnClick(EventArgs.Empty); }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (FLoading) return;
            base.OnCheckedChanged(e);
            // Check edits sharing a RadioGroupIndex under one parent are exclusive.
            if (Checked && FProperties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckEdit o && o.Properties.RadioGroupIndex == FProperties.RadioGroupIndex) o.Checked = false;
            FProperties.RaiseCheckedChanged(this);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            FProperties.RaiseEditValueChanged(this);
        }

        protected override void OnClick(EventArgs e)
        {
            var c = new ChangingEventArgs(EditValue, FProperties.Toggle(EditValue));
            EditValueChanging?.Invoke(this, c);
            FProperties.RaiseEditValueChanging(this, c);
            if (c.Cancel) return;
            base.OnClick(e);
        }
    }
}
