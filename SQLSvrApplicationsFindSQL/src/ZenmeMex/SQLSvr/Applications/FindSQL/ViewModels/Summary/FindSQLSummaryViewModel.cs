/*
 * Binds the FindSQL summary view to an IFSSummaryService that is assigned after construction. MEF
 * builds a new instance per import around the injected IFindSQLSummaryView.
 */
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.SQLSvr.Applications.Common.Views;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
     [PartCreationPolicy(CreationPolicy.NonShared)]
     [Export]
    internal class FindSQLSummaryViewModel : ViewModel<IFindSQLSummaryView>
    {
        private const string C_Prop_SummaryService = "SummaryService";

        private IFSSummaryService FSummaryService;

        /// <summary>
        /// Null until assigned. Setting a different reference raises PropertyChanged under the
        /// constant's name, which must match this property.
        /// </summary>
        public IFSSummaryService SummaryService {
            get { return FSummaryService; }
            set {
                if (FSummaryService != value) {
                    FSummaryService = value; 
                    RaisePropertyChanged(C_Prop_SummaryService);
                }
            }
        }

        [ImportingConstructor]
        public FindSQLSummaryViewModel(IFindSQLSummaryView aView) : base(aView) { }
    }
}
