// ZenmeMex.Common.Applications.DataModels.DialogBaseDataModel (the program's own, from its callers in 012): the
// OK/Cancel of a dialog. OK runs only when canOK allows it and EvaluateInputData, when set, returns true;
// the result is kept in WindowCloseResult (true OK, false Cancel, null still open).
using System;
using System.Collections.Generic;
using System.Waf.Applications;
using System.Waf.Foundation;
using ZenmeMex.Common.Applications.Services;

namespace ZenmeMex.Common.Applications.DataModels
{
    public delegate bool EvaluateInputDataHandler(out List<UserMessage> aMessages);

    public class DialogBaseDataModel : Model
    {
        private bool? FWindowCloseResult;

        public DialogBaseDataModel(Func<bool> aCanCancel, Func<bool> aCanOK)
        {
            OKCommand = new DelegateCommand(() => Close(true), aCanOK);
            CancelCommand = new DelegateCommand(() => Close(false), aCanCancel);
        }

        public DelegateCommand OKCommand { get; }

        public DelegateCommand CancelCommand { get; }

        public EvaluateInputDataHandler EvaluateInputData { get; set; }

        /// <summary>The messages EvaluateInputData gave when it refused the input.</summary>
        public List<UserMessage> Messages { get; private set; }

        public bool? WindowCloseResult
        {
            get { return FWindowCloseResult; }
            set { if (FWindowCloseResult != value) { FWindowCloseResult = value; RaisePropertyChanged(nameof(WindowCloseResult)); } }
        }

        private void Close(bool aOK)
        {
            if (aOK && EvaluateInputData != null)
            {
                bool lValid = EvaluateInputData(out List<UserMessage> lMessages);
                Messages = lMessages;
                if (!lValid) return;
            }
            WindowCloseResult = aOK;
        }
    }
}
