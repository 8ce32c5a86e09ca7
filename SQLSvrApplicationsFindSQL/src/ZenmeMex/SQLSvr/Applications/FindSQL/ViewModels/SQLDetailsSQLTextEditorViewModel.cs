/*
 * Holds the state behind the SQL text editor in the SQL details area: the SQL text, two ways of
 * asking for a highlight (a point or a piece of SQL text), several display flags, a parent type,
 * and three commands supplied from outside. The view model only stores these values; every setter
 * assigns and raises a change notification only when the new value differs, so the view sees each
 * real change once. Commands are not created here, so they stay null until a caller assigns them.
 * MEF creates a new instance for each import.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    using System.Windows;
    using System.Windows.Input;
    using System.ComponentModel.Composition;

    using ZenmeMex.Common.Applications.DataModels;
    using ZenmeMex.Common.Applications.ViewModels;

    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class SQLDetailsSQLTextEditorViewModel : WorkspaceViewModel<ISQLDetailsSQLTextEditorView>
    {
        #region Consts
        /// <summary>
        /// Each name must match its property, because setters pass it as the changed property name;
        /// a typo leaves the bound view unchanged with no compile error.
        /// </summary>
        private const string C_Prop_SQLText = "SQLText";
        private const string C_Prop_HighlightByPoint = "HighlightByPoint";
        private const string C_Prop_HighlightBySQLText = "HighlightBySQLText";
        private const string C_Prop_ShowForBatchDLL = "ShowForBatchDLL";
        private const string C_Prop_SendSQLToOptimizePlanControlCommand = "SendSQLToOptimizePlanControlCommand";
        private const string C_Prop_SendSQLToOptimizeRewriteCommand = "SendSQLToOptimizeRewriteCommand";
        private const string C_Prop_ShowToolBar = "ShowToolBar";
        private const string C_Prop_ViewParentDetailCommand = "ViewParentDetailCommand";
        private const string C_Prop_CanViewParentDetail = "CanViewParentDetail";
        private const string C_Prop_AllowNoSQLYellowPanel = "AllowNoSQLYellowPanel";
        private const string C_Prop_ViewParentType = "ViewParentType";
        /// <summary>
        /// Point(-1, -1) is the starting value of HighlightByPoint; being static readonly, callers
        /// can compare against it, and Point equality is by X and Y, so any new Point(-1, -1)
        /// equals it.
        /// </summary>
        public static readonly Point C_EmptyPoint = new Point(-1, -1);
        #endregion

        #region Data members
        /// <summary>
        /// Text fields start as empty strings rather than null, so readers see a string before any
        /// caller assigns one.
        /// </summary>
        private string FSQLText = string.Empty;
        private Point FHighlightByPoint = C_EmptyPoint;
        private string FHighlightBySQLText = string.Empty;
        private bool FShowForBatchDLL;
        private ICommand FSendSQLToOptimizePlanControlCommand;
        private ICommand FSendSQLToOptimizeRewriteCommand;
        private bool FShowToolBar;
        private ICommand FViewParentDetailCommand;
        private bool FCanViewParentDetail;
        private bool FAllowNoSQLYellowPanel;
        /// <summary>
        /// Starts at the default of SQLParentType, the value zero, until a caller sets it.
        /// </summary>
        private SQLParentType FViewParentType;
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SQLDetailsSQLTextEditorViewModel(ISQLDetailsSQLTextEditorView aView) : base(aView) { }
        #endregion

        #region Method Overrides
        protected override WorkspaceDataModel CreateWorkspace()
        {
            // Name matches the class name; DisplayName comes from rcString.
            return new WorkspaceDataModel()
            {
                Name = "SQLDetailsSQLTextEditorViewModel",
                DisplayName = rcString.SQLDetail_SQLText
            };
        }
        #endregion

        #region Properties
        public string SQLText
        {
            get { return FSQLText; }
            set
            {
                // String != compares contents, so assigning equal text held in a new string
                // instance raises nothing.
                if (FSQLText != value)
                {
                    FSQLText = value;
                    RaisePropertyChanged(C_Prop_SQLText);
                }
            }
        }

        public Point HighlightByPoint
        {
            get { return FHighlightByPoint; }
            set
            {
                // Point != compares X and Y, so setting the same coordinates twice in a row raises
                // only one notification.
                if (FHighlightByPoint != value)
                {
                    FHighlightByPoint = value;
                    RaisePropertyChanged(C_Prop_HighlightByPoint);
                }
            }
        }

        public string HighlightBySQLText
        {
            get { return FHighlightBySQLText; }
            set
            {
                // Equal text raises nothing, so asking to highlight the same SQL text twice in a
                // row gives one notification; the empty string is the starting value.
                if (FHighlightBySQLText != value)
                {
                    FHighlightBySQLText = value;
                    RaisePropertyChanged(C_Prop_HighlightBySQLText);
                }
            }
        }

        public bool ShowForBatchDLL
        {
            get { return this.FShowForBatchDLL; }
            set
            {
                if (this.FShowForBatchDLL != value)
                {
                    this.FShowForBatchDLL = value;
                    this.RaisePropertyChanged(C_Prop_ShowForBatchDLL);
                }
            }
        }

        public ICommand SendSQLToOptimizePlanControlCommand
        {
            get { return this.FSendSQLToOptimizePlanControlCommand; }
            set
            {
                // Commands compare by reference; the same instance assigned again raises nothing,
                // and null is allowed.
                if (this.FSendSQLToOptimizePlanControlCommand != value)
                {
                    this.FSendSQLToOptimizePlanControlCommand = value;
                    this.RaisePropertyChanged(C_Prop_SendSQLToOptimizePlanControlCommand);
                }
            }
        }

        public ICommand SendSQLToOptimizeRewriteCommand
        {
            get { return this.FSendSQLToOptimizeRewriteCommand; }
            set
            {
                if (this.FSendSQLToOptimizeRewriteCommand != value)
                {
                    this.FSendSQLToOptimizeRewriteCommand = value;
                    this.RaisePropertyChanged(C_Prop_SendSQLToOptimizeRewriteCommand);
                }
            }
        }

        public bool ShowToolBar
        {
            get { return this.FShowToolBar; }
            set
            {
                if (this.FShowToolBar != value)
                {
                    this.FShowToolBar = value;
                    this.RaisePropertyChanged(C_Prop_ShowToolBar);
                }
            }
        }

        public ICommand ViewParentDetailCommand
        {
            get { return this.FViewParentDetailCommand; }
            set
            {
                if (this.FViewParentDetailCommand != value)
                {
                    this.FViewParentDetailCommand = value;
                    this.RaisePropertyChanged(C_Prop_ViewParentDetailCommand);
                }
            }
        }

        /// <summary>
        /// Kept as a separate flag from ViewParentDetailCommand; setting one does not change the
        /// other.
        /// </summary>
        public bool CanViewParentDetail
        {
            get { return this.FCanViewParentDetail; }
            set
            {
                if (this.FCanViewParentDetail != value)
                {
                    this.FCanViewParentDetail = value;
                    this.RaisePropertyChanged(C_Prop_CanViewParentDetail);
                }
            }
        }

        public bool AllowNoSQLYellowPanel
        {
            get { return this.FAllowNoSQLYellowPanel; }
            set
            {
                if (this.FAllowNoSQLYellowPanel != value)
                {
                    this.FAllowNoSQLYellowPanel = value;
                    this.RaisePropertyChanged(C_Prop_AllowNoSQLYellowPanel);
                }
            }
        }

        public SQLParentType ViewParentType
        {
            get { return this.FViewParentType; }
            set
            {
                if (this.FViewParentType != value)
                {
                    this.FViewParentType = value;
                    this.RaisePropertyChanged(C_Prop_ViewParentType);
                }
            }
        }
        #endregion
    }
}
