/*
 * A DevExpress button that, with AutoSize on, sizes itself to fit its text and can share one size
 * with other buttons in the same group. A button joins a group when it is given a non-blank group
 * ID. The group key joins the type that created the button, found by walking the stack in the
 * constructor, with that ID. A static instance list and a static group-size dictionary are shared
 * by all buttons. When one member's measured size changes, the group maximum is recomputed and the
 * other members resize. Text, Font and AutoSize changes, and a window message with code 12, all
 * trigger recalculation.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;

namespace Torritix.Tuning.MessageBox
{
    public class MsgBoxDevExpressSimpleButton : SimpleButton
    {

        /// <summary>
        /// Removes the button from the shared list, then reruns group sizing for its key before the
        /// usual component disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Instances.Remove(this);
            ConsiderGroupAutoSize(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Message code 12 recomputes the size before the base handler runs; every other message
        /// goes straight to the base.
        /// </summary>
        protected override void WndProc(ref Message aMessage)
        {
            int nMsg = aMessage.Msg;
            if (nMsg == 12)
            {
                this.UpdateSize();
                base.WndProc(ref aMessage);
            }
            else
            {
                base.WndProc(ref aMessage);
            }
        }

            
        public DevExpress.XtraEditors.ViewInfo.BaseButtonViewInfo GetButtonViewInfo()
        {
            return this.ViewInfo;
        }

        /// <summary>
        /// Kept in a private field instead of being passed to the base; the size is recomputed only
        /// when the value actually changes.
        /// </summary>
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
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

        /// <summary>
        /// A non-blank ID registers the button in the shared list and sizes its group. Each such
        /// assignment adds another entry, and a blank one leaves earlier entries in place.
        /// </summary>
        [Description ("All buttons defined in this file with the same group ID will have the same dimension when autosize.")]
        [DefaultValue (null)]
        public string AutosizeGroupID
        {
            get
            {
                return autosizeGroupID;
            }
            set
            {
                autosizeGroupID = value;
                if (!String.IsNullOrWhiteSpace (autosizeGroupID))
                {
                    Instances.Add (this);
                    ConsiderGroupAutoSize (this);
                }
            }
        }

        /// <summary>
        /// Does nothing while AutoSize is off, and leaves Size untouched once disposal has begun.
        /// </summary>
        private void UpdateSize ()
        {
            if (autosize)
            {
                Size newSize = CalculateSize ();
                if (!this.Disposing)
                {
                    Size = newSize;
                }
            }
        }

        /// <summary>
        /// Measures the text with the parent's font when there is a parent, records the result as
        /// IndividualSize, then uses the group size for grouped buttons. With AutoSize off it
        /// records and returns the current Size.
        /// </summary>
        private Size CalculateSize ()
        {
            Size newSize = Size;

            if (autosize)
            {
                Size bestSize = CalcBestSize ();
                SizeF TextSize = new SizeF ();
                if (Parent != null)
                {
                    TextSize = TextRenderer.MeasureText (this.Text, Parent.Font);
                }
                else
                {
                    TextSize = TextRenderer.MeasureText (this.Text, Font);
                }
                // Each side is the largest of the best size, the rounded-up text size plus 5, and
                // the minimum size; e.g. best 75x23, text 90x13 and minimum 0x0 give 95x23.
                newSize = new Size (Math.Max (Math.Max (bestSize.Width, (int)Math.Ceiling (TextSize.Width) + 5), MinimumSize.Width), Math.Max (Math.Max (bestSize.Height, (int)Math.Ceiling (TextSize.Height) + 5), MinimumSize.Height));
            }

            // Only a changed measurement recomputes the group maximum. An unchanged one reuses the
            // cached group size, which is how members resized by another button pick up the new
            // value.
            bool sizeChanged = IndividualSize != newSize;
            IndividualSize = newSize;
            if (autosize && !String.IsNullOrWhiteSpace (autosizeGroupID))
            {
                if (sizeChanged)
                {
                    newSize = ConsiderGroupAutoSize (this);
                }
                else
                {
                    Size sz;
                    if (GroupSize.TryGetValue (Key (), out sz))
                    {
                        newSize = sz;
                    }
                }
            }
            return newSize;
        }

        protected override void SetBoundsCore (int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore (x, y, width, height, specified);
        }

        /// <summary>
        /// Font changes, like the Text and Font setters, recompute the size after the base has
        /// stored the new value.
        /// </summary>
        protected override void OnFontChanged (EventArgs e)
        {
            base.OnFontChanged (e);
            UpdateSize ();
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                UpdateSize ();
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
                UpdateSize ();
            }
        }

        /// <summary>
        /// Returns the largest IndividualSize among autosized registered buttons with the same key,
        /// starting from this button's own; e.g. members of 75x23 and 95x23 give 95x23. Without
        /// AutoSize it returns the current Size. With a blank defining path, no other members are
        /// gathered.
        /// </summary>
        private static Size ConsiderGroupAutoSize (MsgBoxDevExpressSimpleButton aBtn)
        {
            Size sz = aBtn.Size;
            if (aBtn.autosize)
            {
                sz = aBtn.IndividualSize;
                if (!String.IsNullOrWhiteSpace (aBtn.autosizeGroupID))
                {
                    List<MsgBoxDevExpressSimpleButton> theGroup = new List<MsgBoxDevExpressSimpleButton> ();
                    string theKey = aBtn.Key ();
                    if (!String.IsNullOrWhiteSpace (aBtn.definingPath))
                    {
                        foreach (var btn in Instances)
                        {
                            if (String.Equals (theKey, btn.Key ()))
                            {
                                if (btn.autosize)
                                {
                                    theGroup.Add (btn);
                                }
                            }
                        }
                    }
                    int width = sz.Width;
                    int height = sz.Height;
                    foreach (var btn in theGroup)
                    {
                        Size groupSz = btn.IndividualSize;
                        width = Math.Max (width, groupSz.Width);
                        height = Math.Max (height, groupSz.Height);
                    }
                    sz = new Size (width, height);
                    Size dictSize;
                    // The first result for a key is only stored. A later, different result is
                    // stored and every other member recomputes; since their own measurements are
                    // unchanged, they read the new stored size.
                    if (GroupSize.TryGetValue (theKey, out dictSize))
                    {
                        if (sz != dictSize)
                        {
                            GroupSize [theKey] = sz;
                            foreach (var btn in theGroup)
                            {
                                if (aBtn != btn)
                                {
                                    btn.UpdateGroupSize ();
                                }
                            }
                        }
                    }
                    else
                    {
                        GroupSize [theKey] = sz;
                    }
                }
            }
            return sz;
        }

        protected void UpdateGroupSize ()
        {
            if (autosize)
            {
                UpdateSize ();
            }
        }

        /// <summary>
        /// Joins the defining type name, a directory separator and the group ID, e.g. Ns.FormA,
        /// separator, ok. A blank defining path leaves just the ID.
        /// </summary>
        private string Key ()
        { 
            string thekey = String.Empty;
            if (!String.IsNullOrWhiteSpace (definingPath))
            {
                thekey += definingPath + Path.DirectorySeparatorChar;
            }
            return thekey + autosizeGroupID;
        }


        /// <summary>
        /// Shared by every button in the process: registered instances, and the last size computed
        /// for each group key.
        /// </summary>
        protected static List<MsgBoxDevExpressSimpleButton> Instances = new List<MsgBoxDevExpressSimpleButton> ();
        protected static Dictionary<string, Size> GroupSize = new Dictionary<string, Size> ();
        private string autosizeGroupID;
        private bool autosize;
        protected Size IndividualSize = new Size ();
        /// <summary>
        /// Full name of the type whose method created this button, filled in by the constructor.
        /// </summary>
        private string definingPath = String.Empty;

        /// <summary>
        /// Outside design mode, walks the call stack outward from this frame, skipping constructor
        /// frames, and records the declaring type of the first other method. For example, a form's
        /// InitializeComponent yields that form's type. Any exception leaves the path empty.
        /// </summary>
        public MsgBoxDevExpressSimpleButton()
        {
            InitializeComponent();
            IndividualSize = Size;

            if (!DesignMode)
            {
                if (GetService (typeof (System.ComponentModel.Design.IDesignerHost)) == null)
                {
                    if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                    {
                        return;
                    }

                    try
                    {
                        int i = 0;
                        for (; ; )
                        {
                            System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame (i);
                            System.Reflection.MethodBase mb = sf.GetMethod ();
                            if (mb == null)
                            {
                                break;
                            }
                            if (!mb.Name.Equals (Constants.Ctor))
                            {
                                definingPath = mb.DeclaringType.FullName;
                                break;
                            }
                            ++i;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
    }
}
