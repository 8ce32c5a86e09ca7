/*
 * Shows a modal frmMessageDialog of one of six kinds, each with its own icon and default caption,
 * and returns the button the user chose. The short overloads pass null for the text they don't
 * take, plus MessageBoxID.NULL, MessageBoxShow.AllTheTime and holdMsgBoxUI true. They then either
 * marshal through OwnerForm.Invoke onto the owner's thread or call the nine-parameter overload
 * directly. That overload builds and disposes the dialog, assigns the shared OwnerForm as owner
 * and fills a blank caption from TMessageDialog.GetMessageBoxCaption. Set OwnerForm before showing
 * messages from worker threads so calls reach the owner's thread.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Torritix.Tuning.MessageBox
{
    public static class ShowMessage
    {
        /// <summary>
        /// Static, so one owner is shared by every call on every thread; while it is null, dialogs
        /// get no owner and calls are never marshalled.
        /// </summary>
        private static Form FOwnerForm;
        /// <summary>
        /// Plain get/set with no checks; the handle state is tested at each call, so a form can be
        /// assigned before its handle exists and calls just take the direct path until it does.
        /// </summary>
        public static Form OwnerForm
        {
            get
            {
                return FOwnerForm;
            }
            set
            {
                FOwnerForm = value;
            }
        }

        //for Warning
        public static DialogResult Warning(string messageBoxContent, MessageBoxButtons messageBoxButtons)
        {
            // Control.Invoke throws when the control has no window handle, so both tests guard it;
            // when either fails the dialog is shown on whichever thread called, with no
            // marshalling.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                // Invoke runs the delegate on the owner's thread, or directly if already on it. It
                // blocks until the dialog closes and returns the result as object, hence the cast.
                // The nine values are positional in the delegate's order: content, caption,
                // header, detail, buttons, key, ID, show option, hold flag.
                return (DialogResult)FOwnerForm.Invoke(new WarningHandler(Warning), messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            // Direct path with the same defaults as the marshalled call; the null caption makes
            // the full overload pick the Warning caption.
            return Warning(messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        //for Error
        public static DialogResult Error(string messageBoxContent, MessageBoxButtons messageBoxButtons)
        {
            // Same owner test and defaults as the Warning pair, routed to the nine-parameter Error
            // overload.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new ErrorHandler(Error), messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Error(messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        //for Information
        public static DialogResult Information(string messageBoxContent, MessageBoxButtons messageBoxButtons)
        {
            // Same owner test and defaults, routed to the nine-parameter Information overload.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new InformationHandler(Information), messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Information(messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        //for Question
        public static DialogResult Question(string messageBoxContent, MessageBoxButtons messageBoxButtons)
        {
            // Same owner test and defaults, routed to the nine-parameter Question overload.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new QuestionHandler(Question), messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Question(messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        //for Confirmation
        public static DialogResult Confirmation(string messageBoxContent, MessageBoxButtons messageBoxButtons)
        {
            // Same owner test and defaults, routed to the nine-parameter Confirmation overload.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new ConfirmationHandler(Confirmation), messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Confirmation(messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        //for Others
        public static DialogResult Others(string messageBoxContent, MessageBoxButtons messageBoxButtons)
        {
            // Same owner test and defaults, routed to the nine-parameter Others overload, whose
            // default caption is the product name.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new OthersHandler(Others), messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Others(messageBoxContent, null, null, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        #region Handler nedd after NET3.5 version at least
        /// <summary>
        /// Control.Invoke takes a Delegate, and a method group converts only to a concrete delegate
        /// type, so each kind gets one whose signature equals its nine-parameter overload. That
        /// exact match is what makes new WarningHandler(Warning) bind to the full overload and not
        /// to a shorter one. Changing a full overload's parameters means changing its delegate too,
        /// or the Invoke calls stop compiling.
        /// </summary>
        private delegate DialogResult WarningHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        private delegate DialogResult ErrorHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption	, bool holdMsgBoxUI);

        private delegate DialogResult InformationHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        private delegate DialogResult QuestionHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        private delegate DialogResult ConfirmationHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        private delegate DialogResult OthersHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        #endregion Handler nedd after NET3.5 version at least

        //for Warning
        public static DialogResult Warning(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Adds a header to the two-argument form; caption and detail stay null, so the default
            // Warning caption is still used.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                // The header goes in the third slot, matching messageBoxHeader in the delegate. In
                // the second slot it would be taken as the caption instead.
                return (DialogResult)FOwnerForm.Invoke(new WarningHandler(Warning), messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            // Direct path passes the header in the same third position as the marshalled call.
            return Warning(messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Error
        public static DialogResult Error(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Header variant for Error; caption stays null, so the Error default caption applies.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new ErrorHandler(Error), messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Error(messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Information
        public static DialogResult Information(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Header variant for Information, with the same null caption and detail as the other
            // header overloads.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new InformationHandler(Information), messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Information(messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Question
        public static DialogResult Question(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Header variant for Question, built the same way as the Warning header overload.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new QuestionHandler(Question), messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Question(messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Confirmation
        public static DialogResult Confirmation(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Header variant for Confirmation, built the same way as the Warning header overload.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new ConfirmationHandler(Confirmation), messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Confirmation(messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Others
        public static DialogResult Others(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Header variant for Others; with caption null the product name becomes the caption.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new OthersHandler(Others), messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Others(messageBoxContent, null, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        //for Warning
        public static DialogResult Warning(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Takes the caller's caption, which the full overload replaces only when it is null,
            // empty or whitespace; detail stays null.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                // Caption and header are passed in their own slots, second and third, ahead of the
                // null detail.
                return (DialogResult)FOwnerForm.Invoke(new WarningHandler(Warning), messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Warning(messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Error
        public static DialogResult Error(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Caption-and-header variant for Error, same argument order as the Warning one.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new ErrorHandler(Error), messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Error(messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Information
        public static DialogResult Information(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Caption-and-header variant for Information, same argument order as the Warning one.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new InformationHandler(Information), messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Information(messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Question
        public static DialogResult Question(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Caption-and-header variant for Question, same argument order as the Warning one.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new QuestionHandler(Question), messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Question(messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Confirmation
        public static DialogResult Confirmation(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Caption-and-header variant for Confirmation, same argument order as the Warning one.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new ConfirmationHandler(Confirmation), messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Confirmation(messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }
        //for Others
        public static DialogResult Others(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons)
        {
            // Caption-and-header variant for Others; a blank caption still falls back to the
            // product name.
            if ((FOwnerForm != null) && FOwnerForm.IsHandleCreated)
            {
                return (DialogResult)FOwnerForm.Invoke(new OthersHandler(Others), messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
            }
            return Others(messageBoxContent, messageBoxCaption, messageBoxHeader, null, messageBoxButtons, null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        //for Warning
        public static DialogResult Warning(string messageBoxContent, string messageBoxCaption,string  messageBoxHeader,string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI)
        {
            // Every other Warning overload ends up here. The using block disposes the dialog once
            // Show returns or throws, so each call gets a fresh form.
            using (frmMessageDialog aMsgDlg = new frmMessageDialog())
            {
                if (FOwnerForm != null)
                {
                    // The owner is assigned whenever OwnerForm is set, including the fallback path
                    // where its handle has not been created yet.
                    aMsgDlg.Owner = FOwnerForm;
                }

                string aMessageBoxCaption = messageBoxCaption;
                // Whitespace counts as missing: "  " trims to length 0 and is replaced, while "
                // Note " is kept as given, untrimmed.
                if (messageBoxCaption == null || messageBoxCaption.Trim().Length == 0)
                {
                    // The default caption text comes from TMessageDialog, keyed by caption kind.
                    aMessageBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Warning);
                }

                // The icon is fixed per kind. Every other argument, including aKey, messageBoxID,
                // showOption and holdMsgBoxUI, goes unchanged to the dialog's own Show.
                DialogResult aResult = aMsgDlg.Show(messageBoxContent, aMessageBoxCaption, MessageBoxIcon.Warning, messageBoxHeader, messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);

                // Returning inside the using block reads the result before the dialog is disposed.
                return aResult;
            }
        }

        //for Error
        public static DialogResult Error(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI)
        {
            // Same flow as Warning: new dialog, optional owner, caption fallback, Show, dispose.
            using (frmMessageDialog aMsgDlg = new frmMessageDialog())
            {
                if (FOwnerForm != null)
                {
                    aMsgDlg.Owner = FOwnerForm;
                }
                string aMessageBoxCaption = messageBoxCaption;
                if (messageBoxCaption == null || messageBoxCaption.Trim().Length == 0)
                {
                    // A blank caption falls back to the Error caption text.
                    aMessageBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Error);
                }

                // Error icon; the remaining arguments pass through unchanged.
                DialogResult aResult = aMsgDlg.Show(messageBoxContent, aMessageBoxCaption, MessageBoxIcon.Error, messageBoxHeader, messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);

                return aResult;
            }
        }

        //for Information
        public static DialogResult Information(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI)
        {
            // Same flow as Warning, for the Information kind.
            using (frmMessageDialog aMsgDlg = new frmMessageDialog())
            {
                if (FOwnerForm != null)
                {
                    aMsgDlg.Owner = FOwnerForm;
                }
                string aMessageBoxCaption = messageBoxCaption;
                if (messageBoxCaption == null || messageBoxCaption.Trim().Length == 0)
                {
                    // A blank caption falls back to the Information caption text.
                    aMessageBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Information);
                }

                // Information icon; the remaining arguments pass through unchanged.
                DialogResult aResult = aMsgDlg.Show(messageBoxContent, aMessageBoxCaption, MessageBoxIcon.Information, messageBoxHeader, messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);

                return aResult;
            }
        }

        //for Question
        public static DialogResult Question(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI)
        {
            // Same flow as Warning, for the Question kind.
            using (frmMessageDialog aMsgDlg = new frmMessageDialog())
            {
                if (FOwnerForm != null)
                {
                    aMsgDlg.Owner = FOwnerForm;
                }
                string aMessageBoxCaption = messageBoxCaption;
                if (messageBoxCaption == null || messageBoxCaption.Trim().Length == 0)
                {
                    // A blank caption falls back to the Question caption text.
                    aMessageBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Question);
                }

                // Question icon; the remaining arguments pass through unchanged.
                DialogResult aResult = aMsgDlg.Show(messageBoxContent, aMessageBoxCaption, MessageBoxIcon.Question, messageBoxHeader, messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);

                return aResult;
            }
        }

        //for Confirmation
        public static DialogResult Confirmation(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI)
        {
            // Same flow as Warning, for the Confirmation kind.
            using (frmMessageDialog aMsgDlg = new frmMessageDialog())
            {
                if (FOwnerForm != null)
                {
                    aMsgDlg.Owner = FOwnerForm;
                }
                string aMessageBoxCaption = messageBoxCaption;
                if (messageBoxCaption == null || messageBoxCaption.Trim().Length == 0)
                {
                    // A blank caption falls back to the Confirmation caption text, which is what
                    // sets this kind apart from Question.
                    aMessageBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Confirmation);
                }

                // Confirmation reuses MessageBoxIcon.Question, so it differs from Question only in
                // its default caption.
                DialogResult aResult = aMsgDlg.Show(messageBoxContent, aMessageBoxCaption, MessageBoxIcon.Question, messageBoxHeader, messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);
                return aResult;
            }
        }

        //for Others
        public static DialogResult Others(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey, MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI)
        {
            // Same flow as Warning, for messages that fit none of the other kinds.
            using (frmMessageDialog aMsgDlg = new frmMessageDialog())
            {
                if (FOwnerForm != null)
                {
                    aMsgDlg.Owner = FOwnerForm;
                }
                string aMessageBoxCaption = messageBoxCaption;
                if (messageBoxCaption == null || messageBoxCaption.Trim().Length == 0)
                {
                    // Others has no caption text of its own: through Product_Name, a blank caption
                    // becomes Application.ProductName.
                    aMessageBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Product_Name);
                }
                // Passes MessageBoxIcon.None as the icon; the other arguments are forwarded as
                // given.
                DialogResult aResult = aMsgDlg.Show(messageBoxContent, aMessageBoxCaption, MessageBoxIcon.None, messageBoxHeader, messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);

                return aResult;
            }
        }
    }
}
