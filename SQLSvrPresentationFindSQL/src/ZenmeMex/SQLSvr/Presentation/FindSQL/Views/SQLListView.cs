/*
 * A MEF-exported grid view lists SQL rows and can refresh one row on demand. It also fills unbound
 * columns from dictionary-valued fields and saves and restores the grid layout through the base
 * class's Do* hooks. Pressing Enter on a non-empty hyperlink cell runs that column's detail
 * command. ColumnTemplateSelector picks a column template resource whose key is built from the
 * column model's Settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using ZenmeMex.Common.Applications.Views;
using ZenmeMex.Common.Presentation;
using ZenmeMex.Common.Presentation.CommonControls;
using ZenmeMex.Common.Presentation.DevexpressControls;
using ZenmeMex.SQLSvr.Applications.FindSQL;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;


using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISQLListView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class SQLListView : FindSQLLayoutUserControl, ISQLListView  
    {
        [ImportingConstructor]
        public SQLListView():base(LoadLayoutFireTime.ViewActivated)
        {
            InitializeComponent();
            // Adds the shared default context menu items to the grid once, at construction.
            grid.AttachDefautContextMenuItem();
        }

        /// <summary>
        /// Refreshes only the grid row that shows aData, found by reference or equality in the
        /// items list. If aData is absent, IndexOf yields -1, and the handle built from it is
        /// checked by IsValidRowHandle before any refresh.
        /// </summary>
        public void RefreshRowData(object aData)
        {
            if (grid.ItemsSource is IList)
            {
                IList ilist = (IList)grid.ItemsSource;
                if (ilist != null)
                {
                    int i = ilist.IndexOf(aData);
                    int rowHandle = grid.GetRowHandleByListIndex(i);
                    if (grid.IsValidRowHandle(rowHandle))
                    {
                        grid.RefreshRow(rowHandle);
                    }
                }
            }
        }

        #region private

        /// <summary>
        /// Supplies unbound cell values. The column's Tag names a source field holding a
        /// dictionary, and the column's FieldName is the key inside it. For example, Tag "Stats"
        /// with FieldName "CPU" shows row.Stats["CPU"]. Set requests and columns without a Tag are
        /// ignored.
        /// </summary>
        private void grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (e.IsGetData && e.Column != null && e.Column.Tag != null)
            {
                var data = e.GetListSourceFieldValue(e.Column.Tag.ToString()) as IDictionary;
                if (data != null)
                {

                    var cellData = data[e.Column.FieldName];
                    if (cellData is StatInfo)
                    {
                        e.Value = cellData;
                    }
                    else
                    {
                        e.Value = cellData;
                    }
                }
            }

        }

        #endregion


        #region ISQLListView Members

        public string TargetName
        {
            get { return rcFindSQL.SQLDetails_Dock_ListGroup; }
            set { throw new NotSupportedException(); }
        }

        #endregion

        /// <summary>
        /// Reports true only when the grid has columns and the last one has an empty Name; what
        /// that changes is up to the base class.
        /// </summary>
        protected override bool IsLayoutActionNeedLazy()
        {
            bool b = false;
            if (grid.Columns.Count > 0)
            {
                GridColumn columnLast = grid.Columns.Last<GridColumn>();
                if (string.IsNullOrEmpty(columnLast.Name))
                {
                    b = true;
                }
            }
            return b;
        }

        protected override bool DoSaveLayout()
        {
            bool result = false;
            // A layout is saved only when there is a non-blank name, at least one column and at
            // least one visible row; otherwise the method returns false.
            if (!string.IsNullOrWhiteSpace(CustomLayoutName) && grid.Columns.Count > 0 && grid.VisibleRowCount > 0)
            {
                result = LayoutHelper.SaveLayout(grid, CustomLayoutName);
            }
            return result;
        }

        protected override bool DoLoadLayout()
        {
            bool result = false;
            if (!string.IsNullOrEmpty(CustomLayoutName))
            {
                result = LayoutHelper.LoadLayout(grid, rcLayout.ResourceManager, CustomLayoutName);
            }
            return result;
        }

        protected override bool DoRestoreLayout()
        {
            //delete frameworkLayout file stream
            foreach (var v in SQLListViewModel.LayoutFiles.Values)
            {
                foreach (var fileName in v.Values)
                {
                    LayoutHelper.DeleteLayout((string)fileName);
                }
            }
            return false;
        }

        private void grid_KeyUp(object sender, KeyEventArgs e)
        {
            //hyperlink from KeyUp event
            if (e.Key == Key.Return && grid.IsKeyboardFocusWithin)
            {
                var column = view.FocusedColumn;
                if (column != null)
                {
                    // Convert.ToString turns a null cell into an empty string, so empty and null
                    // cells do not run the command.
                    if (!string.IsNullOrEmpty(Convert.ToString(grid.GetFocusedValue())))
                    {
                        // Only columns whose DataContext is a HyperlinkColumnDataModel act as
                        // links; the command runs with a null parameter.
                        var m = column.DataContext as HyperlinkColumnDataModel;
                        if (m != null)
                        {
                            if (m.ViewDetailCommand != null) 
                                m.ViewDetailCommand.Execute(null);
                        }
                    }
                }
            }
        }

    }

    public class ColumnTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Builds the key from the column model's Settings, so Settings "Hyperlink" looks up
        /// "HyperlinkColumnTemplate". The cast throws if item is not a ColumnDataModel, and
        /// FindResource throws if no resource has that key.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var m = (ColumnDataModel)item;
            return (DataTemplate)((Control)container).FindResource(string.Format("{0}ColumnTemplate", m.Settings));
        }
    }

}
