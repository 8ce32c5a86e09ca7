#region References

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZenmeMex.MessageBox;

#endregion References

namespace ZenmeMex.Common
{
    /// <summary>
    /// User control for control the menu items displayed on the left panel of wizard UI.
    /// The user control is composed by 1 Win form label being displayed as menu item status
    /// and 1 Win form link label being displayed as menu item name
    /// </summary>
    public partial class ucWizardMenuItem : BaseXtraUserControl
    {
        #region Instance Variables (private)

        #endregion Instance Variables (private)

        #region Public Instance Variables (scope: public)
        /// <summary>
        /// Delegate type for the menu item click event
        /// </summary>
        public delegate void MenuItemClickEventHandler();

        /// <summary>
        /// Text of the description label.
        /// </summary>
        public string Description
        {
            // Reads and writes the caption link text directly; the control autosizes, so a longer
            // text widens the item.
            get
            {
                return this.lblMenuItemDisplayName.Text;
            }
            set
            {
                this.lblMenuItemDisplayName.Text = value;
            }
        }
        /// <summary>
        /// Delegate for control menu item click event
        /// </summary>
        public event MenuItemClickEventHandler OnClickMenuItem;
        #endregion Public Instance Variables (scope: public)

        #region Constructors and Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ucWizardMenuItem()
        {
            InitializeComponent();            
        }
        #endregion Constructors and Destructor

        #region Private Instance Methods

        /// <summary>
        /// Event to handle the click on the name label of this control
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void lblMenuItemDisplayName_Click(object sender, EventArgs e)
        {
            this.OnClick();
        }
       
        /// <summary>
        /// Event to handle the mouse hover event on the image label of this control
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void imgWizardItemStatus_MouseHover(object sender, EventArgs e)
        {
            // A hand cursor over the status marker shows that it is clickable like the caption
            // link.
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            catch (Exception exp)
            {
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Event to handle the mouse leave event on the image label of this control
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void imgWizardItemStatus_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // The whole control's cursor is restored here, not only the marker's, because the
                // hover handler changed the cursor of the whole control.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception exp)
            {
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Event to handle the click on the image label of this control
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void imgWizardItemStatus_Click(object sender, EventArgs e)
        {
            this.OnClick();
        }


        /// <summary>
        /// Shared by the status marker and the caption so Space works whichever of the two has
        /// focus.
        /// </summary>
        private void lbl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only a bare Space counts; Shift+Space or Ctrl+Space are ignored, and Enter is not
            // treated as a click.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Space)
            {
                // Space goes through the same path as a mouse click, so keyboard and mouse users
                // raise the same single event.
                this.OnClick();
            }
        }

        /// <summary>
        /// Event to handle the click event on this control
        /// </summary>
        private void OnClick()
        {
            // Every entry point (caption click, marker click, Space) ends here, so the null check
            // and error box apply to all of them.
            try
            {
                // With no subscriber, a click on the item is silently ignored.
                if (this.OnClickMenuItem != null)
                {
                    this.OnClickMenuItem();
                }
            }
            catch (Exception exp)
            {
                // An exception from the subscriber is reported here and not passed on, so the
                // caller of the menu item never sees it.
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }
        #endregion Private Instance Methods
    }
}
