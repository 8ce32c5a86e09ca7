/*
 * Shows two counters, improved SQL and recommended indexes, read from a Gen's Counters, and pops
 * up a breakdown of each while the mouse moves over that counter or its caption. Display, Clear
 * and NotAvailable set only the two visible labels. The mouse-move handlers read the Gen stored by
 * Display, pick which of two hint panels is visible inside one shared popup container, and show it
 * near the cursor. A remembered sender keeps repeated moves over one label from reopening the
 * popup.
 */
using System;
using System.Windows.Forms;

using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Business.Common;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucSQLAndIndexCounters : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set by Display and cleared by Clear; while it is null the mouse handlers only hide the
        /// popup.
        /// </summary>
        private Gen gen;
        //The control whose tooltip is being shown
        private object ObjectWhoseToolTipIsBeingShown;

        public ucSQLAndIndexCounters()
        {
            InitializeComponent();
        }

        public void Display(Gen aGen)
        {
            gen = aGen;

            // With no Counters both labels show "0", and the hover handlers later skip refreshing
            // the breakdown.
            if (null != gen.Counters)
            {
                lblNumSQL.Text = gen.Counters.ImprovedSQL.ToString();
                lblNumIndex.Text = gen.Counters.Index.ToString();            
            }
            else
            {
                lblNumSQL.Text = "0";
                lblNumIndex.Text = "0";                 
            }
        }

        public void Clear()
        {
            gen = null;
            lblNumSQL.Text = "0";
            lblNumIndex.Text = "0";
        }

        public void NotAvailable()
        {
            // The stored gen is kept, so hovering still shows the breakdown from the last Display.
            lblNumSQL.Text = Torritix.Tuning.SQLSvr.UIA.rcUIA.NotAvailable;
            lblNumIndex.Text = Torritix.Tuning.SQLSvr.UIA.rcUIA.NotAvailable;
        }

        private System.Drawing.Point GetPoint()
        {
            // Converts the screen cursor position to panel coordinates, then shifts it 3 pixels so
            // the popup opens just below and right of the pointer, e.g. (40,20) becomes (43,23).
            System.Drawing.Point p = this.pnlForToolTip.PointToClient(Control.MousePosition);
            p.Offset(3, 3);
            return p;
        }

        private void SQLCounters_MouseMove_SQL(object sender, MouseEventArgs e)
        {
            if (null != gen)
            {
                if (null != gen.Counters)
                {
                    lblImprovedSQL.Text = gen.Counters.ImprovedSQL.ToString();
                    lblAllSQLCount.Text = gen.Counters.UsedSQL.ToString();       
                    lblImprovedSelect.Text = Convert.ToString(gen.Counters.GetImprovedSQL(TSQLStatementType.ctSELECT));
                    lblImprovedInsert.Text = Convert.ToString(gen.Counters.GetImprovedSQL(TSQLStatementType.ctINSERT));
                    lblImprovedUpdate.Text = Convert.ToString(gen.Counters.GetImprovedSQL(TSQLStatementType.ctUPDATE));
                    lblImprovedDelete.Text = Convert.ToString(gen.Counters.GetImprovedSQL(TSQLStatementType.ctDELETE));
                    lblImprovedMerge.Text = Convert.ToString(gen.Counters.GetImprovedSQL(TSQLStatementType.ctMERGE));
                }

                // The breakdown is refreshed on every move, but the popup is reshown only when the
                // sender changes; moving from labelControl2 to lblNumSQL counts as a change though
                // both use the SQL panel.
                if (!sender.Equals(ObjectWhoseToolTipIsBeingShown))
                {
                    pnlImprovedSQLHints.Visible = true;
                    pnlIndexRecommedHints.Visible = false;

                    // HideToolTip clears the remembered sender, so it must run before the sender
                    // is stored.
                    HideToolTip();

                    ObjectWhoseToolTipIsBeingShown = sender;                    
                    this.popupContainerImproveSQLHints.Show(GetPoint());
                }
            }
            else
            {
                HideToolTip();
            }
        }

        private void SQLCounters_MouseMove_Index(object sender, MouseEventArgs e)
        {
            if (null != gen)
            {
                if (null != gen.Counters)
                {
                    lblIndexRecommendCount.Text = gen.Counters.Index.ToString();
                    lblSingleNonClusteredCount.Text = gen.Counters.IndexSingleNonClustered.ToString();
                    lblCompositeNonClusteredCount.Text = gen.Counters.IndexCompositeNonClustered.ToString();
                    lblSingleClusteredCount.Text = gen.Counters.IndexSingleClustered.ToString();
                    lblCompositeClusteredCount.Text = gen.Counters.IndexCompositeClustered.ToString();
                }

                // Same flow as the SQL handler, with the index panel visible instead.
                if (!sender.Equals(ObjectWhoseToolTipIsBeingShown))
                {
                    pnlImprovedSQLHints.Visible = false;
                    pnlIndexRecommedHints.Visible = true;

                    HideToolTip();

                    ObjectWhoseToolTipIsBeingShown = sender;
                    this.popupContainerImproveSQLHints.Show(GetPoint());
                }
            }
            else
            {
                HideToolTip();
            }
        }

        /// <summary>
        /// Wired to the four captions and counters and to the control itself.
        /// </summary>
        private void SQLCounters_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void HideToolTip()
        {
            ObjectWhoseToolTipIsBeingShown = null;
            this.popupContainerImproveSQLHints.ClosePopupByOwnerEdit();           
        }
    }
}
