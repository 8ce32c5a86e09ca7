/*
 * Shows a rule's HTML description in a WebBrowser and turns each link in it into an editing point.
 * Setting Rule renders FRule.ToHtml(), and once the document loads, every link gets a click
 * handler and navigation is switched off. A click reads the text after the first underscore in the
 * href as an HtmlLinkActions name, fills the hidden combo box with matching choices and pops it up
 * near the mouse. Picking an item writes the value back to FRule, through a custom-value dialog
 * for "<more>", then re-renders the HTML so the new value shows. The combo's Tag carries the
 * action from the click to the selection.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;
using System.ComponentModel;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Business.Common.SQLClassification;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common.SQLClassification
{
    public partial class ucSCRuleDescBrowser : BaseXtraUserControl
    {
        /// <summary>
        /// Appended as the last item of every numeric list; choosing it opens frmSCSelectCount for
        /// a custom value instead of taking a preset by index.
        /// </summary>
        private const string cMore = "<more>";
        private const string cSelectCount = "Select Count";
        private const string cSelectSize = "Select Size";

        /// <summary>
        /// Rule being described and edited; when null, SetHtml shows an empty page and ResetHtml
        /// does nothing.
        /// </summary>
        private TSCRule FRule;

        /// <summary>
        /// Preset lists: SelectedIndexChanged indexes straight into these arrays with the combo's
        /// SelectedIndex, so each array's order must match the items ShowPopupList builds from it.
        /// </summary>
        private int[] FOperCountItems = new int[] { 1, 2, 3, 4, 6, 8 };
        private int[] FObjCountItems = new int[] { 2, 4, 6, 8, 12, 16 };
        /// <summary>
        /// Holds the only fractional preset, 0.5, which is why the decimal GetStringList overload
        /// formats values under 1 differently.
        /// </summary>
        private decimal[] FEstRowsAvgRowsSizeItems = new decimal[] { 0.5m, 2, 4, 16, 64, 128 };
        private int[] FEstRowsItems = new int[] { 10, 100, 1000, 5000, 10000, 100000 };
        private int[] FNestedLoopEstRowsItems = new int[] { 10, 100, 1000, 10000, 100000, 1000000 };

        /// <summary>
        /// Shown as-is for SelectOperation; the picked text is passed unchanged to
        /// FRule.ChangeValue.
        /// </summary>
        private string[] FOperations = new string[] {"Aggregate", "Arithmetic Expression", "Assert", "Assign", "Async Concat", 
"Bitmap", "Bitmap Create", "Bookmark Lookup", "Branch Repartition", "Broadcast", "Build Hash", "Cache", 
"Clustered Index Delete", "Clustered Index Insert", "Clustered Index Merge", "Clustered Index Scan", "Clustered Index Seek", 
"Clustered Index Update", "Collapse", "Columnstore Index Scan", "Compute Scalar", 
"Concatenation", "Constant Scan", "Convert","Cross Join", "Cursor Catchall", "Declare", "Delete", "Deleted Scan",
"Distinct", "Distinct Sort", "Distribute Streams", "Dynamic", "Eager Spool", "Fetch Query", "Filter", "Flow Distinct", "Full Outer Join",
"Gather Streams", "Hash Match", "Hash Match Root", "Hash Match Team", "If", "Inner Join", "Insert", "Inserted Scan", "Intrinsic",
"Iterator Catchall", "Key Lookup", "Keyset", "Language Element Catchall", "Lazy Spool", "Left Anti Semi Join", "Left Outer Join",
"Left Semi Join", "Log Row Scan", "Merge Interval", "Merge Join", "Nested Loops", "Nonclustered Index Delete", "Nonclustered Index Insert", 
"Nonclustered Index Scan", "Nonclustered Index Seek", "Nonclustered Index Spool", "Nonclustered Index Update", "Online Index Insert", 
"Parallelism", "Parameter Table Scan", "Partial Aggregate",   "Population Query", "Refresh Query", "Remote Delete", "Remote Index Scan", 
"Remote Index Seek", "Remote Insert", "Remote Query", "Remote Scan", "Remote Update", "Repartition Streams", "Result", "RID Lookup", 
"Right Anti Semi Join", "Right Outer Join", "Right Semi Join", "Row Count Spool", "Segment", "Segment Repartition", "Sequence", "Sequence Project",
"Snapshot", "Sort", "Split", "Spool", "Stream Aggregate", "Switch", "Table Delete", "Table Insert", "Table Merge", "Table Scan",
"Table Spool", "Table Update", "Table-valued Function", "Top", "Top N Sort", "UDX", "Union (Database Engine)", "Update (Database Engine)", 
"While", "Window Spool"};

        public ucSCRuleDescBrowser()
        {
            InitializeComponent();
            // DocumentCompleted fires after each DocumentText assignment, so links are hooked
            // again every time the HTML is rebuilt.
            wbDesc.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wbDesc_DocumentCompleted);
        }

        internal TSCRule Rule
        {
            set
            {
                FRule = value;
                // A null rule renders an empty document, clearing any earlier description.
                String lHtml = (FRule == null ? "" : FRule.ToHtml());
                SetHtml(lHtml);
            }
        }

        /// <summary>
        /// 从字符串参数中返回Action
        /// </summary>
        /// <param name="aStr"></param>
        /// <returns></returns>
        private HtmlLinkActions StrToLinkActions(string aStr)
        {
            // Unknow is returned when nothing matches; ShowPopupList has no case for it, so no
            // popup appears.
            HtmlLinkActions lResult = HtmlLinkActions.Unknow;

            // Exact, case-sensitive comparison against the enum member names used in the hrefs.
            if (aStr == HtmlLinkActions.ExcludingDeleted.ToString())
                lResult = HtmlLinkActions.ExcludingDeleted;
            else if (aStr == HtmlLinkActions.ExcludingInserted.ToString())
                lResult = HtmlLinkActions.ExcludingInserted;
            else if (aStr == HtmlLinkActions.SelectOperation.ToString())
                lResult = HtmlLinkActions.SelectOperation;
            else if (aStr == HtmlLinkActions.SelectOperCount.ToString())
                lResult = HtmlLinkActions.SelectOperCount;
            else if (aStr == HtmlLinkActions.SelectObjCount.ToString())
                lResult = HtmlLinkActions.SelectObjCount;
            else if (aStr == HtmlLinkActions.SelectEstRows.ToString())
                lResult = HtmlLinkActions.SelectEstRows;
            else if (aStr == HtmlLinkActions.NestedLoopsEstRows.ToString())
                lResult = HtmlLinkActions.NestedLoopsEstRows;
            else if (aStr == HtmlLinkActions.SelectEstRowsAvgRowsSize.ToString())
                lResult = HtmlLinkActions.SelectEstRowsAvgRowsSize;

            return lResult;
        }

        /// <summary>
        /// 浏览Html，超链中“_”之后为LinkActions字符串
        /// Html代码见TSCRule.ToHtml函数
        /// </summary>
        /// <param name="strHtml"></param>
        private void SetHtml(string strHtml)
        {
            // Navigation is switched back on before loading because wbDesc_DocumentCompleted
            // switches it off after each load.
            wbDesc.AllowNavigation = true;
            wbDesc.Refresh();
            wbDesc.DocumentText = strHtml;
        }

        private void ResetHtml()
        {
            // Unlike SetHtml, leaves the current page in place when there is no rule.
            if (FRule != null)
            {
                wbDesc.AllowNavigation = true;
                wbDesc.Refresh();
                wbDesc.DocumentText = FRule.ToHtml();
            }
        }


        /// <summary>
        /// int类型的数组转换成可以加入到ComboBoxItem中的字符串列表
        /// </summary>
        /// <param name="aIntArray"></param>
        /// <returns></returns>
        private List<string> GetStringList(int[] aIntArray)
        {
            List<String> lResult = new List<string>();

            foreach (int lInt in aIntArray)
            {
                // Adds group separators, e.g. 10000 becomes "10,000" and 100000 becomes "100,000".
                lResult.Add(lInt.ToString("#,###.##"));
            }
            return lResult;
        }

        /// <summary>
        /// decimal类型的数组转换成可以加入到ComboBoxItem中的字符串列表
        /// </summary>
        /// <param name="aDecimalArray"></param>
        /// <returns></returns>
        private List<string> GetStringList(decimal[] aDecimalArray)
        {
            List<String> lResult = new List<string>();

            foreach (decimal lValue in aDecimalArray)
            {
                // "#,###.##" would print 0.5 as ".5", so values under 1 use "0.##" to get "0.5";
                // 128 still gives "128".
                if (lValue < 1)
                {
                    lResult.Add(lValue.ToString("0.##"));
                }
                else
                {
                    lResult.Add(lValue.ToString("#,###.##"));
                }
            }
            return lResult;
        }


        private void ShowPopupList(HtmlLinkActions aAction, Point aLocation)
        {
            // Stays null for actions without a case, such as Unknow, so the combo is only cleared
            // and not shown.
            List<String> lLinkList = null;

            switch (aAction)
            {
                case HtmlLinkActions.SelectOperation:
                    lLinkList = new List<String>(FOperations);
                    break;
                case HtmlLinkActions.ExcludingDeleted:
                case HtmlLinkActions.ExcludingInserted:
                    lLinkList = new List<string>(new string[] { SCResources.Word_Excluding, SCResources.Word_Including });
                    break;
                case HtmlLinkActions.SelectOperCount:
                    lLinkList = GetStringList(FOperCountItems);
                    lLinkList.Add(cMore);
                    break;
                case HtmlLinkActions.SelectObjCount:
                    lLinkList = GetStringList(FObjCountItems);
                    lLinkList.Add(cMore);
                    break;
                case HtmlLinkActions.SelectEstRows:
                    lLinkList = GetStringList(FEstRowsItems);
                    lLinkList.Add(cMore);
                    break;
                case HtmlLinkActions.NestedLoopsEstRows:
                    lLinkList = GetStringList(FNestedLoopEstRowsItems);
                    lLinkList.Add(cMore);
                    break;
                case HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    lLinkList = GetStringList(FEstRowsAvgRowsSizeItems);
                    lLinkList.Add(cMore);
                    break;
            }

            cboPopupList.Text = "";
            cboPopupList.Properties.Items.Clear();
            
            if (lLinkList != null)
            {
                // lblTemp is an AutoSize label used to measure text: it is given the item with the
                // most characters, and its width plus 10 pixels becomes the combo width.
                lblTemp.Text = "";
                foreach (String lStr in lLinkList)
                {
                    cboPopupList.Properties.Items.Add(lStr);
                    if (lStr.Length > lblTemp.Text.Length)
                        lblTemp.Text = lStr;
                }
                cboPopupList.Width = lblTemp.Width + 10;

                cboPopupList.Location = aLocation;
                // Records which rule value the list belongs to, for
                // cboPopupList_SelectedIndexChanged to read back.
                cboPopupList.Tag = aAction;
                // Raises the combo above the browser while it is open; cboPopupList_QueryCloseUp
                // sends it back again.
                cboPopupList.BringToFront();
                cboPopupList.ShowPopup();
            }
        }

        private Decimal ShowCustomDialog(HtmlLinkActions aAction, Decimal aCurrValue)
        {
            // The dialog edits lResult in place; a false return yields -1, which every caller
            // treats as no change.
            decimal lResult = aCurrValue;

            if (!frmSCSelectCount.Show(aAction, ref lResult))
                lResult = -1;

            return lResult;
        }

        private int ShowCustomDialog(HtmlLinkActions aAction, int aCurrValue)
        {
            // Widens to decimal for the dialog and truncates the result back to int; -1 still
            // means cancelled.
            decimal lCurrValue = aCurrValue;
            if (!frmSCSelectCount.Show(aAction, ref lCurrValue))
                lCurrValue = -1;

            return (int)lCurrValue;
        }

        #region GuiEvents


        private void wbDesc_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Keeps links blue whether active or visited, so an edited value looks the same as an
            // untouched one.
            wbDesc.Document.ActiveLinkColor = System.Drawing.Color.Blue;
            wbDesc.Document.VisitedLinkColor = System.Drawing.Color.Blue;

            HtmlElementCollection links = wbDesc.Document.Links;
            foreach (HtmlElement link in links)
            {
                // Attached on each load, since every new DocumentText produces new link elements.
                link.Click += new HtmlElementEventHandler(Link_Click);
            }

            // With navigation off, clicking a link does not leave the page; Link_Click handles the
            // click instead.
            wbDesc.AllowNavigation = false;
        }

        private void Link_Click(object sender, HtmlElementEventArgs e)
        {
            // The clicked link is taken from the document's active element rather than from
            // sender.
            HtmlElement he = wbDesc.Document.ActiveElement;
            String strHtml = he.GetAttribute("href");

            // For an href ending in "_SelectEstRows" the text after the first underscore,
            // "SelectEstRows", becomes the action; with no underscore, IndexOf returns -1 and the
            // whole href is matched.
            int lIndex = strHtml.IndexOf("_");
            if (lIndex != 0)
            {
                HtmlLinkActions lAction = StrToLinkActions(strHtml.Substring(lIndex + 1, strHtml.Length - lIndex - 1));
                // Places the popup 20 pixels left of and 5 pixels below the mouse position.
                ShowPopupList(lAction, new Point(e.MousePosition.X - 20, e.MousePosition.Y + 5));
            }
        }


        private void cboPopupList_QueryCloseUp(object sender, CancelEventArgs e)
        {
            // Hides the combo behind the browser as the list closes.
            cboPopupList.SendToBack();
        }


        private void cboPopupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty text carries no choice, so nothing is written to the rule.
            if (cboPopupList.Text == "")
                return;

            if (cboPopupList.Tag != null)
            {
                HtmlLinkActions lAction = (HtmlLinkActions)cboPopupList.Tag;
                switch (lAction)
                {
                    case HtmlLinkActions.SelectOperation:
                        FRule.ChangeValue(lAction, cboPopupList.Text);
                        break;
                    case HtmlLinkActions.ExcludingDeleted:
                        // True only when the resource word for excluding was picked; any other
                        // choice means including.
                        FRule.ExcludingDeletedSimuTempTable = cboPopupList.Text == SCResources.Word_Excluding;
                        break;
                    case HtmlLinkActions.ExcludingInserted:
                        FRule.ExcludingInsertedSimuTempTable = cboPopupList.Text == SCResources.Word_Excluding;
                        break;
                    case HtmlLinkActions.SelectOperCount:
                        // A preset is read from the same array that filled the list, e.g.
                        // SelectedIndex 3 gives FOperCountItems[3] = 4; "<more>" opens the dialog
                        // seeded with the rule's current value, and -1 leaves the rule untouched.
                        int lOperCount = cboPopupList.Text == cMore ? ShowCustomDialog(lAction, (int)FRule.GetValue(lAction)) : FOperCountItems[cboPopupList.SelectedIndex];
                        if (lOperCount != -1)
                            FRule.ChangeValue(lAction, lOperCount);
                        break;
                    case HtmlLinkActions.SelectObjCount:
                        int lObjCount = cboPopupList.Text == cMore ? ShowCustomDialog(lAction, (int)FRule.GetValue(lAction)) : FObjCountItems[cboPopupList.SelectedIndex];
                        if (lObjCount != -1)
                            FRule.ChangeValue(lAction, lObjCount);
                        break;
                    case HtmlLinkActions.SelectEstRows:
                        int lEstRows = cboPopupList.Text == cMore ? ShowCustomDialog(lAction, (int)FRule.GetValue(lAction)) : FEstRowsItems[cboPopupList.SelectedIndex];
                        if (lEstRows != -1)
                            FRule.ChangeValue(lAction, lEstRows);
                        break;
                    case HtmlLinkActions.NestedLoopsEstRows:
                        int lNestedLoopEstRows = cboPopupList.Text == cMore ? ShowCustomDialog(lAction, (int)FRule.GetValue(lAction)) : FNestedLoopEstRowsItems[cboPopupList.SelectedIndex];
                        if (lNestedLoopEstRows != -1)
                            FRule.ChangeValue(lAction, lNestedLoopEstRows);
                        break;
                    case HtmlLinkActions.SelectEstRowsAvgRowsSize:
                        // Same flow with decimals, so a preset such as 0.5 keeps its fraction.
                        decimal lEstRowsAvgRowsSize = cboPopupList.Text == cMore ? ShowCustomDialog(lAction, (decimal)FRule.GetValue(lAction)) : FEstRowsAvgRowsSizeItems[cboPopupList.SelectedIndex];
                        if (lEstRowsAvgRowsSize != -1)
                            FRule.ChangeValue(lAction, lEstRowsAvgRowsSize);
                        break;
                }

                // Rebuilds the description so it shows the new value and its links are hooked
                // again.
                ResetHtml();
            }
            cboPopupList.Text = "";
        }
        #endregion // GuiEvents
    }
}
