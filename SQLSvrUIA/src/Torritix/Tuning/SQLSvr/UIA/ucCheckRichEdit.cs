/*
 * Pairs a check box with a read-only rich text box whose links are live only while the control is
 * enabled and the box is checked. Each of the three paths that can change either flag (the Checked
 * setter, the Enabled setter and the check box's own change event) recomputes RichEdit.EnableLink
 * from both. Clicking a link while enabled ticks the box and then passes the click on through
 * LinkClicked. Moving the mouse over the text or the control draws the check box as hovered, and
 * leaving clears that.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucCheckRichEdit : DevExpress.XtraEditors.XtraUserControl
    {
        public ucCheckRichEdit()
        {
            InitializeComponent();
            devExpressRichTextEdit1.AllowFocus = false;
            // Link clicks go through devExpressRichTextEdit1_LinkClicked, so the box is checked
            // before outside handlers see them.
            devExpressRichTextEdit1.LinkClicked += new LinkClickedEventHandler(devExpressRichTextEdit1_LinkClicked);
            // Recomputes link state when the user toggles the box; for example, Enabled true with
            // Checked turning false gives EnableLink false.
            checkEdit1.CheckedChanged += delegate { RichEdit.EnableLink = FEnabled && Checked; };
        }

        /// <summary>
        /// Hides the base event and is raised only for link clicks made while Enabled is true.
        /// </summary>
        public new event LinkClickedEventHandler LinkClicked;

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("The Check Edit.")]
        [System.ComponentModel.Category("Properties")]
        public DevExpress.XtraEditors.CheckEdit CheckEdit
        {
            get { return checkEdit1; }
        }

        
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Properties")]
        [System.ComponentModel.Description("The Rich Edit.")]
        public Torritix.Tuning.Common.DevExpressRichTextEdit RichEdit
        {
            get { return devExpressRichTextEdit1; }
        }

        /// <summary>
        /// Handlers attach straight to the check box, so they run for user toggles, for the Checked
        /// setter and for link clicks.
        /// </summary>
        public event EventHandler CheckedChanged
        {
            add { checkEdit1.CheckedChanged += value; }
            remove { checkEdit1.CheckedChanged -= value; }
        }

        public bool Checked
        {
            get { return checkEdit1.Checked; }
            set {
                checkEdit1.Checked = value;
                // Set again after the assignment so the link state is updated even if assigning
                // the current value raises no change event.
                RichEdit.EnableLink = FEnabled && Checked;

            }
        }

        /// <summary>
        /// Backing flag for Enabled; writing it directly skips updating the check box and the link
        /// state.
        /// </summary>
        public bool FEnabled = true;
        /// <summary>
        /// Hides Control.Enabled: it greys out only the check box and gates links, while the
        /// control and its text stay active.
        /// </summary>
        public new bool Enabled
        {
            get { return FEnabled; }
            set { 
                FEnabled = value;
                checkEdit1.Enabled = value;
                RichEdit.EnableLink = FEnabled && Checked;
            }
        }

        private void AnyMouseMove(object sender, MouseEventArgs e)
        {
            if (Enabled)
            {
                CheckEditViewInfo info = checkEdit1.GetViewInfo() as CheckEditViewInfo;
                // Adds the Hot flag and keeps the other state bits, so the box draws as hovered
                // even when the pointer is over the text; Invalidate forces the redraw.
                info.CheckInfo.State |= DevExpress.Utils.Drawing.ObjectState.Hot;
                checkEdit1.Invalidate();
            }
            else
            {
                // While disabled, a hand cursor shown over a link is put back to the default.
                if (Cursor.Current == Cursors.Hand)
                    Cursor.Current = Cursors.Default;
            }

        }

        private void devExpressRichTextEdit1_MouseDown(object sender, MouseEventArgs e)
        {

            if (!Enabled)
            {
                if (Cursor.Current == Cursors.Hand)
                    Cursor.Current = Cursors.Default;
            }
        }




        private void AnyMouseLeave(object sender, EventArgs e)
        {

            if (Enabled)
            {
                CheckEditViewInfo info = checkEdit1.GetViewInfo() as CheckEditViewInfo;
                // Clears only the Hot bit that AnyMouseMove set.
                info.CheckInfo.State = info.CheckInfo.State & ~DevExpress.Utils.Drawing.ObjectState.Hot;
                checkEdit1.Invalidate();
            }
        }

        /// <summary>
        /// Formats a RTF control with Strings containing the RTF&lt;LINK&gt; and/or a string and such that
        /// the Strings are linked.
        /// </summary>
        /// <param name="aRtfFormat">The format passed to the String.Format()</param>
        /// <param name="aArgs">The arguments passed to the String.Format()</param>
        public void RtfFormatWithLink(String aRtfFormat, params object[] aArgs)
        {
            devExpressRichTextEdit1.RtfFormatWithLink(aRtfFormat, aArgs);                
        }


        #region event handling
        private void devExpressRichTextEdit1_Click(object sender, EventArgs e)
        {

        }

        private void devExpressRichTextEdit1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (Enabled)
            {
                // Checking the box runs the CheckedChanged handlers before LinkClicked subscribers
                // run.
                checkEdit1.Checked = true;
                if (LinkClicked != null)
                    LinkClicked(sender, e);
            }
        }
        #endregion

    }
}
