// Written for the build: no copy came with the source (written from the result page that holds it). The index scripts
// of an impact: the creation (or drop) script of each index the analysis used, in one editor to copy or save.
using System;
using System.Linq;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMImpactIndexScriptMidUI : AIMImpactDetailMidLvl
    {
        private readonly SQLTextEditorCtrl FEditor = new SQLTextEditorCtrl { Dock = DockStyle.Fill, ReadOnly = true };
        private Impact FImpact;

        public ucAIMImpactIndexScriptMidUI()
        {
            Controls.Add(FEditor);
        }

        public void Set(Impact aImpact)
        {
            FImpact = aImpact;
        }

        /// <summary>The scripts of the impact's indexes, each ended by a blank line.</summary>
        public string ScriptText
        {
            get
            {
                return FImpact == null || FImpact.Indexes == null ? ""
                    : string.Concat(((System.Collections.Generic.IEnumerable<RecommendedIndex>)FImpact.Indexes).Select(i => i.IndexScript + Environment.NewLine + Environment.NewLine));
            }
        }

        public void LoadContent()
        {
            FEditor.ReadOnly = false;
            FEditor.SQLText = ScriptText;
            FEditor.ReadOnly = true;
        }

        public void LoadLayout() { }
        public void LoadSplitLayout() { }
        public void SaveLayout() { }
    }
}
