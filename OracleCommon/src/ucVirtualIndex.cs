using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>Which tables an index list shows.</summary>
    public enum TTablelistIndicator { All, Selected }

    /// <summary>How an index list shows its indexes.</summary>
    public enum TIndexControlDisplayMode { Normal, SimpleList }

    /// <summary>
    /// The Oracle edition's list of indexes (written from Analyze Impact's callers; the SQL Server edition has its own
    /// index editor): the indexes of a set or an impact with their table and columns, the focused one, clicks on a name,
    /// highlighting the indexes a chosen SQL uses, and a link to the index scripts.
    /// </summary>
    public class ucVirtualIndex : BaseXtraUserControl
    {
        public delegate void voidvoid();
        public delegate void IndexEventHandler(TIndexObject aIndex);

        private readonly DevExpressGridControl FGrid = new DevExpressGridControl { Dock = DockStyle.Fill };
        public readonly DevExpressGridView CurrentGridView = new DevExpressGridView();
        private readonly List<TIndexObject> FIndexes = new List<TIndexObject>();
        private List<string> FHighlighted = new List<string>();

        public event IndexEventHandler OnClickIndexName;
        public event voidvoid OnCrossHighlight;
        public event voidvoid OnClickGoIndexScript;

        public ucVirtualIndex()
        {
            FGrid.MainView = CurrentGridView;
            foreach (string field in new[] { "Name", "Schema", "DisplayedType", "IndexStatus" })
                CurrentGridView.Columns.Add(new GridColumn { FieldName = field, Caption = field, Visible = true });
            // The kind in Oracle's words (the index object's DisplayedType is SQL Server's keyword).
            CurrentGridView.CustomColumnDisplayText += (s, e) =>
            {
                if (e.Column.FieldName == "DisplayedType" && e.ListSourceRowIndex >= 0 && e.ListSourceRowIndex < FIndexes.Count)
                    e.DisplayText = ToOracleType(FIndexes[e.ListSourceRowIndex].Type).ToString().ToUpperInvariant();
            };
            CurrentGridView.FocusedRowChanged += (s, e) => OnCrossHighlight?.Invoke();
            CurrentGridView.DoubleClick += (s, e) => { TIndexObject index = GetFocusedIndexOjbect(); if (index != null) OnClickIndexName?.Invoke(index); };
            CurrentGridView.RowCellStyle += (s, e) =>
            {
                TIndexObject index = CurrentGridView.GetRow(e.RowHandle) as TIndexObject;
                if (index != null && FHighlighted.Contains(index.ID.ToString()))
                    e.Appearance.BackColor = System.Drawing.Color.LightYellow;
            };
            FGrid.DataSource = FIndexes;
            Controls.Add(FGrid);
            DevExpressHyperLinkEdit hypGoIndexScript = new DevExpressHyperLinkEdit { Name = "hypGoIndexScript", Text = "Go Index Script", Dock = DockStyle.Bottom };
            hypGoIndexScript.OpenLink += (s, e) => { GoIndexScript(); e.Handled = true; };
            Controls.Add(hypGoIndexScript);
        }

        public TIndexControlDisplayMode DisplayMode { get; set; }
        public bool EditorReadOnly { get { return CurrentGridView.OptionsBehavior.ReadOnly; } set { CurrentGridView.OptionsBehavior.ReadOnly = value; } }
        public bool EnableCrossHighlight { get; set; }
        public bool ShowPlanUsage { get; set; }
        public bool SingleSourceMode { get; set; }
        public string ConnectionProfile { get; private set; }
        public List<TIndexReference> IndexReferences { get; set; }

        public void SetConnection(string aConnProfile)
        {
            ConnectionProfile = aConnProfile;
        }

        public void SetTablelistIndicator(TTablelistIndicator aIndicator, bool aRefresh)
        {
        }

        public void ManageAvailableIndex(List<TIndexObject> aIndexes)
        {
            FIndexes.Clear();
            FIndexes.AddRange(aIndexes ?? new List<TIndexObject>());
            FGrid.RefreshDataSource();
        }

        public void ClearAvailableIndex()
        {
            ManageAvailableIndex(null);
        }

        public TIndexObject GetFocusedIndexOjbect()
        {
            return CurrentGridView.GetFocusedRow() as TIndexObject;
        }

        public bool IsGridFocus()
        {
            return FGrid.Focused;
        }

        /// <summary>Marks the indexes with these IDs (those the chosen SQL uses).</summary>
        public void CrossHighlight(List<string> aIndexIDs)
        {
            FHighlighted = aIndexIDs ?? new List<string>();
            FGrid.Invalidate();
        }

        private static TIndexType ToOracleType(ZenmeMex.SQLSvr.Business.Common.TIndexType aType)
        {
            switch (aType)
            {
                case ZenmeMex.SQLSvr.Business.Common.TIndexType.DB_BITMAP:
                    return TIndexType.Bitmap;
                case ZenmeMex.SQLSvr.Business.Common.TIndexType.DB_UNIQUE:
                case ZenmeMex.SQLSvr.Business.Common.TIndexType.UniqueNonclustered:
                case ZenmeMex.SQLSvr.Business.Common.TIndexType.UniqueClustered:
                    return TIndexType.Unique;
                default:
                    return TIndexType.NonUnique;
            }
        }

        /// <summary>Asks the page to show the index scripts.</summary>
        public void GoIndexScript()
        {
            OnClickGoIndexScript?.Invoke();
        }
    }
}
