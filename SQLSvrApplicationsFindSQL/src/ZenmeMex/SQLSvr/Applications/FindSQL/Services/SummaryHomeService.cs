/*
 * Shared MEF part exported both as IFSSummaryService and as SummaryHomeService, so imports of
 * either contract receive the same object and see the same summary page view and current set. Each
 * setter raises PropertyChanged, under the name held in its constant, only when != reports a
 * different value.
 */
using ZenmeMex.Common.Applications.Tab;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using System.ComponentModel.Composition;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services
{
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared), 
        Export(typeof(Interfaces.IFSSummaryService)), 
        Export(typeof(SummaryHomeService))]
    class SummaryHomeService: TabService, IFSSummaryService
    {
        private const string C_Prop_SummaryPageView = "SummaryPageView";
        private object FSummaryPageView;
        public object SummaryPageView
        {
            get
            {
                return FSummaryPageView;
            }
            set
            {
                if(FSummaryPageView != value)
                {
                    FSummaryPageView = value;
                    this.RaisePropertyChanged(C_Prop_SummaryPageView);
                }
            }
        }

        private const string C_Prop_CurrentSet = "CurrentSet";
        private SetDataModel FCurrentSet;
        public SetDataModel CurrentSet
        {
            get
            {
                return FCurrentSet;
            }
            set
            {
                if(FCurrentSet != value)
                {
                    FCurrentSet = value;
                    this.RaisePropertyChanged(C_Prop_CurrentSet);
                }
            }
        }

        /// <summary>
        /// Takes no parameters, so MEF builds it without supplying imports.
        /// </summary>
        [ImportingConstructor]
        public SummaryHomeService()
            : base()
        {
        }
    }
}
