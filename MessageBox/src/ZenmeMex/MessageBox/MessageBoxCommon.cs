using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using System.Drawing;

namespace ZenmeMex.MessageBox
{
    #region Numerical bounding
    public static class MessageBoxCommon
    {
        /// <summary>
        /// Forces the given input value to be between min and max 
        /// e.g. value.Bound(min,max)
        /// </summary>
        /// <typeparam name="T">Numeric type to enforce checks on (int, byte, double, hell even char)</typeparam>
        /// <param name="value">Value to ensure is between min and max</param>
        /// <param name="min">Minimum value for value to be</param>
        /// <param name="max">Maximum value for value to be</param>
        /// <returns>value is returned only when if min &lt; value &lt; max; otherwise the appropriate extrema is returned</returns>
        public static T Bound<T>(this T value, T min, T max) 
            where T : IComparable
        {
            // Min is tested first. For example, 5.Bound(0, 3) gives 3 and -2.Bound(0, 3) gives 0.
            if (min.CompareTo(value) == 1) return min;
            if (value.CompareTo(max) == 1) return max;
            return value;
        }
    }
    #endregion Numerical bounding

    #region VPAT
    public class VPAT
    {
        /// <summary>
        /// Both axes are always tried. The result is true if at least one of them actually changed
        /// position.
        /// </summary>
        public static bool HandleKeyScroll(ScrollableControl sc, Keys keyData)
        {
            int vert, hori;
            GetScrollDirection(keyData, out vert, out hori);

            bool vt = ManualScroll(sc.VerticalScroll, vert);
            bool hz = ManualScroll(sc.HorizontalScroll, hori);
            return vt || hz;
        }
        public static bool HandleKeyScroll(XtraScrollableControl sc, Keys keyData)
        {
            int vert, hori;
            GetScrollDirection(keyData, out vert, out hori);

            bool vt = ManualScroll(sc.VerticalScroll, vert);
            bool hz = ManualScroll(sc.HorizontalScroll, hori);
            return vt || hz;
        }
        #region utility
        /// <summary>
        /// Keys must match exactly, so only Ctrl with a single arrow counts; Ctrl+Shift+Up leaves
        /// both directions 0. Each output is -1, 0 or +1, and at most one is non-zero.
        /// </summary>
        private static void GetScrollDirection(Keys keyData, out int vert, out int hori)
        {
            vert = 0;
            hori = 0;

            if (keyData == (Keys.Control | Keys.Up))     //up
            {
                vert = -1;
            }
            if (keyData == (Keys.Control | Keys.Down))     //down
            {
                vert = +1;
            }
            if (keyData == (Keys.Control | Keys.Left))     //left
            {
                hori = -1;
            }
            if (keyData == (Keys.Control | Keys.Right))     //right
            {
                hori = +1;
            }
        }
        #endregion utility

        #region Manual scrolling
        /// <summary>
        /// Moves one SmallChange step, clamped so the last page stays full. E.g. Maximum 100,
        /// LargeChange 10, SmallChange 5 and Value 88 give 93, cut to 1+100-10 = 91. Disabled or
        /// hidden bars are never touched and report false.
        /// </summary>
        private static bool ManualScroll(ScrollProperties sp, int direction)
        {
            if ((direction != 0) && sp.Enabled && sp.Visible)
            {
                // The old value is kept to report whether the step really moved; it is false when
                // already at a limit.
                int dummy = sp.Value;
                int newValue = (sp.Value + (sp.SmallChange * direction)).Bound(sp.Minimum, 1 + sp.Maximum - sp.LargeChange);
                sp.Value = newValue;
                sp.Value = newValue;        //it is VERY IMPORTANT TO DO THIS. if the ScrollProperties that we're using is a mirror's containee
                                            //then the mirror copies value of containee as soon as we update containee ==> messing our update right up
                                            //Performing the update twice ensures that the mirror has copied us on the second time around and our updated
                                            //value remains the updated value.
                return dummy != newValue;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same rules as the ScrollProperties overload, for DevExpress scroll properties.
        /// </summary>
        private static bool ManualScroll(XtraScrollProperties sp, int direction)
        {
            if ((direction != 0) && sp.Enabled && sp.Visible)
            {
                int dummy = sp.Value;
                int newValue = (sp.Value + (sp.SmallChange * direction)).Bound(sp.Minimum, 1 + sp.Maximum - sp.LargeChange);
                sp.Value = newValue;
                sp.Value = newValue;        //it is VERY IMPORTANT TO DO THIS. if the ScrollProperties that we're using is a mirror's containee
                                            //then the mirror copies value of containee as soon as we update containee ==> messing our update right up
                                            //Performing the update twice ensures that the mirror has copied us on the second time around and our updated
                                            //value remains the updated value.
                return dummy != newValue;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Vertical steps one node at a time within 0 .. VisibleNodesCount-1. Horizontal steps 10
        /// pixels with only a lower limit of 0 here.
        /// </summary>
        public static bool HandleKeyScroll(TreeList tree, Keys keyData)
        {
            int vert, hori;
            GetScrollDirection(keyData, out vert, out hori);
            bool vertScrolled = false;
            bool horiScrolled = false;
            if ((vert != 0) && tree.Enabled && tree.Visible)
            {
                int dummy = tree.TopVisibleNodeIndex;
                int newValue = (dummy + vert).Bound(0, tree.VisibleNodesCount - 1);
                tree.TopVisibleNodeIndex = newValue;        //no need for mirror-copy that ScrollProperties manipulator needs to do.
                vertScrolled = dummy != newValue;
            }
            if ((hori != 0) && tree.Enabled && tree.Visible)
            {
                int dummy = tree.LeftCoord;
                int newValue = (dummy + (10 * hori)).Bound(0, int.MaxValue);
                tree.LeftCoord = newValue;                  //no need for mirror-copy that ScrollProperties manipulator needs to do.
                horiScrolled = dummy != newValue;
            }
            return vertScrolled || horiScrolled;
        }
        #endregion Manual scrolling
    }
    #endregion VPAT

    #region Simple button with autosize and autosize groups
    /// <summary>
    /// Buttons sharing an AutosizeGroupID and created by the same type all take the largest
    /// autosized size among them. Instances and GroupSize are static, so they span every form in
    /// the process, and members leave them only through Dispose.
    /// </summary>
    public class MsgBoxDevExpressSimpleButton : SimpleButton
    {
        static protected List<MsgBoxDevExpressSimpleButton> Instances = new List<MsgBoxDevExpressSimpleButton>();
        static protected Dictionary<string, Size> GroupSize = new Dictionary<string, Size>();

        protected Size IndividualSize;
        string autosizeGroupID = null;
        bool autosize = false;
        private System.ComponentModel.IContainer components;

        [DefaultValue(null), Description("All buttons defined in this file with the same group ID will have the same dimension when autosize.")]
        public string AutosizeGroupID
        {
            get { return autosizeGroupID; }
            set 
            {
                // A blank ID is stored but never registered, so such a button sizes alone.
                autosizeGroupID = value;
                if (!string.IsNullOrWhiteSpace(autosizeGroupID))
                {
                    Instances.Add(this);
                    ConsiderGroupAutoSize(this);
                }
            }
        }

        #region Constructors and destructors
        string definingPath = string.Empty;
        public MsgBoxDevExpressSimpleButton() : base()
        {
            InitializeComponent();
            // Baseline before any autosize. CalculateSize compares against it to tell whether the
            // group needs recomputing.
            IndividualSize = Size;

            //Sadly just checking "DesignMode" against "true" is not sufficient to.....flat out detect a designer-in-usage;
            //for some reason text in a textbox in property grid changes this result.
            if (!this.DesignMode && this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null && 
                (System.ComponentModel.LicenseManager.UsageMode ) != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                try
                {
                    // Frame 0 is this constructor. The walk skips every constructor frame and
                    // takes the declaring type of the first other method, e.g. a form's
                    // InitializeComponent yields that form's full name. Any failure leaves
                    // definingPath empty, which disables grouping.
                    StackFrame sf;
                    for (int i = 0; (sf = new StackFrame(i)).GetMethod() != null; i++)
                    {
                        if (!sf.GetMethod().Name.Equals(".ctor"))
                        {
                            definingPath = sf.GetMethod().DeclaringType.FullName;
                            break;
                        }
                    }
                }
                catch { }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Removal comes first, so the recomputation below resizes only the remaining members,
            // not this button.
            Instances.Remove(this);
            ConsiderGroupAutoSize(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion Constructors and destructors

        #region WndProc
        protected override void WndProc(ref System.Windows.Forms.Message aMessage)
        {
            const int WM_PAINT = 0xf;
            if ( aMessage.Msg == WM_PAINT)
            {
                // Size is recomputed before every paint, so a member picks up a group size changed
                // by another button without its own text or font changing.
                UpdateSize();
                base.WndProc(ref aMessage);
            }
            else
            {
                base.WndProc(ref aMessage);
            }
        }
        public DevExpress.XtraEditors.ViewInfo.BaseButtonViewInfo GetButtonViewInfo()
        {
            return base.ViewInfo;
        }
        #endregion WndProc

        #region Autosize

        /// <summary>
        /// Kept in its own field rather than the base property. Turning it on or off resizes at
        /// once.
        /// </summary>
        [Browsable(true), DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get
            {
                return autosize;
            }
            set
            {
                if (autosize != value)
                {
                    autosize = value;
                    UpdateSize();
                }
            }
        }
        private void UpdateSize()
        {
            if (autosize)
            {
                Size size = CalculateSize();
                if (!Disposing)
                {
                    Size = size;
                }
            }
        }
        private Size CalculateSize()
        {
            // Starts from the current Size. With autosize off, or if anything throws, that size,
            // or whatever was computed before the failure, is returned.
            Size size = Size;
            try
            {
                if (autosize)
                {
                    Size cb = CalcBestSize();
                    SizeF textSize = new SizeF(0, 0);
                    if (Parent != null)
                    {
                        // Text is measured in the parent's font when there is a parent, so the
                        // button's own Font counts only without one.
                        textSize = TextRenderer.MeasureText(this.Text, Parent.Font);
                    }
                    else
                    {
                        textSize = TextRenderer.MeasureText(this.Text, this.Font);
                    }
                    // The result is the largest of the best size, the text plus 5 pixels, and
                    // MinimumSize. E.g. text 62x15 with best 75x23 gives 75x23; text 80x15 gives
                    // 85x23.
                    size = new Size(
                        Math.Max(Math.Max(cb.Width, (int)Math.Ceiling(textSize.Width) + 5), MinimumSize.Width),
                        Math.Max(Math.Max(cb.Height, (int)Math.Ceiling(textSize.Height) + 5), MinimumSize.Height));
                }
                // A changed individual size recomputes the whole group and may resize other
                // members. An unchanged one only reads the stored group size, which keeps members
                // resized by the group from recursing back into it.
                bool smartNoBreak = IndividualSize != size;
                IndividualSize = size;      //if new is not equal to old ==> we need to update the group's size
                if (autosize && !string.IsNullOrWhiteSpace(autosizeGroupID))
                {
                    if (smartNoBreak)
                    {
                        size = ConsiderGroupAutoSize(this);
                    }
                    else
                    {
                        //smartNoBreak shows that we're exactly like groupsize ==> no update necessary hence unsure that we have the best size for group
                        Size dummy;
                        if (GroupSize.TryGetValue(Key(), out dummy))
                        {
                            size = dummy;
                        }
                    }
                }
            }
            catch{}
            return size;
        }
        protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
        {
            // MinimumSize is enforced here on every bounds change, whatever sets them.
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateSize();
        }
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Text and Font changes resize immediately instead of waiting for the next paint.
                base.Text = value;
                UpdateSize();
            }
        }
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                UpdateSize();
            }
        }
        #endregion Autosize

        #region Group resize
        /// <summary>
        /// Returns the size aBtn should take: its current Size if not autosized, otherwise the
        /// maximum over its IndividualSize and every autosized registered member with the same key.
        /// E.g. OK at 75x23 and Cancel at 88x23 both get 88x23.
        /// </summary>
        static private Size ConsiderGroupAutoSize(MsgBoxDevExpressSimpleButton aBtn)
        {
            Size size = aBtn.Size;
            if (aBtn.autosize)
            {
                size = aBtn.IndividualSize;
                if (!string.IsNullOrWhiteSpace(aBtn.autosizeGroupID))
                {
                    List<MsgBoxDevExpressSimpleButton> Group = new List<MsgBoxDevExpressSimpleButton>();
                    string key = aBtn.Key();

                    // Without a defining type the member list stays empty, so the result is just
                    // aBtn's own size.
                    bool knownCaller = !string.IsNullOrWhiteSpace(aBtn.definingPath);

                    //if we know the source of the invoker then use that path to identify the group.
                    if (knownCaller)
                    {
                        foreach (MsgBoxDevExpressSimpleButton candidate in Instances)
                        {
                            if (string.Equals(key, candidate.Key()) && candidate.autosize)
                            {
                                Group.Add(candidate);
                            }
                        }
                    }

                    int width = size.Width;
                    int height = size.Height;
                    foreach (MsgBoxDevExpressSimpleButton btn in Group)
                    {
                        Size btnSize = btn.IndividualSize;
                        width = Math.Max(width, btnSize.Width);
                        height = Math.Max(height, btnSize.Height);
                    }
                    size = new Size(width, height);

                    Size groupSize;
                    // Other members are told to resize only when a stored size changes; the first
                    // computation for a key just records it. The stored size can shrink as well as
                    // grow.
                    if (GroupSize.TryGetValue(key, out groupSize) && size != groupSize)
                    {
                        GroupSize[key] = size;
                        foreach (MsgBoxDevExpressSimpleButton btn in Group)
                        {
                            if (aBtn != btn)
                            {
                                // UpdateGroupSize leads back to CalculateSize. There the member's
                                // unchanged individual size picks up the new stored size instead
                                // of calling back here.
                                btn.UpdateGroupSize();
                            }
                        }
                    }
                    else if (!GroupSize.ContainsKey(key))
                    {
                        GroupSize[key] = size;
                    }
                }
            }
            return size;
        }
        protected void UpdateGroupSize()
        {
            if (autosize)
            {
                UpdateSize();
            }
        }
        /// <summary>
        /// The key is the defining type plus the ID, e.g. "Ns.frmMain\\Buttons", so equal IDs on
        /// different forms stay separate. Without a known type the key is the bare ID.
        /// </summary>
        string Key()
        {
            string key = string.Empty;
            bool knownCaller = !string.IsNullOrWhiteSpace(definingPath);
            if (knownCaller)
            {
                key = definingPath + "\\";
            }
            return key + autosizeGroupID;
        }
        #endregion Group resize
    }
    #endregion Simple button with autosize and autosize groups 
}
