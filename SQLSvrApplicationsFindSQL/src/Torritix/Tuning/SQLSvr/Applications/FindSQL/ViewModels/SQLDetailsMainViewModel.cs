/*
 * Hosts the SQL details screen. It keeps the collection of detail panes shown inside the view, the
 * selected SQLDetailDataModel, the help topic and the name of a custom layout. Layout load and
 * save requests are passed straight through to the view. Callers fill SQLDetailsViews and set the
 * other properties, and the view does the actual layout persistence.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.Common.Views;


namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public class SQLDetailsMainViewModel : ViewModel<ISQLDetailsMainView>
    {
        /// <summary>
        /// Public layout key strings for the SQL, batch and object variants; no member of this
        /// class reads them.
        /// </summary>
        public const string C_Layout_Dock_SQL = "FindSQL_AllSource_ResourcesConsumption_SQLDetails_SQL_MainViewDock";
        public const string C_Layout_Dock_Batch = "FindSQL_AllSource_ResourcesConsumption_SQLDetails_Batch_MainViewDock";
        public const string C_Layout_Dock_Object = "FindSQL_AllSource_ResourcesConsumption_SQLDetails_Object_MainViewDock";
        
        #region Variables
        private const string C_Prop_CustomLayoutName = "CustomLayoutName";
        private const string C_Prop_HelpTopic = "HelpTopic";

        /// <summary>
        /// Created once in the constructor and exposed without a setter, so callers add and remove
        /// panes in place and the view tracks them through collection-change events.
        /// </summary>
        private ObservableCollection<object> FSQLDetailsViews;
        public ObservableCollection<object> SQLDetailsViews
        {
            get { return FSQLDetailsViews; }
        }

        private SQLDetailDataModel FSQLDetail;
        public SQLDetailDataModel SQLDetail
        {
            get { return FSQLDetail; }
            set
            {
                if (FSQLDetail != value)
                {
                    FSQLDetail = value;
                    // Uses the expression overload, so the notified name follows the property name
                    // rather than a string constant.
                    RaisePropertyChanged(() => SQLDetail);
                }
            }
        }

        private string FCustomLayoutName;
        public string CustomLayoutName
        {
            get { return FCustomLayoutName; }
            set 
            { 	
                if(FCustomLayoutName != value)
                {
                    FCustomLayoutName = value;
                    RaisePropertyChanged(C_Prop_CustomLayoutName);
                }
            }
        }

        private string FHelpTopic;
        public string HelpTopic
        {
            get { return FHelpTopic; }
            set
            {
                if (FHelpTopic != value)
                {
                    FHelpTopic = value;
                    RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }

        #endregion

        [ImportingConstructor]
        public SQLDetailsMainViewModel(ISQLDetailsMainView aView)
            : base(aView)
        {
            FSQLDetailsViews = new ObservableCollection<object>();

        }
 
        /// <summary>
        /// Both layout methods only forward to the view, so the view decides the storage format and
        /// location.
        /// </summary>
        public void LoadLayout()
        {
            ViewCore.LoadLayout();
        }

        public void SaveLayout()
        {
            ViewCore.SaveLayout();
        }

    }
}
