/*
 * Shows a captioned track bar running from 1 to 99, with a label beside it that shows the chosen
 * value as a percentage.
 */
using System;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucPercent : DevExpress.XtraEditors.XtraUserControl
    {
        public ucPercent()
        {
            InitializeComponent();
        }

        private void trackBarControl1_EditValueChanged(object sender, EventArgs e)
        {
            // The whole-number position is scaled to a fraction, so a position of 25 passes 0.25
            // to PercentString.
            lblPercent.Text = SQLWorkloadString.PercentString(this.trackBarControl1.Value/100d);
    
        }

        public int Value
        {
            get { return this.trackBarControl1.Value; }
            set { this.trackBarControl1.Value = value; }
        }

        public string Caption
        {
            set { this.lblCaption.Text = value; }
        }

        
    }
}
