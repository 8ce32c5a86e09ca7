/*
 * Wraps a DevExpressColorEdit in a PanelControl whose border marks focus, and re-raises the
 * editor's ColorChanged, QueryCloseUp and QueryPopUp events with the panel as sender. The Color
 * property passes straight through to the inner editor. The Load handler reuses the Leave handler
 * so the panel starts without a border. Custom palette colors can be saved as a comma-separated
 * string of ARGB integers and restored from its split parts.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Data;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public partial class DevExpressColorEditPanel : BaseXtraUserControl
    {
        public event EventHandler ColorChanged;
        public event CancelEventHandler QueryCloseUp;
        public event CancelEventHandler QueryPopUp;

        /// <summary>
        /// Joins the custom color values in GetCustomColors.
        /// </summary>
        private const string Z_CustomColorSeparator = ",";

        #region Public Properties

        public Color Color
        {
            get { return this.colorEdit.Color; }
            set { this.colorEdit.Color = value; }
        }

        #endregion

        #region Constructor
        public DevExpressColorEditPanel()
        {
            this.InitializeComponent();
            this.colorEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(colorEdit_EditValueChanging);
            this.colorEdit.ColorChanged += new EventHandler(colorEdit_ColorChanged);
            this.colorEdit.QueryCloseUp += new CancelEventHandler(colorEdit_QueryCloseUp);
            this.colorEdit.QueryPopUp += new CancelEventHandler(colorEdit_QueryPopUp);
        }
        #endregion

        #region Event Handlers

        private void colorEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Color.Name is "0" for Color.Empty and for an unnamed color whose ARGB value is 0, so
            // such a value is refused and the previous color stays.
            if (((Color)e.NewValue).Name == "0")
                e.Cancel = true;
        }

        private void colorEdit_ColorChanged(object sender, EventArgs e)
        {
            // Each forwarder passes the inner editor's event args through unchanged, so a handler
            // that sets Cancel on the panel event also cancels the inner editor's pop-up or
            // close-up.
            if (this.ColorChanged != null)
                this.ColorChanged(this, e);
        }

        private void colorEdit_QueryCloseUp(object sender, CancelEventArgs e)
        {
            if (this.QueryCloseUp != null)
                this.QueryCloseUp(this, e);
        }

        private void colorEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (this.QueryPopUp != null)
                this.QueryPopUp(this, e);
        }

        private void colorEdit_Enter(object sender, EventArgs e)
        {
            // Refresh, Update and PerformLayout after the border change make the panel repaint and
            // re-layout at once rather than on a later paint pass.
            this.pnlColorEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.pnlColorEdit.Refresh();
            this.pnlColorEdit.Update();
            this.pnlColorEdit.PerformLayout();
        }

        private void colorEdit_Leave(object sender, EventArgs e)
        {
            this.pnlColorEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlColorEdit.Refresh();
            this.pnlColorEdit.Update();
            this.pnlColorEdit.PerformLayout();
        }


        #endregion

        #region Custom Colors Handling Methods

        public string GetCustomColors()
        {
            string st = "";
            for (int i = 0; i < this.colorEdit.Properties.CustomColors.Length; i++)
            {
                Color col = this.colorEdit.Properties.CustomColors[i];
                int n = col.ToArgb();
                // Empty slots are written as -1 so every slot keeps its place in the string; for
                // example Red followed by an empty slot gives "-65536,-1".
                if (col.IsEmpty)
                {
                    n = -1;
                }
                st += n;
                if (i < this.colorEdit.Properties.CustomColors.Length - 1)
                {
                    st += Z_CustomColorSeparator;
                }
            }
            return st;
        }

        /// <summary>
        /// Expects at least one string per custom color slot, each parseable by Convert.ToInt32,
        /// such as the pieces of GetCustomColors output split on the separator.
        /// </summary>
        public void SetCustomColors(string[] strs)
        {
            for (int i = 0; i < this.colorEdit.Properties.CustomColors.Length; i++)
            {
                this.colorEdit.Properties.CustomColors[i] = Color.FromArgb(Convert.ToInt32(strs[i]));
            }
        }
        #endregion

        private void DevExpressColorEditPanel_Load(object sender, EventArgs e)
        {
            colorEdit_Leave(sender, e);
        }
    }
}
