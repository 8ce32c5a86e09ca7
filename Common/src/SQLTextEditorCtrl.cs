// Written for the build: no copy came with the source. The program's SQL text pane: an
// ActiproSyntaxEditor (syeSQLText) with a tool bar (DevBarManager) and the shared editor popup
// menu; designers set which optimize/save commands it offers.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace ZenmeMex.Common
{
    public class SQLTextEditorCtrl : BaseXtraUserControl
    {
        public ActiproSyntaxEditor syeSQLText;
        public BarManager DevBarManager;
        private Bar FToolBar;
        private PopupMenu FPopupMenu;

        public event WizardCommonBtnEventHandler OnClickOptimizeInOptimizationQueueBtn;
        public event WizardCommonBtnEventHandler OnClickOptimizeInSQLabBtn;
        public event WizardCommonBtnEventHandler OnClickOptimizeInSQLabBaselineBtn;

        public bool ShowOpenInSQLInspectorMenuItem { get; set; }
        public bool ShowOptimizeBatchMenuItem { get; set; }
        public bool ShowOptimizeGroupMenuItem { get; set; }
        public bool ShowOptimizeInQueueBtn { get; set; }
        public bool ShowOptimizeInSQLabBtn { get; set; }
        public bool ShowSavetoRepositoryBtn { get; set; }
        public bool ShowOptimizeWithDefault { get; set; }
        public bool ShowMenuBar { get; set; }

        public SQLTextEditorCtrl()
        {
            syeSQLText = new ActiproSyntaxEditor();
            syeSQLText.Dock = DockStyle.Fill;
            Controls.Add(syeSQLText);
            DevBarManager = new BarManager();
            DevBarManager.Form = this;
            FToolBar = new Bar(DevBarManager, "SQLTextEditorToolBar");
            FToolBar.DockStyle = BarDockStyle.Top;
            FPopupMenu = new PopupMenu(DevBarManager);
            pumOptimizeWithDefault = new PopupMenu(DevBarManager);
            OptimizeWithDefaultGroupButton = new BarButtonItem(DevBarManager, "");
            btnOptimizeWithRewrite = new BarButtonItem(DevBarManager, "");
            btnOptimizeWithBaseline = new BarButtonItem(DevBarManager, "");
            OptimizeByPlanGuide = new BarButtonItem(DevBarManager, "");
            FToolBar.AddItems(new BarItem[] { OptimizeWithDefaultGroupButton, btnOptimizeWithRewrite, btnOptimizeWithBaseline });
            pumOptimizeWithDefault.ItemLinks.Add(OptimizeByPlanGuide);
        }

        // The SQL Server edition's optimize buttons (014 SQLTextEditorCtrlQSOSS sets their captions).
        public BarButtonItem OptimizeWithDefaultGroupButton, btnOptimizeWithRewrite, btnOptimizeWithBaseline, OptimizeByPlanGuide;
        public PopupMenu pumOptimizeWithDefault;
        public Bar barSQLTextEditor { get { return FToolBar; } }

        public event ActiproSoftware.SyntaxEditor.DocumentModificationEventHandler DocumentTextChanged
        {
            add { syeSQLText.DocumentTextChanged += value; }
            remove { syeSQLText.DocumentTextChanged -= value; }
        }

        /// <summary>A key pressed in the SQL text itself.</summary>
        public event KeyEventHandler SyntaxEditor_OnKeyDown
        {
            add { syeSQLText.KeyDown += value; }
            remove { syeSQLText.KeyDown -= value; }
        }

        /// <summary>How long lines of the SQL text wrap; None scrolls them.</summary>
        [DefaultValue(ActiproSoftware.SyntaxEditor.WordWrapType.None)]
        public ActiproSoftware.SyntaxEditor.WordWrapType WordWap
        {
            get { return FWordWrap; }
            set { FWordWrap = value; syeSQLText.WordWrap = value != ActiproSoftware.SyntaxEditor.WordWrapType.None; }
        }
        private ActiproSoftware.SyntaxEditor.WordWrapType FWordWrap;

        /// <summary>Lays a highlight of aColor over aLength characters of the SQL text from aOffset.</summary>
        public void AddHighlightIndicator(int aOffset, int aLength, System.Drawing.Color aColor)
        {
            var vLayer = new ActiproSoftware.SyntaxEditor.SpanIndicatorLayer("Highlight" + aOffset, 1);
            syeSQLText.Document.SpanIndicatorLayers.Add(vLayer);
            vLayer.Add(new ActiproSoftware.SyntaxEditor.HighlightingStyleSpanIndicator("Highlight",
                new ActiproSoftware.SyntaxEditor.HighlightingStyle("Highlight", "Highlight", System.Drawing.Color.Empty, aColor)), aOffset, aLength);
        }

        /// <summary>The text selected in the editor.</summary>
        public string SelectedText
        {
            get { return syeSQLText.SelectedView.SelectedText; }
        }

        /// <summary>Removes the highlight marks laid over the SQL text.</summary>
        public void ClearHighlightIndicator()
        {
            syeSQLText.Document.SpanIndicatorLayers.Clear();
        }

        [DefaultValue(true)]
        public bool ShowToolBar
        {
            get { return FToolBar.Visible; }
            set { FToolBar.Visible = value; }
        }

        [DefaultValue("")]
        public string SQLText
        {
            get { return syeSQLText.Text; }
            set { syeSQLText.Text = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return syeSQLText.Document.ReadOnly; }
            set { syeSQLText.Document.ReadOnly = value; }
        }

        [Browsable(false)]
        public bool Modified
        {
            get { return syeSQLText.Document.Modified; }
            set { syeSQLText.Document.Modified = value; }
        }

        /// <summary>Gives the editor the shared editor popup menu (read-only: no cut, paste, undo).</summary>
        public void AttachCommonPopup(bool aIsReadOnly)
        {
            TCommonPopupActions.Editor.AttachMenu(DevBarManager, FPopupMenu, syeSQLText, aIsReadOnly);
        }

    }
}
