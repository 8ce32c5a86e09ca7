/*
 * View model for choosing a trace table, created anew for each MEF import together with the
 * ISelectTraceTableView it wraps.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using ZenmeMex.SQLSvr.Applications.Common.Views;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export()]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    class SelectTraceTableViewModel : ViewModel<ISelectTraceTableView>
    {
        private readonly ISelectTraceTableView FSelectTraceTableView;

        [ImportingConstructor]
        public SelectTraceTableViewModel(ISelectTraceTableView aView) : base(aView)
        {
            FSelectTraceTableView = aView;
        }

        public ISelectTraceTableView SelectTraceTableView
        {
            get { return FSelectTraceTableView; }
        }


        private ObservableCollection<Domain.Common.TraceTableProperty> FSelectTraceTableName;
        /// <summary>
        /// Raises PropertyChanged only when a different collection object is assigned. Adds and
        /// removes inside the collection are reported by the ObservableCollection's own
        /// CollectionChanged instead. The literal name passed must match this property if it is
        /// renamed.
        /// </summary>
        public ObservableCollection<Domain.Common.TraceTableProperty> SelectTraceTableName
        {
            get
            {
                return FSelectTraceTableName;
            }
            set
            {
                if (FSelectTraceTableName != value)
                {
                    FSelectTraceTableName = value;
                    RaisePropertyChanged("SelectTraceTableName");
                }
            }
        }
    }
}
