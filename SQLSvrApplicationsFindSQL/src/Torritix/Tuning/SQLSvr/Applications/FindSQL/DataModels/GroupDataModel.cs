/*
 * Wraps a Group domain object for data binding: each public property reads and writes the matching
 * field on the wrapped group and raises a change notice only when the value actually changes. It
 * also carries a Deleted flag and a breadcrumb name taken from the server name. Its equality
 * follows the wrapped group, so two models around equal groups count as the same item.
 */
using System;
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.Common.Applications.Interfaces;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels {
    public class GroupDataModel : DataModel, IDeletableBreadcrumbInfo {
        #region Const
        private const string C_Prop_Group = "Group";
        private const string C_Prop_ServerName = "ServerName";
        private const string C_Prop_ProfileName = "ProfileName";
        private const string C_Prop_DisplayProfileName = "DisplayProfileName";
        private const string C_Prop_LoginDatabase = "LoginDatabase";
        private const string C_Prop_LoginName = "LoginName";
        private const string C_Prop_SearchTime = "SearchTime";
        private const string C_Prop_AuthMode = "AuthMode";
        #endregion

        #region Variables
        private Group FGroup;
        private bool FDeleted;
        #endregion

        #region Init & destroy
        /// <summary>
        /// The constructor refuses a null group, but the Group setter below accepts any value,
        /// which is why Equals and GetHashCode still check for null.
        /// </summary>
        public GroupDataModel(Group aGroup) {
            if (aGroup == null) {
                throw new ArgumentNullException("aGroup");
            }
            FGroup = aGroup;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Replacing the group raises only the Group notice; the other properties read through
        /// FGroup, so after a swap they return the new group's values.
        /// </summary>
        public Group Group {
            get { return FGroup; }
            set {
                if (FGroup != value) {
                    FGroup = value;
                    RaisePropertyChanged(C_Prop_Group);
                }
            }
        }
        /// <summary>
        /// Maps to the group's ConnecitonProfile field; the raw profile and its display form below
        /// are stored and notified separately.
        /// </summary>
        public string ProfileName {
            get { return FGroup.ConnecitonProfile; }
            set {
                if (FGroup.ConnecitonProfile != value) {
                    FGroup.ConnecitonProfile = value;
                    RaisePropertyChanged(C_Prop_ProfileName);
                }
            }
        }

        public string DisplayProfileName
        {
            get
            {
                return FGroup.DisplayConnecitonProfile;
            }
            set
            {
                if (FGroup.DisplayConnecitonProfile != value)
                {
                    FGroup.DisplayConnecitonProfile = value;
                    RaisePropertyChanged(C_Prop_DisplayProfileName);
                }
            }
        }

        /// <summary>
        /// The change notice is raised under the name held in C_Prop_ServerName, which is
        /// "ServerName", so a binding to ServerName hears it.
        /// </summary>
        public string ServerName {
            get { return FGroup.ServerName; }
            set {
                if (FGroup.ServerName != value) {
                    FGroup.ServerName = value;
                    RaisePropertyChanged(C_Prop_ServerName);
                    // BreadcrumbName returns ServerName, so it changes along with it and is
                    // announced here too.
                    RaisePropertyChanged("BreadcrumbName");
                }
            }
        }

        public string LoginDatabase {
            get { return FGroup.LoginDatabase; }
            set {
                if (FGroup.LoginDatabase != value) {
                    FGroup.LoginDatabase = value;
                    RaisePropertyChanged(C_Prop_LoginDatabase);
                }
            }
        }
        public string LoginName {
            get { return FGroup.LoginName; }
            set {
                if (FGroup.LoginName != value) {
                    FGroup.LoginName = value;
                    RaisePropertyChanged(C_Prop_LoginName);
                }
            }
        }

        public string AuthMode {
            get { return FGroup.AuthMode; }
            set {
                if (FGroup.AuthMode != value) {
                    FGroup.AuthMode = value;
                    RaisePropertyChanged(C_Prop_AuthMode);
                }
            }
        }
        #endregion

        #region IDeletableBreadcrumbInfo Interface
        /// <summary>
        /// Kept on the model rather than on the group, so it plays no part in Equals and does not
        /// reach the wrapped domain object.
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

        public override bool Equals(object obj) {
            GroupDataModel model = obj as GroupDataModel;
            // Equality is Group.Equals on the two wrapped groups; if either side's Group is null
            // the result is false, so a model with a null group is not even equal to itself.
            if (model != null && model.Group != null && this.Group != null && model.Group.Equals(this.Group)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash comes from the wrapped group, so equal models land in the same hash bucket.
        /// </summary>
        public override int GetHashCode() {
            return FGroup != null ? FGroup.GetHashCode() : 0;
        }

        #region IBreadcrumbInfo Interface
        /// <summary>
        /// Satisfies the breadcrumb interface by reusing ServerName; it has no setter and no field
        /// of its own.
        /// </summary>
        public string BreadcrumbName {
            get { return this.ServerName; }
        }
        #endregion

    }
}
