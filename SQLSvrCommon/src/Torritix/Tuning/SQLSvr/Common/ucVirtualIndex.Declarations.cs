using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;

using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraRichEdit;
using DevExpress.XtraGrid.Views.Layout;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Common
{
	/// <summary>
	/// Control for UI to view Virtual Indexes.
	/// </summary>
    public partial class ucVirtualIndex : AsyncOnSizeChangedBaseXtraUserControl
    {
        #region Private variables
        /// <summary>
        /// Static fields are shared by every instance of this control, so cached view info and row
        /// heights persist across instances.
        /// </summary>
        private static int MinimumHeight = 20;
        private static int cellWidthOffset = -10;
        private static int rowHeightOffset = 5;
        private static TIndexObject.TIndexObjectRichTextDisplayer IndexObjectRichTextDisplayer = new TIndexObject.TIndexObjectRichTextDisplayer();
        /// <summary>
        /// Keyed with the displayer as equality comparer, so index objects it treats as equal share
        /// one cached highlighted view info entry.
        /// </summary>
        private static Dictionary<TIndexObject, RichTextEditViewInfo> DictHighlightRichTextEditViewInfo = new Dictionary<TIndexObject, RichTextEditViewInfo>(IndexObjectRichTextDisplayer);
        /// <summary>
        /// Same comparer as the highlight cache, so both caches agree on which index objects are
        /// the same key.
        /// </summary>
        private static Dictionary<TIndexObject, RichTextEditViewInfo> DictNormalRichTextEditViewInfo = new Dictionary<TIndexObject, RichTextEditViewInfo>(IndexObjectRichTextDisplayer);
        /// <summary>
        /// Outer key is an int, inner map gives a cached height per index object; both levels start
        /// empty and are filled on demand.
        /// </summary>
        private static Dictionary<int, Dictionary<TIndexObject, int>> DictRichTextHeight = new Dictionary<int, Dictionary<TIndexObject, int>>();
        #endregion

        #region Enum

        private enum ViewMode
        {
            None = 0,
            CardView = 1,
            TableView = 2
        }

        /// <summary>
        /// Identifies which kind of change is being checked on an index: columns, name, deletion or
        /// database version.
        /// </summary>
        private enum IndexModifyStatusCheck
        {
            Default = 0,
            Column = 1,
            Name = 2,
            Delete = 3,
            DBVersion = 4,
        }

        private enum TFocusRowType
        {
            None = 0,
            FirstRow = 1,
            LastRow = 2,
        }

        /// <summary>
        /// Actions made by virtual index.
        /// </summary>
        public enum TAction
        {
            /// <summary>
            /// There was no action.(default)
            /// </summary>
            None,
            /// <summary>
            /// A new index was added.
            /// </summary>
            NewIndex,
            /// <summary>
            /// An index reference was added.
            /// </summary>
            AddIndexReference,
            /// <summary>
            /// An index reference was removed.
            /// </summary>
            RemoveIndexReference,
            /// <summary>
            /// An index was modified.
            /// </summary>
            ModifyIndex,
            /// <summary>
            /// An index status was modified.
            /// </summary>
            ModifyIndexStatus,
            /// <summary>
            /// Removed an index from an alternative set.
            /// </summary>
            UnlinkIndex
        }

        #endregion

        #region Delegates

        private delegate bool MatchWithQuery(string aSessionID, TIndexObject io);

        private delegate List<TIndexObject> MatchAvailIndex(TIndexObject io);

        /// <summary>
        /// Returns a ScenarioType object by giving scenario id.
        /// </summary>
        /// <param name="aSessionID"></param>
        /// <param name="aScenarioID"></param>
        /// <returns></returns>
        public delegate TScenarioType Delegate_GetScenarioGeneratedType(string aSessionID, int aScenarioID);

        /// <summary>
        /// Receives the number of index references at the time an index is added.
        /// </summary>
        public delegate void delegate_IndexAdd(int aIndexReferencesCount);

        #endregion Delegates

        #region Events
        /// <summary>
        /// Handlers return a list, so one event can hand several index objects back to the raiser.
        /// </summary>
        public delegate List<TIndexObject> IndexEventMultipleReturn(IndexUIEventArgument arg);
        private IndexEventMultipleReturn bw;
        private voidvoid bx, bz;
        #endregion
    }
}
