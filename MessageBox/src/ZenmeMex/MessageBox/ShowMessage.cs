/*
 * Shows modal message dialogs of six kinds (warning, error, information, question, confirmation
 * and a plain kind with no icon), each as a set of overloads that end in one nine-parameter method
 * per kind. The shorter overloads fill in the missing arguments with nulls, MessageBoxID.NULL,
 * MessageBoxShow.AllTheTime and true. If the shared owner form exists and has a window handle,
 * they send the call through Control.Invoke so the full overload runs on that form's thread;
 * otherwise they call it directly on the current thread. The full overload builds a
 * frmMessageDialog, attaches the owner, picks a default caption when none is given, shows the
 * dialog and disposes it after it returns.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace ZenmeMex.MessageBox {

    /// <summary>
    /// This is for showing the message box, so that the client program can popup message dialog anywhere.
    /// </summary>
    public static class ShowMessage {
        /// <summary>
        /// Shared by every method in this class and read fresh on each call. While null, no call is
        /// marshaled and dialogs get no owner, so a client should set it before showing dialogs
        /// from worker threads.
        /// </summary>
        private static Form FOwnerForm;

        /// <summary>
        /// Same signature as the nine-parameter Confirmation overload. That is how the method group
        /// in the short Confirmation overloads resolves to that overload rather than to one of the
        /// shorter ones.
        /// </summary>
        private delegate DialogResult ConfirmationHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        /// <summary>
        /// Binds only to the nine-parameter Error overload, the one whose parameter list matches
        /// exactly, so Control.Invoke can call it by delegate.
        /// </summary>
        private delegate DialogResult ErrorHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        /// <summary>
        /// Wraps the nine-parameter Information overload for marshaling through Control.Invoke. The
        /// object array passed with it must follow this parameter order.
        /// </summary>
        private delegate DialogResult InformationHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        /// <summary>
        /// Wraps the nine-parameter Others overload, which shows no icon and falls back to the
        /// product-name caption.
        /// </summary>
        private delegate DialogResult OthersHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        /// <summary>
        /// Wraps the nine-parameter Question overload for calls marshaled to the owner form's
        /// thread.
        /// </summary>
        private delegate DialogResult QuestionHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        /// <summary>
        /// Wraps the nine-parameter Warning overload. All six delegates have the same shape and
        /// differ only in the method they are bound to.
        /// </summary>
        private delegate DialogResult WarningHandler(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI);

        /// <summary>
        /// Owner for every dialog shown here and the target thread for marshaled calls. Assigning a
        /// form whose handle is created turns on marshaling for the short overloads; assigning null
        /// turns it off.
        /// </summary>
        public static Form OwnerForm {
            get { return FOwnerForm; }
            set { FOwnerForm = value; }
        }

        /// <summary>
        /// Shows a warning with only text and buttons. Caption, header and detail are left null, so
        /// the default warning caption is used.
        /// </summary>
        public static DialogResult Warning(string messageBoxContent, MessageBoxButtons messageBoxButtons) {
            // Control.Invoke needs a window handle. Before the handle exists, or after it is gone,
            // the call falls through to the direct path below.
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                // Invoke blocks the caller until the dialog closes on the owner's thread, then
                // returns the result boxed as object, hence the cast. The array is matched to the
                // delegate's nine parameters by position only, so a wrong count or type fails at
                // run time, not at compile time.
                return (DialogResult) FOwnerForm.Invoke(new WarningHandler(Warning), new object[] {
                    messageBoxContent, (string) null, (string) null, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            // Direct path, run on the calling thread. The full overload still attaches FOwnerForm
            // as owner whenever it is non-null, even if its handle is not created.
            return Warning(messageBoxContent, (string) null, (string) null, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Error with text and buttons only. The null caption makes the full overload use the error
        /// caption.
        /// </summary>
        public static DialogResult Error(string messageBoxContent, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                // Same marshaling as the other short overloads. The second array slot is the
                // caption, the third the header, the fourth the detail.
                return (DialogResult) FOwnerForm.Invoke(new ErrorHandler(Error), new object[] {
                    messageBoxContent, (string) null, (string) null, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            // Without a usable owner handle, the dialog is built and shown on whatever thread
            // called this.
            return Error(messageBoxContent, (string) null, (string) null, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Information with text and buttons only. Its default caption comes from the information
        /// caption.
        /// </summary>
        public static DialogResult Information(string messageBoxContent, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                // Returns whichever DialogResult the dialog produced on the UI thread. For
                // example, an OK press with MessageBoxButtons.OK comes back as DialogResult.OK.
                return (DialogResult) FOwnerForm.Invoke(new InformationHandler(Information), new object[] {
                    messageBoxContent, (string) null, (string) null, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Information(messageBoxContent, (string) null, (string) null, (string) null, messageBoxButtons, (RegistryKey) null,
                MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Question with text and buttons. The buttons decide which DialogResult values can come
        /// back, for example Yes or No with MessageBoxButtons.YesNo.
        /// </summary>
        public static DialogResult Question(string messageBoxContent, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                // When already on the owner's thread, Control.Invoke runs the delegate at once
                // instead of queueing it, so this path is also usable from UI code.
                return (DialogResult) FOwnerForm.Invoke(new QuestionHandler(Question), new object[] {
                    messageBoxContent, (string) null, (string) null, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Question(messageBoxContent, (string) null, (string) null, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Confirmation with text and buttons. It uses the question icon but the confirmation
        /// caption.
        /// </summary>
        public static DialogResult Confirmation(string messageBoxContent, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new ConfirmationHandler(Confirmation), new object[] {
                    messageBoxContent, (string) null, (string) null, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            // Same defaults as every short overload: no registry key, MessageBoxID.NULL,
            // MessageBoxShow.AllTheTime and holdMsgBoxUI true.
            return Confirmation(messageBoxContent, (string) null, (string) null, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Shows a dialog with no icon. The null caption becomes the application's product name.
        /// </summary>
        public static DialogResult Others(string messageBoxContent, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                // Marshals to the owner thread and binds to the nine-parameter Others overload
                // through the delegate's exact signature.
                return (DialogResult) FOwnerForm.Invoke(new OthersHandler(Others), new object[] {
                    messageBoxContent, (string) null, (string) null, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Others(messageBoxContent, (string) null, (string) null, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Adds a header line. The header goes in the third argument slot while the caption stays
        /// null, so the default warning caption still applies.
        /// </summary>
        public static DialogResult Warning(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                // Header sits in the third array slot, matching the messageBoxHeader parameter of
                // the full overload.
                return (DialogResult) FOwnerForm.Invoke(new WarningHandler(Warning), new object[] {
                    messageBoxContent, (string) null, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Warning(messageBoxContent, (string) null, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Error with a header. The caption is still chosen by the full overload.
        /// </summary>
        public static DialogResult Error(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new ErrorHandler(Error), new object[] {
                    messageBoxContent, (string) null, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Error(messageBoxContent, (string) null, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Information with a header and the default information caption.
        /// </summary>
        public static DialogResult Information(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new InformationHandler(Information), new object[] {
                    messageBoxContent, (string) null, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Information(messageBoxContent, (string) null, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null,
                MessageBoxID.NULL, MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Question with a header. The caption argument stays null, so the question caption is
        /// used.
        /// </summary>
        public static DialogResult Question(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new QuestionHandler(Question), new object[] {
                    messageBoxContent, (string) null, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Question(messageBoxContent, (string) null, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Confirmation with a header. The confirmation caption is paired with the question icon.
        /// </summary>
        public static DialogResult Confirmation(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new ConfirmationHandler(Confirmation), new object[] {
                    messageBoxContent, (string) null, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Confirmation(messageBoxContent, (string) null, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// No-icon dialog with a header, captioned with the product name.
        /// </summary>
        public static DialogResult Others(string messageBoxContent, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new OthersHandler(Others), new object[] {
                    messageBoxContent, (string) null, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Others(messageBoxContent, (string) null, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Takes a caption as well. A caller passing an empty or whitespace caption still gets the
        /// default warning caption, because the full overload tests the trimmed length.
        /// </summary>
        public static DialogResult Warning(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                // Only the detail, key, ID, show option and hold flag are filled in here. The
                // first three strings come straight from the caller.
                return (DialogResult) FOwnerForm.Invoke(new WarningHandler(Warning), new object[] {
                    messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Warning(messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Error with an explicit caption and header. The detail stays null.
        /// </summary>
        public static DialogResult Error(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new ErrorHandler(Error), new object[] {
                    messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Error(messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Information with an explicit caption and header.
        /// </summary>
        public static DialogResult Information(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new InformationHandler(Information), new object[] {
                    messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Information(messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Question with an explicit caption and header. The array still has to hold all nine
        /// values in parameter order.
        /// </summary>
        public static DialogResult Question(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new QuestionHandler(Question), new object[] {
                    messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Question(messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Confirmation with an explicit caption and header.
        /// </summary>
        public static DialogResult Confirmation(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new ConfirmationHandler(Confirmation), new object[] {
                    messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Confirmation(messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// No-icon dialog with an explicit caption. The product name is used only if the caption is
        /// blank.
        /// </summary>
        public static DialogResult Others(string messageBoxContent, string messageBoxCaption, string messageBoxHeader, MessageBoxButtons messageBoxButtons) {
            if (FOwnerForm != null && FOwnerForm.IsHandleCreated) {
                return (DialogResult) FOwnerForm.Invoke(new OthersHandler(Others), new object[] {
                    messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null,
                    messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL, MessageBoxShow.AllTheTime, true
                });
            }

            return Others(messageBoxContent, messageBoxCaption, messageBoxHeader, (string) null, messageBoxButtons, (RegistryKey) null, MessageBoxID.NULL,
                MessageBoxShow.AllTheTime, true);
        }

        /// <summary>
        /// Full warning overload, which every shorter Warning overload ends in. The caption falls
        /// back to a default, the warning icon is fixed, and all other arguments go unchanged to
        /// frmMessageDialog.Show.
        /// </summary>
        public static DialogResult Warning(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI) {
            // The using block disposes the dialog once Show returns. Show hands back the result
            // directly, so nothing is read from the form after disposal.
            using (frmMessageDialog aDlg = new frmMessageDialog()) {
                // With no owner set, the dialog is shown without an Owner. The form itself is then
                // left to decide where it appears.
                if (FOwnerForm != null) {
                    aDlg.Owner = FOwnerForm;
                }

                // Blank captions are replaced. For example, "  " trims to length 0, so the warning
                // caption from TMessageDialog is used; "Save" is kept as given.
                string msgBoxCaption = messageBoxCaption;
                if ((messageBoxCaption == null) || (messageBoxCaption.Trim().Length == 0)) {
                    msgBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Warning);
                }

                // The registry key, message ID, show option and hold flag are passed through
                // untouched, so any once-only behaviour depends on frmMessageDialog.Show.
                return aDlg.Show(messageBoxContent, msgBoxCaption, MessageBoxIcon.Warning, messageBoxHeader,
                    messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);
            }
        }

        /// <summary>
        /// Full error overload. Same steps as Warning, but with the error caption and
        /// MessageBoxIcon.Error.
        /// </summary>
        public static DialogResult Error(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI) {
            // A new dialog instance per call. Concurrent calls from different threads each get
            // their own form.
            using (frmMessageDialog aDlg = new frmMessageDialog()) {
                if (FOwnerForm != null) {
                    aDlg.Owner = FOwnerForm;
                }

                string msgBoxCaption = messageBoxCaption;
                // Null, empty or whitespace-only captions fall back to the error caption.
                if ((messageBoxCaption == null) || (messageBoxCaption.Trim().Length == 0)) {
                    msgBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Error);
                }

                return aDlg.Show(messageBoxContent, msgBoxCaption, MessageBoxIcon.Error, messageBoxHeader,
                    messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);
            }
        }

        /// <summary>
        /// Full information overload, pairing the information caption with
        /// MessageBoxIcon.Information.
        /// </summary>
        public static DialogResult Information(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI) {
            using (frmMessageDialog aDlg = new frmMessageDialog()) {
                if (FOwnerForm != null) {
                    aDlg.Owner = FOwnerForm;
                }

                string msgBoxCaption = messageBoxCaption;
                // A caption that is only spaces or tabs counts as missing here.
                if ((messageBoxCaption == null) || (messageBoxCaption.Trim().Length == 0)) {
                    msgBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Information);
                }

                return aDlg.Show(messageBoxContent, msgBoxCaption, MessageBoxIcon.Information, messageBoxHeader,
                    messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);
            }
        }

        /// <summary>
        /// Full question overload, pairing the question caption with MessageBoxIcon.Question.
        /// </summary>
        public static DialogResult Question(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI) {
            using (frmMessageDialog aDlg = new frmMessageDialog()) {
                if (FOwnerForm != null) {
                    aDlg.Owner = FOwnerForm;
                }

                string msgBoxCaption = messageBoxCaption;
                if ((messageBoxCaption == null) || (messageBoxCaption.Trim().Length == 0)) {
                    msgBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Question);
                }

                return aDlg.Show(messageBoxContent, msgBoxCaption, MessageBoxIcon.Question, messageBoxHeader,
                    messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);
            }
        }

        /// <summary>
        /// Full confirmation overload. It differs from Question only in the default caption, since
        /// both show MessageBoxIcon.Question.
        /// </summary>
        public static DialogResult Confirmation(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI) {
            using (frmMessageDialog aDlg = new frmMessageDialog()) {
                if (FOwnerForm != null) {
                    aDlg.Owner = FOwnerForm;
                }

                string msgBoxCaption = messageBoxCaption;
                if ((messageBoxCaption == null) || (messageBoxCaption.Trim().Length == 0)) {
                    msgBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Confirmation);
                }

                // The icon is Question, not a separate confirmation icon. Only the caption tells
                // the two kinds apart.
                return aDlg.Show(messageBoxContent, msgBoxCaption, MessageBoxIcon.Question, messageBoxHeader,
                    messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);
            }
        }

        /// <summary>
        /// Full no-icon overload. It passes MessageBoxIcon.None and falls back to the application's
        /// product name as the caption.
        /// </summary>
        public static DialogResult Others(string messageBoxContent, string messageBoxCaption, string messageBoxHeader,
            string messageBoxDetail, MessageBoxButtons messageBoxButtons, RegistryKey aKey,
            MessageBoxID messageBoxID, MessageBoxShow showOption, bool holdMsgBoxUI) {
            using (frmMessageDialog aDlg = new frmMessageDialog()) {
                if (FOwnerForm != null) {
                    aDlg.Owner = FOwnerForm;
                }

                string msgBoxCaption = messageBoxCaption;
                if ((messageBoxCaption == null) || (messageBoxCaption.Trim().Length == 0)) {
                    // Product_Name maps to Application.ProductName in
                    // TMessageDialog.GetMessageBoxCaption, not to a resource string like the other
                    // kinds.
                    msgBoxCaption = TMessageDialog.GetMessageBoxCaption(MessageBoxCaption.Product_Name);
                }

                return aDlg.Show(messageBoxContent, msgBoxCaption, MessageBoxIcon.None, messageBoxHeader,
                    messageBoxDetail, messageBoxButtons, aKey, messageBoxID, showOption, holdMsgBoxUI);
            }
        }
    }
}
