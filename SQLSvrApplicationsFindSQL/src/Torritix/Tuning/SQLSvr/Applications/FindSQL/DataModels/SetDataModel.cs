/*
 * Wraps a Set domain object for data binding in lists and breadcrumbs. Most properties read and
 * write fields of the wrapped set and raise a change notice only when the value differs, while
 * rename mode, bottom-line visibility and the Deleted flag live on the model itself. The commands
 * for showing and hiding rename, loading detail and aborting are handed in at construction and
 * exposed read-only, and which of them exist depends on the constructor used. Equality compares
 * set IDs, so two models built around different Set objects with the same ID count as the same
 * item.
 */
using System;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System.Waf.Applications;
using System.Windows.Input;
using ZenmeMex.Common.Applications.Interfaces;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels {
    public class SetDataModel : DataModel, IDeletableBreadcrumbInfo {
        #region Const
        private const string C_Prop_IsRenameMode = "IsRenameMode";
        private const string C_Prop_IsbottomLineVisible = "IsbottomLineVisible";
        private const string C_Prop_Set = "Set";
        private const string C_Prop_SetName = "SetName";
        private const string C_Prop_GroupName = "GroupName";
        private const string C_Prop_SQLWorkLoad = "WorkLoadSQL";
        private const string C_Prop_SQLCounter = "SQLCounter";
        private const string C_Prop_SetState = "SetState";
        private const string C_Prop_LastModifyTime = "LastModifyTime";
        private const string C_Prop_LastModifyTimeString = "LastModifyTimeString";
        private const string C_Prop_Progress = "Progress";
        
        private const string C_Prop_SourceType = "SourceType";
        private const string C_Prop_SSourceType = "SSourceType";
        public const string C_Prop_Batchs = "Batchs";
        private const string C_Prop_DBObjs = "DBObjs";
        private const string C_Prop_ErrorMessage = "ErrorMessage";
        private const string C_Prop_ErrorDetails = "ErrorDetails";
        #endregion

        #region Variables
        private bool FIsRenameMode;
        /// <summary>
        /// Starts true, so the bottom line shows until a caller hides it; IsRenameMode and Deleted
        /// start false.
        /// </summary>
        private bool FIsbottomLineVisible = true;
        private bool FDeleted;
        private Set FSet;
        /// <summary>
        /// The four command fields are readonly and set only by the constructors; any command a
        /// constructor does not take stays null.
        /// </summary>
        private readonly ICommand FShowRenameCommand;
        private readonly ICommand FHideRenameCommand;
        private readonly ICommand FLoadSetDetailCommand;
        private readonly ICommand FAbortCommand;
        #endregion

        #region Init & destroy

        /// <summary>
        /// Requires the set and three commands; AbortCommand is left null with this overload.
        /// </summary>
        public SetDataModel(Set set, ICommand aShowRenameCommand,
            ICommand aHideRenameCommand, ICommand aLoadSetDetailCommand) {
            if (set == null) {
                throw new ArgumentNullException("set");
            }
            
            if(aShowRenameCommand ==null)
            {
                throw new ArgumentNullException("aShowRenameCommand");
            }

            if (aHideRenameCommand == null) {
                throw new ArgumentNullException("deleteCommand");
            }

            if (aLoadSetDetailCommand == null) {
                throw new ArgumentNullException("LoadSetDetailCommand");
            }

            this.FSet = set;
            this.FShowRenameCommand = aShowRenameCommand;
            this.FHideRenameCommand = aHideRenameCommand;
            this.FLoadSetDetailCommand = aLoadSetDetailCommand;
        }

        /// <summary>
        /// Same checks as the four-argument overload plus the abort command, so every command
        /// property is non-null after it.
        /// </summary>
        public SetDataModel(Set set, ICommand aShowRenameCommand,
            ICommand aHideRenameCommand, ICommand aLoadSetDetailCommand,ICommand aAbortComamnd)
        {
            if (set == null)
            {
                throw new ArgumentNullException("set");
            }

            if (aShowRenameCommand == null)
            {
                throw new ArgumentNullException("aShowRenameCommand");
            }

            if (aHideRenameCommand == null)
            {
                throw new ArgumentNullException("aHideRenameCommand");
            }

            if (aLoadSetDetailCommand == null)
            {
                throw new ArgumentNullException("aLoadSetDetailCommand");
            }

            if (aAbortComamnd == null)
            {
                throw new ArgumentNullException("aAbortComamnd");
            }

            this.FSet = set;
            this.FShowRenameCommand = aShowRenameCommand;
            this.FHideRenameCommand = aHideRenameCommand;
            this.FLoadSetDetailCommand = aLoadSetDetailCommand;
            this.FAbortCommand = aAbortComamnd;
        }

        /// <summary>
        /// Only the set is required; all four command properties then return null, so bindings to
        /// them get no command.
        /// </summary>
        public SetDataModel(Set set)
        {
            if (set == null)
            {
                throw new ArgumentNullException("set");
            }
            this.FSet = set;
        }


        #endregion
        #region Public methods
        public bool IsRenameMode {
            get { return FIsRenameMode; }
            set {
                if (FIsRenameMode != value) {
                    FIsRenameMode = value;
                    RaisePropertyChanged(C_Prop_IsRenameMode);
                }
            }
        }

        public bool IsbottomLineVisible
        {
            get { return FIsbottomLineVisible; }
            set {
                if (FIsbottomLineVisible != value) {
                    FIsbottomLineVisible = value;
                    RaisePropertyChanged(C_Prop_IsbottomLineVisible);
                }
            }
        }

        /// <summary>
        /// Read-only view of the set's SourceConnectioonProfile; this class raises no change notice
        /// for it.
        /// </summary>
        public string ConnectionProfile {
            get { return FSet.SourceConnectioonProfile; }
        }

        public string SetName {
            get { return FSet.SetName; }
            set {
                if (FSet.SetName != value) {
                    FSet.SetName = value;
                    RaisePropertyChanged(C_Prop_SetName);
                    // BreadcrumbName returns SetName, so a rename also refreshes breadcrumb
                    // bindings.
                    RaisePropertyChanged("BreadcrumbName");

                }
            }
        }

        public string GroupName {
            get { return this.FSet.GroupName; }
            set {
                if (this.FSet.GroupName != value) {
                    this.FSet.GroupName = value;
                    RaisePropertyChanged(C_Prop_GroupName);
                }
            }
        }

        /// <summary>
        /// String form of SSourceType for binding: the getter returns the enum name and the setter
        /// parses text back with Enum.Parse, which is case-sensitive and throws ArgumentException
        /// for a name that is not a SourceType member and ArgumentNullException for null. The
        /// strings are compared first, so assigning the current name does nothing.
        /// </summary>
        public string SourceType {
            get { return FSet.SSourceType.ToString(); }
            set {
                if (FSet.SSourceType.ToString() != value) {
                    FSet.SSourceType = (SourceType)Enum.Parse(typeof(SourceType), value);
                    RaisePropertyChanged(C_Prop_SourceType);
                }
            }
        }

        /// <summary>
        /// Typed access to the same SSourceType field that SourceType uses; each of the two setters
        /// raises only its own property name.
        /// </summary>
        public SourceType SSourceType {
            get { return FSet.SSourceType; }
            set {
                if (FSet.SSourceType != value) {
                    FSet.SSourceType = value;
                    RaisePropertyChanged(C_Prop_SSourceType);
                }
            }
        }

        public WorkloadSQLs SQLs {
            get { return FSet.SQLs; }
            set {
                if (FSet.SQLs != value) {
                    FSet.SQLs = value;
                    // Notifies under the SQLs property name so bindings on it are refreshed.
                    RaisePropertyChanged("SQLs");
                }
            }
        }

        public BatchSQLs Batchs {
            get { return FSet.Batchs; }
            set {
                if (FSet.Batchs != value) {
                    FSet.Batchs = value;
                    RaisePropertyChanged(C_Prop_Batchs);
                }
            }
        }

        public DBObjects DBObjs {
            get { return FSet.DBObjs; }
            set {
                if (FSet.DBObjs != value) {
                    FSet.DBObjs = value;
                    RaisePropertyChanged(C_Prop_DBObjs);
                }
            }
        }

        /// <summary>
        /// Reads and writes the message inside the set's Error object; with no Error present the
        /// getter yields an empty string instead of failing.
        /// </summary>
        public string ErrorMessage
        {
             get
             {
                 if (FSet.Error != null)
                 {
                     return FSet.Error.ErrorMessage;
                 }
                 return string.Empty;
             }
             set
             {
                 // Any assignment creates an ErrorDetails on demand before comparing, so setting a
                 // message on an error-free set leaves FSet.Error non-null afterwards, visible
                 // through ErrorDetails.
                 if (FSet.Error == null)
                 {
                     FSet.Error = new ErrorDetails();
                 }
                 if (FSet.Error.ErrorMessage != value)
                 {
                     FSet.Error.ErrorMessage = value;
                     RaisePropertyChanged(C_Prop_ErrorMessage);
                 }
             }
        }

        /// <summary>
        /// Exposes the set's Error object itself; ErrorMessage reads through it and returns an
        /// empty string once it is set to null.
        /// </summary>
        public ErrorDetails ErrorDetails {
            get { return FSet.Error; }
            set {
                if (FSet.Error != value) {
                    FSet.Error = value;
                    RaisePropertyChanged(C_Prop_ErrorDetails);
                }
            }
        }

        public Set Set {
            get { return FSet; }
            // The setter is private, so outside code cannot swap the wrapped set; the constructor
            // decides it.
            private set {
                if (FSet != value) {
                    FSet = value;
                    RaisePropertyChanged(C_Prop_Set);
                }
            }
        }

        public ICommand LoadSetDetailCommand {
            get { return FLoadSetDetailCommand; }
        }

        public ICommand ShowRenameCommand {
            get { return FShowRenameCommand; }
        }

        public ICommand HideRenameCommand {
            get { return FHideRenameCommand; }
        }

        public ICommand AbortCommand {
            get { return FAbortCommand; }
        }
        #endregion

        #region Override
        public override bool Equals(object obj) {
            SetDataModel dataModel = obj as SetDataModel;
            // Both sides need a non-null Set, and only ID is compared: a model for a set with ID 7
            // equals another for ID 7 even if their names or SQLs differ.
            if(dataModel!=null&&dataModel.Set!=null&&this.Set!=null&&dataModel.Set.ID==this.Set.ID)
             {
                 return true;
             }

            return false;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
        #endregion

        #region IBreadcrumbInfo Interface
        public string BreadcrumbName {
            get { return this.SetName; }
        }
        #endregion

        #region IDeletableBreadcrumbInfo Interface
        /// <summary>
        /// Kept on the model rather than the set, so marking a model deleted does not change the
        /// Set or its ID-based equality.
        /// </summary>
        public bool Deleted {
            get { return this.FDeleted; }
            set {
                if (this.FDeleted != value) {
                    this.FDeleted = value;
                    base.RaisePropertyChanged("Deleted");
                }
            }
        }
        #endregion
    }
}
