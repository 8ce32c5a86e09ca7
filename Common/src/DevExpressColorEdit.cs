/*
 * Shows a color editor that, in Quest display mode, lays a borderless panel over its whole area
 * and paints the chosen color as the panel's background. The constructor builds a repository item
 * with a combo button. It then adds the panel, sets the panel's visibility from the display mode
 * and wires the panel's click to open the color popup. Each edit value change repaints the panel,
 * and leaving the control closes an open popup.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ZenmeMex.Common
{
    public class DevExpressColorEdit : ColorEdit
    {
        private DevExpress.XtraEditors.PanelControl FLine;
        private TDisplayMode FDisplayMode;
        private System.ComponentModel.IContainer components;
        private RepositoryItemColorEdit fProperties;
        /// <summary>
        ///Gets or sets the editor display style. Default is Quest mode.
        ///</summary>
        [Category("Quest")]
        [Description("Gets or sets the editor display style. Default is Quest mode.")]
        [DefaultValue(TDisplayMode.Default)]
        [Bindable(true)]
        public TDisplayMode DisplayMode
        {
            get { return FDisplayMode; }
            set 
            { 
                // The new mode applies at once: only Quest shows the overlay panel, and any other
                // value hides it and exposes the plain editor.
                FDisplayMode = value;
                RefreshDisplayMode();
            }
        }

        ///<summary>
        ///Raises the CursorChanged event.
        ///</summary>
        ///
        ///<param name="e ">A  System.EventArgs  that contains the event data. </param>
        protected override void OnCursorChanged(EventArgs e)
        {
            base.OnCursorChanged(e);
            // FLine stays null until InitControl runs after InitializeComponent, so the cursor is
            // copied only once the panel exists.
            if (FLine != null) FLine.Cursor = Cursor;
        }

        public DevExpressColorEdit()
        {
            InitializeComponent();
            InitControl();
        }
        private void InitControl()
        {
            FLine = new DevExpress.XtraEditors.PanelControl();
            FLine.Name = "FLine";
            FLine.Location = new System.Drawing.Point(0, 0);
            FLine.Dock = System.Windows.Forms.DockStyle.Fill;
            FLine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            Controls.Add(FLine);
            // Bringing the panel to the front puts it above the editor's own contents, so while
            // visible it receives the clicks that open the popup.
            FLine.BringToFront();
            RefreshDisplayMode();
            FLine.Click += new EventHandler(line_Click);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            // The panel's background follows the editor's Color after every edit value change, so
            // a pick from the popup shows on the overlay.
            FLine.BackColor = Color;
        }
        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);

            if (IsPopupOpen)
            {
                ClosePopup();
            }
        }

        private void line_Click(object sender, EventArgs e)
        {
            ShowPopup();
        }
        private void DevExpressColorEdit_EnabledChanged(object sender, EventArgs e)
        {
            FLine.Enabled = Enabled;
        }

        private void RefreshDisplayMode()
        {
            if (FDisplayMode == TDisplayMode.Quest)
            {
                FLine.Visible = true;
            }
            else
            {
                FLine.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            fProperties = new RepositoryItemColorEdit();
            ((System.ComponentModel.ISupportInitialize)fProperties).BeginInit();
            SuspendLayout();
            fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            fProperties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.Space);
            fProperties.Name = "fProperties";
            ((System.ComponentModel.ISupportInitialize)fProperties).EndInit();
            ResumeLayout(false);
        }
    
    }
}
