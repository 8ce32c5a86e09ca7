// Stand-in for DevExpress.XtraEditors.HyperLinkEdit (DevExpress, not served): a WinForms LinkLabel that shows its
// EditValue as a link. A click raises OpenLink; unless a handler took it (Handled), a link that is a URL or an
// existing file is opened; any other text (a caption such as "Change Source") opens nothing.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class HyperLinkEdit : LinkLabel, IEditValue
    {
        private readonly RepositoryItemHyperLinkEdit FProperties;

        public event EventHandler EditValueChanged;

        public HyperLinkEdit() : this(null) { }

        internal HyperLinkEdit(RepositoryItem properties)
        {
            FProperties = (RepositoryItemHyperLinkEdit)properties ?? new RepositoryItemHyperLinkEdit();
            FProperties.Appearance.Changed += (s, e) =>
            {
                FProperties.Appearance.ApplyTo(this);
                if (!FProperties.Appearance.ForeColor.IsEmpty) LinkColor = FProperties.Appearance.ForeColor;
            };
        }

        public RepositoryItemHyperLinkEdit Properties { get { return FProperties; } }
        public string ToolTip { get; set; } = string.Empty;
        /// <summary>The rich tooltip; its text becomes ToolTip.</summary>
        public DevExpress.Utils.SuperToolTip SuperTip { get { return FSuperTip; } set { FSuperTip = value; ToolTip = value?.ToString() ?? string.Empty; } }
        private DevExpress.Utils.SuperToolTip FSuperTip;
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public IStyleController StyleController { get; set; }
        public object MenuManager { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return FProperties.BorderStyle; }
            set { FProperties.BorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public event OpenLinkEventHandler OpenLink { add { FProperties.OpenLink += value; } remove { FProperties.OpenLink -= value; } }

        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            var o = new OpenLinkEventArgs(EditValue);
            bool vHandled = FProperties.RaiseOpenLink(this, o);
            string vLink = Convert.ToString(o.EditValue);
            if (!vHandled && (Uri.IsWellFormedUriString(vLink, UriKind.Absolute) || System.IO.File.Exists(vLink)))
                Process.Start(vLink);
        }
    }
}
