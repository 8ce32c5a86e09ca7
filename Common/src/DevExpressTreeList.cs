/*
 * Extends the DevExpress TreeList with a popup menu opened by the Apps key, a hook that puts one
 * font on all row appearances, and an owner for its customization form. QA helpers read and set
 * focus by a path: first-column texts from root to node, joined by a caller-given separator.
 * QA_MoveFocusToNode compares against the path QA_GetNodeFullPath builds. Both constructors call
 * InitializeComponent to wire the KeyDown handler; the container constructor first adds the
 * control to the container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    #region class DevExpressTreeList
    public class DevExpressTreeList : TreeList, IUseCustomFont
    {
        private PopupMenu FPopupMenu;
        private System.ComponentModel.IContainer components;

        public DevExpressTreeList()
        {
            InitializeComponent();
        }

        public DevExpressTreeList(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #region Properties
        [Browsable(true)]
        [Category("Popup Menu")]
        [DefaultValue(null)]
        public PopupMenu PopupMenu
        {
            get => FPopupMenu;
            set => FPopupMenu = value;
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// CustomFontUtil.Unsubscribe runs on every Dispose call, whether disposing is true or not,
        /// before components and the base control are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Does nothing once the control is disposed. Otherwise the chained assignments put the
        /// same newFont instance on the odd, focused, even and plain row appearances.
        /// </summary>
        public void UseCustomFont(CustomFontUserType type, System.Drawing.Font newFont)
        {
            if (!IsDisposed)
            {
                AppearanceObject oddRowAppearance = Appearance.OddRow;
                AppearanceObject focusedRowAppearance = Appearance.FocusedRow;
                AppearanceObject evenRowAppearance = Appearance.EvenRow;
                AppearanceObject rowAppearance = Appearance.Row;

                System.Drawing.Font rowFont;
                System.Drawing.Font evenRowFont;
                var oddRowFont = oddRowAppearance.Font = focusedRowAppearance.Font = newFont;
                evenRowAppearance.Font = evenRowFont = oddRowFont;
                rowAppearance.Font = rowFont = evenRowFont;
            }
        }

        /// <summary>
        /// The customization form is owned by MainChildForm.Form when that is set; otherwise the
        /// base form is returned as created.
        /// </summary>
        protected override TreeListCustomizationForm CreateCustomizationForm()
        {
            var tlcf = base.CreateCustomizationForm();
            if (MainChildForm.Form != null)
            {
                tlcf.Owner = MainChildForm.Form;
            }
            return tlcf;
        }
        #endregion Methods

        #region QA Methods
        /// <summary>
        /// Get focused node's full path
        /// </summary>
        /// <param name="aSeparator"></param>
        /// <returns></returns>
        private string QA_GetNodeFullPath(string aSeparator)
        {
            string lResult = "";

            for (TreeListNode node = (TreeListNode)FocusedNode; node != null; node = node.ParentNode)
            {
                if (lResult == "")
                    lResult = node.GetDisplayText(0);
                else
                    lResult = node.GetDisplayText(0) + aSeparator + lResult;
            }

            return lResult;
        }

        /// <summary>
        /// Set focused node on full path
        /// </summary>
        /// <param name="aPath"></param>
        /// <param name="aSeparator"></param>
        public void QA_SetFocusedNode(string aPath, string aSeparator)
        {
            // Empty segments are removed, so 'A//B' and '/A/B' both mean ['A','B'].
            string[] lPathes = aPath.Split(new string[] { aSeparator },StringSplitOptions.RemoveEmptyEntries);
            if (lPathes.Length == 0)
                return;

            int lIdx = 0;
            string lRootPath = lPathes[0];

            TreeListNodes lNodes = this.Nodes;
            if (lNodes.Count <= 0)
                return;


            // Each segment is matched by first-column text at the current level. A match on an
            // inner segment makes its children the level for the next segment; the running foreach
            // still enumerates the collection it started with. For 'A/B', segment 0 finds root
            // 'A', then segment 1 finds 'B' among A's children and focuses it.
            for (; lIdx < lPathes.Length; lIdx++)
            {
                foreach (TreeListNode lNode in lNodes)
                {
                    if (lNode.GetDisplayText(0) == lPathes[lIdx])
                    {
                        if (lIdx == lPathes.Length - 1)
                        {
                            this.FocusedNode = null;
                            SetFocusedNode(lNode);
                            break;
                        }
                       
                        lNodes = lNode.Nodes;
                    }
                }
            }

        }

        /// <summary>
        /// Move to full path
        /// </summary>
        /// <param name="aPath"></param>
        /// <param name="aSeparator"></param>
        public void QA_MoveFocusToNode(string aPath, string aSeparator)
        {
            // MoveLast returns the final node, then focus goes back to the first. The scan
            // compares each full path with aPath and stops on a match or when focus reaches that
            // final node, leaving focus wherever it stopped. An empty tree gives a null last node
            // and no scan.
            TreeListNode lLast = this.MoveLast();
            this.MoveFirst();

            while (this.FocusedNode != lLast && lLast != null)
            {
                if (this.QA_GetNodeFullPath(aSeparator) == aPath)
                    break;

                this.MoveNext();
            }
        }

        /// <summary>
        /// Get Column[aColIdx]'s value of focused node.
        /// </summary>
        /// <param name="aColIdx"></param>
        /// <returns></returns>
        public string QA_GetFocusedNodeText(int aColIdx)
        {
            // Returns an empty string when nothing is focused or aColIdx is not below the column
            // count.
            string lResult = "";
            if (this.FocusedNode != null &&
                this.Columns.Count > aColIdx)
            {
                lResult = this.FocusedNode.GetDisplayText(aColIdx);
            }
            return lResult;
        }
        #endregion QA Methods

        #region Event Procedures
        private void DevExpressTreeList_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Keys.Apps exactly, so the key pressed with a modifier does not
            // open the menu; with no PopupMenu assigned nothing happens.
            if (e.KeyData == Keys.Apps  && FPopupMenu != null)
            {
                TCommonPopupActions.TreeList.ShowPopupMenu(sender, FPopupMenu, PointToScreen(Location));
            }
        }
        #endregion Event Procedures

        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // DevExpressTreeList
            //
            KeyDown += new KeyEventHandler(DevExpressTreeList_KeyDown);
            ResumeLayout(false);
        } 

        #endregion
    }
    #endregion
}
