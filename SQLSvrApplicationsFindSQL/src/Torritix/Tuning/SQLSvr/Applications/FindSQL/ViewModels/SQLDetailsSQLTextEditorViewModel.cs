/*
 * Backs the SQL text editor workspace with bindable state: the SQL text, what to highlight in it,
 * toolbar and panel flags, and commands that callers assign. MEF builds a new instance per import
 * and hands it the editor view, and CreateWorkspace names the tab. Each setter stores its value
 * and raises PropertyChanged only when the value differs, so bindings refresh once per real
 * change. Strings and value types compare by value. Collections and commands compare by reference,
 * so a replacement list with equal items still notifies, while edits inside the same
 * ObservableCollection rely on its own collection events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using ZenmeMex.Common.Applications.DataModels;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class SQLDetailsSQLTextEditorViewModel : WorkspaceViewModel<ISQLDetailsSQLTextEditorView>
    {
        #region Fields
        /// <summary>
        /// These are the notification names passed to RaisePropertyChanged. Each must spell its
        /// property's name exactly, or bindings to that property never refresh.
        /// </summary>
        private const string C_Prop_SQLText = "SQLText";
        private const string C_Prop_HighlightByPoint = "HighlightByPoint";
        private const string C_Prop_HighlightBySQLText = "HighlightBySQLText";
        /// <summary>
        /// Sentinel (-1, -1) that HighlightByPoint starts with. It is public so other code can test
        /// for it or reset to it.
        /// </summary>
        public static readonly Point C_EmptyPoint = new Point(-1, -1);
        private const string C_Prop_ShowForBatchDLL = "ShowForBatchDLL";
        private const string C_Prop_ShowToolBar = "ShowToolBar";
        private const string C_Prop_ViewParentDetailCommand = "ViewParentDetailCommand";
        private const string C_Prop_CanViewParentDetail = "CanViewParentDetail";
        private const string C_Prop_AllowNoSQLYellowPanel = "AllowNoSQLYellowPanel";
        private const string C_Prop_ViewParentType = "ViewParentType";
        /// <summary>
        /// Starts empty rather than null, as FHighlightBySQLText does, so bindings read an empty
        /// string before anything is set.
        /// </summary>
        private string FSQLText = string.Empty;
        private Point FHighlightByPoint = C_EmptyPoint;
        private string FHighlightBySQLText = string.Empty;
        private bool FDoHighlightAction;
        private bool FShowForBatchDLL;
        /// <summary>
        /// Null until a caller assigns them; nothing in this class creates either list.
        /// </summary>
        private ObservableCollection<BaseUIDataModel> FSendToOptimizeDataModelList;
        private ObservableCollection<BaseUIDataModel> FSendToOptimizePopupDataModelList;
        private bool FShowToolBar;
        private bool FIsForceEnableSQLTextToolBar;
        private ICommand FViewParentDetailCommand;
        private bool FCanViewParentDetail;
        private bool FAllowNoSQLYellowPanel;
        private SQLParentType FViewParentType;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Under NonShared, each import of this view model builds a fresh instance, and MEF passes
        /// it the imported editor view.
        /// </summary>
        [ImportingConstructor]
        public SQLDetailsSQLTextEditorViewModel([Import(typeof(ISQLDetailsSQLTextEditorView))] ISQLDetailsSQLTextEditorView aView)
            : base(aView)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Name uses the class name, so it stays the same whatever text DisplayName takes from
        /// rcString.
        /// </summary>
        protected override WorkspaceDataModel CreateWorkspace()
        {
            var lWorkspace = new WorkspaceDataModel();
            lWorkspace.Name = typeof(SQLDetailsSQLTextEditorViewModel).Name;
            lWorkspace.DisplayName = rcString.SQLDetail_SQLText;
            return lWorkspace;
        }

        #endregion

        #region Properties
        public String SQLText
        {
            get
            {
                return FSQLText;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises no
                // notification. Null and empty count as different values.
                if (FSQLText != value)
                {
                    FSQLText = value;
                    RaisePropertyChanged(C_Prop_SQLText);
                }
            }
        }

        /// <summary>
        /// Flag paired with HighlightByPoint and HighlightBySQLText. This class never reads it, so
        /// its effect lies with whatever binds to it.
        /// </summary>
        public Boolean DoHighlightAction
        {
            get
            {
                return FDoHighlightAction;
            }
            set
            {
                if (FDoHighlightAction != value)
                {
                    FDoHighlightAction = value;
                    RaisePropertyChanged(() => DoHighlightAction);
                }
            }
        }

        public Point HighlightByPoint
        {
            get
            {
                return FHighlightByPoint;
            }
            set
            {
                // Point != compares X and Y as doubles, so setting the same position again is
                // silent. To re-trigger a highlight at the same spot, a caller must first change
                // the value, for example to C_EmptyPoint, then set it back.
                if (FHighlightByPoint != value)
                {
                    FHighlightByPoint = value;
                    RaisePropertyChanged(C_Prop_HighlightByPoint);
                }
            }
        }

        public String HighlightBySQLText
        {
            get
            {
                return FHighlightBySQLText;
            }
            set
            {
                // Same value comparison as SQLText: setting the same text twice notifies once.
                if (FHighlightBySQLText != value)
                {
                    FHighlightBySQLText = value;
                    RaisePropertyChanged(C_Prop_HighlightBySQLText);
                }
            }
        }

        public Boolean ShowForBatchDLL
        {
            get
            {
                return FShowForBatchDLL;
            }
            set
            {
                if (FShowForBatchDLL != value)
                {
                    FShowForBatchDLL = value;
                    RaisePropertyChanged(C_Prop_ShowForBatchDLL);
                }
            }
        }

        /// <summary>
        /// Compared by reference. A new collection with the same items notifies, while adding to
        /// the current one raises only that collection's own CollectionChanged.
        /// </summary>
        public ObservableCollection<BaseUIDataModel> SendToOptimizeDataModelList
        {
            get
            {
                return FSendToOptimizeDataModelList;
            }
            set
            {
                if (!ReferenceEquals(FSendToOptimizeDataModelList, value))
                {
                    FSendToOptimizeDataModelList = value;
                    RaisePropertyChanged(() => SendToOptimizeDataModelList);
                }
            }
        }

        /// <summary>
        /// Kept separate from SendToOptimizeDataModelList; setting one never touches the other.
        /// </summary>
        public ObservableCollection<BaseUIDataModel> SendToOptimizePopupDataModelList
        {
            get
            {
                return FSendToOptimizePopupDataModelList;
            }
            set
            {
                if (!ReferenceEquals(FSendToOptimizePopupDataModelList, value))
                {
                    FSendToOptimizePopupDataModelList = value;
                    RaisePropertyChanged(() => SendToOptimizePopupDataModelList);
                }
            }
        }

        public Boolean ShowToolBar
        {
            get
            {
                return FShowToolBar;
            }
            set
            {
                if (FShowToolBar != value)
                {
                    FShowToolBar = value;
                    RaisePropertyChanged(C_Prop_ShowToolBar);
                }
            }
        }

        /// <summary>
        /// Stored independently of ShowToolBar; no setter here derives one from the other.
        /// </summary>
        public Boolean IsForceEnableSQLTextToolBar
        {
            get
            {
                return FIsForceEnableSQLTextToolBar;
            }
            set
            {
                if (FIsForceEnableSQLTextToolBar != value)
                {
                    FIsForceEnableSQLTextToolBar = value;
                    RaisePropertyChanged(() => IsForceEnableSQLTextToolBar);
                }
            }
        }

        /// <summary>
        /// The command is assigned by a caller. CanViewParentDetail and ViewParentType are separate
        /// properties and are not kept in step with it here.
        /// </summary>
        public ICommand ViewParentDetailCommand
        {
            get
            {
                return FViewParentDetailCommand;
            }
            set
            {
                if (!ReferenceEquals(FViewParentDetailCommand, value))
                {
                    FViewParentDetailCommand = value;
                    RaisePropertyChanged(C_Prop_ViewParentDetailCommand);
                }
            }
        }

        public Boolean CanViewParentDetail
        {
            get
            {
                return FCanViewParentDetail;
            }
            set
            {
                if (FCanViewParentDetail != value)
                {
                    FCanViewParentDetail = value;
                    RaisePropertyChanged(C_Prop_CanViewParentDetail);
                }
            }
        }

        public Boolean AllowNoSQLYellowPanel
        {
            get
            {
                return FAllowNoSQLYellowPanel;
            }
            set
            {
                if (FAllowNoSQLYellowPanel != value)
                {
                    FAllowNoSQLYellowPanel = value;
                    RaisePropertyChanged(C_Prop_AllowNoSQLYellowPanel);
                }
            }
        }

        /// <summary>
        /// Enum compared by value; it starts at SQLParentType's default zero value until assigned.
        /// </summary>
        public SQLParentType ViewParentType
        {
            get
            {
                return FViewParentType;
            }
            set
            {
                if (FViewParentType != value)
                {
                    FViewParentType = value;
                    RaisePropertyChanged(C_Prop_ViewParentType);
                }
            }
        }
        #endregion

        // Moved from the other version's copy of this view model: the commands its callers set.
        private const string C_Prop_SendSQLToOptimizePlanControlCommand = "SendSQLToOptimizePlanControlCommand";
        /// <summary>
        /// Name strings for the two commands below. Like the other constants, they must match the
        /// property names for bindings to update.
        /// </summary>
        private const string C_Prop_SendSQLToOptimizeRewriteCommand = "SendSQLToOptimizeRewriteCommand";
        private ICommand FSendSQLToOptimizePlanControlCommand;
        private ICommand FSendSQLToOptimizeRewriteCommand;

        public ICommand SendSQLToOptimizePlanControlCommand
        {
            get { return this.FSendSQLToOptimizePlanControlCommand; }
            set
            {
                // != on an ICommand compares references, which matches what ReferenceEquals does
                // for the other command properties.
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

    }
}
