/*
 * Backs the main SQL details view: it owns a collection of child views to host, the SQL detail
 * record being shown, a custom layout name and a help topic, and forwards layout load and save
 * requests to its view. Setters raise a change notification only when the new value differs from
 * the stored one. MEF creates a new instance for each import and passes the view to the
 * constructor.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    #region 命名空间引用
    using System.Linq.Expressions;
    using System.Waf.Applications;
    using System.Windows.Controls;
    using System.ComponentModel.Composition;
    using System.Collections.ObjectModel;

    using ZenmeMex.Common.Applications.Views;

    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    #endregion

    #region SQLDetailsMainViewModel
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SQLDetailsMainViewModel : ViewModel<ISQLDetailsMainView>
    {
        #region Consts
        /// <summary>
        /// Public names for the SQL, batch and object docking areas, readable by code outside this
        /// class.
        /// </summary>
        public const string C_Layout_Dock_SQL = "FindSQLSQLDetailsMainViewSQLDock";

        public const string C_Layout_Dock_Batch =
            "FindSQLSQLDetailsMainViewBatchDock";

        public const string C_Layout_Dock_Object =
            "FindSQLSQLDetailsMainViewObjectDock";

        private const string C_Prop_CustomLayoutName = "CustomLayoutName";
        private const string C_Prop_HelpTopic = "HelpTopic";
        #endregion

        #region Data members
        private ObservableCollection<object> FSQLDetailsViews;
        private SQLDetailDataModel FSQLDetail;
        private string FCustomLayoutName;
        private string FHelpTopic;
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SQLDetailsMainViewModel(ISQLDetailsMainView aView) : base(aView)
        {
            // Created once here and exposed through a getter only, so the instance never changes;
            // callers add and remove views in it, and ObservableCollection raises
            // CollectionChanged for each change.
            FSQLDetailsViews = new ObservableCollection<object>();
        }
        #endregion

        #region Properties
        public System.Collections.ObjectModel.ObservableCollection<object>
            SQLDetailsViews
        {
            get { return FSQLDetailsViews; }
        }

        public SQLDetailDataModel SQLDetail
        {
            get { return FSQLDetail; }
            set
            {
                if (FSQLDetail != value)
                {
                    FSQLDetail = value;
                    // The expression form takes the property name from the lambda, so a rename is
                    // caught by the compiler, unlike the string constants used by the other
                    // setters.
                    this.RaisePropertyChanged(
                        () => this.SQLDetail);
                }
            }
        }

        public string CustomLayoutName
        {
            get { return FCustomLayoutName; }
            set
            {
                if (FCustomLayoutName != value)
                {
                    FCustomLayoutName = value;
                    RaisePropertyChanged(C_Prop_CustomLayoutName);
                }
            }
        }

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

        #region Methods
        /// <summary>
        /// Casts the view to ILayoutView and forwards the call; if the view does not implement that
        /// interface, the cast throws InvalidCastException, and SaveLayout below behaves the same
        /// way.
        /// </summary>
        public void LoadLayout()
        {
            ((ILayoutView)ViewCore).LoadLayout();
        }

        public void SaveLayout()
        {
            ((ILayoutView)ViewCore).SaveLayout();
        }
        #endregion
    }
    #endregion
}
