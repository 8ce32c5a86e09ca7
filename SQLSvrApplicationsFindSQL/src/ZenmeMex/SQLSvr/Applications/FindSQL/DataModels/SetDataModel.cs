/*
 * Wraps a domain Set for binding. Most properties read and write fields of the wrapped Set
 * directly, while rename mode, bottom-line visibility and the Deleted flag live only on the model.
 * Commands for rename, detail loading and abort come in through the constructors and are exposed
 * read-only, so the view can bind to them per item. Every constructor requires the set and the
 * command overloads reject null commands, while the Set-only overload leaves all commands null.
 * Equality follows the Set's ID, and SetName changes also announce BreadcrumbName.
 */
using System;
using System.Windows.Input;
using System.Waf.Applications;
using System.Linq.Expressions;

using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;


using ZenmeMex.Common.Applications.Interfaces;


    namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels  {
    
    public class SetDataModel: DataModel, IDeletableBreadcrumbInfo

    {
		#region Constants
        private const string C_Prop_IsRenameMode = "IsRenameMode";
        /// <summary>
        /// Starts true, so a new item shows its bottom line until told otherwise.
        /// </summary>
        private bool FIsbottomLineVisible=true;
        public  bool IsbottomLineVisible
        {
            get 
            {
                return FIsbottomLineVisible;
            }
            set
            {
                if (FIsbottomLineVisible != value)
                {
                    FIsbottomLineVisible = value;
                    RaisePropertyChanged(C_Prop_IsbottomLineVisible);
                }
            }
        }
        private const string C_Prop_IsbottomLineVisible="IsbottomLineVisible";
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
        /// <summary>
        /// Public, unlike the other keys, so code outside the class can refer to this notification
        /// name.
        /// </summary>
        public const string C_Prop_Batchs = "Batchs";
        private const string C_Prop_DBObjs = "DBObjs";
        private const string C_Prop_ErrorMessage = "ErrorMessage";
        private const string C_Prop_ErrorDetails = "ErrorDetails";
        #endregion
        #region Variables
        /// <summary>
        /// Rename state belongs to the view only and is never written into the Set.
        /// </summary>
        private bool FIsRenameMode;
        #endregion
        /// <summary>
        /// Arguments are checked in order, so the exception names the first null one; this overload
        /// leaves AbortCommand null.
        /// </summary>
        public SetDataModel(Set set, ICommand aShowRenameCommand, ICommand aHideRenameCommand, ICommand aLoadSetDetailCommand)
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

            FSet = set;
            FShowRenameCommand = aShowRenameCommand;
            FHideRenameCommand = aHideRenameCommand;
            FLoadSetDetailCommand = aLoadSetDetailCommand;
        }

        /// <summary>
        /// Same checks as the four-argument overload plus the abort command; this is the only place
        /// FAbortCommand gets a value.
        /// </summary>
        public SetDataModel(Set set, ICommand aShowRenameCommand, ICommand aHideRenameCommand, ICommand aLoadSetDetailCommand,ICommand aAbortComamnd)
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

            FSet = set;
            FShowRenameCommand = aShowRenameCommand;
            FHideRenameCommand = aHideRenameCommand;
            FLoadSetDetailCommand = aLoadSetDetailCommand;
            FAbortCommand = aAbortComamnd;
        }

        /// <summary>
        /// Set-only overload: all four command properties return null, so bindings to them get
        /// nothing to execute.
        /// </summary>
        public SetDataModel(Set set)
        {
            if (set == null)
            {
                throw new ArgumentNullException("set");
            }
            FSet = set;
        }

        #region
        public bool IsRenameMode
        {
            get { return FIsRenameMode; }
            set
            {
                if (FIsRenameMode != value)
                {
                    FIsRenameMode = value;
                    RaisePropertyChanged(C_Prop_IsRenameMode);
                }
            }
        }
        #endregion
        #region

        /// <summary>
        /// Has no change notification; it only reflects whatever the Set holds at the moment it is
        /// read.
        /// </summary>
        public string ConnectionProfile
        {
            get
            {
                return FSet.SourceConnectioonProfile;
            }

        }

        public string SetName
        {
            get
            {
                return FSet.SetName;
            }
            set
            {
                if (FSet.SetName != value)
                {
                    FSet.SetName = value;
                    RaisePropertyChanged(C_Prop_SetName);
                    // BreadcrumbName returns SetName and has no setter, so it is announced here
                    // for breadcrumb bindings to refresh.
                    RaisePropertyChanged("BreadcrumbName");
                }
            }
        }

        public string GroupName
        {
            get
            {
                return FSet.GroupName;
            }

            set
            {
                if (FSet.GroupName != value)
                {
                    FSet.GroupName = value;
                    RaisePropertyChanged(C_Prop_GroupName);
                }
            }
        }

        /// <summary>
        /// String view of the same Set field that SSourceType exposes: the getter returns the enum
        /// member's name, and setting that same name back is a no-op.
        /// </summary>
        public string SourceType
        {
            get
            {
                return FSet.SSourceType.ToString();
            }
            set
            {
                if (FSet.SSourceType.ToString() != value)
                {
                    // Enum.Parse in this overload is case-sensitive. It throws ArgumentException
                    // for a name that is not a SourceType member and ArgumentNullException for
                    // null, and then the Set keeps its old value.
                    FSet.SSourceType = (SourceType)Enum.Parse(typeof(SourceType), value);
                    RaisePropertyChanged(C_Prop_SourceType);
                }
            }
        }

        /// <summary>
        /// Typed form of the same field as SourceType; the two setters write one value, but each
        /// announces only its own name.
        /// </summary>
        public SourceType SSourceType
        {
            get
            {

                return FSet.SSourceType;
            }
            set
            {
                if (FSet.SSourceType != value)
                {
                    FSet.SSourceType = value;
                    RaisePropertyChanged(C_Prop_SSourceType);
                }
            }
        }

        public WorkloadSQLs SQLs
        {
            get
            {
                return FSet.SQLs;
            }
            set
            {
                if (FSet.SQLs != value)
                {
                    FSet.SQLs = value;
                    // Notifies under the SQLs property name so bindings on it are refreshed.
                    RaisePropertyChanged("SQLs");

                }
            }
        }


        
        
        /// <summary>
        /// Batches and DB objects are compared by reference, so only assigning a different
        /// collection instance announces a change; edits inside the current one raise nothing here.
        /// </summary>
        public BatchSQLs Batchs
        {
            get
            {
                return FSet.Batchs;
            }
            set
            {
                if (FSet.Batchs != value)
                {
                    FSet.Batchs = value;
                    RaisePropertyChanged(C_Prop_Batchs);

                }
            }
        }

        public DBObjects DBObjs
        {
            get
            {
                return FSet.DBObjs;
            }
            set
            {
                if (FSet.DBObjs != value)
                {
                    FSet.DBObjs = value;
                    RaisePropertyChanged(C_Prop_DBObjs);

                }
            }
        }

        /// <summary>
        /// An absent Error reads as string.Empty rather than failing.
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
                // Creates an ErrorDetails on the first write, so setting a message on a set
                // without an error gives the Set an Error object even when the message is empty or
                // null.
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

        public ErrorDetails ErrorDetails
        {
            get
            {
                return FSet.Error;
            }
            set
            {
                // Replacing the whole ErrorDetails announces only ErrorDetails; ErrorMessage picks
                // up the new text on its next read.
                if (FSet.Error != value)
                {
                    FSet.Error = value;
                    RaisePropertyChanged(C_Prop_ErrorDetails);
                }
            }
        }
        #endregion

        #region

        private Set FSet;

        /// <summary>
        /// Replacing the wrapped Set announces only Set, although every pass-through property then
        /// reads from the new instance.
        /// </summary>
        public Set Set 
        {
            get 
            {
                return FSet;
            }
            set 
            {
                if (FSet != value)
                {
                    FSet = value;
                    RaisePropertyChanged(C_Prop_Set);
                }
            }
        }

        /// <summary>
        /// Readonly and assigned only in the constructors, so the commands stay fixed for the
        /// model's lifetime.
        /// </summary>
        private readonly ICommand FShowRenameCommand;
        private readonly ICommand FHideRenameCommand;
        private readonly ICommand FLoadSetDetailCommand;
        private readonly ICommand FAbortCommand;

        public ICommand LoadSetDetailCommand
        {
            get
            {
                return FLoadSetDetailCommand;
            }
        }

        public ICommand ShowRenameCommand
        {
            get
            {
                return FShowRenameCommand;
            }
        }

        public ICommand HideRenameCommand
        {
            get
            {
                return FHideRenameCommand;
            }
        }

        public ICommand AbortCommand
        {
            get { return FAbortCommand; }
        }
        #endregion

        /// <summary>
        /// Two models are equal when both wrap non-null sets with the same ID, regardless of their
        /// names, errors or view state.
        /// </summary>
        public override bool Equals(object obj)
        {
            SetDataModel model = obj as SetDataModel;
            if (model != null && model.Set != null && this.Set != null && model.Set.ID == this.Set.ID)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


		#region IBreadcrumbInfo

		public string BreadcrumbName
		{
			get
			{
				return SetName;
			}
		}

		#endregion



		#region IDeletableBreadcrumbInfo

        /// <summary>
        /// Model-only flag for the deletable breadcrumb contract; the Set itself gets no deleted
        /// state from here.
        /// </summary>
        private bool FDeleted;

        public bool Deleted
        {
            get { return FDeleted; }
            set 
            {
                if (FDeleted != value)
                {
                    FDeleted = value;
                    this.RaisePropertyChanged("Deleted");
                }
            }
        }

		#endregion
    }
}
