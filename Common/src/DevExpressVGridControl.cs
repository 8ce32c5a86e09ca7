/*
 * A vertical grid that can override the row indent width in each of its three layout styles.
 * CreateViewInfo picks a view info subclass for each LayoutStyle. Each subclass returns the grid's
 * CustomIndentWidth when UseCustomIndentWidth is on, and otherwise keeps the base width. Either
 * property triggers LayoutChanged only when the change can affect that result. Focus search also
 * yields no row for category rows when TCommon.DatabaseType is DB2UDB.
 */
using DevExpress.XtraVerticalGrid;
using System.ComponentModel;
using DevExpress.XtraVerticalGrid.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Represents a DevExpress vertical grid control.
    /// </summary>
    public class DevExpressVGridControl : VGridControl
    {
        private int FIndentWidth;
        private bool FUseCustomIndentWidth;
        private System.ComponentModel.IContainer components;

        [Category("Quest")]
        [Description("Gets or sets the value indicating whether use the custom indent width.")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool UseCustomIndentWidth
        {
            get { return FUseCustomIndentWidth; }
            set 
            {
                // Toggling the flag re-lays out the grid so the view info applies or drops the
                // custom width.
                if (FUseCustomIndentWidth != value)
                {
                    FUseCustomIndentWidth = value;
                    LayoutChanged();
                }
            }
        }

        [Category("Quest")]
        [Description("Gets or sets the custom indent width of the row.")]
        [DefaultValue(0)]
        [Browsable(true)]
        public int CustomIndentWidth
        {
            get { return FIndentWidth; }
            set 
            {
                if (FIndentWidth != value)
                {
                    FIndentWidth = value;
                    // A new width forces a layout only while the flag is on. Otherwise it is just
                    // stored and takes effect once the flag is turned on.
                    if (UseCustomIndentWidth)
                    {
                        LayoutChanged();
                    }
                }
            }
        }

        protected override BaseViewInfo CreateViewInfo(bool aIsPrinting)
        {
            // Any layout style other than the three listed gets the base view info, which ignores
            // the custom indent.
            switch (this.LayoutStyle)
            {
                case LayoutViewStyle.BandsView:
                    return new CBandsViewInfo(this, aIsPrinting);
                case LayoutViewStyle.SingleRecordView:
                    return new CSingleRecordViewInfo(this, aIsPrinting);
                case LayoutViewStyle.MultiRecordView:
                    return new CMultiRecordViewInfo(this, aIsPrinting);
                default:
                    return base.CreateViewInfo(aIsPrinting);
            }
        }

        protected override BaseRow GetNearestRowCanFocus(BaseRow supposedRow)
        {
            // For DB2UDB, a category row yields null instead of the base's nearest focusable row.
            // Other databases and row types use the base search.
            if ((TCommon.DatabaseType == TDatabaseType.DB2UDB) && (supposedRow is CategoryRow))
            {
                return null;
            }
            else
            {
                return base.GetNearestRowCanFocus(supposedRow);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// All three view info classes share one indent rule. The owner type is checked before the
        /// cast, so a grid that is not a DevExpressVGridControl keeps the base width. A
        /// CustomIndentWidth of zero with the flag on gives rows no indent.
        /// </summary>
        protected class CSingleRecordViewInfo : SingleRecordViewInfo
        {
            public CSingleRecordViewInfo(VGridControlBase grid, bool aIsPrinting)
                : base(grid, aIsPrinting)
            {
            }

            public override int RowIndentWidth
            {
                get
                {
                    if (this.Grid is DevExpressVGridControl)
                    {
                        DevExpressVGridControl tmpControl = (DevExpressVGridControl)this.Grid;
                        if (tmpControl.UseCustomIndentWidth)
                        {
                            return tmpControl.CustomIndentWidth;
                        }
                    }

                    return base.RowIndentWidth;
                }
            }
        }

        /// <summary>
        /// The same indent rule as CSingleRecordViewInfo, applied to the multi-record layout.
        /// </summary>
        protected class CMultiRecordViewInfo : MultiRecordViewInfo
        {
            public CMultiRecordViewInfo(VGridControlBase grid, bool aIsPrinting)
                : base(grid, aIsPrinting)
            {
            }

            public override int RowIndentWidth
            {
                get
                {
                    if (this.Grid is DevExpressVGridControl)
                    {
                        DevExpressVGridControl tmpControl = (DevExpressVGridControl)this.Grid;
                        if (tmpControl.UseCustomIndentWidth)
                        {
                            return tmpControl.CustomIndentWidth;
                        }
                    }

                    return base.RowIndentWidth;
                }
            }
        }

        /// <summary>
        /// The same indent rule, applied to the bands layout.
        /// </summary>
        protected class CBandsViewInfo : BandsViewInfo
        {
            public CBandsViewInfo(VGridControlBase grid, bool aIsPrinting)
                : base(grid, aIsPrinting)
            {
            }

            public override int RowIndentWidth
            {
                get
                {
                    if (this.Grid is DevExpressVGridControl)
                    {
                        DevExpressVGridControl tmpControl = (DevExpressVGridControl)this.Grid;
                        if (tmpControl.UseCustomIndentWidth)
                        {
                            return tmpControl.CustomIndentWidth;
                        }
                    }

                    return base.RowIndentWidth;
                }
            }
        }
    }
}
