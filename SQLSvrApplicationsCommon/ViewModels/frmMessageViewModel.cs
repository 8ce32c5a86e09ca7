// ZenmeMex.SQLSvr.Applications.Common.ViewModels.frmMessageViewModel (the program's own, written from its callers in
// 012): the message dialog that lists the trace sources that could not be used, saying whether they are trace
// tables or trace files.
using System.ComponentModel.Composition;
using System.Waf.Foundation;

namespace ZenmeMex.SQLSvr.Applications.Common.ViewModels
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class frmMessageViewModel : Model
    {
        private bool FIsTraceTableSource;
        private string FInvalidTraceSource;

        public bool IsTraceTableSource
        {
            get { return FIsTraceTableSource; }
            set { if (FIsTraceTableSource != value) { FIsTraceTableSource = value; RaisePropertyChanged(nameof(IsTraceTableSource)); } }
        }

        /// <summary>The sources, one a line; null when there are none.</summary>
        public string InvalidTraceSource
        {
            get { return FInvalidTraceSource; }
            set { if (FInvalidTraceSource != value) { FInvalidTraceSource = value; RaisePropertyChanged(nameof(InvalidTraceSource)); } }
        }
    }
}
