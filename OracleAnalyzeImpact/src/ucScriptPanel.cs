// Written for the build: no copy came with the source (written from its callers, the script advise page). A script
// (ScriptData) and its remark in two editors, raising OnModified when the user changes either.
using System;
using System.Windows.Forms;
using ZenmeMex.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucScriptPanel : BaseXtraUserControl
    {
        private readonly GroupBox FGroup = new GroupBox { Dock = DockStyle.Fill, Text = "Script" };
        private readonly TextBox FScript = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true };
        private readonly TextBox FRemark = new TextBox { Dock = DockStyle.Bottom };
        private bool FSetting;

        public event EventHandler OnModified;

        public ucScriptPanel()
        {
            FGroup.Controls.AddRange(new Control[] { FScript, FRemark });
            Controls.Add(FGroup);
            FScript.TextChanged += Changed;
            FRemark.TextChanged += Changed;
        }

        private void Changed(object sender, EventArgs e)
        {
            if (!FSetting && OnModified != null)
                OnModified(this, EventArgs.Empty);
        }

        public bool ReadOnly
        {
            get { return FScript.ReadOnly; }
            set { FScript.ReadOnly = FRemark.ReadOnly = value; }
        }

        public bool ShowGroupCaption
        {
            get { return FGroup.Text.Length > 0; }
            set { FGroup.Text = value ? "Script" : ""; }
        }

        /// <summary>The script shown; null when it has no content.</summary>
        public ScriptData GetData()
        {
            ScriptData data = new ScriptData { Content = FScript.Text, Remark = FRemark.Text };
            return data.HasContent() ? data : null;
        }

        public void SetData(ScriptData aData)
        {
            FSetting = true;
            FScript.Text = aData == null ? "" : aData.Content;
            FRemark.Text = aData == null ? "" : aData.Remark;
            FSetting = false;
        }

        public void Clear()
        {
            SetData(null);
        }
    }
}
