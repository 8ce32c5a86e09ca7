// Stand-in for the QExplain4 ActiveX plan viewer (AxExplainPlanDisplayX, the maker's COM control, not served): a
// plain control that shows the plan XML it is given as a tree (every element under the root is a plan row, nested
// as in the XML), with a caption, a warning panel and a step description bar. It renders the rows as text, as JPEG
// images, and highlights rows whose column matches the custom highlight XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using QExplain4;
using QExplain4Lib;

namespace AxQExplain4
{
    public class AxExplainPlanDisplayX : UserControl, ISupportInitialize
    {
        private const int C_StepIndent = 20;
        private readonly Label FCaption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label FWarning = new Label { Dock = DockStyle.Top, AutoSize = false, BackColor = Color.LightYellow, Visible = false };
        private readonly Label FDescription = new Label { Dock = DockStyle.Bottom, AutoSize = false, Height = 36 };
        private readonly TreeView FTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true };
        private readonly List<PlanStep> FSteps = new List<PlanStep>();
        private string FXml = string.Empty;
        private string FHighlightXml = string.Empty;
        private TxBorderStyle FBorderstyle = TxBorderStyle.bsSingle;
        private TxViewShowColumnStyle FShowColumnStyle = TxViewShowColumnStyle.scsOperatorArgument;
        private int FWarningPanelMaxLines = 3;

        public new event EventHandler OnClick;
        public event EventHandler OnWarningPanelClick;
        public event EventHandler OnShowColumnStyleChanged;

        public AxExplainPlanDisplayX()
        {
            Controls.Add(FTree);
            Controls.Add(FDescription);
            Controls.Add(FWarning);
            Controls.Add(FCaption);
            FTree.AfterSelect += (s, e) => { FDescription.Text = (e.Node?.Tag as PlanStep)?.Text ?? string.Empty; };
            FTree.NodeMouseClick += (s, e) => { FTree.SelectedNode = e.Node; OnClick?.Invoke(this, EventArgs.Empty); };
            FWarning.Click += (s, e) => OnWarningPanelClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing here. In an AxHost wrapper around an ActiveX control,
        /// EndInit is where the underlying control gets created.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>The plan XML shown; "" shows nothing.</summary>
        public string XML
        {
            get { return FXml; }
            set
            {
                FXml = value ?? string.Empty;
                FSteps.Clear();
                FTree.BeginUpdate();
                FTree.Nodes.Clear();
                if (FXml.Trim().Length > 0)
                {
                    var lDoc = new XmlDocument { XmlResolver = null };
                    lDoc.LoadXml(FXml);
                    AddSteps(lDoc.DocumentElement, FTree.Nodes, 0);
                    FTree.ExpandAll();
                }
                FTree.EndUpdate();
                ApplyHighlight();
            }
        }

        public string Caption { get { return FCaption.Text; } set { FCaption.Text = value; } }
        public Color Color { get { return FTree.BackColor; } set { FTree.BackColor = value; } }

        public TxBorderStyle Borderstyle
        {
            get { return FBorderstyle; }
            set { FBorderstyle = value; FTree.BorderStyle = value == TxBorderStyle.bsNone ? BorderStyle.None : BorderStyle.FixedSingle; }
        }

        public TxViewShowColumnStyle ShowColumnStyle
        {
            get { return FShowColumnStyle; }
            set
            {
                if (FShowColumnStyle == value) return;
                FShowColumnStyle = value;
                OnShowColumnStyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int ShowCustomColumnStyle { get; set; }
        public bool ShowColumnStyleToolbarVisible { get; set; }
        public bool ShowStepDescriptionBar { get { return FDescription.Visible; } set { FDescription.Visible = value; } }
        public bool WarningPanelVisible { get { return FWarning.Visible; } set { FWarning.Visible = value; } }
        public bool WarningPanelCloseButtonVisible { get; set; }

        public int WarningPanelMaxLines
        {
            get { return FWarningPanelMaxLines; }
            set { FWarningPanelMaxLines = value; FWarning.Height = value * FWarning.Font.Height + 4; }
        }

        /// <summary>The warnings as XML; the panel shows their text.</summary>
        public string WarningPanelXML
        {
            get { return FWarning.Tag as string ?? string.Empty; }
            set
            {
                FWarning.Tag = value;
                string lText = value ?? string.Empty;
                try { var d = new XmlDocument { XmlResolver = null }; d.LoadXml(lText); lText = string.Join(Environment.NewLine, d.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText.Trim())); }
                catch (XmlException) { }
                FWarning.Text = lText;
            }
        }

        public bool PlainLanguage { get; set; }
        public bool Graphic { get; set; }
        public bool MSGraphic { get; set; }
        public string UserPreferences { get; set; } = string.Empty;
        public string GlobalPreferences { get; set; } = string.Empty;
        public string ColumnsXML { get; set; } = string.Empty;
        public string ColumnsXML2 { get { return ColumnsXML; } }
        public string PlainLanguageXML { get; set; } = string.Empty;
        public string CompareToPlanXML { get; set; } = string.Empty;
        public bool PlanAbbreviateJoinText { get; set; }
        public int FullScanWarningThreshold { get; set; }
        public Color FocusedSelectionColor { get; set; }
        public Color FocusedSelectionBorderColor { get; set; }
        public Color HighlightTextColor { get; set; }

        /// <summary>Columns to highlight: HighlightText/Column elements (name, OLE color, Text); a row whose column equals the text is shown in that colour.</summary>
        public string CustomTextHighlightXML
        {
            get { return FHighlightXml; }
            set { FHighlightXml = value ?? string.Empty; ApplyHighlight(); }
        }

        public string CurrentOperation { get { return (FTree.SelectedNode?.Tag as PlanStep)?.Operation; } }

        /// <summary>1-based number of the selected row, 0 when none.</summary>
        public int CurrentNumeration { get { return FTree.SelectedNode?.Tag is PlanStep s ? FSteps.IndexOf(s) + 1 : 0; } }

        public string GetCurrentColumnDataByName(string name) { return (FTree.SelectedNode?.Tag as PlanStep)?.GetColumn(name); }

        public int RowCount() { return FSteps.Count; }

        public void HighlightNextNumeration()
        {
            if (FSteps.Count == 0) return;
            PlanStep lNext = FSteps[CurrentNumeration % FSteps.Count];
            FTree.SelectedNode = FindNode(FTree.Nodes, lNext);
        }

        public void Clear() { XML = string.Empty; }
        public void ChooseLocalization(string languageName, string resourcePath) { }

        public int GetMinWidthWithStepIndent(int minStepWidth)
        {
            return minStepWidth + (FSteps.Count == 0 ? 0 : FSteps.Max(s => s.Depth) * C_StepIndent);
        }

        public string GetTextualExecutionPlan(Font font, int tabIndent)
        {
            var sb = new StringBuilder();
            foreach (PlanStep s in FSteps) sb.AppendLine(new string(' ', s.Depth * tabIndent) + s.Text);
            return sb.ToString();
        }

        public void CopyToClipBoard()
        {
            string lText = GetTextualExecutionPlan(Font, 2);
            if (lText.Length > 0) Clipboard.SetText(lText);
        }

        public object JPEGForRow(int width, int row, bool greyOnly) { return Render(width, new[] { FSteps[row] }, greyOnly); }
        public object JPEGForWholePlan(int width, bool greyOnly) { return Render(width, FSteps, greyOnly); }

        public IPropertyEditor GetPropertyEditorInterface() { return new PropertyEditor(); }

        /// <summary>Lets the user edit the user preferences (XML text) in a dialog.</summary>
        public void ShowPropertyEditorTitle(string title)
        {
            using (var f = new Form { Text = title, Width = 500, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                var lText = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, Text = UserPreferences };
                var lOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(lText);
                f.Controls.Add(lOk);
                f.AcceptButton = lOk;
                if (f.ShowDialog(this) == DialogResult.OK) UserPreferences = lText.Text;
            }
        }

        private void AddSteps(XmlElement parent, TreeNodeCollection nodes, int depth)
        {
            foreach (XmlElement e in parent.ChildNodes.OfType<XmlElement>())
            {
                var lStep = new PlanStep(e, depth);
                FSteps.Add(lStep);
                TreeNode lNode = nodes.Add(lStep.Text);
                lNode.Tag = lStep;
                AddSteps(e, lNode.Nodes, depth + 1);
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, PlanStep step)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Tag == step) return n;
                TreeNode lFound = FindNode(n.Nodes, step);
                if (lFound != null) return lFound;
            }
            return null;
        }

        private void ApplyHighlight()
        {
            var lRules = new List<Tuple<string, Color, string>>();
            if (FHighlightXml.Trim().Length > 0)
            {
                var d = new XmlDocument { XmlResolver = null };
                d.LoadXml(FHighlightXml);
                foreach (XmlElement c in d.GetElementsByTagName("Column"))
                {
                    int lOle;
                    if (int.TryParse(c.GetAttribute("color"), out lOle))
                        lRules.Add(Tuple.Create(c.GetAttribute("name"), ColorTranslator.FromOle(lOle), c["Text"]?.InnerText ?? string.Empty));
                }
            }
            foreach (PlanStep s in FSteps)
            {
                TreeNode n = FindNode(FTree.Nodes, s);
                var lRule = lRules.FirstOrDefault(r => string.Equals(s.GetColumn(r.Item1), r.Item3, StringComparison.OrdinalIgnoreCase));
                n.BackColor = lRule == null ? Color.Empty : lRule.Item2;
            }
        }

        private byte[] Render(int width, IList<PlanStep> steps, bool greyOnly)
        {
            int lLine = Font.Height + 4;
            using (var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, steps.Count * lLine)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    for (int i = 0; i < steps.Count; i++)
                        g.DrawString(steps[i].Text, Font, greyOnly ? Brushes.Black : Brushes.DarkBlue, steps[i].Depth * C_StepIndent, i * lLine + 2);
                }
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    return ms.ToArray();
                }
            }
        }
    }
}
