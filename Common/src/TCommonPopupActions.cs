/*
 * Builds the context menus of a desktop UI and carries out their commands: edit, file and print
 * items for MemoEdit and SyntaxEditor text editors, export, print and column-command items for
 * grid views and tree lists, and a toolbar item that shows or hides button captions. Attach
 * methods create bar items, link them into a popup menu and hook static handlers. The handlers
 * find their target in static state that is set when a menu opens and cleared on CloseUp. Failing
 * that, they use the BIToOwner map from bar item to registering component. Editor items are
 * enabled in BeforePopup and routed through TakeAction to per-editor action methods.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Collections.Generic;
using DevExpress.Data;
using System.Threading;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.MessageBox;



namespace ZenmeMex.Common
{
    /// <summary>
    /// TCommonPopupActions contains all the Menu Item Methods to perform action, eg ( Cut, Copy, Paste, Delete,..)
    /// </summary>
    public class TCommonPopupActions
    {
        #region Private/Protected Members
        /// <summary>
        /// The control the editor popup currently acts on. bmBarManager_QueryShowPopupMenu sets it
        /// just before a bar manager shows a popup, aPopupMenu_BeforePopup reads it to enable
        /// items, the editor click handlers pass it to TakeAction, and aPopupMenu_CloseUp resets it
        /// to null. Because it is static, one value is shared by every editor menu in the process,
        /// so only one editor popup is tracked at a time.
        /// </summary>
        private static Control popupControl;
        /// <summary>
        /// Maps a grid or tree bar item to the view or tree list it was attached for, filled by
        /// RegisterOwner. Click handlers fall back to it through TryLookupOwner when the
        /// CurrentView or CurrentControl field is null, for example after the popup has closed.
        /// </summary>
        static Dictionary<BarItem, object> BIToOwner = new Dictionary<BarItem, object>();
        /// <summary>
        /// Read once when the class is first used; PromptOpenNow shows it as the message box
        /// caption.
        /// </summary>
        static string Product_Name = rsPopupMenu.Product_Name;
        #endregion

        #region OneXE

        /// <summary>
        /// Export format chosen in the grid Save As submenu; GridView.GetDocumentType maps the item
        /// names biXls, biHtml, biPdf, biTxt and biXml onto these values for the OnBeforeSave and
        /// OnAfterSave arguments.
        /// </summary>
        public enum DocumentType
        {
            Excel,
            HTML,
            PDF,
            TXT,
            XML
        };

        public delegate void delegate_ModifyRowCountforColumnHeader(DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view);

        #endregion

        #region Internationalization
        /// <summary>
        /// Get strings from string resources according to the object name
        /// </summary>
        /// <param name="stringName"></param>
        /// <returns></returns>
        static string GetString(string stringName)
        {
            // Item names double as resource keys: every menu item is given its Name first and then
            // its Caption from this lookup, so renaming an item or one of the name constants also
            // needs a matching resource entry. ResourceManager.GetString returns null for a key it
            // does not have, which leaves the caption empty.
            return rsPopupMenu.ResourceManager.GetString(stringName);
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// When the right-click lands on a MaskBox, the inner text box hosted by DevExpress text
        /// editors, its parent is stored instead, so the Editor helpers receive the editor control
        /// that hosts it. They only recognise MemoEdit and SyntaxEditor; for anything else they log
        /// the control and report false. Any other control is stored as it is.
        /// </summary>
        static void bmBarManager_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Control is DevExpress.XtraEditors.Mask.MaskBox)
            {
                popupControl = e.Control.Parent;
            }
            else
            {
                popupControl = e.Control;
            }
        }
        /// <summary>
        /// Clears the shared target when a menu wired by Editor.AttachMenu closes, so a later
        /// BeforePopup without a fresh QueryShowPopupMenu finds null and returns early instead of
        /// acting on a stale control.
        /// </summary>
        static void aPopupMenu_CloseUp(object sender, EventArgs e)
        {
            popupControl = null;
        }
        #endregion

        #region public events
        /// <summary>
        /// Raised by GridView.MultipleRowEventHandler when the column-header Multiple Row check
        /// item changes; the sender is that DXMenuCheckItem, whose Tag holds the grid control, so a
        /// subscriber can reach the view to call GridView.MultipleRow or SingleRow.
        /// </summary>
        public static event System.EventHandler OnColumnPopupforMultipleRow;


        #endregion

        #region printing
        /// <summary>
        /// Prints a grid or tree list. A PrintingSystem and a PrintableComponentLink are created
        /// and disposed for each call, and the link document is built first. Then the two custom
        /// control subclasses open their own print preview, while any other printable component
        /// gets the link's print dialog. An exception from the preview or print dialog step is
        /// replaced by the shared printer-setup warning.
        /// </summary>
        private static void PrintControl(DevExpress.XtraPrinting.IPrintable aControl)
        {
            using (DevExpress.XtraPrinting.PrintingSystem printer = new DevExpress.XtraPrinting.PrintingSystem())
            {
                using (DevExpress.XtraPrinting.PrintableComponentLink link = new DevExpress.XtraPrinting.PrintableComponentLink(printer))
                {
                    link.Component = aControl;
                    link.CreateDocument();
                    try
                    {
                        if (aControl is DevExpressGridControl)
                        {
                            (aControl as DevExpressGridControl).ShowPrintPreview();
                        }
                        else if (aControl is DevExpressTreeList)
                        {
                            (aControl as DevExpressTreeList).ShowPrintPreview();
                        }
                        else
                        {
                            link.PrintDlg();
                        }
                    }
                    catch
                    {
                        ShowMessage.Warning(rcCommon.WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup, MessageBoxButtons.OK);
                    }
                }
            }
        }
        /// <summary>
        /// 打印编辑器里的文本
        /// </summary>
        /// <param name="Text"></param>
        static string PrintText = "";
        /// <summary>
        /// Prints plain editor text. The text is parked in the static PrintText field because
        /// link_CreateDetailArea, which the link calls during CreateDocument, has no other way to
        /// receive it. The handler is attached before CreateDocument so the detail area is drawn
        /// with that text. A failure in the print dialog produces the printer-setup warning.
        /// </summary>
        private static void PrintEditorText(string Text)
        {
            using (DevExpress.XtraPrinting.PrintingSystem printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem())
            {
                using (DevExpress.XtraPrinting.Link link = new DevExpress.XtraPrinting.Link(printingSystem1))
                {
                    PrintText = Text;

                    link.CreateDetailArea += new DevExpress.XtraPrinting.CreateAreaEventHandler(link_CreateDetailArea);

                    link.CreateDocument();

                    try
                    {
                        link.PrintDlg();
                    }
                    catch
                    {
                        ShowMessage.Warning(rcCommon.WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup, MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Draws PrintText as one black string brick with no border, placed at the top-left corner
        /// and sized to the client area of the page.
        /// </summary>
        static void link_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            using (DevExpress.XtraPrinting.PrintingSystem priningSystem1 = new DevExpress.XtraPrinting.PrintingSystem())
            {
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0, 0, e.Graph.ClientPageSize.ToSize().Width, e.Graph.ClientPageSize.ToSize().Height);
                e.Graph.DrawString(PrintText, Color.Black, bounds, DevExpress.XtraPrinting.BorderSide.None);
            }
        }

        #endregion



        /// <summary>
        /// Promt user this file has exported to {XXXX}, do you want to open now?
        /// </summary>
        /// <remarks></remarks>
        static void PromptOpenNow(string aPath)
        {

            // Asks whether to open the exported file; on Yes the path itself is given to
            // Process.Start as the file name. Disposing the Process in the using block releases
            // the component's own resources and does not close whatever was started.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(rsPopupMenu.msgOpenFile, Product_Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                using (System.Diagnostics.Process aProcess = new System.Diagnostics.Process())
                {
                    aProcess.StartInfo.FileName = aPath;
                    aProcess.Start();
                }
            }
        }

        /// <summary>
        /// Resolves the component registered for the clicked item. The item itself is tried first,
        /// then the item that owns the clicked link. This is how an export choice inside the Save
        /// As submenu finds its view, since only bsiSaveAs, biPrint and bsiGridFunctions are
        /// registered. gv is null when neither is registered or the stored owner is not a T.
        /// </summary>
        private static void TryLookupOwner<T>(ItemClickEventArgs e, out T gv) where T : class
        {
            gv = null;
            object outValue;
            // Entries are keyed by item and removed when their owner is disposed.
            if (e.Item != null && BIToOwner.TryGetValue(e.Item, out outValue))
            {
                gv = outValue as T;
            }
            else if (e.Link != null && e.Link.OwnerItem != null && BIToOwner.TryGetValue(e.Link.OwnerItem, out outValue))
            {
                gv = outValue as T;
            }
        }

        /// <summary>
        /// Records aOwner for aItem, replacing any earlier owner of the same item. The Disposed
        /// handler removes the entry, so the static map stops referencing the owner once it is
        /// disposed.
        /// </summary>
        private static void RegisterOwner(BarItem aItem, System.ComponentModel.Component aOwner)
        {
            BIToOwner[aItem] = aOwner;
            aOwner.Disposed += (s, ev) => BIToOwner.Remove(aItem);
        }

        #region Common
        /// <summary>
        /// Convenience overloads pass an empty file name and an empty start folder. Each overload
        /// returns the chosen full path, or an empty string when the user cancels, and callers test
        /// for the empty string to stop.
        /// </summary>
        public static string ShowSaveFileDialog(string title, string filter)
        {
            return ShowSaveFileDialog(title, filter, "");
        }

        public static string ShowSaveFileDialog(string title, string filter, string fileName)
        {
            return ShowSaveFileDialog(title, filter, fileName, "");
        }
        /// <summary>
        /// The dialog title is the strSaveAs resource followed by title. RestoreDirectory puts the
        /// process working directory back after the dialog. InitialDirectory is only set when path
        /// is non-empty, so an empty path lets the dialog pick its own start folder.
        /// </summary>
        public static string ShowSaveFileDialog(string title, string filter, string fileName, string path)
        {
            using (SaveFileDialog dlgSave = new System.Windows.Forms.SaveFileDialog())
            {
                dlgSave.RestoreDirectory = true;
                dlgSave.Title = rsPopupMenu.strSaveAs + title;
                dlgSave.FileName = fileName;
                dlgSave.Filter = filter;
                if (!string.IsNullOrEmpty(path))
                {
                    dlgSave.InitialDirectory = path;
                }
                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    return dlgSave.FileName;
                }
                return "";
            }
        }
        /// <summary>
        /// Works like the other overloads with an empty file name, but lets the caller turn off the
        /// dialog's prompt before overwriting an existing file.
        /// </summary>
        public static string ShowSaveFileDialog(string title, string filter, bool OverwritePrompt)
        {
            using (SaveFileDialog dlgSave = new System.Windows.Forms.SaveFileDialog())
            {
                dlgSave.OverwritePrompt = OverwritePrompt;
                dlgSave.RestoreDirectory = true;
                dlgSave.Title = rsPopupMenu.strSaveAs + title;
                dlgSave.FileName = "";
                dlgSave.Filter = filter;
                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    return dlgSave.FileName;
                }
                return "";
            }
        }
        /// <summary>
        /// 打开文件选择对话框
        /// </summary>
        /// <returns></returns>
        public static string ShowOpenFileDialog()
        {
            // Opens with the strOpenFile title and the FilterAllTxtSql filter; the editor Open
            // action uses this overload.
            return ShowOpenFileDialog(rsPopupMenu.strOpenFile, TFileActions.FilterAllTxtSql);
        }
        /// <summary>
        /// Returns the selected path, or an empty string on cancel. The title is used as given,
        /// without the Save As prefix that ShowSaveFileDialog adds.
        /// </summary>
        public static string ShowOpenFileDialog(string title, string filter)
        {
            using (OpenFileDialog dlgOpen = new System.Windows.Forms.OpenFileDialog())
            {
                dlgOpen.RestoreDirectory = true;
                dlgOpen.Title = title;
                dlgOpen.Filter = filter;
                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    return dlgOpen.FileName;
                }
                return "";
            }
        }
        #endregion
        #region Popup For Editor

        /// <summary>
        /// Context menu for text editors. AttachMenu creates ten buttons through CreateItems and
        /// wires three menu events. When a menu opens, aPopupMenu_BeforePopup finds the buttons
        /// again by their Name constants and enables them for the control in popupControl. Each
        /// click calls TakeAction, which dispatches to MemoEditActions or SyntaxEditorActions; any
        /// other control type is only logged.
        /// </summary>
        public class Editor
        {
            const string Z_OpenButtonName = "biOpen";
            const string Z_UndoButtonName = "biUndo";
            const string Z_RedoButtonName = "biRedo";
            const string Z_CutButtonName = "biCut";
            const string Z_CopyButtonName = "biCopy";
            const string Z_PasteButtonName = "biPaste";
            const string Z_DeleteButtonName = "biDelete";
            const string Z_SelectAllButtonName = "biSelectAll";
            const string Z_SaveButtonName = "biSave";
            const string Z_PrintButtonName = "biPrint";

            /// <summary>
            /// Consulted before a SyntaxEditor paste: when subscribed, pasting only happens if the
            /// delegate returns false. With several subscribers, the C# multicast call returns the
            /// value of the last one.
            /// </summary>
            public static event delegeate_bool ClipboardHasInvalidCharacters;

            /// <summary>
            /// Adds the editor items to aPopupMenu. A read-only editor gets no Open, Undo or Redo
            /// item, and a MemoEdit gets no Redo. Each call makes new BarButtonItem objects and
            /// subscribes the menu and manager events again, so attaching the same menu twice gives
            /// two sets of items and handlers. BeginGroup separates Open, Undo/Redo, Cut to Delete,
            /// Select All, and Save/Print.
            /// </summary>
            public static void AttachMenu(DevExpress.XtraBars.BarManager aBarManager, DevExpress.XtraBars.PopupMenu aPopupMenu, Control aControl, bool isReadOnly)
            {
                BarButtonItem biOpen = null, biUndo = null, biRedo = null, biCut = null, biCopy = null, biPaste = null, biDelete = null, biSelectAll = null, biSave = null, biPrint = null;

                int IMenuItemCount = 0; //chk when the count> 'T' MaximumLink in store procedure then hide the missing link
                int T = 3;//MaximumLink
                // The existing link count is only read for the menu named pumSQLTextEditor; for
                // every other menu IMenuItemCount stays 0 and all items are added. The count is
                // taken once before any item is added, so the menu gets either all of the items or
                // none. With T = 3, a pumSQLTextEditor menu already holding 4 links gets no new
                // links, though each item is still given the bar manager.
                if (aPopupMenu.Name == "pumSQLTextEditor")
                {
                    IMenuItemCount = aPopupMenu.ItemLinks.Count;
                }
                // Makes sure the bar manager has finished its initialisation before items are
                // assigned to it and linked into the menu.
                aBarManager.ForceInitialize();

                CreateItems(out biOpen, out biUndo, out biRedo, out biCut, out biCopy,
                        out biPaste, out biDelete, out biSelectAll, out biSave, out biPrint);
                if (!isReadOnly)
                {
                    biOpen.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biOpen);
                    }
                    biUndo.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biUndo).BeginGroup = true;
                    }
                    if (!(aControl is MemoEdit))
                    {
                        biRedo.Manager = aBarManager;
                        if (IMenuItemCount <= T)
                        {
                            aPopupMenu.AddItem(biRedo);
                        }
                    }
                }
                biCut.Manager = aBarManager;
                if (IMenuItemCount <= T)
                {
                    aPopupMenu.AddItem(biCut).BeginGroup = true;
                }
                biCopy.Manager = aBarManager;
                if (IMenuItemCount <= T)
                {
                    aPopupMenu.AddItem(biCopy);
                }
                biPaste.Manager = aBarManager;
                if (IMenuItemCount <= T)
                {
                    aPopupMenu.AddItem(biPaste);
                }
                biDelete.Manager = aBarManager;
                if (IMenuItemCount <= T)
                {
                    aPopupMenu.AddItem(biDelete);
                }
                biSelectAll.Manager = aBarManager;
                if (IMenuItemCount <= T)
                {
                    aPopupMenu.AddItem(biSelectAll).BeginGroup = true;
                }
                biSave.Manager = aBarManager;
                if (IMenuItemCount <= T)
                {
                    aPopupMenu.AddItem(biSave).BeginGroup = true;
                }
                biPrint.Manager = aBarManager;
                if (IMenuItemCount <= T)
                {
                    aPopupMenu.AddItem(biPrint);
                }
                // BeforePopup refreshes item states from popupControl, and CloseUp clears
                // popupControl again; Menu_Popup is an empty handler.
                aPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(aPopupMenu_BeforePopup);
                aPopupMenu.Popup += new System.EventHandler(Menu_Popup);
                aPopupMenu.CloseUp += new System.EventHandler(aPopupMenu_CloseUp);


                // QueryShowPopupMenu fires before the manager shows a popup for a control, which
                // is where popupControl is captured. Without it, BeforePopup would find null and
                // every item would keep its previous enabled state.
                aBarManager.QueryShowPopupMenu += bmBarManager_QueryShowPopupMenu;


            }

            /// <summary>
            /// Variant driven by a MenuPopup settings object: each item is added only when its Show
            /// flag is set, with the same grouping as the other overload. Redo is still skipped for
            /// a MemoEdit.
            /// </summary>
            public static void AttachMenu(DevExpress.XtraBars.BarManager aBarManager, DevExpress.XtraBars.PopupMenu aPopupMenu, Control aControl, MenuPopup ShowMenuSettings)
            {
                BarButtonItem biOpen = null, biUndo = null, biRedo = null, biCut = null, biCopy = null, biPaste = null, biDelete = null, biSelectAll = null, biSave = null, biPrint = null;

                int IMenuItemCount = 0; //chk when the count> 'T' MaximumLink in store procedure then hide the missing link
                int T;
                // The link limit depends on the settings: 13 when Undo/Redo is shown, otherwise 11
                // when Open is shown, otherwise 6. It is compared with the link count a
                // pumSQLTextEditor menu had before any item was added. For example, such a menu
                // with 12 links gets the items when Undo/Redo is shown (12 <= 13) but not when
                // only Open is (12 > 11).
                if (ShowMenuSettings.ShowUndoRedoButton)
                {
                    T = 13;
                }
                else if (ShowMenuSettings.ShowOpenButton)
                {
                    T = 11;
                }
                else
                {
                    T = 6;
                }
                if (aPopupMenu.Name == "pumSQLTextEditor")
                {
                    IMenuItemCount = aPopupMenu.ItemLinks.Count;
                }
                aBarManager.ForceInitialize();

                CreateItems(out biOpen, out biUndo, out biRedo, out biCut, out biCopy,
                        out biPaste, out biDelete, out biSelectAll, out biSave, out biPrint);

                if (ShowMenuSettings.ShowOpenButton)
                {
                    biOpen.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biOpen);
                    }
                }

                if (ShowMenuSettings.ShowUndoRedoButton)
                {
                    biUndo.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biUndo).BeginGroup = true;
                    }
                    if (!(aControl is MemoEdit))
                    {
                        biRedo.Manager = aBarManager;
                        if (IMenuItemCount <= T)
                        {
                            aPopupMenu.AddItem(biRedo);
                        }
                    }
                }

                if (ShowMenuSettings.ShowCutButton)
                {
                    biCut.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biCut).BeginGroup = true;
                    }
                }

                if (ShowMenuSettings.ShowCopyButton)
                {
                    biCopy.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biCopy);
                    }
                }
                if (ShowMenuSettings.ShowPasteButton)
                {
                    biPaste.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biPaste);
                    }
                }

                if (ShowMenuSettings.ShowDeleteButton)
                {
                    biDelete.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biDelete);
                    }
                }
                if (ShowMenuSettings.ShowSelectAllButton)
                {
                    biSelectAll.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biSelectAll).BeginGroup = true;
                    }
                }

                if (ShowMenuSettings.ShowSaveButton)
                {
                    biSave.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biSave).BeginGroup = true;
                    }
                }

                if (ShowMenuSettings.ShowPrintButton)
                {
                    biPrint.Manager = aBarManager;
                    if (IMenuItemCount <= T)
                    {
                        aPopupMenu.AddItem(biPrint);
                    }
                }
                aPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(aPopupMenu_BeforePopup);
                aPopupMenu.Popup += new System.EventHandler(Menu_Popup);
                aPopupMenu.CloseUp += new System.EventHandler(aPopupMenu_CloseUp);


                aBarManager.QueryShowPopupMenu += bmBarManager_QueryShowPopupMenu;


            }

            /// <summary>
            /// Builds the ten buttons, each with its Name constant, a caption looked up by that
            /// name, its click handler and a glyph; Select All gets no glyph. The names must stay
            /// equal to the constants, because GetButtonFromPopupMenu finds the buttons by Name
            /// when the menu opens.
            /// </summary>
            public static void CreateItems(out BarButtonItem biOpen, out BarButtonItem biUndo, out BarButtonItem biRedo, out BarButtonItem biCut, out BarButtonItem biCopy,
                        out BarButtonItem biPaste, out BarButtonItem biDelete, out BarButtonItem biSelectAll, out BarButtonItem biSave, out BarButtonItem biPrint)
            {
                biOpen = new BarButtonItem();
                biOpen.Name = Z_OpenButtonName;
                biOpen.Caption = GetString(biOpen.Name);
                biOpen.ItemClick += biOpen_ItemClick;
                biOpen.Glyph = rsPopupMenu.qso_open;

                biUndo = new BarButtonItem();
                biUndo.Name = Z_UndoButtonName;
                biUndo.Caption = GetString(biUndo.Name);
                biUndo.ItemClick += biUndo_ItemClick;
                biUndo.Glyph = rsPopupMenu.qso_undo;

                biRedo = new BarButtonItem();
                biRedo.Name = Z_RedoButtonName;
                biRedo.Caption = GetString(biRedo.Name);
                biRedo.ItemClick += biRedo_ItemClick;
                biRedo.Glyph = rsPopupMenu.qso_redo;

                biCut = new BarButtonItem();
                biCut.Name = Z_CutButtonName;
                biCut.Caption = GetString(biCut.Name);
                biCut.ItemClick += biCut_ItemClick;
                biCut.Glyph = rsPopupMenu.qso_cut;

                biCopy = new BarButtonItem();
                biCopy.Name = Z_CopyButtonName;
                biCopy.Caption = GetString(biCopy.Name);
                biCopy.ItemClick += biCopy_ItemClick;
                biCopy.Glyph = rsPopupMenu.qso_copy;

                biPaste = new BarButtonItem();
                biPaste.Name = Z_PasteButtonName;
                biPaste.Caption = GetString(biPaste.Name);
                biPaste.ItemClick += biPaste_ItemClick;
                biPaste.Glyph = rsPopupMenu.qso_paste;

                biDelete = new BarButtonItem();
                biDelete.Name = Z_DeleteButtonName;
                biDelete.Caption = GetString(biDelete.Name);
                biDelete.ItemClick += biDelete_ItemClick;
                biDelete.Glyph = rsPopupMenu.qso_delete;

                biSelectAll = new BarButtonItem();
                biSelectAll.Name = Z_SelectAllButtonName;
                biSelectAll.Caption = GetString(biSelectAll.Name);
                biSelectAll.ItemClick += biSelectAll_ItemClick;

                biSave = new BarButtonItem();
                biSave.Name = Z_SaveButtonName;
                biSave.Caption = GetString(biSave.Name);
                biSave.ItemClick += biSave_ItemClick;
                biSave.Glyph = rsPopupMenu.qso_save;

                biPrint = new BarButtonItem();
                biPrint.Name = Z_PrintButtonName;
                biPrint.Caption = GetString(biPrint.Name);
                biPrint.ItemClick += biPrint_ItemClick;
                biPrint.Glyph = rsPopupMenu.qso_print;
            }

            /// <summary>
            /// Actions offered by the editor menu; each button's click handler passes exactly one
            /// of these values.
            /// </summary>
            public enum EditorActions
            {
                eaOpen,
                eaUndo,
                eaRedo,
                eaCut,
                eaCopy,
                eaPaste,
                eaDelete,
                eaSelectAll,
                eaSave,
                eaPrint
            }
            /// <summary>
            /// Runs aAction on a MemoEdit or SyntaxEditor and returns true. For any other object,
            /// including null, it only writes a debug log entry and returns false.
            /// </summary>
            public static bool TakeAction(Object aEditor, EditorActions aAction)
            {
                bool Result = false;
                if (aEditor is MemoEdit)
                {
                    MemoEditActions(aEditor as MemoEdit, aAction);
                    Result = true;
                }
                else if (aEditor is ActiproSoftware.SyntaxEditor.SyntaxEditor)
                {
                    SyntaxEditorActions(aEditor as ActiproSoftware.SyntaxEditor.SyntaxEditor, aAction);
                    Result = true;
                }
                else
                {
                    TBaseLogMessage.SendLog(LogCategory.Debug, "Action not handle in TCommonPopupActions");
                    Result = false;
                }
                return Result;
            }

            #region Implement

            static void Menu_Popup(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Sets each item's Enabled state just before the menu opens, from the editor in
            /// popupControl. When popupControl is null the method logs and returns, leaving the
            /// items as they were. Copy needs a selection, and Save, Select All and Print need some
            /// text. A read-only editor disables Cut, Paste, Delete, Open, Undo and Redo; an
            /// editable one enables them from its selection, the clipboard and its undo history.
            /// </summary>
            static void aPopupMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (popupControl == null)
                {

                    TBaseLogMessage.SendError(LogCategory.Debug, "Invalid popupControl in Menu_Popup");
                    return;
                }


                BarButtonItem biCopy = null, biSelectAll = null, biPrint = null, biSave = null, biCut = null, biPaste = null, biDelete = null, biOpen = null, biUndo = null, biRedo = null;

                // Only a PopupMenu sender is searched. Items the menu does not contain stay null
                // and are skipped below, so menus built with some items left out still work.
                if (sender is PopupMenu aMenu)
                {
                    GetButtonFromPopupMenu(aMenu, out biCopy, out biSelectAll, out biPrint, out biSave, out biCut, out biPaste, out biDelete, out biOpen, out biUndo, out biRedo);
                }

                if (biCopy != null)
                {
                    biCopy.Enabled = EditorCanCopy(popupControl);
                }
                if (biSave != null)
                {
                    biSave.Enabled = EditorHasText(popupControl);
                }
                if (biSelectAll != null)
                {
                    biSelectAll.Enabled = EditorHasText(popupControl);
                }
                if (biPrint != null)
                {
                    biPrint.Enabled = EditorHasText(popupControl);
                }
                // Read-only branch: the editing items are switched off whatever the selection or
                // clipboard holds.
                if (EditorReadOnly(popupControl))
                {
                    //can cut
                    if (biCut != null)
                    {
                        biCut.Enabled = false;
                    }

                    //can paste
                    if (biPaste != null)
                    {
                        biPaste.Enabled = false;
                    }

                    //can delete
                    if (biDelete != null)
                    {
                        biDelete.Enabled = false;
                    }

                    //can open
                    if (biOpen != null)
                    {
                        biOpen.Enabled = false;
                    }

                    //can undo
                    if (biUndo != null)
                    {
                        biUndo.Enabled = false;
                    }

                    //can redo
                    if (biRedo != null)
                    {
                        biRedo.Enabled = false;
                    }
                }
                else
                {
                    //can cut
                    if (biCut != null)
                    {
                        // Cut and Delete follow the same selection test as Copy. They are enabled
                        // only when text is selected.
                        biCut.Enabled = EditorCanCopy(popupControl);
                    }

                    //can paste
                    IDataObject clipObj = Clipboard.GetDataObject();
                    // Paste is offered only when the clipboard holds data that can be read as a
                    // string.
                    if (biPaste != null)
                    {
                        biPaste.Enabled = clipObj.GetDataPresent(typeof(string));
                    }

                    //can delete
                    if (biDelete != null)
                    {
                        biDelete.Enabled = EditorCanCopy(popupControl);
                    }

                    //can open
                    if (biOpen != null)
                    {
                        biOpen.Enabled = true;
                    }

                    //can undo
                    if (biUndo != null)
                    {
                        // Undo follows the editor's own history: MemoEdit.CanUndo, or
                        // UndoRedo.CanUndo of the SyntaxEditor document.
                        biUndo.Enabled = EditorCanUndo(popupControl);
                    }
                    //can redo
                    if (!(popupControl is MemoEdit))
                    {
                        if (biRedo != null)
                        {
                            // Redo is re-evaluated only for controls other than MemoEdit, because
                            // AttachMenu builds a MemoEdit menu without a Redo item.
                            biRedo.Enabled = EditorCanRedo(popupControl);
                        }
                    }
                }

            }

            /// <summary>
            /// Scans the menu's links and matches each BarButtonItem by Name against the ten
            /// constants. Every out value starts as null, and a later link with the same name
            /// replaces an earlier match.
            /// </summary>
            static void GetButtonFromPopupMenu(PopupMenu aPopupMenu, out BarButtonItem biCopy, out BarButtonItem biSelectAll, out BarButtonItem biPrint, out BarButtonItem biSave, out BarButtonItem biCut, out BarButtonItem biPaste, out BarButtonItem biDelete, out BarButtonItem biOpen, out BarButtonItem biUndo, out BarButtonItem biRedo)
            {
                biCopy = null;
                biSelectAll = null;
                biPrint = null;
                biSave = null;
                biCut = null;
                biPaste = null;
                biDelete = null;
                biOpen = null;
                biUndo = null;
                biRedo = null;
                for (int i = 0; i < aPopupMenu.ItemLinks.Count; i++)
                {
                    BarButtonItem aButton = aPopupMenu.ItemLinks[i].Item as BarButtonItem;
                    if (aButton != null)
                    {
                        switch (aButton.Name)
                        {
                            case Z_CopyButtonName:
                                biCopy = aButton;
                                break;
                            case Z_SelectAllButtonName:
                                biSelectAll = aButton;
                                break;
                            case Z_PrintButtonName:
                                biPrint = aButton;
                                break;
                            case Z_SaveButtonName:
                                biSave = aButton;
                                break;
                            case Z_CutButtonName:
                                biCut = aButton;
                                break;
                            case Z_PasteButtonName:
                                biPaste = aButton;
                                break;
                            case Z_DeleteButtonName:
                                biDelete = aButton;
                                break;
                            case Z_OpenButtonName:
                                biOpen = aButton;
                                break;
                            case Z_UndoButtonName:
                                biUndo = aButton;
                                break;
                            case Z_RedoButtonName:
                                biRedo = aButton;
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// True when the editor has a non-empty selection; used for Copy, Cut and Delete. An
            /// unhandled control type is logged and counts as having no selection.
            /// </summary>
            static bool EditorCanCopy(Object aObject)
            {
                if (aObject is MemoEdit)
                {
                    return (aObject as MemoEdit).SelectedText.Length > 0;
                }
                else if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
                {
                    return (aObject as ActiproSoftware.SyntaxEditor.SyntaxEditor).SelectedView.SelectedText.Length > 0;
                }
                else
                {
                    TBaseLogMessage.SendError(LogCategory.Debug, aObject.ToString() + " not handler in EditorCanCopy");
                    return false;
                }
            }

            /// <summary>
            /// True when the whole text is non-empty, read from MemoEdit.Text or from the
            /// SyntaxEditor document text.
            /// </summary>
            static bool EditorHasText(Object aObject)
            {
                if (aObject is MemoEdit)
                {
                    return (aObject as MemoEdit).Text.Length > 0;
                }
                else if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
                {
                    return (aObject as ActiproSoftware.SyntaxEditor.SyntaxEditor).Document.Text.Length > 0;
                }
                else
                {
                    TBaseLogMessage.SendError(LogCategory.Debug, aObject.ToString() + " not handler in EditorHasText");
                    return false;
                }
            }

            /// <summary>
            /// Answers from MemoEdit.CanUndo or the SyntaxEditor document's undo history; other
            /// controls are logged and count as unable to undo.
            /// </summary>
            static bool EditorCanUndo(Object aObject)
            {
                if (aObject is MemoEdit)
                {
                    return (aObject as MemoEdit).CanUndo;
                }
                else if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
                {
                    return (aObject as ActiproSoftware.SyntaxEditor.SyntaxEditor).Document.UndoRedo.CanUndo;
                }
                else
                {
                    TBaseLogMessage.SendError(LogCategory.Debug, aObject.ToString() + " not handler in EditorCanUndo");
                    return false;
                }
            }

            /// <summary>
            /// A MemoEdit is reported as unable to redo, so a Redo item would be disabled for it; a
            /// SyntaxEditor answers from its document's undo history.
            /// </summary>
            static bool EditorCanRedo(Object aObject)
            {
                if (aObject is MemoEdit)
                {
                    return false;
                }
                else if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
                {
                    return (aObject as ActiproSoftware.SyntaxEditor.SyntaxEditor).Document.UndoRedo.CanRedo;
                }
                else
                {

                    TBaseLogMessage.SendError(LogCategory.Debug, aObject.ToString() + " not handler in EditorCanRedo");
                    return false;
                }
            }

            /// <summary>
            /// Read-only state comes from MemoEdit.Properties.ReadOnly or
            /// SyntaxEditor.Document.ReadOnly; an unknown control is logged and treated as
            /// editable.
            /// </summary>
            static bool EditorReadOnly(Object aObject)
            {
                if (aObject is MemoEdit)
                {
                    return (aObject as MemoEdit).Properties.ReadOnly;
                }
                else if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
                {
                    return (aObject as ActiproSoftware.SyntaxEditor.SyntaxEditor).Document.ReadOnly;
                }
                else
                {
                    TBaseLogMessage.SendError(LogCategory.Debug, aObject.ToString() + " not handler in EditorReadOnly");
                    return false;
                }
            }
            static bool EditControlCanPaste(Object aObject)
            {
                if (aObject is MemoEdit)
                {
                    if ((aObject as MemoEdit).Properties.ReadOnly)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (aObject is ActiproSoftware.SyntaxEditor.SyntaxEditor)
                {
                    if ((aObject as ActiproSoftware.SyntaxEditor.SyntaxEditor).Document.ReadOnly)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    TBaseLogMessage.SendError(LogCategory.Debug, aObject.ToString() + " not handler in EditControlCanPaste");
                    return false;
                }
            }

            /// <summary>
            /// Menu clicks go through this overload, which acts on the control captured in
            /// popupControl; if that field is null, the public TakeAction only logs.
            /// </summary>
            private static void TakeAction(EditorActions aAction)
            {
                TakeAction(popupControl, aAction);
            }

            /// <summary>
            /// MemoEdit implementation of each action. Open and Save use the file dialogs and do
            /// nothing when the user cancels, which yields an empty path.
            /// </summary>
            private static void MemoEditActions(MemoEdit aEditor, EditorActions aAction)
            {
                string path = "";
                switch (aAction)
                {
                    case EditorActions.eaOpen:
                        path = ShowOpenFileDialog();
                        if (path != "")
                        {
                            StringBuilder buffer = new StringBuilder();
                            // Open reads the file line by line and rejoins the lines with
                            // AppendLine, so every line, the last one included, ends with
                            // Environment.NewLine. On Windows, a file holding a, LF, b becomes a,
                            // CRLF, b, CRLF. The editor text is replaced only after the whole file
                            // has been read, so an exception while reading leaves it unchanged.
                            using (System.IO.StreamReader rdr = System.IO.File.OpenText(path))
                            {
                                try
                                {
                                    string line;
                                    while ((line = rdr.ReadLine()) != null)
                                    {
                                        buffer.AppendLine(line);
                                    }
                                    aEditor.Text = buffer.ToString();
                                }
                                finally
                                {
                                    rdr.Close();
                                }
                            }
                        }
                        break;

                    case EditorActions.eaUndo:
                        aEditor.Undo();
                        break;
                    case EditorActions.eaRedo:
                        aEditor.Undo();
                        break;
                    case EditorActions.eaCut:
                        aEditor.Cut();
                        break;
                    case EditorActions.eaCopy:
                        aEditor.Copy();
                        break;
                    case EditorActions.eaPaste:
                        aEditor.Paste();
                        break;
                    case EditorActions.eaDelete:
                        // Delete removes the selected range straight from Text instead of going
                        // through the clipboard. With Text hello, SelectionStart 1 and
                        // SelectionLength 3, the result is ho. Nothing happens without a
                        // selection.
                        if (aEditor.SelectionLength > 0)
                        {
                            aEditor.Text = aEditor.Text.Remove(aEditor.SelectionStart, aEditor.SelectionLength);
                        }
                        break;
                    case EditorActions.eaSelectAll:
                        aEditor.SelectAll();
                        break;
                    // Save writes the text with File.WriteAllText, which uses UTF-8 without a byte
                    // order mark and overwrites the chosen file.
                    case EditorActions.eaSave:
                        path = ShowSaveFileDialog(rsPopupMenu.titleDocuments, TFileActions.FilterAllTxtSql);
                        if (path != "")
                        {
                            File.WriteAllText(path, aEditor.Text);
                        }
                        break;
                    case EditorActions.eaPrint:
                        PrintEditorText(aEditor.Text);
                        break;
                }
            }

            /// <summary>
            /// SyntaxEditor implementation, wrapped by optional hooks. When the editor implements
            /// IPopupmenuAction, BeforeMenuClick runs first and can cancel the action by returning
            /// arguments with Cancel set; a null return lets it go ahead. AfterMenuClick runs only
            /// when the action was not cancelled.
            /// </summary>
            private static void SyntaxEditorActions(ActiproSoftware.SyntaxEditor.SyntaxEditor aEditor, EditorActions aAction)
            {
                string path = "";
                PopupButtonClickEventArgs _eventargs = null;
                IPopupmenuAction iAction = null;
                if (aEditor is IPopupmenuAction)
                {
                    iAction = aEditor as IPopupmenuAction;
                    _eventargs = iAction.BeforeMenuClick(aAction);
                }
                if (_eventargs == null || _eventargs.Cancel == false)
                {
                    Object Obj = null;
                    switch (aAction)
                    {
                        case EditorActions.eaOpen:
                            path = ShowOpenFileDialog();
                            if (path != "")
                            {
                                aEditor.Document.LoadFile(path);
                            }
                            // Obj carries the dialog result to AfterMenuClick: the chosen path for
                            // Open and Save, an empty string when that dialog was cancelled, and
                            // null for every other action.
                            Obj = path;
                            break;
                        case EditorActions.eaUndo:
                            aEditor.Document.UndoRedo.Undo();
                            break;
                        case EditorActions.eaRedo:
                            aEditor.Document.UndoRedo.Redo();
                            break;
                        case EditorActions.eaCut:
                            aEditor.SelectedView.CutToClipboard();
                            break;
                        case EditorActions.eaCopy:
                            aEditor.SelectedView.CopyToClipboard();
                            break;
                        case EditorActions.eaPaste:
                            // Pasting is vetoed when the ClipboardHasInvalidCharacters subscriber
                            // returns true; without a subscriber, the clipboard is pasted
                            // directly.
                            if (ClipboardHasInvalidCharacters != null)
                            {
                                if (!ClipboardHasInvalidCharacters())
                                {
                                    aEditor.SelectedView.PasteFromClipboard();
                                }
                            }
                            else
                            {
                                aEditor.SelectedView.PasteFromClipboard();
                            }
                            break;
                        case EditorActions.eaDelete:
                            aEditor.SelectedView.Delete();
                            break;
                        case EditorActions.eaSelectAll:
                            aEditor.SelectedView.Selection.SelectAll();
                            break;
                        case EditorActions.eaSave:
                            path = ShowSaveFileDialog(rsPopupMenu.titleDocuments, TFileActions.FilterAllTxtSql);
                            if (path != "")
                            {
                                // The document is saved with UnicodeEncoding, which is UTF-16
                                // little-endian, and with the platform line terminator. This
                                // differs from the UTF-8 save used for a MemoEdit.
                                System.Text.UnicodeEncoding uEncoding = new System.Text.UnicodeEncoding();
                                aEditor.Document.SaveFile(path, uEncoding, ActiproSoftware.SyntaxEditor.LineTerminator.Platform);
                            }
                            Obj = path;
                            break;
                        case EditorActions.eaPrint:
                            // The print dialog is bound to the editor's own PrintDocument, so the
                            // printer chosen in the dialog applies to it. Printing happens only on
                            // OK, and an exception while printing becomes the printer-setup
                            // warning.
                            using (System.Windows.Forms.PrintDialog aDialog = new System.Windows.Forms.PrintDialog())
                            {
                                aDialog.UseEXDialog = true;
                                aDialog.Document = aEditor.PrintSettings.PrintDocument;
                                if (aDialog.ShowDialog() == DialogResult.OK)
                                {
                                    try
                                    {
                                        aDialog.Document.Print();
                                    }
                                    catch
                                    {
                                        ShowMessage.Warning(rcCommon.WindowsCannotPrintDueToAProblemWithTheCurrentPrinterSetup, MessageBoxButtons.OK);
                                    }
                                }
                            }
                            break;
                    }

                    if (iAction != null)
                    {
                        iAction.AfterMenuClick(aAction, Obj);
                    }
                }
            }
            #endregion

            #region Event Handlers

            /// <summary>
            /// Each click handler ignores its sender and arguments and acts on popupControl through
            /// the private TakeAction.
            /// </summary>
            static void biOpen_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaOpen);
            }

            static void biUndo_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaUndo);
            }

            static void biRedo_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaRedo);
            }

            static void biCut_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaCut);
            }

            static void biCopy_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaCopy);
            }

            static void biPaste_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaPaste);
            }

            static void biDelete_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaDelete);
            }

            static void biSelectAll_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaSelectAll);
            }

            static void biSave_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaSave);
            }

            static void biPrint_ItemClick(object sender, ItemClickEventArgs e)
            {
                TakeAction(EditorActions.eaPrint);
            }

            #endregion
        }
        #endregion

        #region Popup For Datalist
        /// <summary>
        /// Arguments of the grid OnBeforeSave and OnAfterSave events, carrying the export format
        /// picked in the menu.
        /// </summary>
        public class SaveEventArgs
        {
            public DocumentType DocumentType { get; set; }

            public SaveEventArgs(DocumentType aDocumentType)
            {
                this.DocumentType = aDocumentType;
            }
        }

        /// <summary>
        /// Context menu for DevExpress grid views. State is held in static fields shared by every
        /// grid. AttachMenu creates the Save As, Print and Grid Functions items. ShowGridMenu
        /// records CurrentView when a row menu opens and rebuilds Grid Functions for the focused
        /// column, and GridMenu_CloseUp clears CurrentView again. The click handlers use
        /// CurrentView, or the owner registered for the item when it is null.
        /// </summary>
        public static class GridView
        {
            static private DevExpress.XtraBars.BarManager bmGrid;

            static private DevExpress.XtraBars.BarSubItem bsiSaveAs, bsiGridFunctions;
            static private DevExpress.XtraBars.BarItem biHtml, biPdf, biTxt, biXls, biXml, biPrint, GridFunctionItem, biShowAllColumns;
            static private DevExpress.XtraBars.BarItem[] biGridFunctions;
            static private DevExpress.XtraGrid.Menu.GridViewColumnMenu GridMenu;

            /// <summary>
            /// CurrentGridControl and CurrentView are set together by ShowGridMenu when a row menu
            /// opens and are reset by GridMenu_CloseUp.
            /// </summary>
            static DevExpress.XtraGrid.GridControl CurrentGridControl;

            static DevExpress.XtraGrid.Views.Grid.GridView CurrentView;

            public delegate void BeforeSaveEventHandler(object sender, TCommonPopupActions.SaveEventArgs e);
            public delegate void AfterSaveEventHandler(object sender, TCommonPopupActions.SaveEventArgs e);

            /// <summary>
            /// 删除数据保存的事件，在用户开发选择保存的数据类型前触发
            /// </summary>
            public static event BeforeSaveEventHandler OnBeforeSave;

            /// <summary>
            /// 数据保存完毕后触发
            /// </summary>
            public static event AfterSaveEventHandler OnAfterSave;

            /// <summary>
            /// Adds a Save As submenu with five export buttons, a Print button, and an initially
            /// empty Grid Functions submenu that ShowGridMenu fills each time the menu opens. The
            /// top-level items are registered with aView as owner, so clicks can still find the
            /// view after CurrentView is cleared.
            /// </summary>
            public static void AttachMenu(BarManager aBarManager, PopupMenu aPopupMenu, DevExpress.XtraGrid.Views.Grid.GridView aView)
            {
                if (bmGrid == null)
                {
                    aBarManager.ForceInitialize();
                    bsiSaveAs = new DevExpress.XtraBars.BarSubItem();
                    bsiSaveAs.Name = "bsiSaveAs";
                    bsiSaveAs.Caption = GetString(bsiSaveAs.Name);
                    bsiSaveAs.Manager = aBarManager;
                    aPopupMenu.AddItem(bsiSaveAs).BeginGroup = true;
                    CreateSaveAsSubItems();
                    if (aView != null)
                    {
                        RegisterOwner(bsiSaveAs, aView);
                    }
                    biPrint = new DevExpress.XtraBars.BarButtonItem();
                    biPrint.Name = "biPrint";
                    biPrint.Caption = GetString(biPrint.Name);
                    biPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Print_ItemClick);
                    biPrint.Manager = aBarManager;
                    aPopupMenu.AddItem(biPrint).BeginGroup = true;
                    biPrint.Glyph = rsPopupMenu.qso_print;
                    if (aView != null)
                    {
                        RegisterOwner(biPrint, aView);
                    }

                    // Grid Functions holds the focused column's header commands, so it is only
                    // created for a view that shows column headers.
                    if (aView.OptionsView.ShowColumnHeaders)
                    {
                        bsiGridFunctions = new DevExpress.XtraBars.BarSubItem();
                        bsiGridFunctions.Name = "bsiGridFunctions";
                        bsiGridFunctions.Caption = GetString(bsiGridFunctions.Name);
                        bsiGridFunctions.Manager = aBarManager;
                        aPopupMenu.AddItem(bsiGridFunctions).BeginGroup = true;
                        if (aView != null)
                        {
                            RegisterOwner(bsiGridFunctions, aView);
                        }
                    }

                }
            }

            /// <summary>
            /// Finds the Grid Functions submenu by caption, comparing link captions with the
            /// bsiGridFunctions resource, and returns the first match or null. A submenu whose
            /// caption was changed after creation would not be found.
            /// </summary>
            public static BarSubItem GetGridFunctionsMenuItem(PopupMenu aPopupMenu)
            {
                BarSubItem res = null;
                if (aPopupMenu != null)
                {
                    for (int i = 0; i < aPopupMenu.ItemLinks.Count; i++)
                    {
                        if (aPopupMenu.ItemLinks[i] is BarSubItemLink
                            && aPopupMenu.ItemLinks[i].Caption == rsPopupMenu.bsiGridFunctions)
                        {
                            res = aPopupMenu.ItemLinks[i].Item as BarSubItem;
                            break;
                        }
                    }
                }
                return res;
            }

            /// <summary>
            /// Rebuilds the Grid Functions submenu each time the row menu opens. Old links are
            /// cleared and Show All Columns is added. When headers are shown and a column is
            /// focused, the library's own column menu for that column is created and each of its
            /// items is copied into a bar button. Without a Grid Functions submenu nothing is done.
            /// </summary>
            public static void CreateGridFunctionsItems(DevExpress.XtraGrid.Views.Grid.GridView aCurrentView, PopupMenu aPopupMenu)
            {
                BarSubItem gridFunctionsMenuItem = GetGridFunctionsMenuItem(aPopupMenu);
                if (gridFunctionsMenuItem != null)
                {
                    gridFunctionsMenuItem.ClearLinks();
                    CreateShowHideColumnsSubItems(gridFunctionsMenuItem, aCurrentView);
                    if (aCurrentView.OptionsView.ShowColumnHeaders && aCurrentView.FocusedColumn != null)
                    {
                        DevExpress.XtraGrid.Columns.GridColumn aFocusColumn = aCurrentView.FocusedColumn;
                        // GridViewColumnMenu.Init fills in the standard header commands for
                        // aFocusColumn. Each item's enabled and visible state, shortcut, caption
                        // and image are copied, and the original DXMenuItem is kept in Tag so the
                        // copy can replay its click.
                        DevExpress.XtraGrid.Menu.GridViewColumnMenu columnMenu = new DevExpress.XtraGrid.Menu.GridViewColumnMenu(aCurrentView);
                        columnMenu.Init(aFocusColumn);
                        aPopupMenu.BeginUpdate();
                        aPopupMenu.BeginInit();
                        for (int i = 0; i < columnMenu.Items.Count; i++)
                        {
                            GridFunctionItem = new DevExpress.XtraBars.BarButtonItem();
                            // The button name is the caption with spaces removed, so Sort
                            // Ascending would become SortAscending.
                            GridFunctionItem.Name = columnMenu.Items[i].Caption.Replace(" ", "");
                            GridFunctionItem.Tag = columnMenu.Items[i];
                            GridFunctionItem.Enabled = columnMenu.Items[i].Enabled;
                            GridFunctionItem.Visibility = columnMenu.Items[i].Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
                            GridFunctionItem.ShortCut = columnMenu.Items[i].Shortcut;
                            GridFunctionItem.Caption = columnMenu.Items[i].Caption;
                            GridFunctionItem.Manager = aPopupMenu.Manager;
                            GridFunctionItem.Glyph = columnMenu.Items[i].Image;
                            GridFunctionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(GridFunctionItem_ItemClick);
                            gridFunctionsMenuItem.AddItem(GridFunctionItem);

                        }
                        aPopupMenu.EndUpdate();
                        aPopupMenu.EndInit();
                    }
                }

            }

            /// <summary>
            /// True as soon as one column is hidden but may be shown again by the user, as allowed
            /// by AllowShowHide and CanShowInCustomizationForm. It enables Show All Columns, which
            /// reveals exactly the columns this test counts.
            /// </summary>
            static bool IsAnyHiddenColumn(DevExpress.XtraGrid.Views.Grid.GridView aView)
            {
                bool res = false;
                foreach (DevExpress.XtraGrid.Columns.GridColumn aColumn in aView.Columns)
                {
                    if (!aColumn.Visible && aColumn.OptionsColumn.AllowShowHide && aColumn.CanShowInCustomizationForm)
                    {
                        res = true;
                        break;
                    }
                }
                return res;
            }

            private static void CreateShowHideColumnsSubItems(DevExpress.XtraBars.BarSubItem aGridFunctionsMenuItem, DevExpress.XtraGrid.Views.Grid.GridView aView)
            {
                biShowAllColumns = new DevExpress.XtraBars.BarButtonItem();
                biShowAllColumns.Name = "biShowAllColumns";
                biShowAllColumns.Tag = aView;
                biShowAllColumns.Enabled = IsAnyHiddenColumn(aView);
                biShowAllColumns.Caption = GetString(biShowAllColumns.Name);
                biShowAllColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ShowAllColumns_ItemClick);
                aGridFunctionsMenuItem.AddItem(biShowAllColumns);
            }

            /// <summary>
            /// Adds the five export buttons to bsiSaveAs in the order Excel, HTML, PDF, text, XML.
            /// They share SaveAsItem_ItemClick, which tells them apart by Name, so the names here
            /// must match the cases there and in GetDocumentType.
            /// </summary>
            private static void CreateSaveAsSubItems()
            {
                biXls = new DevExpress.XtraBars.BarButtonItem();
                biXls.Name = "biXls";
                biXls.Caption = GetString(biXls.Name);
                biXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biXls);

                biHtml = new DevExpress.XtraBars.BarButtonItem();
                biHtml.Name = "biHtml";
                biHtml.Caption = GetString(biHtml.Name);
                biHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biHtml);

                biPdf = new DevExpress.XtraBars.BarButtonItem();
                biPdf.Name = "biPdf";
                biPdf.Caption = GetString(biPdf.Name);
                biPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biPdf);

                biTxt = new DevExpress.XtraBars.BarButtonItem();
                biTxt.Name = "biTxt";
                biTxt.Caption = GetString(biTxt.Name);
                biTxt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biTxt);

                biXml = new DevExpress.XtraBars.BarButtonItem();
                biXml.Name = "biXml";
                biXml.Caption = GetString(biXml.Name);
                biXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biXml);

            }

            /// <summary>
            /// Shows every column that IsAnyHiddenColumn would count, inside BeginUpdate/EndUpdate
            /// so the view lays out once rather than after each column. The view comes from the
            /// item's Tag, set when the submenu was built.
            /// </summary>
            private static void ShowAllColumns_ItemClick(object sender, ItemClickEventArgs e)
            {
                if (e.Item.Tag is DevExpress.XtraGrid.Views.Grid.GridView)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView aView = (DevExpress.XtraGrid.Views.Grid.GridView)e.Item.Tag;
                    if (aView.Columns != null)
                    {
                        aView.BeginUpdate();
                        foreach (DevExpress.XtraGrid.Columns.GridColumn aColumn in aView.Columns)
                        {
                            if (!aColumn.Visible && aColumn.OptionsColumn.AllowShowHide && aColumn.CanShowInCustomizationForm)
                            {
                                aColumn.Visible = true;
                            }
                        }
                        aView.EndUpdate();
                    }
                }
            }


            /// <summary>
            /// Maps an export item name to its DocumentType and throws for any other name. It is
            /// only called while raising save events, so an unknown name fails only when a handler
            /// is subscribed.
            /// </summary>
            private static TCommonPopupActions.DocumentType GetDocumentType(string aDocumentType)
            {
                switch (aDocumentType)
                {

                    case "biXls":
                        return TCommonPopupActions.DocumentType.Excel;
                    case "biHtml":
                        return TCommonPopupActions.DocumentType.HTML;
                    case "biPdf":
                        return TCommonPopupActions.DocumentType.PDF;
                    case "biTxt":
                        return TCommonPopupActions.DocumentType.TXT;
                    case "biXml":
                        return TCommonPopupActions.DocumentType.XML;
                    default:
                        throw new System.Exception("aDocumentType is not correct");
                }
            }

            /// <summary>
            /// 保存前触发
            /// </summary>
            /// <param name="aView"></param>
            private static void RaiseBeforeSaveEvent(DevExpress.XtraGrid.Views.Grid.GridView aView, string aDocumentType)
            {
                // Each raise is skipped when no handler is attached. A handler receives the view
                // as sender together with the document type, and runs before the export starts.
                if (OnBeforeSave != null)
                {
                    TCommonPopupActions.DocumentType type = TCommonPopupActions.GridView.GetDocumentType(aDocumentType);
                    OnBeforeSave(aView, new TCommonPopupActions.SaveEventArgs(type));
                }
            }

            /// <summary>
            /// 保存之后触发
            /// </summary>
            /// <param name="aView"></param>
            private static void RaiseAfterSaveEvent(DevExpress.XtraGrid.Views.Grid.GridView aView, string aDocumentType)
            {
                if (OnAfterSave != null)
                {
                    TCommonPopupActions.DocumentType type = TCommonPopupActions.GridView.GetDocumentType(aDocumentType);
                    OnAfterSave(aView, new TCommonPopupActions.SaveEventArgs(type));
                }
            }

            /// <summary>
            /// Exports the grid in the format named by the clicked item, using CurrentView or, once
            /// the menu has closed, the owner registered for the Save As submenu. Each format asks
            /// for a path first and returns when the dialog is cancelled, with no export, events or
            /// open prompt. Otherwise it raises OnBeforeSave, exports, raises OnAfterSave and
            /// offers to open the file. Exceptions inside the try are logged and shown in an error
            /// box.
            /// </summary>
            private static void SaveAsItem_ItemClick(object sender, ItemClickEventArgs e)
            {
                DevExpress.XtraGrid.Views.Grid.GridView aView = CurrentView;
                if (aView == null)
                {
                    TryLookupOwner(e, out aView);
                }
                string path = string.Empty;


                // PDF turns off print auto width before the dialog, so the view keeps that setting
                // even when the dialog is cancelled.
                if (e.Item.Name == "biPdf")
                {
                    aView.OptionsPrint.AutoWidth = false;
                }
                try
                {

                    switch (e.Item.Name)
                    {
                        case "biPdf":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titlePdf, TFileActions.FilterPdf);
                            if (path == "") return;
                            RaiseBeforeSaveEvent(aView, "biPdf");
                            Font vFont = TCommon.DefaultFont;

                            // For a zh-CN UI culture, the print font becomes SimSun, a Chinese
                            // font, at the size of the default font. Group rows, header panel and
                            // rows all use the chosen font, and these print appearance settings
                            // stay on the view after the export.
                            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
                            {
                                vFont = new Font("SimSun", vFont.Size);
                            }
                            aView.AppearancePrint.GroupRow.Font = aView.AppearancePrint.HeaderPanel.Font = aView.AppearancePrint.Row.Font = vFont;
                            aView.GridControl.ExportToPdf(path);

                            RaiseAfterSaveEvent(aView, "biPdf");
                            break;
                        case "biHtml":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleHtml, TFileActions.FilterHtml);
                            if (path == "") return;
                            RaiseBeforeSaveEvent(aView, "biHtml");
                            aView.GridControl.ExportToHtml(path);
                            RaiseAfterSaveEvent(aView, "biHtml");
                            break;
                        case "biTxt":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleTxt, TFileActions.FilterTxt);
                            if (path == "") return;
                            RaiseBeforeSaveEvent(aView, "biTxt");
                            aView.GridControl.ExportToText(path, new TextExportOptions() { Encoding = Encoding.UTF8 });
                            RaiseAfterSaveEvent(aView, "biTxt");
                            break;
                        case "biXls":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleXls, TFileActions.FilterXls);
                            if (path == "") return;
                            RaiseBeforeSaveEvent(aView, "biXls");

                            // Excel export options: fixed columns are kept, values are written as
                            // text, the layout is WYSIWYG and grid lines are hidden. Print auto
                            // width is also turned off on the view.
                            XlsExportOptionsEx exportOptions = new XlsExportOptionsEx();
                            exportOptions.AllowFixedColumns = DevExpress.Utils.DefaultBoolean.True;
                            exportOptions.TextExportMode = TextExportMode.Text;
                            exportOptions.ExportType = DevExpress.Export.ExportType.WYSIWYG;
                            exportOptions.ShowGridLines = false;
                            aView.OptionsPrint.AutoWidth = false;
                            // A non-null GridControl.Tag means per-row comments. It must then be a
                            // StringCollection with an entry for each row handle, which
                            // Grid_AfterPrintRow prints beneath each row. intLastRow is reset to
                            // -1, below any data row handle, so the first row gets its comment.
                            if (aView.GridControl.Tag != null)
                            {
                                aView.AfterPrintRow += new DevExpress.XtraGrid.Views.Base.AfterPrintRowEventHandler(Grid_AfterPrintRow);
                            }
                            intLastRow = -1;


                            aView.GridControl.ExportToXls(path, exportOptions);
                            // The handler is detached right after the export so later exports or
                            // prints of the same view are not affected; removing a handler that
                            // was never added has no effect.
                            aView.AfterPrintRow -= new DevExpress.XtraGrid.Views.Base.AfterPrintRowEventHandler(Grid_AfterPrintRow);

                            RaiseAfterSaveEvent(aView, "biXls");
                            break;
                        case "biXml":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleXml, TFileActions.FilterXml);
                            if (path == "") return;
                            RaiseBeforeSaveEvent(aView, "biXml");
                            // XML goes through an export link over an ExportXmlProvider;
                            // ExportCellsAsDisplayText writes the formatted cell text rather than
                            // the raw values.
                            DevExpress.XtraExport.IExportProvider provider = new DevExpress.XtraExport.ExportXmlProvider(path);
                            var link = aView.CreateExportLink(provider);
                            link.ExportCellsAsDisplayText = true;
                            link.ExportTo(true);
                            RaiseAfterSaveEvent(aView, "biXml");
                            break;
                    }
                    // Reached only after an export has run, since each case returns early on a
                    // cancelled dialog.
                    PromptOpenNow(path);
                }
                catch (Exception ex)
                {
                    TBaseLogMessage.SendError(LogCategory.Debug, ex.Message);
                    ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                }
            }

            /// <summary>
            /// Row handle of the last comment written, so Grid_AfterPrintRow adds one comment when
            /// it is raised twice in a row for the same handle.
            /// </summary>
            static int intLastRow;

            /// <summary>
            /// Adds a comment band under each printed data row during the Excel export; group and
            /// other special rows have negative handles and are skipped. The comment is
            /// comments[RowHandle] from the StringCollection in GridControl.Tag. It is drawn bold
            /// and left aligned with 5 units of left padding, black on WhiteSmoke, across the full
            /// client page width.
            /// </summary>
            private static void Grid_AfterPrintRow(object sender, DevExpress.XtraGrid.Views.Printing.PrintRowEventArgs e)
            {
                TextBrick aTextBrick;
                DevExpress.XtraGrid.Views.Grid.GridView aGridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                if (e.RowHandle >= 0 && intLastRow != e.RowHandle)
                {
                    aTextBrick = (TextBrick)e.PS.CreateTextBrick();
                    System.Collections.Specialized.StringCollection comments = (System.Collections.Specialized.StringCollection)aGridView.GridControl.Tag;
                    aTextBrick.Text = comments[e.RowHandle];
                    aTextBrick.Font = new Font(aTextBrick.Font, FontStyle.Bold);
                    aTextBrick.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
                    aTextBrick.Padding = new PaddingInfo(5, 0, 0, 0);
                    aTextBrick.BackColor = Color.WhiteSmoke;
                    aTextBrick.ForeColor = Color.Black;
                    aTextBrick.Style.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
                    SizeF pageSize = ((DevExpress.XtraPrinting.BrickGraphics)e.BrickGraphics).ClientPageSize;
                    // The band height is the measured text height truncated to an int, plus 4:
                    // text measuring 14.6 high gives 14 + 4 = 18. Moving e.Y down by that height
                    // makes the next row start below the band instead of over it.
                    int height = (int)e.Graphics.MeasureString(aTextBrick.Text, aTextBrick.Font).Height + 4;
                    Rectangle r = new Rectangle(0, e.Y, (int)pageSize.Width, height);
                    e.BrickGraphics.DrawBrick(aTextBrick, r);
                    e.Y += height;
                    intLastRow = e.RowHandle;
                }
            }

            /// <summary>
            /// Replays the click on the DXMenuItem copied into Tag by CreateGridFunctionsItems, so
            /// the grid runs its own built-in command for the column.
            /// </summary>
            private static void GridFunctionItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                if (e.Item != null && e.Item.Tag is DevExpress.Utils.Menu.DXMenuItem)
                {
                    (e.Item.Tag as DevExpress.Utils.Menu.DXMenuItem).GenerateClickEvent();
                }
            }

            /// <summary>
            /// Prints the grid control of CurrentView, or of the registered owner view; nothing
            /// happens when neither is known.
            /// </summary>
            private static void Print_ItemClick(object sender, ItemClickEventArgs e)
            {
                DevExpress.XtraGrid.Views.Grid.GridView aView = CurrentView;
                if (aView == null)
                {
                    TryLookupOwner(e, out aView);
                }
                if (aView != null)
                {
                    TCommonPopupActions.PrintControl(aView.GridControl);
                }
            }

            /// <summary>
            /// Overload for the older GridMenuEventArgs; it casts the arguments to
            /// PopupMenuShowingEventArgs and forwards them.
            /// </summary>
            public static void ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e, PopupMenu aPopupMenu, Point p, bool aShowIfEmpty = false, bool aKeyboard = false)
            {
                ShowGridMenu(sender, (DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs)e, aPopupMenu, p, aShowIfEmpty, aKeyboard);
            }

            /// <summary>
            /// Overload for a raw mouse event: only a right-click on a row shows the menu. The
            /// DXMouseEventArgs is marked handled so the grid does not process the click further. A
            /// GridMenuEventArgs with no menu is built around the hit info; because InRow is true,
            /// the column branch that needs e.Menu is not reached.
            /// </summary>
            public static void ShowGridMenu(object sender, System.Windows.Forms.MouseEventArgs e, PopupMenu aPopupMenu, DevExpressGridView aGridView, Point aMousePosition, bool aShowIfEmpty = false, bool aKeyboard = false)
            {
                var hitInfo = aGridView.CalcHitInfo(new Point(e.X, e.Y));
                if (e.Button == System.Windows.Forms.MouseButtons.Right && hitInfo.InRow)
                {
                    var ea = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e);
                    if (ea != null)
                        ea.Handled = true;
                    DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs args = new DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs(null, hitInfo);
                    ShowGridMenu(aGridView, args, aPopupMenu, aMousePosition, aShowIfEmpty, aKeyboard);
                }
            }

            /// <summary>
            /// Shows aPopupMenu for a row or, with aShowIfEmpty, for a click below the rows or on
            /// no element. For a column header it does not show aPopupMenu but edits the library's
            /// own column menu in e.Menu.
            /// </summary>
            public static void ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e, PopupMenu aPopupMenu, Point p, bool aShowIfEmpty = false, bool aKeyboard = false)
            {
                DevExpress.XtraGrid.Views.Grid.GridView curView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = e.HitInfo;
                // gridEmptyClick is true only when the caller opted in with aShowIfEmpty and the
                // hit test is EmptyRow or None.
                bool gridEmptyClick = aShowIfEmpty && (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow || hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.None);
                if (hitInfo.InRow || gridEmptyClick)
                {
                    // The current view and control are stored before the Grid Functions submenu is
                    // rebuilt, so the Save As and Print handlers act on this view.
                    CurrentView = curView;
                    CurrentGridControl = curView.GridControl;
                    // The CloseUp handler is removed before it is added back, so a menu reused by
                    // many calls holds a single subscription rather than one per call.
                    aPopupMenu.CloseUp -= new System.EventHandler(GridMenu_CloseUp);
                    CreateGridFunctionsItems(CurrentView, aPopupMenu);
                    // The caller's aKeyboard value is replaced. The menu is placed at p only when
                    // the click hit a row cell. Otherwise it is placed at the focused cell, whose
                    // client point from GetCellPopupPoint is converted to screen coordinates.
                    aKeyboard = !e.HitInfo.InRowCell;
                    if (!aKeyboard)
                    {
                        aPopupMenu.ShowPopup(p);
                    }
                    else
                    {
                        DevExpressGridView.GetCellPopupPoint(CurrentView, CurrentView.FocusedRowHandle, CurrentView.FocusedColumn, out p);
                        aPopupMenu.ShowPopup(CurrentGridControl.PointToScreen(p));
                    }
                    aPopupMenu.CloseUp += new System.EventHandler(GridMenu_CloseUp);
                }
                else if (hitInfo.InColumn)
                {
                    // For an advanced banded view with at most one band, a Multiple Row check item
                    // is added to the header menu. It starts checked when the header panel already
                    // shows more than one row. Its CheckedChanged goes to MultipleRowEventHandler,
                    // and the grid control is kept in its Tag.
                    if (sender is DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)
                    {
                        DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo a = curView.GetViewInfo() as DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo;
                        if (a.BandsInfo.BandCount <= 1)
                        {
                            DevExpress.Utils.Menu.DXMenuCheckItem menuitem = new DevExpress.Utils.Menu.DXMenuCheckItem(rsPopupMenu.MultipleRow);
                            menuitem.Tag = curView.GridControl;
                            menuitem.Checked = false;

                            if (a.ColumnPanelRowCount > 1)
                            {
                                menuitem.Checked = true;
                            }
                            menuitem.CheckedChanged += new System.EventHandler(MultipleRowEventHandler);

                            e.Menu.Items.Add(menuitem);
                        }
                    }

                    // When the custom grid has fixed rows, the header menu's Clear Sorting item is
                    // disabled. It is found by comparing captions with the rcCommon.ClearSorting
                    // resource, and only the first match is changed.
                    if (curView.GridControl is DevExpressGridControl)
                    {
                        if ((curView.GridControl as DevExpressGridControl).FixedRowCount > 0)
                        {
                            DevExpress.Utils.Menu.DXMenuItem item = null;
                            for (int i = 0; i < e.Menu.Items.Count; i = i + 1)
                            {
                                item = e.Menu.Items[i];
                                if (item.Caption.Equals(rcCommon.ClearSorting))
                                {
                                    item.Enabled = false;
                                    break;
                                }
                            }

                        }
                    }

                }
            }
            /// <summary>
            /// Spreads the columns of an advanced banded view over several header rows so each row
            /// fits the view width, then best-fits the columns. Pass i walks the visible columns on
            /// row i and adds up their widths. From the first column at which the total reaches
            /// ViewRect.Width, that column and every later one on the row is pushed to row i + 1.
            /// The loop repeats until a pass moves nothing.
            /// </summary>
            static public void MultipleRow(DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view)
            {
                bool complete = false;
                int i = 0;
                List<int> left = new List<int>();
                while (!complete)
                {
                    int temp = 0;
                    complete = true;
                    left.Clear();
                    foreach (DevExpress.XtraGrid.Columns.GridColumn col in view.VisibleColumns)
                    {
                        if (view.Columns[col.AbsoluteIndex].RowIndex == i)
                        {
                            temp += col.VisibleWidth;

                            // Example: a view 300 wide with three columns of width 120 on row 0
                            // gives totals 120, 240 and 360, so only the third column moves to row
                            // 1. The next pass sums 120 on row 1, moves nothing and ends the loop.
                            // Because the total keeps growing, every column after the first
                            // overflow is moved as well.
                            if (temp >= view.ViewRect.Width)
                            {
                                left.Add(col.AbsoluteIndex);
                                complete = false;
                            }
                        }
                    }
                    // The list is cleared at the start of each pass, so only columns that
                    // overflow the current row are moved down.
                    foreach (int index in left)
                    {
                        view.Columns[index].RowIndex = view.Columns[index].RowIndex + 1;
                    }
                    i++;
                }
                DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo head = view.GetViewInfo() as DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo;
                // If the fitting left a single header row, the first half of the columns by index
                // is moved down one row. Columns.Count / 2 rounds down, so 2 of 5 columns move.
                if (head.ColumnPanelRowCount <= 1) // mean has only one line
                {
                    for (int index = 0; index < view.Columns.Count / 2; index++)
                    {
                        view.Columns[index].RowIndex = view.Columns[index].RowIndex + 1;
                    }
                }
                view.BestFitColumns();
            }
            /// <summary>
            /// Undoes MultipleRow by putting every visible column with a non-zero RowIndex back on
            /// row 0, then best-fits the columns; hidden columns keep their row index.
            /// </summary>
            static public void SingleRow(DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view)
            {
                List<int> left = new List<int>();
                foreach (DevExpress.XtraGrid.Columns.GridColumn col in view.VisibleColumns)
                {
                    if (view.Columns[col.AbsoluteIndex].RowIndex != 0)
                    {
                        left.Add(col.AbsoluteIndex);
                    }
                }
                foreach (int index in left)
                {
                    view.Columns[index].RowIndex = 0;
                }
                view.BestFitColumns();
            }
            /// <summary>
            /// 用于触发列头的单行多行事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            static public void MultipleRowEventHandler(object sender, EventArgs e)
            {
                // Forwards the check item's CheckedChanged, with its sender and arguments
                // unchanged, to the public OnColumnPopupforMultipleRow event when that event has
                // subscribers.
                if (TCommonPopupActions.OnColumnPopupforMultipleRow != null)
                {
                    TCommonPopupActions.OnColumnPopupforMultipleRow(sender, e);
                }
            }
            /// <summary>
            /// After the row menu closes, Save As and Print clicks fall back to the owners
            /// registered in BIToOwner.
            /// </summary>
            private static void GridMenu_CloseUp(object sender, EventArgs e)
            {
                CurrentView = null;
                CurrentGridControl = null;
            }
        }

        /// <summary>
        /// Same pattern for DevExpress tree lists. AttachMenu adds Save As, Print and a functions
        /// submenu, ShowPopupMenu records CurrentControl and rebuilds the functions for the focused
        /// column, and the CloseUp handler clears it. Unlike the grid, the export raises no before
        /// or after save events, the PDF fonts are set for rows and header panel only, and the
        /// functions submenu holds only the copied column commands.
        /// </summary>
        public static class TreeList
        {
            static DevExpress.XtraBars.BarManager bmGrid;
            static DevExpress.XtraTreeList.TreeList CurrentControl;

            static DevExpress.XtraBars.BarSubItem bsiSaveAs;
            static DevExpress.XtraBars.BarItem biHtml, biPdf, biTxt, biXls, biXml, biPrint, biShowAllColumns;
            static DevExpress.XtraBars.BarSubItem bsiGridFunctions;
            static DevExpress.XtraBars.BarButtonItem GridFunctionItem;

            /// <summary>
            /// Builds the tree list items. The functions submenu is created only when the tree list
            /// shows column headers, and each top-level item is registered with aView as owner.
            /// </summary>
            public static void AttachMenu(DevExpress.XtraBars.BarManager aBarManager, DevExpress.XtraBars.PopupMenu aPopupMenu, DevExpress.XtraTreeList.TreeList aView)
            {
                if (bmGrid == null)
                {
                    aBarManager.ForceInitialize();
                    bsiSaveAs = new DevExpress.XtraBars.BarSubItem();
                    bsiSaveAs.Name = "bsiSaveAs";
                    bsiSaveAs.Caption = GetString(bsiSaveAs.Name);
                    bsiSaveAs.Manager = aBarManager;
                    aPopupMenu.AddItem(bsiSaveAs).BeginGroup = true;
                    CreateSaveAsSubItems();
                    if (aView != null)
                    {
                        RegisterOwner(bsiSaveAs, aView);
                    }

                    biPrint = new DevExpress.XtraBars.BarButtonItem();
                    biPrint.Name = "biPrint";
                    biPrint.Caption = GetString(biPrint.Name);
                    biPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Print_ItemClick);
                    biPrint.Manager = aBarManager;
                    aPopupMenu.AddItem(biPrint).BeginGroup = true;
                    biPrint.Glyph = rsPopupMenu.qso_print;
                    if (aView != null)
                    {
                        RegisterOwner(biPrint, aView);
                    }

                    if (aView.OptionsView.ShowColumns)
                    {
                        bsiGridFunctions = new DevExpress.XtraBars.BarSubItem();
                        bsiGridFunctions.Name = "bsiGridFunctions";
                        bsiGridFunctions.Caption = GetString(bsiGridFunctions.Name);
                        bsiGridFunctions.Manager = aBarManager;
                        aPopupMenu.AddItem(bsiGridFunctions).BeginGroup = true;
                        if (aView != null)
                        {
                            RegisterOwner(bsiGridFunctions, aView);
                        }
                    }
                }
            }

            /// <summary>
            /// A column counts as restorable when it is hidden and is both shown in and movable to
            /// the customization form; ShowAllColumns_ItemClick uses the same test.
            /// </summary>
            static bool IsAnyHiddenColumn(DevExpress.XtraTreeList.TreeList aView)
            {
                bool res = false;
                foreach (DevExpress.XtraTreeList.Columns.TreeListColumn aColumn in aView.Columns)
                {

                    if (!aColumn.Visible && aColumn.OptionsColumn.ShowInCustomizationForm && aColumn.OptionsColumn.AllowMoveToCustomizationForm)
                    {
                        res = true;
                        break;
                    }
                }
                return res;
            }

            private static void CreateShowHideColumnsSubItems(DevExpress.XtraBars.BarSubItem aGridFunctionsMenuItem, DevExpress.XtraTreeList.TreeList aView)
            {
                biShowAllColumns = new DevExpress.XtraBars.BarButtonItem();
                biShowAllColumns.Name = "biShowAllColumns";
                biShowAllColumns.Tag = aView;
                biShowAllColumns.Enabled = IsAnyHiddenColumn(aView);
                biShowAllColumns.Caption = GetString(biShowAllColumns.Name);
                biShowAllColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ShowAllColumns_ItemClick);
                aGridFunctionsMenuItem.AddItem(biShowAllColumns);
            }

            private static void ShowAllColumns_ItemClick(object sender, ItemClickEventArgs e)
            {
                if (e.Item.Tag is DevExpress.XtraTreeList.TreeList)
                {
                    DevExpress.XtraTreeList.TreeList aView = (DevExpress.XtraTreeList.TreeList)e.Item.Tag;
                    if (aView.Columns != null)
                    {
                        aView.BeginUpdate();
                        foreach (DevExpress.XtraTreeList.Columns.TreeListColumn aColumn in aView.Columns)
                        {

                            if (!aColumn.Visible && aColumn.OptionsColumn.ShowInCustomizationForm && aColumn.OptionsColumn.AllowMoveToCustomizationForm)
                            {
                                aColumn.Visible = true;
                            }
                        }
                        aView.EndUpdate();
                    }
                }
            }

            private static void CreateSaveAsSubItems()
            {
                biXls = new DevExpress.XtraBars.BarButtonItem();
                biXls.Name = "biXls";
                biXls.Caption = GetString(biXls.Name);
                biXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biXls);

                biHtml = new DevExpress.XtraBars.BarButtonItem();
                biHtml.Name = "biHtml";
                biHtml.Caption = GetString(biHtml.Name);
                biHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biHtml);

                biPdf = new DevExpress.XtraBars.BarButtonItem();
                biPdf.Name = "biPdf";
                biPdf.Caption = GetString(biPdf.Name);
                biPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biPdf);

                biTxt = new DevExpress.XtraBars.BarButtonItem();
                biTxt.Name = "biTxt";
                biTxt.Caption = GetString(biTxt.Name);
                biTxt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biTxt);

                biXml = new DevExpress.XtraBars.BarButtonItem();
                biXml.Name = "biXml";
                biXml.Caption = GetString(biXml.Name);
                biXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveAsItem_ItemClick);
                bsiSaveAs.AddItem(biXml);
            }

            /// <summary>
            /// Exports the tree list in the chosen format, using CurrentControl or the owner
            /// registered for the Save As submenu. A cancelled dialog returns without exporting or
            /// prompting. After an export the user is asked whether to open the file, and
            /// exceptions are logged and shown.
            /// </summary>
            private static void SaveAsItem_ItemClick(object sender, ItemClickEventArgs e)
            {
                DevExpress.XtraTreeList.TreeList aControl = CurrentControl;
                if (aControl == null)
                {
                    TryLookupOwner(e, out aControl);
                }
                string path = "";

                // PDF print auto width is turned off before the dialog opens and stays off even
                // when the dialog is cancelled.
                if (e.Item.Name == "biPdf")
                {
                    aControl.OptionsPrint.AutoWidth = false;
                }
                try
                {

                    switch (e.Item.Name)
                    {
                        case "biPdf":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titlePdf, TFileActions.FilterPdf);
                            if (path == "") return;
                            Font vFont = TCommon.DefaultFont;
                            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
                            {
                                vFont = new Font("SimSun", vFont.Size);
                            }
                            aControl.AppearancePrint.Row.Font = aControl.AppearancePrint.HeaderPanel.Font = vFont;
                            aControl.ExportToPdf(path);
                            break;
                        case "biHtml":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleHtml, TFileActions.FilterHtml);
                            if (path == "") return;
                            aControl.ExportToHtml(path);
                            break;
                        case "biTxt":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleTxt, TFileActions.FilterTxt);
                            if (path == "") return;
                            aControl.ExportToText(path, new TextExportOptions() { Encoding = Encoding.UTF8 });
                            break;
                        case "biXls":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleXls, TFileActions.FilterXls);
                            if (path == "") return;
                            XlsExportOptionsEx exportOptions = new XlsExportOptionsEx();
                            exportOptions.AllowFixedColumns = DevExpress.Utils.DefaultBoolean.True;
                            exportOptions.TextExportMode = TextExportMode.Text;
                            exportOptions.ExportType = DevExpress.Export.ExportType.WYSIWYG;
                            exportOptions.ShowGridLines = false;
                            aControl.ExportToXls(path, exportOptions);
                            break;
                        case "biXml":
                            path = TCommonPopupActions.ShowSaveFileDialog(rsPopupMenu.titleXml, TFileActions.FilterXml);
                            if (path == "") return;
                            aControl.ExportToXml(path);
                            break;
                    }
                    PromptOpenNow(path);
                }
                catch (Exception ex)
                {
                    TBaseLogMessage.SendError(LogCategory.Debug, ex.Message);
                    ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                }
            }
            /// <summary>
            /// Prints CurrentControl, or the registered owner tree list; nothing happens when
            /// neither is known.
            /// </summary>
            private static void Print_ItemClick(object sender, ItemClickEventArgs e)
            {
                var aControl = CurrentControl;
                if (aControl == null)
                {
                    TryLookupOwner(e, out aControl);
                }
                if (aControl != null)
                {
                    TCommonPopupActions.PrintControl(aControl);
                }
            }

            /// <summary>
            /// Looks up the functions submenu by caption the same way as the grid version,
            /// returning the first BarSubItem link whose caption equals the bsiGridFunctions
            /// resource, or null.
            /// </summary>
            static private DevExpress.XtraBars.BarSubItem GetTreeFunctionsMenuItem(PopupMenu aPopupMenu)
            {
                BarSubItem res = null;
                if (aPopupMenu != null)
                {
                    for (int i = 0; i < aPopupMenu.ItemLinks.Count; i++)
                    {
                        if (aPopupMenu.ItemLinks[i] is BarSubItemLink
                            && aPopupMenu.ItemLinks[i].Caption == rsPopupMenu.bsiGridFunctions)
                        {
                            res = aPopupMenu.ItemLinks[i].Item as BarSubItem;
                            break;
                        }
                    }
                }
                return res;
            }

            /// <summary>
            /// Clears the functions submenu and refills it from TreeListColumnMenu for the focused
            /// column. When columns are hidden or no column is focused, the submenu is left empty.
            /// Each copy keeps the original DXMenuItem in Tag for GridFunctionItem_ItemClick.
            /// </summary>
            public static void CreateTreeFunctionsItems(DevExpress.XtraTreeList.TreeList aCurrentView, PopupMenu aPopupMenu)
            {
                BarSubItem gridFunctionsMenuItem = GetTreeFunctionsMenuItem(aPopupMenu);
                if (gridFunctionsMenuItem != null)
                {
                    gridFunctionsMenuItem.ClearLinks();
                    if (aCurrentView.OptionsView.ShowColumns && aCurrentView.FocusedColumn != null)
                    {
                        DevExpress.XtraTreeList.Menu.TreeListColumnMenu columnMenu = new DevExpress.XtraTreeList.Menu.TreeListColumnMenu(aCurrentView);
                        columnMenu.Init(aCurrentView.FocusedColumn);
                        aPopupMenu.BeginUpdate();
                        aPopupMenu.BeginInit();
                        for (int i = 0; i < columnMenu.Items.Count; i++)
                        {
                            GridFunctionItem = new DevExpress.XtraBars.BarButtonItem();
                            GridFunctionItem.Name = columnMenu.Items[i].Caption.Replace(" ", "");
                            GridFunctionItem.Tag = columnMenu.Items[i];
                            GridFunctionItem.Enabled = columnMenu.Items[i].Enabled;
                            GridFunctionItem.Visibility = columnMenu.Items[i].Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
                            GridFunctionItem.Caption = columnMenu.Items[i].Caption;
                            GridFunctionItem.Manager = aPopupMenu.Manager;
                            GridFunctionItem.Glyph = columnMenu.Items[i].Image;
                            GridFunctionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(GridFunctionItem_ItemClick);
                            gridFunctionsMenuItem.AddItem(GridFunctionItem);

                        }
                        aPopupMenu.EndUpdate();
                        aPopupMenu.EndInit();
                    }
                }

            }

            private static void GridFunctionItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                if (e.Item != null && e.Item.Tag is DevExpress.Utils.Menu.DXMenuItem)
                {
                    (e.Item.Tag as DevExpress.Utils.Menu.DXMenuItem).GenerateClickEvent();
                }
            }


            /// <summary>
            /// Shows the menu for sender, which must be a tree list, after storing it in
            /// CurrentControl and rebuilding the functions submenu. A CloseUp handler is added each
            /// time the menu is shown and removes itself when it runs.
            /// </summary>
            public static void ShowPopupMenu(object sender, PopupMenu aPopupMenu, Point p)
            {
                DevExpress.XtraTreeList.TreeList curView = sender as DevExpress.XtraTreeList.TreeList;

                CurrentControl = curView;
                CreateTreeFunctionsItems(CurrentControl, aPopupMenu);
                aPopupMenu.CloseUp += new System.EventHandler(TreeMenu_CloseUp);
                aPopupMenu.ShowPopup(p);
            }

            private static void TreeMenu_CloseUp(object sender, EventArgs e)
            {
                ((DevExpress.XtraBars.PopupMenu)(sender)).CloseUp -= new System.EventHandler(TreeMenu_CloseUp);
                CurrentControl = null;
            }


            /// <summary>
            /// Mouse overload: only a right-click on a cell opens the menu, at MousePosition.
            /// </summary>
            public static void ShowPopupMenu(object sender, System.Windows.Forms.MouseEventArgs e, PopupMenu popupMenu, Point MousePosition)
            {
                var hitInfo = (sender as DevExpress.XtraTreeList.TreeList).CalcHitInfo(new Point(e.X, e.Y));
                if (e.Button == System.Windows.Forms.MouseButtons.Right && hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
                {
                    ShowPopupMenu(sender, popupMenu, MousePosition);
                }
            }

            /// <summary>
            /// Keyboard overload: opens the menu for any key event it receives, so the caller
            /// decides which key qualifies.
            /// </summary>
            public static void ShowPopupMenu(object sender, System.Windows.Forms.KeyEventArgs e, PopupMenu popupMenu, Point MousePosition)
            {
                ShowPopupMenu(sender, popupMenu, MousePosition);
            }
        }
        #endregion
        #region Popup fir Toolbar
        #region BarItemShowCaptionChangedEventArgs
        /// <summary>
        /// Passed to a BeforeChangeShowCaptionEventHandler stored in a toolbar item's Tag before
        /// the show-caption toggle changes that item. IsShow is the target state, true when
        /// captions are being shown. Setting Cancel leaves the item's links as they are.
        /// </summary>
        public class BarItemShowCaptionChangedEventArgs : EventArgs
        {
            private DevExpress.XtraBars.BarItem FBarItem;
            private bool FCancel;
            private bool FIsShow;
            public BarItemShowCaptionChangedEventArgs(DevExpress.XtraBars.BarItem aBarItem, bool aCancel, bool aIsShow)
            {
                FBarItem = aBarItem;
                FCancel = aCancel;
                FIsShow = aIsShow;
            }
            public DevExpress.XtraBars.BarItem BarItem
            {
                get { return FBarItem; }
            }
            public bool IsShow
            {
                get { return FIsShow; }
            }
            public bool Cancel
            {
                get { return FCancel; }
                set { FCancel = value; }
            }
        }
        #endregion
        #region BeforeChangeShowCaptionEventHandler
        public delegate void BeforeChangeShowCaptionEventHandler(object sender, TCommonPopupActions.BarItemShowCaptionChangedEventArgs e);
        #endregion
        /// <summary>
        /// Adds a toolbar context menu item that shows or hides captions on the toolbar buttons of
        /// a bar manager. The item keeps its state in Tag as a bool: true means captions are shown,
        /// and the item then offers to hide them. Before each toolbar context menu, the state is
        /// recomputed from the actual links and the toggle is replayed, so the item and the
        /// toolbars agree.
        /// </summary>
        public static class ToolBar
        {
            /// <summary>
            /// Name of the toggle item. BarManagerEvent_ShowToolbarsContextMenu finds the item in
            /// the manager's items by this name, and the toggle skips the item with this name.
            /// </summary>
            const string KEYNAME = "btnShowCaption";
            public const DevExpress.XtraBars.BarItemPaintStyle CHECK_TYPE = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            public const DevExpress.XtraBars.BarItemPaintStyle UNCHECK_TYPE = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;

            /// <summary>
            /// 在工具条的右键菜单中添加显示文字的菜单按钮
            /// </summary>
            /// <remarks>只会处理显示和隐藏文字的问题，其他的工具条逻辑请自行处理</remarks>
            public static BarButtonItem AttachShowCaptionMenuItem(DevExpress.XtraBars.BarManager aBarManager)
            {
                // The item starts in the showing state, with Tag true. Creating it also subscribes
                // ShowToolbarsContextMenu, so each call adds another subscription. The item is
                // added to the manager's items so the context menu handler can find it by name.
                BarButtonItem showCaptionMenuItem = new BarButtonItem();
                SetShowCaptionItemInfo(showCaptionMenuItem, true);
                showCaptionMenuItem.Name = KEYNAME;
                showCaptionMenuItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                showCaptionMenuItem.Visibility = BarItemVisibility.Always;
                showCaptionMenuItem.ItemClick += new ItemClickEventHandler(showCaptionMenuItem_ItemClick);
                aBarManager.ShowToolbarsContextMenu += new ShowToolbarsContextMenuEventHandler(BarManagerEvent_ShowToolbarsContextMenu);

                aBarManager.Items.Add(showCaptionMenuItem);
                return showCaptionMenuItem;
            }

            /// <summary>
            /// Each time the toolbar context menu opens, the toggle state is resynchronised and the
            /// item is appended in a new group.
            /// </summary>
            private static void BarManagerEvent_ShowToolbarsContextMenu(object sender, ShowToolbarsContextMenuEventArgs e)
            {
                DevExpress.XtraBars.BarManager bm = sender as DevExpress.XtraBars.BarManager;
                DecideShowCaptionCheckState(bm.Items[KEYNAME], new DevExpress.XtraBars.ItemClickEventHandler(showCaptionMenuItem_ItemClick));
                e.ItemLinks.Add(bm.Items[KEYNAME]).BeginGroup = true;
            }

            /// <summary>
            /// 设置按钮上显示的文字，图片，和Tag属性和标识
            /// </summary>
            public static void SetShowCaptionItemInfo(DevExpress.XtraBars.BarBaseButtonItem aShowCaptionMenuItem, bool aShowingCaption)
            {
                // true means captions are currently shown, so the item is labelled as the hide
                // action; false labels it as the show action. The item and each of its links are
                // set to draw caption and glyph, and Tag records the state for the next click.
                if (aShowingCaption)
                {
                    aShowCaptionMenuItem.Caption = rcCommon.Toolbar_HideCaptionMenuItem;
                    aShowCaptionMenuItem.Hint = rcCommon.Toolbar_HideCaptionMenuItem_Hint;
                    aShowCaptionMenuItem.Glyph = rsPopupMenu.qso_HideCaption;
                }
                else
                {
                    aShowCaptionMenuItem.Caption = rcCommon.Toolbar_ShowCaptionMenuItem;
                    aShowCaptionMenuItem.Hint = rcCommon.Toolbar_ShowCaptionMenuItem_Hint;
                    aShowCaptionMenuItem.Glyph = rsPopupMenu.qso_ShowCaption;
                }
                aShowCaptionMenuItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
                for (int i = 0; i < aShowCaptionMenuItem.Links.Count; i++)
                {
                    aShowCaptionMenuItem.Links[i].UserPaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
                }
                aShowCaptionMenuItem.Tag = aShowingCaption;
            }

            /// <summary>
            /// 显示文字菜单项的事件，会相应的设置按钮上的文字和的事件的标识
            /// </summary>
            private static void showCaptionMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                DevExpress.XtraBars.BarButtonItem btn = e.Item as DevExpress.XtraBars.BarButtonItem;
                DevExpress.XtraBars.BarManager bm = btn.Manager;
                // Flips the state stored in Tag, which must be a bool, relabels the item, and then
                // applies the new state to every other item of the same manager.
                bool bShowCaption = !((bool)btn.Tag);
                SetShowCaptionItemInfo(btn, bShowCaption);

                if (bShowCaption)           //显示标题, 把工具条上的文本区设置为显示
                {
                    for (int index = 0; index < bm.Items.Count; index++)
                    {
                        if (bm.Items[index].Name == KEYNAME)                               //显示文字菜单项本身不需要处理
                        {
                            continue;
                        }
                        else if (bm.Items[index].Tag != null)                       //特殊处理的按钮处理, 一般按钮这一块要激发属性事件
                        {
                            // Items can opt out through Tag. A BeforeChangeShowCaptionEventHandler
                            // is called first and can cancel. A bool Tag of false keeps the item
                            // unchanged, but only in this showing branch.
                            if (bm.Items[index].Tag is BeforeChangeShowCaptionEventHandler)
                            {
                                BeforeChangeShowCaptionEventHandler custEvent = bm.Items[index].Tag as BeforeChangeShowCaptionEventHandler;
                                if (custEvent != null)
                                {
                                    BarItemShowCaptionChangedEventArgs eventArg = new BarItemShowCaptionChangedEventArgs(bm.Items[index], false, bShowCaption);
                                    custEvent(btn, eventArg);
                                    if (eventArg.Cancel)
                                    {
                                        continue;                                       //不处理UserPaintStyle
                                    }
                                }
                            }
                            else if (bm.Items[index].Tag is bool)
                            {
                                bool isShow;
                                if (bool.TryParse(bm.Items[index].Tag.ToString(), out isShow))
                                {
                                    if (!isShow)
                                    {
                                        continue;               //不处理UserPaintStyle
                                    }
                                }
                            }
                        }
                        // Links placed on a popup menu get the standard style, and all other links
                        // get caption plus glyph, so toolbar buttons show their text.
                        for (int link = 0; link < bm.Items[index].Links.Count; link++) //把工具条上的文本区设置为显示
                        {
                            if (bm.Items[index].Links[link].LinkedObject is DevExpress.XtraBars.PopupMenu)
                            {
                                bm.Items[index].Links[link].UserPaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Standard;
                            }
                            else
                            {
                                bm.Items[index].Links[link].UserPaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
                            }
                        }
                    }
                }
                else                      //不显示工具条上的文字
                {
                    for (int index = 0; index < bm.Items.Count; index++)
                    {
                        if (bm.Items[index].Name == KEYNAME)                               //显示文字菜单项本身不需要处理
                        {
                            continue;
                        }
                        else if (bm.Items[index].Tag != null && bm.Items[index].Tag is BeforeChangeShowCaptionEventHandler)
                        {
                            BeforeChangeShowCaptionEventHandler custEvent = bm.Items[index].Tag as BeforeChangeShowCaptionEventHandler;
                            if (custEvent != null)
                            {
                                BarItemShowCaptionChangedEventArgs eventArg = new BarItemShowCaptionChangedEventArgs(bm.Items[index], false, bShowCaption);
                                custEvent(btn, eventArg);
                                if (eventArg.Cancel)
                                {
                                    continue;                                       //不处理UserPaintStyle
                                }
                            }
                        }
                        // When hiding, only items with an image index set switch their non-popup
                        // links to caption-in-menu, and their popup links get the standard style.
                        // Items without an image index keep their current style.
                        if (bm.Items[index].ImageIndex != -1)
                        {
                            for (int link = 0; link < bm.Items[index].Links.Count; link++) //把工具条上的文本区设置为不显示
                            {
                                if (bm.Items[index].Links[link].LinkedObject is DevExpress.XtraBars.PopupMenu)
                                {
                                    bm.Items[index].Links[link].UserPaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Standard;
                                }
                                else
                                {
                                    bm.Items[index].Links[link].UserPaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
                                }
                            }
                        }
                    }
                }
            }


            /// <summary>
            /// 刷新显示转换按钮的样式，通过显示文字菜单项为显示或是隐藏，判断转换工具条上的转换按钮的tag值
            /// </summary>
            public static bool RefreshShowCaptionState(DevExpress.XtraBars.BarButtonItem aShowCaptionItem, DevExpress.XtraBars.BarItemLink aReferenceItem)
            {
                // Derives the state from a reference link: captions count as shown only when its
                // paint style is CaptionGlyph. The state is then applied to the toggle item and
                // returned.
                bool bShowing = false;
                if (aReferenceItem.PaintStyle == DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)
                {
                    bShowing = true;
                }
                else
                {
                    bShowing = false;
                }
                SetShowCaptionItemInfo(aShowCaptionItem, bShowing);
                return bShowing;
            }

            /// <summary>
            /// 刷新显示转换按钮的样式，通过显示文字菜单项为显示或是隐藏，判断转换工具条上的转换按钮的tag值
            /// </summary>
            public static bool RefreshShowCaptionState(DevExpress.XtraBars.BarButtonItem aShowCaptionItem, DevExpress.XtraBars.BarItem aReferenceItem)
            {
                // Same as the overload above, but reads the paint style of a bar item instead of a
                // link.
                bool bShowing = false;
                if (aReferenceItem.PaintStyle == DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)
                {
                    bShowing = true;
                }
                else
                {
                    bShowing = false;
                }
                SetShowCaptionItemInfo(aShowCaptionItem, bShowing);
                return bShowing;
            }

            /// <summary>
            /// 判断当前工具条上的文本区
            /// </summary>
            /// <remarks>
            /// <para>主要用于显示右键菜单前，对右键菜单进行显示文字的判断，屏蔽List, ButtonEdit, Popup菜单的转换反映</para>
            /// </remarks>
            public static void DecideShowCaptionCheckState(DevExpress.XtraBars.BarItem aShowCaptionItem, DevExpress.XtraBars.ItemClickEventHandler aCheckedChanged)
            {
                // Both flags start true and CheckBarButtonsCaptionState clears them. For a
                // BarButtonItem, Tag is set to the opposite of the real state, because the final
                // call runs the click handler, which flips Tag. So when all captions are shown,
                // Tag becomes false and the click turns it true and reapplies showing. When no
                // toolbar button is found, both flags stay true, Tag ends true and the click hides
                // captions. In a mixed state Tag is unchanged and the click flips it.
                bool bAllHiding = true;
                bool bAllShowing = true;
                CheckBarButtonsCaptionState(aShowCaptionItem.Manager.Items, ref bAllShowing, ref bAllHiding);
                DevExpress.XtraBars.BarCheckItem chkShowCaption = aShowCaptionItem as DevExpress.XtraBars.BarCheckItem;
                DevExpress.XtraBars.BarButtonItem btnShowCaption = aShowCaptionItem as DevExpress.XtraBars.BarButtonItem;
                if (chkShowCaption != null)
                {
                    if (bAllShowing)
                    {
                        chkShowCaption.Checked = true;
                    }
                    if (bAllHiding)
                    {
                        chkShowCaption.Checked = false;
                    }
                }
                else if (btnShowCaption != null)
                {
                    if (bAllShowing)
                    {
                        btnShowCaption.Tag = false;
                    }
                    if (bAllHiding)
                    {
                        btnShowCaption.Tag = true;
                    }
                }
                aCheckedChanged(aShowCaptionItem, new DevExpress.XtraBars.ItemClickEventArgs(aShowCaptionItem, null));
            }

            /// <summary>
            /// Scans only the toolbar links of BarButtonItems, and the loops end early once both
            /// flags are false. A link not drawn as CaptionGlyph clears bAllShowing. A link with an
            /// image index that is not drawn as CaptionInMenu clears bAllHiding. Example: one
            /// CaptionGlyph button with an image and one CaptionInMenu button with an image clear
            /// both flags, which is the mixed state.
            /// </summary>
            private static void CheckBarButtonsCaptionState(DevExpress.XtraBars.BarItems items, ref bool bAllShowing, ref bool bAllHiding)
            {
                for (int index = 0; ((bAllShowing | bAllHiding) && index < items.Count); index++)
                {
                    if (items[index] is DevExpress.XtraBars.BarButtonItem)
                    {
                        for (int link = 0; ((bAllShowing | bAllHiding) && link < items[index].Links.Count); link++)
                        {
                            // Only links on a Bar, that is a toolbar, are counted; the same items
                            // placed in menus or popup menus are ignored.
                            if (items[index].Links[link].LinkedObject is DevExpress.XtraBars.Bar)
                            {
                                if (items[index].Links[link].PaintStyle != DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)
                                {
                                    bAllShowing = false;
                                }
                                if (items[index].Links[link].ImageIndex >= 0 && items[index].Links[link].PaintStyle != BarItemPaintStyle.CaptionInMenu)
                                {
                                    bAllHiding = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
