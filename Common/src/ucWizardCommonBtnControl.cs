#region References

using ZenmeMex.Common.DevExpressCtrls;
using System;
using System.Windows.Forms;
using ZenmeMex.MessageBox;
#endregion References

namespace ZenmeMex.Common
{
    /// <summary>
    /// User control for control the displayed common buttons on the wizard UI.
    /// The user control is composed by 4 buttons and 1 Win form image list
    /// 1. btnPrevious for navigating to previous wizard step
    /// 2. btnNext for navigating to next wizard step
    /// 3. btnFinish for indicate the wizard process is to finish
    /// 4. btnCancel for finish the whole wizard process by cancel
    /// </summary>
    public partial class ucWizardCommonBtnControl : BaseXtraUserControl
    {
        #region Instance Variables (private)

        #endregion Instance Variables (private)

        #region Public Instance Variables (scope: public)
        /// <summary>
        /// Delegate for control Previous button clock event
        /// </summary>
        public event WizardCommonBtnEventHandler OnClickPreviousBtn;
        /// <summary>
        /// Delegate for control next button click event
        /// </summary>
        public event WizardCommonBtnEventHandler OnClickNextBtn;
        /// <summary>
        /// Delegate for control finish button clock event
        /// </summary>
        public event WizardCommonBtnEventHandler OnClickFinishBtn;
        /// <summary>
        /// Delegate for control cancel button clock event
        /// </summary>
        public event WizardCommonBtnEventHandler OnClickCancelBtn;
        #endregion Public Instance Variables (scope: public)

        #region Constructors and Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ucWizardCommonBtnControl()
        {
            // The buttons are added to the flow panel in the order Cancel, Finish, Next, Previous,
            // and share one autosize group so they get the same width.
            InitializeComponent();
        }
        #endregion Constructors and Destructor

        #region Events
        /// <summary>
        /// Button Preivous click event
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Handlers run inside this try, so an exception thrown by a subscriber is shown as an
            // error box instead of reaching the button's Click dispatch; the same holds for the
            // other three buttons.
            try
            {
                // Raising is skipped when nobody subscribed, so a bar with no handlers does
                // nothing when Previous is pressed.
                if (OnClickPreviousBtn != null)
                {
                    // The event passes no sender or arguments, so a handler cannot tell which bar
                    // raised it when several bars share one handler.
                    this.OnClickPreviousBtn();
                }
            }
            catch (Exception exp)
            {
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Button Click event
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Next has no built-in step limit; the subscriber decides whether there is a next
                // step and when to disable the button.
                if (this.OnClickNextBtn != null)
                {
                    this.OnClickNextBtn();
                }
            }
            catch (Exception exp)
            {
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Button Click event
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.OnClickFinishBtn != null)
                {
                    // btnFinish has DialogResult OK, so on a modal form the dialog may close after
                    // this click even if the handler throws and the error box is shown.
                    this.OnClickFinishBtn();
                }             
            }
            catch (Exception exp)
            {
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Button Click event
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">event args of this event</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.OnClickCancelBtn != null)
                {
                    // btnCancel has DialogResult Cancel, so the form's result is set together with
                    // this event; a handler cannot keep a modal dialog open by returning normally.
                    this.OnClickCancelBtn();
                }
            }
            catch (Exception exp)
            {
                ShowMessage.Error(exp.Message, MessageBoxButtons.OK);
            }
        }

        #endregion Events
    }
}
