/*
 * Binds a picture box, a hyperlink and a panel into one expand/collapse toggle. Clicking the
 * picture or the link flips ShowHide, which swaps the plus/minus image, shows or hides the panel
 * and rewrites the link text. Visible hides the whole group, panel included, while Enabled blocks
 * toggling and greys the link. OnShowHideChanged fires only when the expanded state actually
 * changes.
 */
using System;
using System.Windows.Forms;

namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// ShowHideControlsGroup class
    /// </summary>
    public class ShowHideControlsGroup
    {
        bool FShow = false;
        public event EventHandler OnShowHideChanged;
        bool FEnabled;
        PictureBox Pic;
        Control Panel;
        DevExpress.XtraEditors.HyperLinkEdit Link;
        string Text = "";
        string ShowText = "";
        string HideText = "";

        bool FVisible = true;

        /// <summary>
        /// ShowHideControlsGroup  constructor
        /// </summary>
        public ShowHideControlsGroup(bool aShow, PictureBox aPic, Control aPanel, DevExpress.XtraEditors.HyperLinkEdit aLink,
            string aShowText, string aHideText, string aText)
        {
            FEnabled = true;
            Pic = aPic;
            Panel = aPanel;
            Link = aLink;
            Text = aText;
            ShowText = aShowText;
            HideText = aHideText;

            // Both controls share one handler, so a click on either toggles the group.
            Link.Click += new EventHandler(OnClick);
            Pic.Click += new EventHandler(OnClick);

            // No subscriber can be attached yet, so the initial state is applied without raising
            // OnShowHideChanged.
            ShowHide = aShow;
        }


        void OnClick(object sender, EventArgs e)
        {
            if (FEnabled)
                ShowHide = !FShow;
        }
        /// <summary>
        /// Func/sub Enabled for Boolean data type
        /// </summary>
        public bool Enabled
        {
            get
            {
                return FEnabled;
            }
            set
            {
                FEnabled = value;
                Link.Enabled = FEnabled;
                Pic.Enabled = FEnabled;
                Link.ForeColor = (Link.Enabled) ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Func/sub Visible for Boolean data type
        /// </summary>
        public bool Visible
        {
            get
            {
                return FVisible;
            }
            set
            {
                FVisible = value;
                Link.Visible = FVisible;
                Pic.Visible = FVisible;
                // Reapplies the current state so the panel follows the new visibility; the state
                // itself does not change, so no event is raised.
                ShowHide = FShow;
            }
        }
        /// <summary>
        /// Func/sub ShowHide for Boolean data type
        /// </summary>
        public bool ShowHide
        {
            get
            {
                return FShow;
            }
            set
            {
                bool changed = FShow != value;
                FShow = value;
                if (FShow)
                {
                    Pic.Image = Properties.Resources.qso_minus;
                    // The panel shows only when the group is both visible and expanded, so hiding
                    // the group keeps the panel hidden even when it is expanded.
                    Panel.Visible = FVisible && FShow;
                    // For example, HideText "Hide" and Text "details" give "Hide details"; the
                    // collapsed branch uses ShowText instead.
                    Link.Text = HideText + " " + Text;
                }
                else
                {
                    Pic.Image = Properties.Resources.qso_add;
                    Panel.Visible = FVisible && FShow;
                    Link.Text = ShowText + " " + Text;
                }
                if (changed && OnShowHideChanged != null)
                {
                    OnShowHideChanged(this, new EventArgs());
                }
            }
        }
    }
}
