/*
 * Saves and restores the on-screen layout of grid, banded, card and vertical grid views, tree
 * lists, layout controls, bar and dock managers, splitters, popup editors and an explain-plan
 * display, as XML files in the directory returned by GetLayoutDirectory. Most Load methods share
 * one path: if the file in that directory has content, it is restored directly, and if the file is
 * empty or the restore throws, LoadLayoutFromResource applies a default looked up in a
 * ResourceManager under the file name without its extension. Some layouts share one XML file and
 * are keyed by a name (LookUpEditLayout.xml and the explain-plan preference file); the splitter
 * files each keep a single Splitter entry. Saving to these files replaces the first matching node
 * or appends a new one, then rewrites the whole file. A group of helpers at the end builds, reads
 * and reorders BindingLists of detached GridColumn objects, matched to a view's columns by Name,
 * for a custom column and sort layout.
 */
namespace ZenmeMex.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Card;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraVerticalGrid;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.Common.Foundation;
    using ZenmeMex.MessageBox;
    using ActiproSoftware.UIStudio.Dock;
    using AxQExplain4;

    /// <summary>
    /// Has no fields besides constants, so its methods can be called in any order. The only shared
    /// state it changes is TExplainPlan.RegUserPrefFullPath, which ExplainPlanXMLPath fills on
    /// first use.
    /// </summary>
    public static class SaveLoadLayout
    {
        #region Constants

        /// <summary>
        /// Element names for the custom-columns file. SaveCustomCloumnsLayout writes them, and
        /// LoadCustomColumnsLayout and the two Fill...fromXml methods read them back, so the writer
        /// and the readers must keep the same names or existing files stop loading.
        /// </summary>
        private const string C_CustomLayoutRoot = "ColumnsLayout";
        private const string C_Columns = "Columns";
        private const string C_Column = "Column";
        private const string C_Column_Visable = "Visible";
        private const string C_Column_VisibleIndex = "VisibleIndex";
        private const string C_SortColumns = "SortColumns";
        private const string C_SortColumn = "SortColumn";
        private const string C_SortMode_Column = "SortMode";
        private const string C_SortOrder_Column = "SortOrder";
        private const string C_SortIndex_Column = "SortIndex";
        /// <summary>
        /// Every per-column setting in the custom-columns file is a child element whose Value
        /// attribute holds the setting, except Name, whose text is written as CDATA.
        /// </summary>
        private const string C_Value = "Value";
        private const string C_Name = "Name";

        // key file name
        private const string C_LookUpEditFileName = "LookUpEditLayout.xml";
        // In common folder file name
        private const string C_PlanUserPrefFileName = "CommonPlanUserPref.xml";
        // In common folder root node
        private const string ROOT_NODE_EDITS = "Edits";
        // In common folder Edit node
        private const string NODE_NAME_EDIT = "Edit";
        // In common folder Edit name attribute
        private const string NODE_NAME_EDITNAME = "Name";
        // In common folder columns node
        private const string NODE_NAME_COLUMNS = "Columns";
        // In common folder columns children
        private const string NODE_NAME_COLUMN = "Column";
        // In common folder lookEdit width node
        private const string LOOKUPEDIT_WIDTH = "Width";
        // In common folder SortIndex node
        private const string SORT_COL_INDEX = "SortIndex";
        // In common folder node attribute name
        private const string NODE_ATTR_NAME = "Name";
        // In common folder node attribute width
        private const string NODE_ATTR_WIDTH = "Width";
        // In common folder node attribute sortType
        private const string NODE_SORT_TYPE = "SortType";
        // In common folder node attribute DropDownRows
        private const string DROPDOWN_ROWS = "DropDownRows";
        // In common folder root node Splitters
        private const string ROOT_NODE_SPLITTERS = "Splitters";
        // In common folder node splitter
        private const string NODE_NAME_SPLITTER = "Splitter";
        // splitter location
        private const string C_Node_Location = "Location";
        // In common folder splitter location attribute
        private const string C_LocationAttribute = "LocationPosition";
        // In common folder root node ROOT_NODE_SplitContainerControl
        private const string C_ROOT_NODE_SplitContainerControl = "SplitContainerControl";
        // In common folder C_NODE_SPLITTERLOCATION
        private const string C_NODE_SPLITTERLOCATION = "SplitterLocation";
        // In common folder Popup node
        private const string C_Node_Popup = "Popup";
        // In common folder Container node
        private const string C_Node_Container = "Container";
        // In common folder Container width node
        private const string C_Node_ContainerWidth = "width";
        // In common folder Container height node
        private const string C_Node_ContainerHeight = "height";
        // In common folder Container children node
        private const string C_Node_Children = "Children";
        // In common folder root node Plan
        private const string Plan_NODE_ROOT_ExplainPlans = "ExplainPlans";
        // In common folder node Plan
        private const string Plan_NODE_ExplainPlan = "ExplainPlan";
        // In common folder Plan name(aliasName)
        private const string Plan_NODE_PlanName = "Name";
        // In common folder Plan DBMSXPlan node
        private const string Plan_NODE_DBMSXPlan = "DBMSXPlan";
        // In common folder Plan DBMSXPlan view type attribute
        private const string Plan_NODE_DBMSXPlanValue = "Value";
        // In common folder Plan DBMSXPlan view style attribute
        private const string Plan_NODE_DBMSXPlanLastView = "View";
        // In common folder Plan epuser node
        private const string Plan_NODE_epuser = "epuser";
        // In common folder Plan mode attribute
        private const string Plan_NODE_mode = "mode";

        #endregion

        // <summary>
        // ToolWindowのTextが空かどうかを確認する
        // </summary>
        // <param name="strPath"></param>
        // <returns></returns> 
        private static bool ToolWindowBlankText(string strPath)
        {
            // Reports whether the saved dock layout's first ToolWindow element has an empty Text
            // attribute. It also answers true when the root is not ToolWindowLayout and when
            // loading or reading throws, so LoadDockManager handles a blank, unexpected or
            // unreadable file the same way and uses the resource default.
            var doc = new SecurityXmlDocument();

            try
            {
                doc.Load(strPath);
                if (doc.DocumentElement != null && doc.DocumentElement.Name == "ToolWindowLayout")
                {
                    // Only the first ToolWindow element is checked. If there is none, or it has no
                    // Text attribute, the chained access throws and the catch below answers true.
                    return doc.GetElementsByTagName("ToolWindow").Item(0).Attributes["Text"].Value == "";
                }
                return true;
            }
            catch
            {
                TBaseLogMessage.SendError(LogCategory.Common, string.Format("Unable write to load toolwindow layout file {0}", strPath));
                return true;
            }
        }

        public static string GetLayoutDirectory()
        {
            // Callers pass bare file names, and this value is joined to them by plain string
            // concatenation with no separator added in between.
            return TBaseCommon.GetLayoutDirectory();
        }

        public static bool DeleteLayout(string fileName)
        {
            // Returns true only when the file existed and was deleted. A missing file gives false
            // without any log entry, and a failed delete is logged and gives false.
            bool ret = false;
            string s = GetLayoutDirectory() + fileName;

            // 指定ファイルの存在確認
            if (File.Exists(s))
            {
                // 存在している場合削除する
                try
                {
                    File.Delete(s);
                    ret = true;
                }
                catch (Exception ex)
                {
                    TBaseLogMessage.SendError(LogCategory.Common, ex.ToString());
                    return false;
                }
            }

            return ret;
        }

        // <summary>
        // DockManagerを保存する
        // </summary>
        public static bool SaveDockManager(DockManager Manager, string fileName)
        {
            // Like the other plain Save methods, this returns true unconditionally and catches
            // nothing. An exception from the path check or from the control's own save reaches the
            // caller, unlike the Load methods, which catch errors and fall back to defaults.
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);

            // 指定場所へファイル保存
            Manager.SaveToolWindowLayoutToFile(fileName);

            return true;
        }

        // <summary>
        // BarManagerを保存する
        // </summary>
        public static bool SaveBarManager(BarManager Manager, string fileName)
        {
            // The bar manager writes its own XML format. LoadBarManager reads that format back
            // with RestoreFromXml.
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);

            // 指定場所へファイル保存
            Manager.SaveToXml(fileName);

            return true;
        }

        // <summary>
        // GridViewを保存する
        // </summary>
        public static bool SaveGridView(GridView View, string fileName)
        {
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);

            // The active filter is switched off only while the layout is written, and the user's
            // setting is then put back on the live view. As a result, the stored layout records
            // the filter as disabled, while the filter itself stays in the file.
            bool rmFilterFlag = View.ActiveFilterEnabled;
            View.ActiveFilterEnabled = false;
            View.SaveLayoutToXml(fileName);
            View.ActiveFilterEnabled = rmFilterFlag;

            return true;
        }

        // <summary>
        // GridViewとMultiversionLayoutを保存
        // </summary>
        // <param name="aView"></param>
        // <param name="aGridViewFileName"></param>
        // <param name="aMultiversionLayoutFileName"></param>
        // <returns></returns>
        public static bool SaveGridViewAndMultiversionLayout(DevExpressGridView aView, string aGridViewFileName, string aMultiversionLayoutFileName)
        {
            //　Save BestPracticesView
            aGridViewFileName = GetLayoutDirectory() + aGridViewFileName;
            TCommon.CheckFileExists(aGridViewFileName);
            // The grid part is written with the view's own SaveLayoutToXml, outside the try below.
            // A failure there reaches the caller before the second file is touched.
            aView.SaveLayoutToXml(aGridViewFileName);

            //　Save MultiversionLayout
            aMultiversionLayoutFileName = GetLayoutDirectory() + aMultiversionLayoutFileName;

            try
            {
                // UpdateLayoutFromView must run first, so that the serialized XML reflects the
                // view's current state rather than whatever the layout object last held.
                aView.MultiversionLayout.UpdateLayoutFromView();
                var doc = new SecurityXmlDocument();
                // The XML string is parsed only so it can be rewritten with four-space
                // indentation. FileMode.Create replaces any existing multiversion file.
                doc.LoadXml(aView.MultiversionLayout.ToXML());

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "    "; //インデントの設定

                using (FileStream fs = new FileStream(aMultiversionLayoutFileName, FileMode.Create))
                {
                    using (XmlWriter writer = XmlWriter.Create(fs, settings))
                    {
                        doc.WriteContentTo(writer);
                        writer.Flush();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only errors in the multiversion part are caught here. A false result can
                // therefore mean the grid file was already written but the second file was not.
                TBaseLogMessage.SendError(LogCategory.Common, string.Format("Save MultiversionLayoutFile error: \r\n{0}", ex.ToString()));
                return false;
            }

            return true;
        }

        // <summary>
        // VGridを保存する
        // </summary>
        public static bool SaveVGrid(VGridControl aView, string fileName)
        {
            // The vertical grid writes its own XML format. LoadVGrid reads it back and falls back
            // to the resource default when the file is empty or unreadable.
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);
            aView.SaveLayoutToXml(fileName);
            return true;
        }

        // <summary>
        // BandGridViewを保存する
        // </summary>
        public static bool SaveBandGridView(AdvBandedGridView View, string fileName)
        {
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);
            View.SaveLayoutToXml(fileName);

            return true;
        }

        // <summary>
        // CardViewを保存する
        // </summary>
        public static bool SaveCardView(CardView View, string fileName)
        {
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);
            View.SaveLayoutToXml(fileName);

            return true;
        }

        // <summary>
        // TreeListを保存する
        // </summary>
        public static bool SaveTreeList(TreeList Tree, string fileName)
        {
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);

            Tree.SaveLayoutToXml(fileName);

            return true;
        }

        /// <summary>
        /// LayoutControl を保存する
        /// </summary>
        /// <param name="aLayout"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool SaveLayoutControl(LayoutControl aLayout, string fileName)
        {
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);
            aLayout.SaveLayoutToXml(fileName);
            return true;
        }

        // <summary>
        // DockManagerをロードする
        // </summary>
        [Obsolete("Don't use Old method, use New method [LoadDockManager(ResourceManager rm, DockManager Manager, string fileName)].", false)]
        private static bool LoadDockManager(DockManager Manager, string fileName)
        {
            // Private and marked obsolete. Unlike the public overload that takes a
            // ResourceManager, it has no fallback: an empty file leaves the manager unchanged, and
            // a file that fails to load throws to the caller.
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);
            if (TCommon.FileSize(fileName) > 0)
            {
                Manager.LoadToolWindowLayoutFromFile(fileName);
            }
            return true;
        }

        // <summary>
        // BarManagerをロードする
        // </summary>
        [Obsolete("Don't use Old method, use New method [LoadBarManager(ResourceManager rm, BarManager Manager, string fileName)].", false)]
        private static bool LoadBarManager(BarManager Manager, string fileName)
        {
            // Same shape as the obsolete dock loader: an empty file is skipped, and restore errors
            // are not caught.
            fileName = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(fileName);
            if (TCommon.FileSize(fileName) > 0)
            {
                Manager.RestoreFromXml(fileName);
            }
            return true;
        }

        // <summary>
        // GridViewをロードする
        // </summary>
        [Obsolete("Don't use Old method, use New method [LoadGridView(ResourceManager rm, GridView View, string fileName)].", false)]
        private static bool LoadGridView(GridView View, string fileName)
        {
            // Builds its own local path instead of reassigning fileName. It has no fallback
            // either: an empty file leaves the view unchanged.
            string strPath = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                View.RestoreLayoutFromXml(strPath);
            }
            return true;
        }

        /// <summary>
        /// DockManagerをロードする
        /// </summary>
        /// <param name="rm"></param>
        /// <param name="Manager"></param>
        /// <param name="fileName"></param>
        public static bool LoadDockManager(ResourceManager rm, DockManager Manager, string fileName)
        {
            string strPath = GetLayoutDirectory() + fileName;

            TCommon.CheckFileExists(strPath);
            //今ファイルの存在を確認する。
            Dictionary<ToolWindow, string> dicToolWindow = new Dictionary<ToolWindow, string>();
            // Captions are keyed by the ToolWindow object itself. Only windows that exist both
            // before and after the restore get their caption back; any window the load creates
            // keeps the text the layout gave it.
            foreach (ToolWindow curToolWindow in Manager.ToolWindows)
            {
                dicToolWindow[curToolWindow] = curToolWindow.Text;
            }
            // An empty file goes straight to the resource default. A non-empty file still goes to
            // the default when ToolWindowBlankText reports a blank or unreadable first window, and
            // also when loading it throws; in that case the exception is logged after the fallback
            // has run.
            if (TCommon.FileSize(strPath) > 0)
            {

                try
                {
                    if (ToolWindowBlankText(strPath))
                    {
                        // The bare fileName is passed here, not strPath, because
                        // LoadLayoutFromResource builds the resource key from the name alone.
                        LoadLayoutFromResource(rm, Manager, fileName);
                    }
                    else
                    {
                        Manager.LoadToolWindowLayoutFromFile(strPath);
                    }
                }
                catch (Exception ex)
                {
                    LoadLayoutFromResource(rm, Manager, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                LoadLayoutFromResource(rm, Manager, fileName);
            }
            //commitdによりToolTitleがローカライズされました。
            //しかし、commitd後のレイヤーファイルはToolTitleの情報がないので、必ず、元のToolTitleを置き換わる。
            foreach (ToolWindow curToolWindow in Manager.ToolWindows)
            {
                string sLastText;
                if (dicToolWindow.TryGetValue(curToolWindow, out sLastText))
                {
                    curToolWindow.Text = sLastText;
                }
            }
            // Returns true on every path, including when no resource default was found, so callers
            // cannot tell from the result whether any layout was applied.
            return true;
        }

        /// <summary>
        /// BarManagerをロードする
        /// </summary>
        /// <param name="rm"></param>
        /// <param name="Manager"></param>
        /// <param name="fileName"></param>
        public static bool LoadBarManager(ResourceManager rm, BarManager Manager, string fileName)
        {
            // Unlike LoadDockManager, the result here reflects the outcome: true after a
            // successful file restore, otherwise whatever LoadLayoutFromResource reports.
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;

            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    Manager.RestoreFromXml(strPath);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, Manager, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                // Only the empty-file fallback is wrapped in BeginUpdate/EndUpdate, so the manager
                // updates once after the resource layout is applied. The fallback after a failed
                // restore runs without this wrapping.
                Manager.BeginUpdate();
                bReturn = LoadLayoutFromResource(rm, Manager, fileName);
                Manager.EndUpdate();
            }

            return bReturn;
        }

        /// <summary>
        /// GridViewをロードする
        /// </summary>
        /// <param name="rm"></param>
        /// <param name="View"></param>
        /// <param name="fileName"></param>

        public static bool LoadGridView(ResourceManager rm, GridView View, string fileName)
        {
            // Column captions are recorded before anything is restored. They are reapplied below
            // by GridColumn object, so a saved or default layout never changes the captions of
            // columns that already exist.
            Dictionary<GridColumn, string> dicColumns = new Dictionary<GridColumn, string>();
            foreach (GridColumn curGridColumn in View.Columns)
            {
                dicColumns[curGridColumn] = curGridColumn.Caption;
            }

            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;

            TBaseLogMessage.SendLog(LogCategory.Common, "LoadGridView() fileName: " + fileName);
            TBaseLogMessage.SendLog(LogCategory.Common, "LoadGridView() strPath: " + strPath);
            TCommon.CheckFileExists(strPath);
            // The empty-file test decides the source: with content, the file is restored directly,
            // and a throw from RestoreLayoutFromXml is logged after the resource default has been
            // tried.
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    View.RestoreLayoutFromXml(strPath);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, View, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, View, fileName);
            }
            //commitdによりToolTitleがローカライズされました。
            //しかし、commitd後のレイヤーファイルはToolTitleの情報がないので、必ず、元のToolTitleを置き換わる。
            foreach (GridColumn curGridColumn in View.Columns)
            {
                string sLast;
                if (dicColumns.TryGetValue(curGridColumn, out sLast))
                {
                    curGridColumn.Caption = sLast;
                }
            }
            // Groups are expanded after every load, whichever source supplied the layout, so a
            // grouped view always opens fully expanded.
            View.ExpandAllGroups();
            return bReturn;
        }

        /// <summary>
        /// Load SplitterControl
        /// </summary>
        /// <param name="rm">Resource</param>
        /// <param name="aSpliter">SplitterControl</param>
        /// <param name="fileName">layout file name</param>
        /// <returns>load the file is succeed or not</returns>
        public static bool LoadSplitterLayOut(ResourceManager rm, DevExpressSplitterControl aSpliter, string fileName)
        {
            // The file has the Splitters/Splitter/Location shape that SaveSplitterInCommon writes,
            // and LoadSplitterInCommon reads the position from it.
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;
            TBaseLogMessage.SendLog(LogCategory.Common, "LoadGridView() fileName: " + fileName);
            TBaseLogMessage.SendLog(LogCategory.Common, "LoadGridView() strPath: " + strPath);

            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    // LoadSplitterInCommon catches and logs its own errors, so the catch below
                    // sees only failures outside it. bReturn becomes true once the call returns,
                    // whatever the file contained.
                    LoadSplitterInCommon(aSpliter, fileName);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, aSpliter, fileName);
                    TBaseLogMessage.SendException(LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, aSpliter, fileName);
            }
            return bReturn;
        }

        /// <summary>
        /// Load SplitContainerControl
        /// </summary>
        /// <param name="rm">Resource</param>
        /// <param name="aSplitContainer">SplitContainerControl</param>
        /// <param name="fileName">layout file name</param>
        /// <returns>load the file is succeed or not</returns>
        public static bool LoadSplitContainerControlLayout(ResourceManager rm, SplitContainerControl aSplitContainer, string fileName)
        {
            // Uses the single Splitter entry written by SaveSplitContainerControl, with the
            // SplitterLocation element inside it.
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadGridView() fileName: " + fileName);
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadGridView() strPath: " + strPath);

            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    // This overload catches and logs its own errors and returns a flag, which is
                    // not read here: reaching the next line counts as success.
                    LoadSplitContainerControl(aSplitContainer, fileName);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, aSplitContainer, fileName);

                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, aSplitContainer, fileName);
            }
            return bReturn;
        }

        // <summary>
        // GridViewとMultiversionLayoutをロード
        // </summary>
        // <param name="rm"></param>
        // <param name="aView"></param>
        // <param name="aGridViewFileName"></param>
        // <param name="aMultiversionLayoutFileName"></param>
        // <returns></returns>
        public static bool LoadGridViewAndMultiversionLayout(ResourceManager rm, DevExpressGridView aView, string aGridViewFileName, string aMultiversionLayoutFileName)
        {
            // The grid part sets bReturn only when its resource fallback runs. Every branch of the
            // multiversion part then overwrites it, so the returned value is decided by the
            // multiversion layout step alone.
            bool bReturn = false;

            // Load BestPracticsView
            string strPath = GetLayoutDirectory() + aGridViewFileName;
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadGridViewAndClassificationLayout() - GridView File Name: " + aGridViewFileName);
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    aView.RestoreLayoutFromXml(strPath);
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, aView, aGridViewFileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, aView, aGridViewFileName);
            }

            // Load MultiversionLayout
            strPath = GetLayoutDirectory() + aMultiversionLayoutFileName;
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadGridViewAndClassificationLayout() - MultiversionLayout File Name: " + aMultiversionLayoutFileName);
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    using (XmlReader xmlReader = XmlReader.Create(strPath))
                    {
                        // FillFromXML only fills the layout object, and UpdateViewFromLayout then
                        // pushes it into the view. In the fallback branches the update is skipped
                        // when no default was found, so the view keeps the grid layout restored
                        // above.
                        aView.MultiversionLayout.FillFromXML(xmlReader);
                    }

                    aView.MultiversionLayout.UpdateViewFromLayout();
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    // The default is applied to the layout object, and the view is then updated
                    // from it.
                    bReturn = LoadLayoutFromResource(rm, aView.MultiversionLayout, aMultiversionLayoutFileName);
                    if (bReturn)
                    {
                        aView.MultiversionLayout.UpdateViewFromLayout();
                    }
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, aView.MultiversionLayout, aMultiversionLayoutFileName);
                if (bReturn)
                {
                    aView.MultiversionLayout.UpdateViewFromLayout();
                }
            }

            // Groups are expanded once at the end, after both the grid layout and the multiversion
            // layout are in place.
            aView.ExpandAllGroups();
            return bReturn;
        }

        /// <summary>
        /// Load VGrid　
        /// </summary>
        /// <param name="rm">Resource</param>
        /// <param name="aView">VGrid</param>
        /// <param name="fileName">layout file name</param>
        /// <returns>load the file is succeed or not</returns>
        public static bool LoadVGrid(ResourceManager rm, VGridControl aView, string fileName)
        {
            // Same file-then-resource pattern as LoadGridView, but with no caption preservation:
            // the vertical grid's row captions come from whichever layout is applied.
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadVGrid() fileName: " + fileName);
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadVGrid() strPath: " + strPath);

            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    aView.RestoreLayoutFromXml(strPath);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, aView, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, aView, fileName);
            }
            return bReturn;
        }

        /// <summary>
        /// Load GridView　
        /// </summary>
        /// <param name="rm">Resource</param>
        /// <param name="View">BandedGridView</param>
        /// <param name="fileName">layout file name</param>
        /// <returns>load the file is succeed or not</returns>
        public static bool LoadBandGridView(ResourceManager rm, AdvBandedGridView View, string fileName)
        {
            // Same pattern as LoadGridView, without caption preservation. Band and column captions
            // therefore come from the applied layout.
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadBandGridView() fileName: " + fileName);
            TBaseLogMessage.SendLog(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, "LoadBandGridView() strPath: " + strPath);

            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    View.RestoreLayoutFromXml(strPath);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, View, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, View, fileName);
            }
            // As with the other grid loaders, groups are expanded after either source, so a
            // grouped banded view opens fully expanded.
            View.ExpandAllGroups();

            return bReturn;
        }

        /// <summary>
        /// Load CardView　
        /// </summary>
        /// <param name="rm">Resource</param>
        /// <param name="View">CardView</param>
        /// <param name="fileName">layout file name</param>
        /// <returns>load the file is succeed or not</returns>
        public static bool LoadCardView(ResourceManager rm, CardView View, string fileName)
        {
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;

            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    View.RestoreLayoutFromXml(strPath);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, View, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, View, fileName);
            }
            // ExpandAll opens every card after loading, whichever source supplied the layout.
            View.ExpandAll();

            return bReturn;
        }

        /// <summary>
        /// Load TreeList　
        /// </summary>
        /// <param name="rm">Resource</param>
        /// <param name="Tree">TreeList</param>
        /// <param name="fileName">layout file name</param>
        /// <returns>load the file is succeed or not</returns>
        public static bool LoadTreeList(ResourceManager rm, TreeList Tree, string fileName)
        {
            bool blnRetVal = false;
            string strPath = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(strPath);
            // Captions are kept per TreeListColumn object, the same as in LoadGridView, and
            // restored after the layout is applied.
            Dictionary<TreeListColumn, string> dicColumns = new Dictionary<TreeListColumn, string>();
            foreach (TreeListColumn curColumn in Tree.Columns)
            {
                dicColumns[curColumn] = curColumn.Caption;
            }
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    Tree.RestoreLayoutFromXml(strPath);
                    blnRetVal = true;
                }
                catch (Exception ex)
                {
                    blnRetVal = LoadLayoutFromResource(rm, Tree, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                blnRetVal = LoadLayoutFromResource(rm, Tree, fileName);
            }
            //commitdによりToolTitleがローカライズされました。
            //しかし、commitd後のレイヤーファイルはToolTitleの情報がないので、必ず、元のToolTitleを置き換わる。
            foreach (TreeListColumn curGridColumn in Tree.Columns)
            {
                string sLast;
                if (dicColumns.TryGetValue(curGridColumn, out sLast))
                {
                    curGridColumn.Caption = sLast;
                }
            }
            // Every node is expanded after loading, so the tree always opens fully expanded,
            // whatever state the layout file described.
            Tree.ExpandAll();
            return blnRetVal;

        }

        /// <summary>
        /// 読込処理
        /// </summary>
        /// <param name="rm"></param>
        /// <param name="aLayout"></param>
        /// <param name="fileName"></param>
        public static bool LoadLayoutControl(ResourceManager rm, LayoutControl aLayout, string fileName)
        {
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + fileName;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    aLayout.RestoreLayoutFromXml(strPath);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = LoadLayoutFromResource(rm, aLayout, fileName);
                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = LoadLayoutFromResource(rm, aLayout, fileName);
            }
            // LayoutChanged runs after either source, so the control recalculates and redraws with
            // the layout it now holds.
            aLayout.LayoutChanged();
            return bReturn;
        }

        /// <summary>
        /// Defaultのレイアウト情報が保存されたXMLファイルを読み込む
        /// </summary>
        /// <param name="rm"></param>
        /// <param name="aObject"></param>
        /// <param name="fileName"></param>
        public static bool LoadLayoutFromResource(ResourceManager rm, object aObject, string fileName)
        {
            // Strips the extension from fileName and asks the ResourceManager for an object under
            // that key; for example, GridMain.xml is looked up as GridMain. The object's string
            // form is converted to bytes and applied according to the target's runtime type. The
            // result is true when a non-empty resource was found and no exception occurred, even
            // if the type is not handled. A missing or empty resource gives false, and any
            // exception is logged and gives false.
            try
            {
                TBaseLogMessage.SendLog(LogCategory.Common, "Loading default layout " + fileName);
                // Only the text before the first dot is kept, so a.b.xml becomes key a. A name
                // without a dot makes IndexOf return -1 and Remove throw, which the catch turns
                // into false.
                fileName = fileName.Remove(fileName.IndexOf("."));//ファイル名から拡張子を削除
                object objFile = rm.GetObject(fileName);
                if (objFile != null && objFile.ToString() != string.Empty)
                {
                    // ASCII encoding replaces any non-ASCII character in the resource text with a
                    // question mark, so default layouts need to be plain ASCII for names and
                    // captions to survive.
                    using (MemoryStream ms = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(objFile.ToString())))
                    {
                        ms.Seek(0, System.IO.SeekOrigin.Begin);
                        // The three view types are restored through their BaseView base between
                        // BeginDataUpdate and EndDataUpdate, so data-dependent work runs once
                        // after the layout is applied instead of during it.
                        if (aObject is GridView || aObject is AdvBandedGridView || aObject is CardView)
                        {
                            BaseView View = aObject as BaseView;
                            View.BeginDataUpdate();
                            View.RestoreLayoutFromStream(ms);
                            View.EndDataUpdate();
                        }
                        else if (aObject is BarManager)
                        {
                            (aObject as BarManager).RestoreFromStream(ms);
                        }
                        else if (aObject is DockManager)
                        {
                            // The dock manager takes its layout as a parsed document through
                            // ToolWindowLayoutData instead of a stream.
                            var doc = new SecurityXmlDocument();
                            doc.Load(ms);

                            (aObject as DockManager).ToolWindowLayoutData = doc;
                        }
                        else if (aObject is TreeList)
                        {
                            (aObject as TreeList).RestoreLayoutFromStream(ms);
                        }
                        else if (aObject is LayoutControl)
                        {
                            (aObject as LayoutControl).RestoreLayoutFromStream(ms);
                        }
                        else if (aObject is DevExpressSplitterControl)
                        {
                            // Default splitter resources use the same Splitters/Splitter/Location
                            // shape that SaveSplitterInCommon writes, and this block reads it the
                            // same way LoadSplitterInCommon does.
                            var xmlDoc = new SecurityXmlDocument() as XmlDocument;

                            xmlDoc.Load(ms);//DockManagerから処理を参照
                            DevExpressSplitterControl aSpliter = aObject as DevExpressSplitterControl;
                            XmlNodeList aNodeList = xmlDoc.GetElementsByTagName(NODE_NAME_SPLITTER);

                            if (aNodeList.Count > 0)
                            {
                                using (StringReader sr = new StringReader(aNodeList[0].InnerXml))
                                {
                                    using (XmlReader xmlReader = XmlReader.Create(sr))
                                    {
                                        // If the LocationPosition attribute is missing, the
                                        // position is set to 0 rather than left unchanged. For
                                        // example, a Location element with LocationPosition 250
                                        // sets SplitPosition to 250.
                                        int curSliteerPosition = 0;
                                        xmlReader.MoveToContent();
                                        while (xmlReader.MoveToNextAttribute())
                                        {
                                            if (xmlReader.Name == C_LocationAttribute)
                                            {
                                                curSliteerPosition = Convert.ToInt32(xmlReader.Value);
                                            }
                                        }
                                        aSpliter.SplitPosition = curSliteerPosition;
                                    }
                                }
                            }
                        }
                        else if (aObject is SplitContainerControl)
                        {
                            var xmlDoc = new SecurityXmlDocument();
                            xmlDoc.Load(ms);

                            // Hands the parsed document to the same overload the file path uses,
                            // so default and saved split-container layouts must have the same
                            // Splitter/SplitterLocation shape.
                            LoadSplitContainerControl(aObject as SplitContainerControl, xmlDoc);
                        }
                        else if (aObject is TMultiversionLayout)
                        {
                            // Only fills the layout object. Pushing it into the view is left to
                            // the caller, as LoadGridViewAndMultiversionLayout does with
                            // UpdateViewFromLayout.
                            using (XmlReader xmlReader = XmlReader.Create(ms))
                            {
                                (aObject as TMultiversionLayout).FillFromXML(xmlReader);
                            }
                        }
                        else if (aObject is AxQExplain4.AxExplainPlanDisplayX)
                        {
                            var xmlDoc = new SecurityXmlDocument();
                            xmlDoc.Load(ms);
                            (aObject as AxExplainPlanDisplayX).UserPreferences = xmlDoc.DocumentElement.InnerXml;
                        }
                        else
                        {
                            // Unhandled types are only logged; the method still returns true below
                            // because a resource was found.
                            TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("{0} : not handle in LoadLayoutFromResource", aObject));
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                return false;
            }
        }

        #region private method
        /// <summary>
        /// LookUpEdit xml 读取器
        /// </summary>
        /// <param name="aLookupEdit"></param>
        /// <param name="document"></param>
        private static void LoadFromXml(LookUpEdit aLookupEdit, XmlDocument document)
        {
            // Expects a Columns root with Width, SortIndex and DropDownRows attributes, as
            // SaveToXml(LookUpEdit) writes. If one is missing, the indexer returns null and the
            // Value access throws. Non-numeric text makes Convert.ToInt32 throw.
            int columnsCount = aLookupEdit.Properties.Columns.Count;
            XmlElement root = document.DocumentElement;
            int curComboWidth = Convert.ToInt32(root.Attributes[LOOKUPEDIT_WIDTH].Value);
            int currSortIndex = Convert.ToInt32(root.Attributes[SORT_COL_INDEX].Value);
            int curDropDownRows = Convert.ToInt32(root.Attributes[DROPDOWN_ROWS].Value);
            aLookupEdit.Properties.PopupWidth = curComboWidth;
            aLookupEdit.Properties.SortColumnIndex = currSortIndex;
            aLookupEdit.Properties.DropDownRows = curDropDownRows;

            // Saved Column nodes are matched to the editor's columns by position, not by their
            // Name attribute: node i configures editor column i. Extra nodes are ignored, and
            // editor columns beyond the saved count keep their current settings.
            XmlNodeList aNodeList = document.GetElementsByTagName(NODE_NAME_COLUMN);
            for (int i = 0; i < columnsCount; i++)
            {
                if (i >= aNodeList.Count)
                {
                    continue;
                }
                XmlAttributeCollection attribute = aNodeList.Item(i).Attributes;

                foreach (XmlAttribute var in attribute)
                {
                    if (var.Name == NODE_ATTR_WIDTH)
                    {
                        aLookupEdit.Properties.Columns[i].Width = Convert.ToInt32(var.Value);
                    }
                    // SortType is written only for the sort column. The numbers 0, 1 and 2 are the
                    // integer values SaveToXml writes from ColumnSortOrder and map back to None,
                    // Ascending and Descending; any other number is ignored.
                    if (var.Name == NODE_SORT_TYPE)
                    {
                        switch (Convert.ToInt32(var.Value))
                        {
                            case 0:
                                aLookupEdit.Properties.Columns[i].SortOrder = ColumnSortOrder.None;
                                break;
                            case 1:
                                aLookupEdit.Properties.Columns[i].SortOrder = ColumnSortOrder.Ascending;
                                break;
                            case 2:
                                aLookupEdit.Properties.Columns[i].SortOrder = ColumnSortOrder.Descending;
                                break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// LookUpEdit 保存ファイル作成
        /// </summary>
        /// <param name="aLookupEdit"></param>
        private static XmlDocument SaveToXml(LookUpEdit aLookupEdit)
        {
            // Builds a Columns element with the popup width, sort column index and drop-down row
            // count as attributes, then adds one Column child per editor column in collection
            // order. LoadFromXml relies on that order.
            LookUpColumnInfoCollection columns = aLookupEdit.Properties.Columns;
            XmlDocument doc = TXMLOperator.NewDocument;

            XmlNode xmlNode = doc.CreateNode(XmlNodeType.Element, NODE_NAME_COLUMNS, "");
            XmlAttribute attrComboWidth = doc.CreateAttribute(LOOKUPEDIT_WIDTH);
            attrComboWidth.Value = aLookupEdit.Properties.PopupWidth.ToString();
            xmlNode.Attributes.Append(attrComboWidth);

            XmlAttribute attrSortCol = doc.CreateAttribute(SORT_COL_INDEX);       // "SortIndex";
            attrSortCol.Value = aLookupEdit.Properties.SortColumnIndex.ToString();
            xmlNode.Attributes.Append(attrSortCol);

            XmlAttribute attrDropDownRows = doc.CreateAttribute(DROPDOWN_ROWS);
            attrDropDownRows.Value = aLookupEdit.Properties.DropDownRows.ToString();
            xmlNode.Attributes.Append(attrDropDownRows);


            for (int i = 0; i < columns.Count; i++)
            {
                LookUpColumnInfo curCol = columns[i];
                Hashtable attr = new Hashtable();
                attr.Add(NODE_ATTR_NAME, curCol.FieldName);
                attr.Add(NODE_ATTR_WIDTH, curCol.Width);
                // Only the column at SortColumnIndex gets a SortType attribute. For example, with
                // index 1 and three columns, only the second Column node has it; an index that
                // matches no column writes none.
                if (i == aLookupEdit.Properties.SortColumnIndex)
                {
                    attr.Add(NODE_SORT_TYPE, (int)curCol.SortOrder);
                }
                xmlNode.AppendChild(TXMLOperator.DocBuildNode(doc, NODE_NAME_COLUMN, attr));
            }
            doc.AppendChild(xmlNode);
            return doc;
        }

        private static void LoadFromXml(DevExpressPopupContainerEdit aEdit, XmlDocument document)
        {
            // Reads the Popup document that SaveToXml writes for this editor type. The first
            // Container element's width and height resize the popup control when one is attached.
            // The first Children element's inner markup goes to SetControlLayout. Either element
            // may be absent and is then skipped.
            XmlNodeList aNodeList = document.GetElementsByTagName(C_Node_Container);
            if (aNodeList.Count > 0 && aEdit.Properties.PopupControl != null)
            {
                int width = Convert.ToInt32(aNodeList[0].Attributes[C_Node_ContainerWidth].Value);
                int height = Convert.ToInt32(aNodeList[0].Attributes[C_Node_ContainerHeight].Value);
                aEdit.Properties.PopupControl.Size = new Size(width, height);
            }

            aNodeList = document.GetElementsByTagName(C_Node_Children);
            if (aNodeList.Count > 0)
            {
                aEdit.SetControlLayout(aNodeList[0].InnerXml);
            }
        }

        /// <summary>
        /// Container is written only when a popup control is attached, and Children only when
        /// GetControlLayout returns non-empty text. A saved Popup element can therefore hold
        /// either, both, or nothing.
        /// </summary>
        private static XmlDocument SaveToXml(DevExpressPopupContainerEdit aEdit)
        {
            XmlNode xmlNode = null;

            XmlDocument doc = TXMLOperator.NewDocument;
            XmlNode popNode = doc.CreateNode(XmlNodeType.Element, C_Node_Popup, "");

            if (aEdit.Properties.PopupControl != null)
            {
                Hashtable Param = new Hashtable();
                Param.Add(C_Node_ContainerWidth, aEdit.Properties.PopupControl.Width);
                Param.Add(C_Node_ContainerHeight, aEdit.Properties.PopupControl.Height);
                xmlNode = TXMLOperator.DocBuildNode(doc, C_Node_Container, Param);

                popNode.AppendChild(xmlNode);
            }

            string layout = aEdit.GetControlLayout();
            if (!string.IsNullOrEmpty(layout))
            {
                xmlNode = TXMLOperator.DocBuildNode(doc, C_Node_Children, null);
                xmlNode.InnerXml = layout;

                popNode.AppendChild(xmlNode);
            }

            doc.AppendChild(popNode);
            return doc;
        }

        /// <summary>
        /// The position is stored as element text, for example SplitterLocation with content 300. A
        /// null control gives an empty element, which makes ReadElementContentAsInt throw when read
        /// back; the loader catches that and reports false.
        /// </summary>
        private static XmlDocument SaveToXml(SplitContainerControl aSplitterContainer)
        {
            XmlDocument doc = TXMLOperator.NewDocument;
            XmlNode xmlNode = doc.CreateNode(XmlNodeType.Element, C_NODE_SPLITTERLOCATION, "");

            if (aSplitterContainer != null)
            {
                xmlNode.InnerText = aSplitterContainer.SplitterPosition.ToString();
            }
            doc.AppendChild(xmlNode);
            return doc;
        }

        /// <summary>
        /// save SplitterControl to xml
        /// </summary>
        /// <param name="aSplitter">SplitterControl</param>
        /// <returns>save file 's xml control object</returns>
        private static XmlDocument SaveToXml(DevExpressSplitterControl aSplitter)
        {
            // Here the position is stored as an attribute instead, for example Location with
            // LocationPosition 180. With a null splitter, the Location element has no attribute
            // and reads back as 0.
            XmlAttribute attribute = null;

            XmlDocument doc = TXMLOperator.NewDocument;
            XmlNode xmlNode = doc.CreateNode(XmlNodeType.Element, C_Node_Location, "");

            if (aSplitter != null)
            {
                attribute = doc.CreateAttribute(C_LocationAttribute);
                attribute.Value = aSplitter.SplitPosition.ToString();
                xmlNode.Attributes.Append(attribute);
            }
            doc.AppendChild(xmlNode);
            return doc;
        }

        /// <summary>
        /// load the layout from xml file
        /// </summary>
        /// <param name="aEdit">PopupBaseEdit</param>
        /// <param name="document">XmlDocument</param>
        public static bool LoadFromXml(PopupBaseEdit aEdit, XmlDocument document)
        {
            // Dispatches on the editor's runtime type, testing LookUpEdit first. Any other editor
            // type is left untouched and gives false. Exceptions from the type-specific readers
            // are not caught here.
            bool isLoad = true;
            if (aEdit is LookUpEdit)
            {
                LoadFromXml(aEdit as LookUpEdit, document);
            }
            else if (aEdit is DevExpressPopupContainerEdit)
            {
                LoadFromXml(aEdit as DevExpressPopupContainerEdit, document);
            }
            else
            {
                isLoad = false;
            }

            return isLoad;
        }

        /// <summary>
        /// load the layout
        /// </summary>
        /// <param name="aEdit">PopupBaseEdit</param>
        /// <param name="aFullPath">layout file path</param>
        /// <returns></returns>
        public static bool LoadFromXml(PopupBaseEdit aEdit, string aFullPath)
        {
            // Parse and apply errors are caught and logged by kind (XmlException for malformed
            // text, IOException for read failures, anything else by message) and turn into false.
            bool result = false;
            try
            {
                var document = new SecurityXmlDocument();
                document.Load(aFullPath);
                result = LoadFromXml(aEdit, document);
            }
            catch (XmlException xex)
            {
                TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("Load Xml fail! cause is xml file not format well or other. check xml file -> {0} original Message is : {1}", aFullPath, xex.Message));
            }
            catch (IOException iox)
            {
                TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("can not load xml file -> {0} original Message : {1}", aFullPath, iox.Message));
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 保存PopupBaseEdit layout
        /// </summary>
        /// <param name="aEdit">PopupBaseEdit</param>
        /// <returns>XmlDocument aEdit layout </returns>
        public static XmlDocument SaveToXml(PopupBaseEdit aEdit)
        {
            // Returns null for editor types other than the two handled ones. SavePopupEditor and
            // CreatePopupEditorNode check for that null.
            XmlDocument xmlDoc = null;
            if (aEdit is LookUpEdit)
            {
                xmlDoc = SaveToXml(aEdit as LookUpEdit);
            }
            else if (aEdit is DevExpressPopupContainerEdit)
            {
                xmlDoc = SaveToXml(aEdit as DevExpressPopupContainerEdit);
            }
            return xmlDoc;
        }
        /// <summary>
        /// 保存PopupEditor layout
        /// </summary>
        /// <param name="aEdit">PopupBaseEdit</param>
        /// <param name="aFileName">保存file 指定path</param>
        /// <returns>Save layout to file is succeed or not</returns>
        public static bool SavePopupEditor(PopupBaseEdit aEdit, string aFileName)
        {
            // Nothing is written for an unsupported editor type. Otherwise the result is whatever
            // TXMLOperator.SaveToFile reports.
            bool isSucceed = false;
            XmlDocument xmlDoc = SaveToXml(aEdit);
            if (xmlDoc != null)
            {
                string strPath = GetLayoutDirectory() + aFileName;
                isSucceed = TXMLOperator.SaveToFile(xmlDoc, strPath);
            }

            return isSucceed;
        }

        /// <summary>
        /// 読込PopupEditor layout
        /// </summary>
        /// <param name="aEdit">PopupBaseEdit</param>
        /// <param name="aFileName">保存file 指定path</param>
        /// <returns>loady layout of file is succeed or not</returns>
        public static bool LoadPopupEditor(PopupBaseEdit aEdit, string aFileName)
        {
            // An empty file gives false without any parsing, which lets the ResourceManager
            // overload below move on to the default.
            bool isLoad = false;
            string strPath = GetLayoutDirectory() + aFileName;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                isLoad = LoadFromXml(aEdit, strPath);
            }
            return isLoad;
        }

        /// <summary>
        /// Tries the saved file first. A false result for any reason (empty file, unreadable file
        /// or unsupported editor type) leads to the default, read as a string resource named after
        /// the file without its extension. Unlike LoadLayoutFromResource, the resource is read here
        /// with GetString.
        /// </summary>
        public static bool LoadPopupEditor(System.Resources.ResourceManager aManager, PopupBaseEdit aEdit, string aFileName)
        {
            bool Ret = false;
            Ret = SaveLoadLayout.LoadPopupEditor(aEdit, aFileName);
            if (!Ret)
            {
                var xmlDoc = new SecurityXmlDocument();
                string text = string.Empty;
                try
                {
                    // A name without a dot makes Remove throw, and a missing resource makes
                    // GetString return null so LoadXml throws. Both end in the general catch, and
                    // the method returns false.
                    text = aManager.GetString(aFileName.Remove(aFileName.IndexOf(".")));
                    xmlDoc.LoadXml(text);
                    Ret = LoadFromXml(aEdit, xmlDoc);
                }
                catch (XmlException xmlException)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("Load from xml text Error! xml text is : {0}. Message is : {1}", text, xmlException.Message));
                }
                catch (Exception ex)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex.Message);
                }
            }
            return Ret;
        }
        /// <summary>
        /// 創建xml document
        /// </summary>
        /// <returns></returns>
        private static XmlDocument CreatePopupEditorXML()
        {
            // Empty shell for LookUpEditLayout.xml: an Edits root to which SavePopupEditorInCommon
            // adds one Edit element per key.
            XmlDocument doc = TXMLOperator.NewDocument;
            XmlNode aNode = doc.CreateNode(XmlNodeType.Element, ROOT_NODE_EDITS, "");// "Edits";
            doc.AppendChild(aNode);
            return doc;
        }
        /// <summary>
        /// 创建splitterControl存储xml shell
        /// </summary>
        /// <returns>xml document object</returns>
        private static XmlDocument CreateSplitterXml()
        {
            // Empty shell for a splitter file. SaveSplitterInCommon adds a single Splitter element
            // under this Splitters root.
            XmlDocument doc = TXMLOperator.NewDocument;
            XmlNode xmlNode = doc.CreateNode(XmlNodeType.Element, ROOT_NODE_SPLITTERS, "");
            doc.AppendChild(xmlNode);

            return doc;
        }

        private static XmlDocument CreateSplitContainerControlXml()
        {
            // Empty shell for a split-container file. The element added under this root is named
            // Splitter, like the one in the splitter file.
            XmlDocument doc = TXMLOperator.NewDocument;
            XmlNode xmlNode = doc.CreateNode(XmlNodeType.Element, C_ROOT_NODE_SplitContainerControl, "");
            doc.AppendChild(xmlNode);

            return doc;
        }
        /// <summary>
        /// Create PopupBaseEdit node
        /// </summary>
        /// <returns></returns>
        private static XmlNode CreatePopupEditorNode(XmlDocument aDocument, PopupBaseEdit aEdit, string aKey)
        {
            // Wraps the editor's own layout inside an Edit element whose Name attribute is aKey.
            // For example, key CustomerLookup with a LookUpEdit gives an Edit named CustomerLookup
            // that contains a Columns element. For an unsupported editor, the Edit element stays
            // empty.
            XmlNode aNode = null;
            XmlAttribute aAttr = null;

            aNode = aDocument.CreateNode(XmlNodeType.Element, NODE_NAME_EDIT, "");
            aAttr = aDocument.CreateAttribute(NODE_NAME_EDITNAME);
            aAttr.Value = aKey;
            aNode.Attributes.Append(aAttr);

            XmlDocument xmlDoc = SaveToXml(aEdit);
            if (xmlDoc != null)
            {
                // The child layout is copied in as markup text, so the new nodes belong to
                // aDocument and not to the temporary document SaveToXml created.
                aNode.InnerXml = xmlDoc.DocumentElement.OuterXml;
            }

            return aNode;
        }

        /// <summary>
        /// Create SplitterControl xml node
        /// </summary>
        /// <param name="aDocument">XmlDocument that will save splitter control layout</param>
        /// <param name="aSplitter">SplitterControl control</param>
        /// <returns>return new xml node</returns>
        private static XmlNode CreateSplitterNode(XmlDocument aDocument, DevExpressSplitterControl aSplitter)
        {
            // Wraps the Location element produced by SaveToXml in a Splitter element. The splitter
            // loaders look for that Splitter element by tag name.
            XmlNode aNode = null;

            aNode = aDocument.CreateNode(XmlNodeType.Element, NODE_NAME_SPLITTER, "");
            XmlDocument xmlDoc = SaveToXml(aSplitter);
            if (xmlDoc != null)
            {
                aNode.InnerXml = xmlDoc.DocumentElement.OuterXml;
            }

            return aNode;
        }

        private static XmlNode CreateSplitContainerControlNode(XmlDocument aDocument, SplitContainerControl aSplitContainer)
        {
            XmlNode aNode = null;

            // Also uses the Splitter element name rather than SplitContainerControl, because
            // LoadSplitContainerControl searches for Splitter.
            aNode = aDocument.CreateNode(XmlNodeType.Element, NODE_NAME_SPLITTER, "");
            XmlDocument xmlDoc = SaveToXml(aSplitContainer);
            if (xmlDoc != null)
            {
                aNode.InnerXml = xmlDoc.DocumentElement.OuterXml;
            }

            return aNode;
        }

        #endregion
        /// <summary>
        /// 保存PopupEditor layout 指定key在一公共文件
        /// </summary>
        /// <param name="aLookupEdit">PopupBaseEdit</param>
        /// <param name="aKey">Common layout layout key</param>
        /// <returns>保存layout是否成功</returns>
        public static bool SavePopupEditorInCommon(PopupBaseEdit aLookupEdit, string aKey)
        {
            // All popup editor layouts share LookUpEditLayout.xml. An empty file starts from a
            // fresh Edits shell; otherwise the existing file is loaded. Then the Edit node whose
            // Name equals aKey is replaced, or a new one is appended, and entries for other keys
            // are kept.
            XmlDocument doc = null;
            XmlNode newNode = null;

            string strPath = GetLayoutDirectory() + C_LookUpEditFileName;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) <= 0)
            {
                doc = CreatePopupEditorXML();
            }
            else
            {
                doc = TXMLOperator.NewDocument;
                // Loading is not guarded here, so a malformed shared file makes this method throw
                // to the caller instead of returning false.
                doc.Load(strPath);
            }

            XmlElement aRoot = doc.DocumentElement;
            newNode = CreatePopupEditorNode(doc, aLookupEdit, aKey);

            //检索节点下有没有同Key的节点，如果有则换掉，如果没有则新增加
            List<XmlNode> SearchNodes = TXMLOperator.DocSearchNodes(doc, NODE_NAME_EDIT, NODE_NAME_EDITNAME, aKey);
            if (SearchNodes.Count > 0)
            {
                // Only the first match is replaced. ReplaceChild needs that node to be a direct
                // child of the root, and every Edit this method adds is placed at that level.
                aRoot.ReplaceChild(newNode, SearchNodes[0]);
            }
            else
            {
                aRoot.AppendChild(newNode);
            }

            return TXMLOperator.SaveToFile(doc, strPath);
        }

        /// <summary>
        /// LookEdit 读取layout 指定key常规文件
        /// </summary>
        /// <param name="aEdit">PopupBaseEdit</param>
        /// <param name="aKey">Common layout layout key</param>
        /// <returns>load layout of file is succeed or not</returns>
        public static bool LoadPopupEditorInCommon(PopupBaseEdit aEdit, string aKey)
        {
            // Reads the shared file, finds the first Edit node whose Name is aKey, parses its
            // inner markup as a document of its own and applies it. A missing key, an empty file
            // or any load error gives false, and errors are logged.
            bool result = false;

            string strPath = GetLayoutDirectory() + C_LookUpEditFileName;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    var document = new SecurityXmlDocument();
                    document.Load(strPath);

                    List<XmlNode> SearchNodes = TXMLOperator.DocSearchNodes(document, NODE_NAME_EDIT, NODE_NAME_EDITNAME, aKey);
                    if (SearchNodes.Count > 0)
                    {
                        // The same document object is reused: LoadXml replaces its contents with
                        // the stored editor layout, so its root becomes the Columns or Popup
                        // element that LoadFromXml dispatches on.
                        document.LoadXml(SearchNodes[0].InnerXml);
                        result = LoadFromXml(aEdit, document);
                    }
                }
                catch (XmlException xex)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("Load Xml fail! cause is xml file not format well or other. check xml file -> {0} original Message is : {1}", strPath, xex.Message));
                }
                catch (IOException iox)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("can not load xml file -> {0} original Message : {1}", strPath, iox.Message));
                }
                catch (Exception ex)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// 保存SplitContainerControl layout
        /// </summary>
        /// <param name="aSplitter">SplitContainerControl</param>
        /// <param name="aFileName">保存文件的路径</param>
        /// <returns>save layout of file is succeed or not</returns>
        public static bool SaveSplitContainerControl(SplitContainerControl aSplitter, string aFileName)
        {
            // Keeps one splitter position per file. The first Splitter element is replaced, or one
            // is appended to the root, and then the file is written. Unlike SaveSplitterInCommon,
            // every failure here, including a malformed existing file, is caught, logged and
            // returned as false.
            bool isSucceed = false;
            XmlDocument doc = null;
            XmlNode newNode = null;

            try
            {
                string strPath = GetLayoutDirectory() + aFileName;
                TCommon.CheckFileExists(strPath);
                if (TCommon.FileSize(strPath) <= 0)
                {
                    doc = CreateSplitContainerControlXml();
                }
                else
                {
                    doc = TXMLOperator.NewDocument;
                    doc.Load(strPath);
                }

                XmlElement aRoot = doc.DocumentElement;
                newNode = CreateSplitContainerControlNode(doc, aSplitter);

                //检索节点下有没有同Key的节点，如果有则换掉，如果没有则新增加
                XmlNodeList SearchNodes = doc.GetElementsByTagName(NODE_NAME_SPLITTER);
                if (SearchNodes.Count > 0)
                {
                    aRoot.ReplaceChild(newNode, SearchNodes[0]);
                }
                else
                {
                    aRoot.AppendChild(newNode);
                }

                isSucceed = TXMLOperator.SaveToFile(doc, strPath);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex.Message);
            }
            return isSucceed;
        }

        /// <summary>
        /// Load SplitContainerControl layout file
        /// </summary>
        /// <param name="aSplitContainer">SplitContainerControl</param>
        /// <param name="aFileName">layout 保存file path</param>
        /// <returns>load file is succeed or not</returns>
        private static bool LoadSplitContainerControl(SplitContainerControl aSplitContainer, string aFileName)
        {
            // Builds the path from the layout directory and parses the whole file before passing
            // it on. A missing or malformed file is logged and gives false.
            bool isSucceed = false;
            string strPath = GetLayoutDirectory() + aFileName;
            try
            {
                var document = new SecurityXmlDocument();
                document.Load(strPath);
                isSucceed = LoadSplitContainerControl(aSplitContainer, document);
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex.Message);
            }

            return isSucceed;
        }

        /// <summary>
        /// Load SplitContainerControl layout document
        /// </summary>
        /// <param name="aSplitContainer">SplitContainerControl</param>
        /// <param name="aXMLDocument">layout document</param>
        /// <returns>load file is succeed or not</returns>
        private static bool LoadSplitContainerControl(SplitContainerControl aSplitContainer, XmlDocument aXMLDocument)
        {
            // Scans the inner markup of the first Splitter element for SplitterLocation and reads
            // its text as an int; for example, SplitterLocation 300 sets SplitterPosition to 300.
            // If no Splitter element exists, the control is left unchanged and false is returned.
            // Non-numeric content throws inside the loop and is logged as false.
            bool isSucceed = false;
            try
            {
                XmlNodeList xmlNodeList = null;
                int splitterLocation = -1;

                xmlNodeList = aXMLDocument.GetElementsByTagName(NODE_NAME_SPLITTER);

                if (xmlNodeList.Count > 0)
                {
                    using (StringReader stringReader = new StringReader(xmlNodeList[0].InnerXml))
                    {
                        using (XmlReader xmlReader = XmlReader.Create(stringReader))
                        {
                            while (xmlReader.Read())
                            {
                                if (xmlReader.Name == C_NODE_SPLITTERLOCATION)
                                {
                                    // ReadElementContentAsInt consumes the whole element and
                                    // leaves the reader on the next node. The loop's Read then
                                    // moves on from there.
                                    splitterLocation = xmlReader.ReadElementContentAsInt();
                                }
                            }
                            if (splitterLocation == -1)
                            {
                                isSucceed = false;
                            }

                            // The assignment happens whenever a Splitter element was found and the
                            // control is not null, even if no SplitterLocation element was read,
                            // in which case the control receives the starting value of -1.
                            if (aSplitContainer != null)
                            {
                                aSplitContainer.SplitterPosition = splitterLocation;
                                isSucceed = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, e.Message);
            }

            return isSucceed;
        }
        /// <summary>
        /// 保存SplitterControl layout 到常规文件
        /// </summary>
        /// <param name="aSplitter">SplitterControl</param>
        /// <param name="aFileName">保存layout file path</param>
        /// <returns>save layout of file is succeed or not</returns>
        public static bool SaveSplitterInCommon(DevExpressSplitterControl aSplitter, string aFileName)
        {
            // Same replace-or-append scheme as SaveSplitContainerControl, but under a Splitters
            // root and without a try, so a malformed existing file or a write error throws to the
            // caller.
            XmlDocument doc = null;
            XmlNode newNode = null;

            string strPath = GetLayoutDirectory() + aFileName;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) <= 0)
            {
                doc = CreateSplitterXml();
            }
            else
            {
                doc = TXMLOperator.NewDocument;
                doc.Load(strPath);
            }

            XmlElement aRoot = doc.DocumentElement;
            newNode = CreateSplitterNode(doc, aSplitter);

            //检索节点下有没有同Key的节点，如果有则换掉，如果没有则新增加
            XmlNodeList SearchNodes = doc.GetElementsByTagName(NODE_NAME_SPLITTER);
            if (SearchNodes.Count > 0)
            {
                aRoot.ReplaceChild(newNode, SearchNodes[0]);
            }
            else
            {
                aRoot.AppendChild(newNode);
            }

            return TXMLOperator.SaveToFile(doc, strPath);
        }

        /// <summary>
        /// LoadSplitter layout in Common file
        /// </summary>
        /// <param name="aSplitter"></param>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        private static bool LoadSplitterInCommon(DevExpressSplitterControl aSplitter, string aFileName)
        {
            // Reads the LocationPosition attribute of the element inside the first Splitter node
            // and assigns it to SplitPosition, using 0 when the attribute is absent. A missing
            // file, malformed XML or non-numeric value is logged and swallowed.
            bool isLoad = false;
            string strPath = GetLayoutDirectory() + aFileName;
            try
            {
                XmlDocument xmlDoc = new SecurityXmlDocument();
                xmlDoc.Load(strPath);

                XmlNodeList aNodeList = xmlDoc.GetElementsByTagName(NODE_NAME_SPLITTER);
                if (aNodeList.Count > 0)
                {
                    using (StringReader sr = new StringReader(aNodeList[0].InnerXml))
                    {
                        using (XmlReader xmlReader = XmlReader.Create(sr))
                        {
                            int curSliteerPosition = 0;
                            // MoveToContent moves the reader onto the inner Location element, so
                            // MoveToNextAttribute then walks that element's attributes.
                            xmlReader.MoveToContent();
                            while (xmlReader.MoveToNextAttribute())
                            {
                                if (xmlReader.Name == C_LocationAttribute)
                                {
                                    curSliteerPosition = Convert.ToInt32(xmlReader.Value);
                                }
                            }
                            aSplitter.SplitPosition = curSliteerPosition;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, e.Message);
            }

            return isLoad;
        }

        /// <summary>
        /// 把一个含有key的节点从文档删除.
        /// </summary>
        /// <param name="aKey">Common layout layout key</param>
        /// <returns>save layout of file is succeed or not</returns>
        public static bool DeleteLookUpEditLayoutInCommon(string aKey)
        {
            // Removes only the first Edit entry whose Name matches and rewrites the shared file.
            // Returns false without writing when the file is empty or the key is absent. A
            // malformed file throws, because nothing here catches.
            bool isDelete = false;
            string strPath = GetLayoutDirectory() + C_LookUpEditFileName;
            TCommon.CheckFileExists(strPath);

            if (TCommon.FileSize(strPath) > 0)
            {
                var doc = new SecurityXmlDocument();
                doc.Load(strPath);

                List<XmlNode> SearchNodes = TXMLOperator.DocSearchNodes(doc, NODE_NAME_EDIT, NODE_NAME_EDITNAME, aKey);
                if (SearchNodes.Count > 0)
                {
                    doc.DocumentElement.RemoveChild(SearchNodes[0]);
                    isDelete = TXMLOperator.SaveToFile(doc, strPath);
                }
            }

            return isDelete;
        }

        /// <summary>
        /// 質問情報ＸMLの照会先
        /// </summary>
        /// <returns></returns>
        private static string ExplainPlanXMLPath
        {
            get
            {
                // Works out where the explain-plan preference file lives. The base folder depends
                // on TCommon.DatabaseType, but it is used only while
                // TExplainPlan.RegUserPrefFullPath is empty. In that case the shared setting is
                // filled with the base plus ExplainPlan and a warning is logged. The directory is
                // checked on each read, and the fixed file name is appended.
                string AppPath = TCommon.GetApplicationData();

                switch (TCommon.DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        // Oracle and PostgreSQL prefer the path from the registry and fall back to
                        // the application data folder. SQL Server and MySQL take the registry path
                        // as it is, even when it is empty.
                        if (!string.IsNullOrEmpty(TCommon.GetApplicationPathFromRegedit()))
                        {
                            AppPath = TCommon.GetApplicationPathFromRegedit();
                        }
                        else
                        {
                            AppPath = TCommon.GetApplicationData();
                        }
                        break;
                    case TDatabaseType.PostgreSQL:
                        if (!string.IsNullOrEmpty(TCommon.GetApplicationPathFromRegedit()))
                        {
                            AppPath = TCommon.GetApplicationPathFromRegedit();
                        }
                        else
                        {
                            AppPath = TCommon.GetApplicationData();
                        }
                        break;
                    case TDatabaseType.SQL_Server:
                        AppPath = TCommon.GetApplicationPathFromRegedit();
                        break;
                    case TDatabaseType.MySQL:
                        AppPath = TCommon.GetApplicationPathFromRegedit();
                        break;
                    case TDatabaseType.None:
                    // これは、各ツール起動してる時にここまで処理来るのはおかしい。Error出力
                    case TDatabaseType.Invalid:
                    // これも同様
                    default:
                        // None, Invalid and any other value throw. None of the explain-plan
                        // methods catch this, because they read the property before their try
                        // blocks or have no try at all.
                        throw new NotImplementedException(
                           string.Format(rcCommon.ExplainPlaXMLException, TCommon.DatabaseType));
                }
                // 途中  "\\ExplainPlan\\"が足りため。
                if (string.IsNullOrEmpty(TExplainPlan.RegUserPrefFullPath))
                {
                    TExplainPlan.RegUserPrefFullPath = AppPath + "ExplainPlan\\";
                    TBaseLogMessage.SendWarning(LogCategory.Common, "Can't get the ExplainPlanXMLPath in regedit. Use default path" + TExplainPlan.RegUserPrefFullPath);
                }
                TCommon.CheckDirectoryExists(TExplainPlan.RegUserPrefFullPath);
                return TExplainPlan.RegUserPrefFullPath + C_PlanUserPrefFileName;
            }
        }

        /// <summary>
        /// 新規質問情報ＸＭＬ
        /// </summary>
        /// <returns></returns>
        private static XmlDocument CreateExplainPlanXML()
        {
            // Empty shell for the shared preference file: an ExplainPlans root to which one
            // ExplainPlan element per name is added.
            XmlDocument doc = TXMLOperator.NewDocument;
            XmlNode aNode = doc.CreateNode(XmlNodeType.Element, Plan_NODE_ROOT_ExplainPlans, "");
            doc.AppendChild(aNode);
            return doc;
        }

        /// <summary>
        /// 創建新質問計画Node
        /// </summary>
        /// <param name="aDocument">XmlDocument</param>
        /// <param name="aKey">名前</param>
        /// <param name="aEdit">質問計画</param>
        /// <returns>質問計画Node</returns>
        private static XmlNode CreateExplainPlanNode(XmlDocument aDocument, string aKey, AxExplainPlanDisplayX aEdit, PanlViewType aViewType, DBMSXPlanFormattedViewStyle aViewStyle)
        {
            // Builds an ExplainPlan element named aKey. Its content is the display's
            // UserPreferences markup followed by a DBMSXPlan element whose Value and View
            // attributes hold the enum names. When the preferences form a single element,
            // LoadExplainPlanInCommon finds them at child 0 and DBMSXPlan at child 1.
            XmlNode retNode = null;
            XmlAttribute aAttr = null;

            XmlNode explainPlan = aDocument.CreateNode(XmlNodeType.Element, Plan_NODE_ExplainPlan, "");
            aAttr = aDocument.CreateAttribute(Plan_NODE_PlanName);
            aAttr.Value = aKey;
            explainPlan.Attributes.Append(aAttr);
            // Assigning InnerXml parses the preferences string, so it must be well-formed markup
            // or this throws before anything is saved.
            explainPlan.InnerXml = aEdit.UserPreferences;

            retNode = aDocument.CreateNode(XmlNodeType.Element, Plan_NODE_DBMSXPlan, "");
            aAttr = aDocument.CreateAttribute(Plan_NODE_DBMSXPlanValue);
            aAttr.Value = aViewType.ToString();
            retNode.Attributes.Append(aAttr);
            aAttr = aDocument.CreateAttribute(Plan_NODE_DBMSXPlanLastView);
            aAttr.Value = aViewStyle.ToString();
            retNode.Attributes.Append(aAttr);

            explainPlan.AppendChild(retNode);

            return explainPlan;
        }

        /// <summary>
        /// 質問情報を保存。配置ﾌｧｲﾙは質問情報ＸＭＬを指定。
        /// </summary>
        /// <param name="aKey">質問情報の名前</param>
        /// <param name="aEdit">質問計画</param>
        /// <param name="aViewType">質問計画の性質</param>
        /// <param name="aViewStyle">質問計画の表示形式</param>
        /// <returns>保存成功するとTrue</returns>
        public static bool SaveExplainPlanInCommon(string aKey, AxExplainPlanDisplayX aEdit, PanlViewType aViewType, DBMSXPlanFormattedViewStyle aViewStyle, string aXMLNameToFollowViewType = null)
        {
            // Replaces or appends the entry for aKey in the shared preference file. When
            // aXMLNameToFollowViewType is given, it also copies settings into the entry with that
            // name. The file is written once at the end, so either every change is saved or none
            // is.
            XmlDocument doc = null;
            XmlNode newNode = null;

            string strPath = ExplainPlanXMLPath;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) <= 0)
            {
                doc = CreateExplainPlanXML();
            }
            else
            {
                doc = TXMLOperator.NewDocument;
                doc.Load(strPath);
            }

            XmlElement aRoot = doc.DocumentElement;
            newNode = CreateExplainPlanNode(doc, aKey, aEdit, aViewType, aViewStyle);

            //検索ノードの下に同じKEYをノードに持っている場合、交換し、持っていない場合、新規作る
            List<XmlNode> SearchNodes = TXMLOperator.DocSearchNodes(doc, Plan_NODE_ExplainPlan, Plan_NODE_PlanName, aKey);
            if (SearchNodes.Count > 0)
            {
                aRoot.ReplaceChild(newNode, SearchNodes[0]);
            }
            else
            {
                aRoot.AppendChild(newNode);
            }

            // 端末固有性質を参加表示(＝参加表示が生きる)。
            if (aXMLNameToFollowViewType != null)
            {
                // 現在の参加表示を獲得
                string sModeFollow = null;
                // Looks only at the new node's direct children for an epuser element and takes its
                // mode attribute. An epuser element matches only when it is a top-level element of
                // UserPreferences.
                foreach (XmlNode curChild in newNode.ChildNodes)
                {
                    if (string.Equals(curChild.Name, Plan_NODE_epuser))
                    {
                        foreach (XmlAttribute curAttr in curChild.Attributes)
                        {
                            if (string.Equals(curAttr.Name, Plan_NODE_mode))
                            {
                                sModeFollow = curAttr.Value;
                                break;
                            }
                        }
                        break;
                    }
                }

                // 端末複数物件同時査定情報からも同じ参加表示を書く
                if (sModeFollow != null)
                {
                    foreach (XmlNode curChild in doc.DocumentElement.ChildNodes)
                    {
                        if (string.Equals(curChild.Name, Plan_NODE_ExplainPlan))
                        {
                            foreach (XmlAttribute curAttr in curChild.Attributes)
                            {
                                if (string.Equals(curAttr.Name, Plan_NODE_PlanName)
                                    && string.Equals(curAttr.Value, aXMLNameToFollowViewType))
                                {
                                    foreach (XmlNode curChild2 in curChild.ChildNodes)
                                    {
                                        if (string.Equals(curChild2.Name, Plan_NODE_epuser))
                                        {
                                            foreach (XmlAttribute curAttr2 in curChild2.Attributes)
                                            {
                                                if (string.Equals(curAttr2.Name, Plan_NODE_mode))
                                                {
                                                    curAttr2.Value = sModeFollow;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (string.Equals(curChild2.Name, Plan_NODE_DBMSXPlan))
                                        {
                                            // The attributes are indexed directly, so a followed
                                            // entry whose DBMSXPlan element lacks View or Value
                                            // throws here, before the file is written.
                                            curChild2.Attributes[Plan_NODE_DBMSXPlanLastView].Value = aViewStyle.ToString();
                                            curChild2.Attributes[Plan_NODE_DBMSXPlanValue].Value = aViewType.ToString();
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return TXMLOperator.SaveToFile(doc, strPath);
        }
        /// <summary>
        /// 質問情報を読込。 配置ファイルは質問情報XMLをしてする。なければデフォルト値を読み込む。
        /// </summary>
        /// <param name="aKey">質問情報の名前</param>
        /// <param name="aEdit">質問計画</param>
        /// <param name="aViewType">質問計画の性質</param>
        /// <param name="aViewStyle">質問計画の表示形式</param>
        /// <returns>正常・異常</returns>
        public static bool LoadExplainPlanInCommon(ResourceManager rm, string aKey, AxExplainPlanDisplayX aEdit, out PanlViewType aViewType, out DBMSXPlanFormattedViewStyle aViewStyle)
        {
            // The out values start as TreeView and vsNone and change only when the stored entry
            // has a DBMSXPlan child. They therefore hold these defaults whenever the file, the key
            // or the second child is missing.
            bool result = false;

            string strPath = ExplainPlanXMLPath;
            aViewType = PanlViewType.TreeView;
            aViewStyle = DBMSXPlanFormattedViewStyle.vsNone;
            TCommon.CheckFileExists(strPath);
            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    XmlDocument document = TXMLOperator.NewDocument;
                    document.Load(strPath);

                    List<XmlNode> SearchNodes = TXMLOperator.DocSearchNodes(document, Plan_NODE_ExplainPlan, Plan_NODE_PlanName, aKey);
                    if (SearchNodes.Count > 0)
                    {
                        // One child marks an entry saved without the DBMSXPlan element: all its
                        // content becomes the preferences, and the out values keep their defaults.
                        // Otherwise child 0 is the preferences and child 1 is read as the
                        // DBMSXPlan element.
                        if (SearchNodes[0].ChildNodes.Count == 1)
                        {
                            // 表示方式情報がない旧情報なら。
                            aEdit.UserPreferences = SearchNodes[0].InnerXml;
                        }
                        else
                        {
                            aEdit.UserPreferences = SearchNodes[0].ChildNodes[0].OuterXml;

                            string aValue = SearchNodes[0].ChildNodes[1].Attributes[Plan_NODE_DBMSXPlanValue].Value;
                            // Treeに保存された古い場合は、現バージョンに合わせて処理
                            if (aValue == "T")
                            {
                                aViewType = PanlViewType.DBMSXPlanView;
                            }
                            // それ以外の場合要素名を変換してみて、失敗すれば安全操作に任せてTreeviewへ
                            else if (!Enum.TryParse(aValue, out aViewType))
                            {
                                aViewType = PanlViewType.TreeView;
                            }

                            // The view style is compared against five member names in turn. Any
                            // other text, including vsNone, leaves aViewStyle at vsNone.
                            if (SearchNodes[0].ChildNodes[1].Attributes[Plan_NODE_DBMSXPlanLastView].Value == DBMSXPlanFormattedViewStyle.vsBasic.ToString())
                            {
                                aViewStyle = DBMSXPlanFormattedViewStyle.vsBasic;
                            }
                            else if (SearchNodes[0].ChildNodes[1].Attributes[Plan_NODE_DBMSXPlanLastView].Value == DBMSXPlanFormattedViewStyle.vsSerial.ToString())
                            {
                                aViewStyle = DBMSXPlanFormattedViewStyle.vsSerial;
                            }
                            else if (SearchNodes[0].ChildNodes[1].Attributes[Plan_NODE_DBMSXPlanLastView].Value == DBMSXPlanFormattedViewStyle.vsAdvanced.ToString())
                            {
                                aViewStyle = DBMSXPlanFormattedViewStyle.vsAdvanced;
                            }
                            else if (SearchNodes[0].ChildNodes[1].Attributes[Plan_NODE_DBMSXPlanLastView].Value == DBMSXPlanFormattedViewStyle.vsTypical.ToString())
                            {
                                aViewStyle = DBMSXPlanFormattedViewStyle.vsTypical;
                            }
                            else if (SearchNodes[0].ChildNodes[1].Attributes[Plan_NODE_DBMSXPlanLastView].Value == DBMSXPlanFormattedViewStyle.vsAll.ToString())
                            {
                                aViewStyle = DBMSXPlanFormattedViewStyle.vsAll;
                            }
                        }
                        // True as soon as the key is found, in either format, even though the view
                        // type may have fallen back to TreeView.
                        result = true;
                    }
                }
                catch (XmlException xex)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("Load Xml fail! cause is xml file not format well or other. check xml file -> {0} original Message is : {1}", strPath, xex.Message));
                }
                catch (IOException iox)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, string.Format("can not load xml file -> {0} original Message : {1}", strPath, iox.Message));
                }
                catch (Exception ex)
                {
                    TBaseLogMessage.SendError(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex.Message);
                }
            }

            // すでに読み込める場合もありデフォルト値がすでに適用されている場合もあるが
            // 省略するメリットもあまりないので、同じ様に処理する。
            if (result == false && rm != null)
            {
                // Uses the resource default under aKey when nothing was read from the file (empty
                // file, missing key or an error) and a ResourceManager was given. aKey is passed
                // where a file name is expected, so it needs a dot for LoadLayoutFromResource to
                // build a key; without one, that method logs and returns false.
                result = LoadLayoutFromResource(rm, aEdit, aKey);
            }
            return result;
        }
        /// <summary>
        /// 質問情報をローカル端末から削除。
        /// </summary>
        /// <param name="aKey">削除する質問情報の名前</param>
        /// <returns>正常・異常</returns>
        public static bool DeleteExplainPlanInCommon(string aKey)
        {
            // Same shape as DeleteLookUpEditLayoutInCommon, but on the explain-plan file: only the
            // first entry with this Name is removed, and nothing is written when there is no
            // match.
            bool isDelete = false;
            string strPath = ExplainPlanXMLPath;
            TCommon.CheckFileExists(strPath);

            if (TCommon.FileSize(strPath) > 0)
            {
                var doc = new SecurityXmlDocument();
                doc.Load(strPath);

                List<XmlNode> SearchNodes = TXMLOperator.DocSearchNodes(doc, Plan_NODE_ExplainPlan, Plan_NODE_PlanName, aKey);
                if (SearchNodes.Count > 0)
                {
                    doc.DocumentElement.RemoveChild(SearchNodes[0]);
                    isDelete = TXMLOperator.SaveToFile(doc, strPath);
                }
            }

            return isDelete;
        }

        /// <summary>
        /// 指定されたファイルが、デフォルトリソースに存在している場合は、それを使う
        /// </summary>
        /// <param name="rm">リソース取得オブジェクト</param>
        /// <param name="fileName">レイアウトファイルの名前</param>
        /// <param name="aReader">文書オブジェクト</param>
        /// <returns></returns>
        private static bool GetDefalutXMLFile(ResourceManager rm, string fileName, ref XmlReader aReader)
        {
            // Like LoadLayoutFromResource, but returns an XmlReader over the resource text through
            // aReader instead of applying it; the caller must dispose the reader. Unlike that
            // method, an empty resource string still produces a reader and returns true. A name
            // without a dot throws inside and returns false.
            try
            {
                TBaseLogMessage.SendLog(LogCategory.Common, "Loading default layout " + fileName);
                fileName = fileName.Remove(fileName.IndexOf("."));//ファイル名から拡張子を削除
                object objFile = rm.GetObject(fileName);
                if (objFile != null)
                {
                    MemoryStream ms = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(objFile.ToString()));
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    aReader = XmlReader.Create(ms);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// save custom columns layout  xml 
        /// </summary>
        /// <param name="aFileName"></param>
        /// <param name="aSourceList"> All Columns </param>
        /// <param name="aSortList">Sort Columns</param>
        /// <returns></returns>
        public static bool SaveCustomCloumnsLayout(string aFileName, BindingList<GridColumn> aSourceList, BindingList<GridColumn> aSortList)
        {
            // Returns false at once if either list is null. The XML is built in memory first, then
            // written over the file in a single WriteAllText call.
            if (aSourceList == null || aSortList == null) return false;
            bool isSaveSucceed = false;
            StringBuilder strBuilder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(strBuilder, TXMLOperator.InterWriteSettings))
            {
                try
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(C_CustomLayoutRoot);
                    writer.WriteStartElement(C_Columns);
                    int iIndex = 0;

                    // The VisibleIndex written is the column's position in aSourceList, not
                    // GridColumn.VisibleIndex; for example, source columns Id and Name are written
                    // as 0 and 1. Visible is written as True or False text, which
                    // Convert.ToBoolean reads back.
                    foreach (GridColumn col in aSourceList)
                    {
                        writer.WriteStartElement(C_Column);

                        writer.WriteStartElement(C_Column_VisibleIndex);
                        writer.WriteAttributeString(C_Value, iIndex.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement(C_Column_Visable);
                        writer.WriteAttributeString(C_Value, col.Visible.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement(C_Name);
                        // Names are written as CDATA, so markup characters in a column name need
                        // no escaping.
                        writer.WriteCData(col.Name);
                        writer.WriteEndElement();

                        writer.WriteEndElement();

                        iIndex++;
                    }

                    writer.WriteEndElement();
                    writer.WriteStartElement(C_SortColumns);

                    // Sort entries record SortMode and SortOrder as enum member names and
                    // SortIndex as a number. FillSortColumnsDatafromXml parses the names back with
                    // Enum.Parse, so the enum member names must stay the same for older files to
                    // load.
                    foreach (GridColumn col in aSortList)
                    {
                        writer.WriteStartElement(C_SortColumn);

                        writer.WriteStartElement(C_SortMode_Column);
                        writer.WriteAttributeString(C_Value, col.SortMode.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement(C_SortOrder_Column);
                        writer.WriteAttributeString(C_Value, col.SortOrder.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement(C_SortIndex_Column);
                        writer.WriteAttributeString(C_Value, col.SortIndex.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement(C_Name);
                        writer.WriteCData(col.Name);
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                        iIndex++;
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                catch (Exception ex)
                {
                    isSaveSucceed = false;
                    // Errors while building are shown to the user in a warning box rather than
                    // logged.
                    ZenmeMex.MessageBox.ShowMessage.Warning(ex.ToString(), MessageBoxButtons.OK);
                }
                finally
                {
                    writer.Close();
                }
            }

            aFileName = GetLayoutDirectory() + aFileName;

            try
            {
                // WriteAllText creates or replaces the file at the layout directory path. A
                // failure here is also shown as a warning and makes the result false.
                File.WriteAllText(aFileName, strBuilder.ToString());
                isSaveSucceed = true;
            }
            catch (Exception ex)
            {
                isSaveSucceed = false;
                ZenmeMex.MessageBox.ShowMessage.Warning(ex.ToString(), MessageBoxButtons.OK);
            }

            return isSaveSucceed;
        }

        /// <summary>
        /// load custom columns layout  xml 
        /// </summary>
        /// <param name="rm"></param>
        /// <param name="aFileName"></param>
        /// <param name="aSourceList"></param>
        /// <param name="aSortList"></param>
        /// <returns></returns>
        public static bool LoadCustomColumnsLayout(ResourceManager rm, string aFileName, BindingList<GridColumn> aSourceList, BindingList<GridColumn> aSortList)
        {
            // Both lists are cleared first, so the caller never gets entries from an earlier load
            // mixed with this one. The reader comes from the saved file when it has content;
            // otherwise GetDefalutXMLFile builds it from the resource default.
            bool bReturn = false;
            string strPath = GetLayoutDirectory() + aFileName;
            TCommon.CheckFileExists(strPath);
            XmlReader aReader = null;
            aSourceList.Clear();
            aSortList.Clear();

            if (TCommon.FileSize(strPath) > 0)
            {
                try
                {
                    // XmlReader.Create on a path opens the file at once, so a file that cannot be
                    // opened fails here and switches to the resource default. Malformed content
                    // only fails later, during the reading loop.
                    aReader = XmlReader.Create(strPath);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    bReturn = GetDefalutXMLFile(rm, aFileName, ref aReader);

                    TBaseLogMessage.SendException(ZenmeMex.Common.Business.DebugLog.LogCategory.Common, ex);
                }
            }
            else
            {
                bReturn = GetDefalutXMLFile(rm, aFileName, ref aReader);
            }

            if (aReader == null)
            {
                return false;
            }

            using (aReader)
            {
                // Each Column and SortColumn element is read as a subtree string and turned into a
                // new, detached GridColumn. These objects carry only names and stored values, and
                // the helpers below match them to a view's columns by Name.
                if (TXMLOperator.gotoNode(aReader, C_CustomLayoutRoot))
                {
                    try
                    {
                        do
                        {
                            aReader.MoveToContent();
                            if (aReader.NodeType == XmlNodeType.Element)
                            {
                                if (C_Column.Equals(aReader.Name))
                                {
                                    GridColumn col = FillColumnsDatafromXml(TXMLOperator.readNodeTreeString(aReader));
                                    aSourceList.Add(col);
                                }
                                else if (C_SortColumn.Equals(aReader.Name))
                                {
                                    GridColumn sortcol = FillSortColumnsDatafromXml(TXMLOperator.readNodeTreeString(aReader));
                                    aSortList.Add(sortcol);
                                }
                            }
                        }
                        while (aReader.Read());
                    }
                    catch
                    {
                        // On any exception while reading the file, the resource default is opened
                        // and parsed with the same loop, and bReturn takes the result of opening
                        // it. Exceptions in this second pass are not caught.
                        bReturn = GetDefalutXMLFile(rm, aFileName, ref aReader);
                        if (aReader == null)
                        {
                            return false;
                        }

                        if (TXMLOperator.gotoNode(aReader, C_CustomLayoutRoot))
                        {
                            do
                            {
                                aReader.MoveToContent();
                                if (aReader.NodeType == XmlNodeType.Element)
                                {
                                    if (C_Column.Equals(aReader.Name))
                                    {
                                        GridColumn col = FillColumnsDatafromXml(TXMLOperator.readNodeTreeString(aReader));
                                        aSourceList.Add(col);
                                    }
                                    else if (C_SortColumn.Equals(aReader.Name))
                                    {
                                        GridColumn sortcol = FillSortColumnsDatafromXml(TXMLOperator.readNodeTreeString(aReader));
                                        aSortList.Add(sortcol);
                                    }
                                }
                            }
                            while (aReader.Read());
                        }
                    }
                }
                aReader.Close();
            }
            return bReturn;
        }

        /// <summary>
        /// load xml to gridcolumn
        /// </summary>
        /// <param name="aXML"></param>
        /// <returns></returns>
        public static GridColumn FillColumnsDatafromXml(string aXML)
        {
            // Parses one Column fragment, as written by SaveCustomCloumnsLayout, into a new
            // unattached GridColumn. VisibleIndex and Visible come from each element's Value
            // attribute, and Name comes from the CDATA text. Missing elements leave the GridColumn
            // defaults. Non-numeric or non-boolean text throws FormatException to the caller.
            GridColumn aCln = new GridColumn();
            using (StringReader stringReader = new StringReader(aXML))
            {
                using (XmlReader xmlReader = XmlReader.Create(stringReader))
                {
                    if (TXMLOperator.gotoNode(xmlReader, C_Column))
                    {
                        do
                        {
                            xmlReader.MoveToContent();
                            if (xmlReader.NodeType == XmlNodeType.Element)
                            {
                                if (C_Column_VisibleIndex.Equals(xmlReader.Name))
                                {
                                    // The attribute loop keeps the last attribute's value. The
                                    // writer puts only Value on these elements, so that is the
                                    // value used.
                                    while (xmlReader.MoveToNextAttribute())
                                    {
                                        aCln.VisibleIndex = Convert.ToInt32(xmlReader.Value);
                                    }
                                }
                                else if (C_Column_Visable.Equals(xmlReader.Name))
                                {
                                    while (xmlReader.MoveToNextAttribute())
                                    {
                                        aCln.Visible = Convert.ToBoolean(xmlReader.Value);
                                    }
                                }
                                else if (C_Name.Equals(xmlReader.Name))
                                {
                                    aCln.Name = TXMLOperator.readNodeValue(xmlReader);
                                }
                            }
                        }
                        while (xmlReader.Read());
                    }
                }
            }
            return aCln;
        }

        /// <summary>
        ///  load xml to gridcolumn
        /// </summary>
        /// <param name="aXML"></param>
        /// <returns></returns>
        public static GridColumn FillSortColumnsDatafromXml(string aXML)
        {
            // Parses one SortColumn fragment into a new unattached GridColumn that carries
            // SortMode, SortOrder, SortIndex and Name. An unknown enum name makes Enum.Parse throw
            // ArgumentException, and bad numbers throw FormatException; neither is caught here.
            GridColumn aCln = new GridColumn();

            using (StringReader stringReader = new StringReader(aXML))
            {
                using (XmlReader xmlReader = XmlReader.Create(stringReader))
                {
                    if (TXMLOperator.gotoNode(xmlReader, C_SortColumn))
                    {
                        do
                        {
                            xmlReader.MoveToContent();
                            if (xmlReader.NodeType == XmlNodeType.Element)
                            {
                                if (C_SortMode_Column.Equals(xmlReader.Name))
                                {
                                    while (xmlReader.MoveToNextAttribute())
                                    {
                                        aCln.SortMode = (ColumnSortMode)Enum.Parse(typeof(ColumnSortMode), xmlReader.Value);
                                    }
                                }
                                else if (C_SortOrder_Column.Equals(xmlReader.Name))
                                {
                                    while (xmlReader.MoveToNextAttribute())
                                    {
                                        aCln.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), xmlReader.Value);
                                    }
                                }
                                else if (C_SortIndex_Column.Equals(xmlReader.Name))
                                {
                                    while (xmlReader.MoveToNextAttribute())
                                    {
                                        aCln.SortIndex = Convert.ToInt32(xmlReader.Value);
                                    }
                                }
                                else if (C_Name.Equals(xmlReader.Name))
                                {
                                    aCln.Name = TXMLOperator.readNodeValue(xmlReader);
                                }
                            }
                        }
                        while (xmlReader.Read());
                    }
                }
            }
            return aCln;
        }

        /// <summary>
        /// get target column item's index
        /// </summary>
        /// <param name="aList"></param>
        /// <param name="aCln"></param>
        /// <returns></returns>
        public static int GetColumnIndex(BindingList<GridColumn> aList, GridColumn aCln)
        {
            // Matches by Name, not by reference, so detached columns read from XML can be found in
            // lists that hold the view's own columns, and the reverse. Returns the first match, or
            // -1 when there is none.
            for (int i = 0; i < aList.Count; i++)
            {
                if (aList[i].Name == aCln.Name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// get target column item's index in view
        /// </summary>
        /// <param name="aCln"></param>
        /// <param name="aView"></param>
        /// <returns></returns>
        public static int GetViewColumnIndex(GridColumn aCln, GridView aView)
        {
            // Searches aView.Columns by Name. The result is the position in the Columns
            // collection, not the column's visible position, and -1 when no view column has that
            // name.
            for (int i = 0; i < aView.Columns.Count; i++)
            {
                if (aView.Columns[i].Name == aCln.Name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// set view columns visable or not
        /// </summary>
        /// <param name="aView"></param>
        /// <param name="aList"></param>
        public static void SetViewVisableColumns(GridView aView, BindingList<GridColumn> aList)
        {
            // Every view column becomes non-editable, read-only and unfocusable. Columns whose
            // Name is not in aList are hidden. Then each listed column found in the view gets the
            // list entry's VisibleIndex, in list order, and the column widths are best-fitted to
            // their content.
            for (int i = 0; i < aView.Columns.Count; i++)
            {
                GridColumn col = aView.Columns[i];
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowFocus = false;
                if (SaveLoadLayout.GetColumnIndex(aList, col) < 0)
                {
                    col.Visible = false;
                }
            }
            for (int i = 0; i < aList.Count; i++)
            {
                int curIndex = SaveLoadLayout.GetViewColumnIndex(aList[i], aView);
                if (curIndex >= 0)
                {
                    // Assignments run in list order, so when entries carry indices like 0, 1, 2
                    // the view ends up in that order. Later assignments can shift columns placed
                    // earlier.
                    aView.Columns[curIndex].VisibleIndex = aList[i].VisibleIndex;
                }
            }
            aView.BestFitColumns();
        }

        /// <summary>
        /// update the source list for the specific range ,must be the same every direction.
        /// </summary>
        /// <param name="aList"></param>
        /// <param name="aStartIndex"></param>
        /// <param name="aEndIndex"></param>
        public static void UpdateColumnsIndex(BindingList<GridColumn> aList, int aStartIndex, int aEndIndex)
        {
            // Moves the item at aEndIndex to aStartIndex and shifts the items between one place
            // right, renumbering VisibleIndex along the way. For example, [A,B,C,D] with start 1
            // and end 3 becomes [A,D,B,C], with D=1, B=2 and C=3. aEndIndex is clamped to the last
            // index. Nothing happens when start is greater than end.
            if (aEndIndex > aList.Count - 1)
            {
                aEndIndex = aList.Count - 1;
            }

            for (int i = aStartIndex; i <= aEndIndex; i++)
            {
                //SWAP
                GridColumn col = aList[i];
                aList[i] = aList[aEndIndex];
                aList[aEndIndex] = col;

                // Each pass swaps the current item with the one at aEndIndex, which carries the
                // original end item forward and rotates the range. Only the positions from
                // aStartIndex to aEndIndex are renumbered.
                aList[i].VisibleIndex = i;
            }
        }

        /// <summary>
        /// get sort column ,used for default load
        /// </summary>
        /// <param name="aSourceList"></param>
        /// <param name="aSortList"></param>
        /// <returns></returns>
        public static GridColumn GetSortColumn(BindingList<GridColumn> aSourceList, BindingList<GridColumn> aSortList)
        {
            // Walks aSourceList in order and returns the sort-list entry for the first source
            // column that also appears in aSortList by Name. The earliest column in source order
            // wins, whatever the order of aSortList. Returns null when nothing matches. The entry
            // returned is the sort-list object, which carries the stored SortOrder.
            for (int i = 0; i < aSourceList.Count; i++)
            {
                int index = GetColumnIndex(aSortList, aSourceList[i]);
                if (index >= 0)
                {
                    return aSortList[index];
                }
            }
            return null;
        }

        /// <summary>
        /// add current sort columns to sort List
        /// </summary>
        /// <param name="aView"></param>
        /// <param name="aSortColumn"></param>
        /// <param name="aSortList"></param>
        public static void AddSortColumns(GridView aView, GridColumn aSortColumn, BindingList<GridColumn> aSortList)
        {
            // Keeps the sort list free of entries for columns now shown in the view: every entry
            // whose Name matches a visible column is removed, and then the view's first sorted
            // column is appended. For example, list [X,Y], visible [Y,Z] and sorting by Z give
            // [X,Z]. Nothing changes when the view has no sorted column.
            if (aView.SortedColumns.Count > 0)
            {
                GridColumn col = aView.SortedColumns[0];
                for (int i = 0; i < aView.VisibleColumns.Count; i++)
                {
                    int index = GetColumnIndex(aSortList, aView.VisibleColumns[i]);
                    if (index >= 0)
                    {
                        aSortList.RemoveAt(index);
                    }
                }
                aSortList.Add(col);
            }
        }

        /// <summary>
        /// sort again for the view
        /// </summary>
        /// <param name="aView"></param>
        /// <param name="aSourceList"></param>
        /// <param name="aSortList"></param>
        public static void SortView(GridView aView, BindingList<GridColumn> aSourceList, BindingList<GridColumn> aSortList)
        {
            // Picks the stored sort entry with GetSortColumn, maps it to the view's column by
            // Name, and replaces any existing sorting with that single column in the stored order.
            // Nothing changes when no stored entry matches a view column.
            GridColumn col;
            col = GetSortColumn(aSourceList, aSortList);
            int viewIndex = col != null ? GetViewColumnIndex(col, aView) : -1;
            if (viewIndex >= 0)
            {
                // BeginSort and EndSort around the change apply the clear and the add as one
                // re-sort. The finally block makes sure EndSort runs even if adding throws.
                aView.BeginSort();
                try
                {
                    aView.SortInfo.Clear();
                    // The view's own column of the same name is sorted, in the saved order.
                    aView.SortInfo.Add(aView.Columns[viewIndex], col.SortOrder);
                }
                finally
                {
                    aView.EndSort();
                }
            }
        }
    }
}
