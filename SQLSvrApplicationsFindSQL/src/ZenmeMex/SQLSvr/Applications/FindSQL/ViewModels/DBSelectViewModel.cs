/*
 * Backs a database selection dialog. MEF creates a new instance for each import and passes in the
 * IDBSelectView, which is given to the base dialog and also kept for DBSelectView. The title,
 * description and label start from rcString resources and can be replaced, while SelectedDB and
 * DBList carry the chosen database and the choices.
 */
using System;
using System.Collections;
using System.ComponentModel.Composition;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export()]
    class DBSelectViewModel : DialogViewModelBase<IDBSelectView>
    {
 
        #region Constructor

        [ImportingConstructor]
        public DBSelectViewModel(IDBSelectView aView)
            : base(aView)
        {
            FDBSelectView = aView;
        }

        #endregion Constructor

        #region Public Properties

        private const String C_Prop_Title = "Title";
        /// <summary>
        /// The setters below raise PropertyChanged under the property's name only when the value
        /// changes. Strings compare by content, so assigning equal text raises nothing.
        /// </summary>
        private String FTitle = rcString.DBSelect_Title;
        public String Title
        {
            get { return FTitle; }
            set
            {
                if (FTitle != value)
                {
                    FTitle = value;
                    RaisePropertyChanged(C_Prop_Title);
                }
            }
        }

        private const String C_Prop_Description = "Description";
        private String FDescription = rcString.DBSelect_Desc;
        public String Description
        {
            get { return FDescription; }
            set
            {
                if (FDescription != value)
                {
                    FDescription = value;
                    RaisePropertyChanged(C_Prop_Description);
                }
            }
        }

        private const String C_Prop_Label = "Label";
        private String FLabel = rcString.DBSelect_Label;
        public String Label
        {
            get { return FLabel; }
            set
            {
                if (FLabel != value)
                {
                    FLabel = value;
                    RaisePropertyChanged(C_Prop_Label);
                }
            }
        }

        private const String C_Prop_SelectedDB = "SelectedDB";
        private String FSelectedDB;
        /// <summary>
        /// Null until set; the view model does not check that the value is one of DBList's entries.
        /// </summary>
        public String SelectedDB
        {
            get { return FSelectedDB; }
            set { 
                if( FSelectedDB != value)
                {
                    FSelectedDB = value;
                    RaisePropertyChanged( C_Prop_SelectedDB );
                }
            }
        }

        private const String C_Prop_DBList = "DBList";
        private IList FDBList;
        /// <summary>
        /// Compared by reference, so editing the items of the current list raises no notification;
        /// only assigning a different list object raises it.
        /// </summary>
        public IList DBList
        {
            get { return FDBList; }
            set
            {
                if (FDBList != value)
                {
                    FDBList = value;
                    RaisePropertyChanged(C_Prop_DBList);
                }
            }
        }

        private readonly IDBSelectView FDBSelectView;
        /// <summary>
        /// The same view object passed to the base constructor.
        /// </summary>
        public IDBSelectView DBSelectView
        {
            get { return FDBSelectView; }
        }

        #endregion Public Properties
    }
}
