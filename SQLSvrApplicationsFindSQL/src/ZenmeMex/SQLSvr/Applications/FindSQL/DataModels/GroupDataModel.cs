/*
 * Wraps a domain Group for binding. Apart from the Group reference and the Deleted flag, every
 * property reads and writes the wrapped group directly, so edits land in the domain object at once
 * and no copy is kept here. The constructor refuses a null group, while Equals and GetHashCode
 * guard against one. Setting ServerName also announces BreadcrumbName, because the breadcrumb name
 * is the server name; this lets the model serve as a deletable breadcrumb entry.
 */
using System;
using System.Xml.Serialization;
using System.Waf.Applications;


using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;

using ZenmeMex.Common.Applications.Interfaces;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public class GroupDataModel:DataModel, IDeletableBreadcrumbInfo
    {
       #region Constants

        private const string C_Prop_Group = "Group";
        /// <summary>
        /// The notification name matches the ServerName property, so bindings on ServerName are
        /// told of changes from this key.
        /// </summary>
        private const string C_Prop_ServerName = "ServerName";
        private const string C_Prop_ProfileName = "ProfileName";
        private const string C_Prop_DisplayProfileName = "DisplayProfileName";
        private const string C_Prop_LoginDatabase = "LoginDatabase";
        private const string C_Prop_LoginName = "LoginName";
        private const string C_Prop_SearchTime = "SearchTime";
        private const string C_Prop_AuthMode = "AuthMode";
        #endregion Constants

        /// <summary>
        /// A null group throws ArgumentNullException, since every pass-through property
        /// dereferences FGroup.
        /// </summary>
        public GroupDataModel(Group aGroup)
        {
            if (aGroup == null)
            {
                throw new ArgumentNullException("aGroup");
            }

            FGroup = aGroup;
        }

        private Group FGroup;


        /// <summary>
        /// Replacing the group announces only Group; the pass-through properties read from the new
        /// instance on their next access.
        /// </summary>
        public Group Group
        {
            get
            {
                return FGroup;
            }
            set
            {
                if (FGroup != value)
                {
                    FGroup = value;
                    RaisePropertyChanged(C_Prop_Group);
                }
            }
        }

        public string ProfileName
        {
            get
            {
                // Writes go straight into the wrapped group's ConnecitonProfile, so any other
                // holder of the same Group sees the change.
                return FGroup.ConnecitonProfile;
            }
            set
            {
                if (FGroup.ConnecitonProfile != value)
                {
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

        public string ServerName
        {
            get
            {
                return FGroup.ServerName;
            }
            set
            {
                // String != compares values, so assigning an equal server name raises nothing, not
                // even BreadcrumbName.
                if (FGroup.ServerName != value)
                {
                    FGroup.ServerName = value;
                    RaisePropertyChanged(C_Prop_ServerName);
                    // BreadcrumbName has no setter of its own; it is announced here because its
                    // getter returns ServerName.
                    RaisePropertyChanged("BreadcrumbName");
                }
            }
        }

        public string LoginDatabase
        {
            get
            {
                return FGroup.LoginDatabase;
            }
            set
            {
                if (FGroup.LoginDatabase != value)
                {
                    FGroup.LoginDatabase = value;
                    RaisePropertyChanged(C_Prop_LoginDatabase);
                }
            }
        }

        public string LoginName
        {
            get
            {
                return FGroup.LoginName;
            }
            set
            {
                if (FGroup.LoginName != value)
                {
                    FGroup.LoginName = value;
                    RaisePropertyChanged(C_Prop_LoginName);
                }
            }
        }

        public string AuthMode
        {
            get
            {
                return FGroup.AuthMode;
            }
            set
            {
                if (FGroup.AuthMode != value)
                {
                    FGroup.AuthMode = value;
                    RaisePropertyChanged(C_Prop_AuthMode);
                }
            }
        }

        /// <summary>
        /// Two models are equal when both wrap non-null groups and Group.Equals says they match;
        /// the models' Deleted flags and their own references play no part. A model with a null
        /// group equals nothing, not even itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            GroupDataModel model = obj as GroupDataModel;
            if (model != null && model.Group != null && this.Group != null && model.Group.Equals(this.Group))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash comes from the wrapped group, so equal models land in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return FGroup != null ? FGroup.GetHashCode() : 0;
        }


		#region IBreadcrumbInfo

		/// <summary>
		/// Follows ServerName, so a null or empty server name gives a null or empty breadcrumb.
		/// </summary>
		public string BreadcrumbName
		{
			get
			{
                return ServerName;
			}
		}

		#endregion



		#region IDeletableBreadcrumbInfo

        /// <summary>
        /// Kept on the model, not the group, so marking an entry deleted leaves the domain Group
        /// unchanged.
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
