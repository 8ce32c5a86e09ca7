/*
 * A MEF-exported SQL text editor view whose placement target depends on its view model, plus a
 * converter that turns a parent type into a caption. The view model is fetched lazily through
 * ViewHelper from this view, so TargetName can only be read once the view model is attached. When
 * ShowForBatchDLL is true, the view targets the list dock group; otherwise it targets the SQL text
 * group.
 */
using System.ComponentModel.Composition;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using System.Linq;
using ZenmeMex.SQLSvr.Applications.FindSQL;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISQLDetailsSQLTextEditorView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class SQLDetailsSQLTextEditorView :  ISQLDetailsSQLTextEditorView
    {
        private readonly Lazy<SQLDetailsSQLTextEditorViewModel> FViewModel;
        public SQLDetailsSQLTextEditorView()
        {
            InitializeComponent();
            // Deferred so the constructor does not need the view model; the lookup runs on the
            // first TargetName read and its result is reused after that.
            FViewModel = new Lazy<SQLDetailsSQLTextEditorViewModel>(
            () => ViewHelper.GetViewModel<SQLDetailsSQLTextEditorViewModel>(this));
        }

        #region ISQLDetailsSQLTextEditorView Members

        public string TargetName
        {
            get
            {
                if (FViewModel.Value.ShowForBatchDLL)
                {
                    return rcFindSQL.SQLDetails_Dock_ListGroup;
                }
                else
                {
                    return rcFindSQL.SQLDetails_Dock_SQLTextGroup;
                }
            }
            set { throw new System.NotSupportedException(); }
        }

        #endregion
    }

    internal class SQLParentTypeToCaption : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string s = string.Empty;
            SQLParentType t;
            
            // string.Concat turns null into an empty string, so a null value fails to parse and
            // the caption stays empty rather than throwing.
            if (Enum.TryParse<SQLParentType>(string.Concat(value), out t))
            {
                // Only Batch and Object have captions; any other parsed member leaves s empty.
                switch (t)
                {
                    case SQLParentType.Batch:
                        s = rcFindSQL.SQLDetail_ParentCaption_batch;
                        break;
                    case SQLParentType.Object:
                        s = rcFindSQL.SQLDetail_ParentCaption_object;
                        break;
                }
            }
            return s;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
