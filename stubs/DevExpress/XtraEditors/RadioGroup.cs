// Stand-in for DevExpress.XtraEditors.RadioGroup (DevExpress, not served): an editor holding WinForms radio buttons, one per
// Properties.Items entry (laid out in Properties.Columns columns; with none set, as many as the editor's width holds); EditValue
// is the chosen item's value.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// This stub derives from a plain WinForms Control, whereas the DevExpress RadioGroup is a
    /// BaseEdit editor, so the members it gets from BaseEdit are absent here.
    /// </summary>
    public class RadioGroup : Control, IEditValue
    {
        private readonly RepositoryItemRadioGroup FProperties;
        private readonly TableLayoutPanel FTable = new TableLayoutPanel { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.Transparent };
        private object FValue;

        public event EventHandler EditValueChanged;
        public event EventHandler SelectedIndexChanged { add { FProperties.SelectedIndexChanged += value; } remove { FProperties.SelectedIndexChanged -= value; } }

        public RadioGroup() : this(null) { }

        internal RadioGroup(RepositoryItem properties)
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            FProperties = (RepositoryItemRadioGroup)properties ?? new RepositoryItemRadioGroup();
            FProperties.Items.Changed += (s, e) => Build();
            FProperties.Appearance.Changed += (s, e) => FProperties.Appearance.ApplyTo(this);
            Controls.Add(FTable);
        }

        public RepositoryItemRadioGroup Properties { get { return FProperties; } }

        public object EditValue
        {
            get { return FValue; }
            set
            {
                if (Equals(FValue, value)) return;
                FValue = value;
                foreach (RadioButton b in FTable.Controls.OfType<RadioButton>()) b.Checked = Equals(((RadioGroupItem)b.Tag).Value, value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                FProperties.RaiseEditValueChanged(this);
                FProperties.RaiseSelectedIndexChanged(this);
            }
        }

        public int SelectedIndex
        {
            get { return FProperties.Items.IndexOf(FProperties.Items.FirstOrDefault(i => Equals(i.Value, FValue))); }
            set { EditValue = value >= 0 && value < FProperties.Items.Count ? FProperties.Items[value].Value : null; }
        }

        private void Build()
        {
            FTable.SuspendLayout();
            FTable.Controls.Clear();
            int n = FProperties.Items.Count, cols = FProperties.Columns > 0 ? FProperties.Columns : AutoColumns();
            FTable.ColumnCount = cols;
            FTable.ColumnStyles.Clear();
            for (int c = 0; c < cols; c++) FTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / cols));
            FTable.RowCount = Math.Max(1, (n + cols - 1) / cols);
            foreach (RadioGroupItem i in FProperties.Items)
            {
                var b = new RadioButton { Text = i.Description, Tag = i, Enabled = i.Enabled, AutoSize = true, Checked = Equals(i.Value, FValue) };
                b.CheckedChanged += (s, e) => { if (b.Checked && !FProperties.ReadOnly) EditValue = i.Value; };
                b.MouseDown += (s, e) => FProperties.RaiseMouseDown(this, e);
                b.MouseUp += (s, e) => FProperties.RaiseMouseUp(this, e);
                FTable.Controls.Add(b);
            }
            FTable.ResumeLayout();
        }

        /// <summary>Columns 0: as many columns as the editor's width holds of its widest item.</summary>
        private int AutoColumns()
        {
            int n = FProperties.Items.Count;
            int widest = FProperties.Items.Select(i => TextRenderer.MeasureText(i.Description ?? "", Font).Width + 30).DefaultIfEmpty(1).Max();
            return Math.Max(1, Math.Min(n, Width / widest));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (FProperties.Columns <= 0 && FTable.ColumnCount != AutoColumns()) Build();
        }
    }
}
