/*
 * Wraps a DashboardGroupModel for binding. IsExpanded and GroupKey read and write straight through
 * to the wrapped Group, while RowSources holds one DashboardRowDataModel for each row model of
 * that group. Assigning Group rebuilds the rows from the model and re-announces Group, IsExpanded
 * and GroupKey, so bound views refresh all three together.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using System;
    using System.Collections.ObjectModel;

    using ZenmeMex.Common.Foundation.Utils;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    //分組數據模型
    public class DashboardGroupDataModel : ClickItemDataModel
    {
        #region Constants

        private const string C_Prop_IsExpanded = "IsExpanded";
        private const string C_Prop_GroupKey = "GroupKey";
        private const string C_Prop_Group = "Group";

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with an empty group so the pass-through properties never read a null Group.
        /// </summary>
        public DashboardGroupDataModel()
        {
            Group = new DashboardGroupModel();
        }

        public DashboardGroupDataModel(DashboardGroupModel aGroup)
        {
            // Null is refused here because every pass-through getter dereferences Group.
            if (aGroup == null)
            {
                throw new ArgumentNullException("aGroup");
            }

            Group = aGroup;
        }
        #endregion

        #region Properties

        //行數據的集合
        public ObservableCollection<DashboardRowDataModel> RowSources
        {
            get
            {
                return FRowSources;
            }
            set
            {
                if (FRowSources != value)
                {
                    FRowSources = value;
                    RaisePropertyChanged(() => RowSources);
                }
            }
        }

        //這個分組是不是擴展
        public bool IsExpanded
        {
            get
            {
                return Group.IsExpanded;
            }
            set
            {
                if (Group.IsExpanded != value)
                {
                    Group.IsExpanded = value;
                    RaisePropertyChanged(C_Prop_IsExpanded);
                }
            }
        }

        //分組的key
        public DashboardGroupType GroupKey
        {
            get
            {
                return Group.GroupKey;
            }
            set
            {
                if (Group.GroupKey != value)
                {
                    Group.GroupKey = value;
                    RaisePropertyChanged(C_Prop_GroupKey);
                }
            }
        }

        public DashboardGroupModel Group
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
                    // Runs after FGroup is set, since Group here reads the new value. Rows are
                    // rebuilt only when HasElement reports rows; otherwise RowSources keeps
                    // whatever collection it held before.
                    if (CollectionUtils.HasElement(Group.RowSources))
                    {
                        // The new collection is assigned first, which raises RowSources. The
                        // wrappers are added afterwards and show up through the collection's own
                        // change events.
                        RowSources = new ObservableCollection<DashboardRowDataModel>();
                        foreach (DashboardRowModel item in Group.RowSources)
                        {
                            RowSources.Add(new DashboardRowDataModel(item));
                        }
                    }

                    RaisePropertyChanged(C_Prop_Group);
                    // IsExpanded and GroupKey have no fields of their own, so a new Group changes
                    // them without their setters running, and they must be announced here.
                    RaisePropertyChanged(C_Prop_IsExpanded);
                    RaisePropertyChanged(C_Prop_GroupKey);
                }
            }
        }
        #endregion

        #region Fields

        private ObservableCollection<DashboardRowDataModel> FRowSources = null;
        private DashboardGroupModel FGroup = null;

        #endregion
    }
}
