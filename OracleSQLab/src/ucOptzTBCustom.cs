/*
 * A level picker: assigning Levels sets the track bar's range to one position per level and
 * rebuilds one name and one Label per level, CurLevelName maps the bar's position back to a name,
 * and each scroll raises IntLevelChange so the owner can read it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Preferences;
using ZenmeMex.MessageBox;
using ZenmeMex.Common.Business;


namespace ZenmeMex.Oracle.SQLab
{
    public partial class ucOptzTBCustom : DevExpress.XtraEditors.XtraUserControl
    {
        public ucOptzTBCustom()
        {
            InitializeComponent();
        }

        public delegate void IntLevelChangeHandler();
        public IntLevelChangeHandler IntLevelChange;

        public List<string> FLevelNames = new List<string>();
        private List<Label> FLabels = new List<Label>();
        public List<string> LevelNames
        {
            get { return FLevelNames; }
            set { FLevelNames = value; }
        }
        public string CurLevelName
        {
            get
            {
                // The bar's Value is used directly as an index, so position 0 names the first
                // level; if there are no more names than the position, empty text is returned.
                if (FLevelNames.Count > this.tkbIntLevel.Value)
                {
                    return FLevelNames[this.tkbIntLevel.Value];
                }
                else
                    return string.Empty;
            }
        }

        private void AddLabels()
        {
            if (FLevelNames != null && FLevelNames.Count > 0) 
                FLevelNames.Clear();
            // Names are refilled in FLevels order, keeping name i matched to track bar position i.
            foreach (IntLevel item in FLevels)
            {
                FLevelNames.Add(item.Name);
                Label label = new Label();
                label.Parent = this.pnlTrackBar1;
                label.AutoSize = true;
                label.Text = item.Name;
                label.BringToFront();
                FLabels.Add(label);
            }
        }
        private void ClearLabels()
        {
            foreach (Label item in FLabels)
            {
                if (item != null)
                    item.Dispose();
            }
            FLabels.Clear();
        }
        private void RefreshTrackbar()
        {
            // With three levels the range becomes 0 to 2.
            this.tkbIntLevel.Maximum = FLevels.Count - 1;
            // Old labels are disposed before new ones are added, so repeated assignments do not
            // pile up controls on the panel.
            ClearLabels();
            AddLabels();
        }

        private void tkbIntLevel_Scroll(object sender, EventArgs e)
        {
            if(IntLevelChange!=null)
                IntLevelChange();
        }

        public List<IntLevel> FLevels;
        public List<IntLevel> Levels
        {
            get { return FLevels; }
            set
            {
                // Only a different list reference triggers a rebuild; reassigning the same list
                // after editing its items leaves the bar and labels unchanged.
                if (FLevels != value)
                {
                    FLevels = value;
                    RefreshTrackbar();
                }
            }
        }
    }
}
