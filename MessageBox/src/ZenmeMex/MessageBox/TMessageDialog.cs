using Microsoft.Win32;
using DevExpress.XtraEditors;
using System;
using System.Resources;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZenmeMex.MessageBox {
    /// <summary>
    /// DPI class helps DPI Scaling.
    /// </summary>
    public class DPI {
        /// <summary>
        /// Scale a dimension to window DPI
        /// </summary>
        /// <param name="i">a integer to be changed.</param>
        /// <param name="aScaleFactor">DPI Scale factor</param>
        /// <param name="aBounds">Is x-coordinsate or y`coordinsate, or none</param>
        /// <returns>retun a integer of scaled value.</returns>
        public static int Scale(int i, SizeF aScaleFactor, BoundsScale aBounds) {
            // Only BoundsScale.Height selects the vertical factor. Width and None both scale by
            // the horizontal one.
            if (aBounds == BoundsScale.Height) {
                // Math.Round with zero digits rounds halves to even. For example, 10 at 1.25 gives
                // 12.5, which rounds to 12, while 15 at 1.25 gives 18.75, which rounds to 19.
                return (int) System.Math.Round((i * aScaleFactor.Height), 0);
            } else {
                return (int) System.Math.Round((i * aScaleFactor.Width), 0);
            }
        }

        /// <summary>
        /// Scale a dimension to window DPI
        /// </summary>
        /// <param name="i">a double to be changed.</param>
        /// <param name="aScaleFactor">DPI Scale factor</param>
        /// <param name="aBounds">Is x-coordinsate or y`coordinsate, or none</param>
        /// <returns>retun a double of scaled value.</returns>
        public static double Scale(double i, SizeF aScaleFactor, BoundsScale aBounds) {
            // No rounding is applied, so fractional results survive. The axis choice is the same
            // as in the integer form.
            if (aBounds == BoundsScale.Height) {
                return (i * aScaleFactor.Height);
            } else {
                return (i * aScaleFactor.Width);
            }
        }

        /// <summary>
        /// Scale a size to window DPI
        /// </summary>
        /// <param name="s"> a System.Drawing.Size</param>
        /// <param name="aScaleFactor"> DPI Scale factor</param>
        /// <returns> a scaled Size </returns>
        public static Size Scale(Size s, SizeF aScaleFactor) {
            // Each axis uses its own factor, with the same halves-to-even rounding. For example,
            // Size(100, 30) at factor (1.5, 1.25) gives (150, 38).
            int width = (int) System.Math.Round((s.Width * aScaleFactor.Width), 0);
            int height = (int) System.Math.Round((s.Height * aScaleFactor.Height), 0);
            return new Size(width, height);
        }

        /// <summary>
        /// Scale a point to window DPI
        /// </summary>
        /// <param name="p">Ascale a System.Drawing.Point</param>
        /// <param name="aScaleFactor">DPI Scale factor</param>
        /// <returns> a scaled point</returns>
        public static Point Scale(Point p, SizeF aScaleFactor) {
            // Points scale like sizes, and negative coordinates round the same way: -10 at 1.25
            // gives -12.
            int x = (int) System.Math.Round((p.X * aScaleFactor.Width), 0);
            int y = (int) System.Math.Round((p.Y * aScaleFactor.Height), 0);
            return new Point(x, y);
        }
    }

    public enum BoundsScale {
        None = 0,
        Width = 2,
        Height = 4
    }

    public enum MessageBoxShow {
        OnceOnly,
        AllTheTime,
    }

    public enum MessageBoxID {
        LongOptimizationProcessWarning,
        NULL,
    }

    public enum MessageBoxSize {
        None,
        Tiny_1,
        Tiny_2,
        Small,
        Medium,
        Large,
        XtraLarge,
    }

    public enum MessageBoxCaption {
        Product_Name,
        Information,
        Warning,
        Error,
        Question,
        Confirmation,
    }

    /// <summary>
    /// All the common strings in the message box
    /// </summary>
    public static class ConstMessageBoxCommon {
        #region escape characters
        public const string escapeCharR = "/** escape characters for slash r **/";
        public const string escapeCharN = "/** escape characters for slash n **/";
        public const string SlashR = "\r";
        public const string SlashN = "\n";
        public const string SlashSlashR = "\\r";
        public const string SlashSlashN = "\\n";
        public const string SlashRSlashN = "\r\n";
        public const string SlashSlashRSlashN = "\\r\n";
        #endregion
        // Message box ids
        public const string LongOptimizationProcessWarning = "LongOptimizationProcessWarning";
        // Others
        public const string Ctor = ".ctor";
        public const string ARG = "ARG";
        public const string BetaMsgInvalidVersion = "BetaMsgInvalidVersion";
        public const string BetaMsgVersionExpired = "BetaMsgVersionExpired";
    }
    
    public static class TMessageDialog {
        /// <summary>
        /// This is a shared static table; the setter replaces it for every caller.
        /// </summary>
        public static Hashtable ShowedDialog {
            get { return FShowedDialog; }
            set { FShowedDialog = value; }
        }

        private static Hashtable FShowedDialog = new Hashtable();

        #region the following are the common strings shown in the UI
        /// <summary>
        /// A value outside the enum returns an empty string, which ShowMessage would show as a
        /// blank caption.
        /// </summary>
        public static string GetMessageBoxCaption(MessageBoxCaption aCaption) {
            string msgBoxCaption = "";
            switch (aCaption) {
                case MessageBoxCaption.Product_Name:
                    // This caption comes from the application's assembly metadata, not from
                    // rcMessageBoxCommon.
                    msgBoxCaption = Application.ProductName;
                    break;
                case MessageBoxCaption.Information:
                    msgBoxCaption = rcMessageBoxCommon.Information;
                    break;
                case MessageBoxCaption.Warning:
                    msgBoxCaption = rcMessageBoxCommon.Warning;
                    break;
                case MessageBoxCaption.Error:
                    msgBoxCaption = rcMessageBoxCommon.Error;
                    break;
                case MessageBoxCaption.Question:
                    msgBoxCaption = rcMessageBoxCommon.Question;
                    break;
                case MessageBoxCaption.Confirmation:
                    msgBoxCaption = rcMessageBoxCommon.Confirmation;
                    break;
                default:
                    break;
            }
            return msgBoxCaption;
        }

        /// <summary>
        /// MessageBoxID.NULL and any unknown value both map to an empty string, so callers cannot
        /// tell them apart.
        /// </summary>
        public static string GetMsgBoxID(MessageBoxID aID) {
            string msgBoxID = "";
            switch (aID) {
                case MessageBoxID.LongOptimizationProcessWarning:
                    msgBoxID = ConstMessageBoxCommon.LongOptimizationProcessWarning;
                    break;
                case MessageBoxID.NULL:
                    msgBoxID = "";
                    break;
                default:
                    break;
            }
            return msgBoxID;
        }
        #endregion
    }

    public class MsgBoxFlowLayoutPanel : FlowLayoutPanel {
        public Size ChildrenMaxSize {
            get {
                // Width sums each visible child's width plus horizontal margin, as if all children
                // sat in one row. Height adds, for each visible child in reverse order, the larger
                // of its own height-with-margin and the previous child's. Visited heights 20, 30,
                // 25 give 20 + 30 + 30 = 80. Padding is added last, so an empty or all-hidden
                // panel reports only its padding.
                Size aFlowSize = new Size(0, 0);
                if (this.Controls.Count > 0) {
                    int maxHeight = 0;
                    for (int i=this.Controls.Count - 1; i>=0; --i) {
                        Control c = this.Controls[i];
                        if (c.Visible) {
                            aFlowSize.Width = aFlowSize.Width + c.Width + c.Margin.Horizontal;
                            int aHeight = c.Height + c.Margin.Vertical;
                            aFlowSize.Height = aFlowSize.Height + ((aHeight > maxHeight) ? aHeight : maxHeight);
                            maxHeight = aHeight;
                        }
                    }
                }
                aFlowSize.Width = aFlowSize.Width + this.Padding.Horizontal;
                aFlowSize.Height = aFlowSize.Height + this.Padding.Vertical;
                return aFlowSize;
            }
        }

        /// <summary>
        /// Gets the available height of a flow layoutpanel when the controls are in two rows.
        /// It returns the bottom of the last control.  It does not take padding into account.
        /// Using size.height was giving me a bigger Flow panel than needed.
        /// </summary>
        public int TrueHeight {
            get {
                int lastHeight = 0;
                int startX = 0;
                bool isLastRow = false;
                Control lastControl = null;
                if (this != null) {
                    if (this.Controls.Count > 0) {
                        for (int i=this.Controls.Count - 1; i>=0; --i) {
                            Control c = this.Controls[i];
                            isLastRow = false;
                            if (c.Visible) {
                                // Walking backwards through a left-to-right flow, Left keeps
                                // falling within one row. A visible control that is not left of
                                // the last recorded one belongs to an earlier row, so the scan
                                // stops there.
                                if (c.Left >= startX && lastControl != null) {
                                    break;
                                }
                                // This keeps the greatest bottom-plus-margin seen in the last row.
                                // A shorter control updates neither the height nor startX.
                                if ((c.Bottom + c.Margin.Bottom) > lastHeight) {
                                    isLastRow = true;
                                }
                                if (isLastRow) {
                                    lastControl = c;
                                    startX = lastControl.Left;
                                    lastHeight = lastControl.Bottom + lastControl.Margin.Bottom;
                                }
                            }
                        }
                        // The 2 is added only to a non-zero result, so a panel with no visible
                        // children reports 0.
                        if (lastHeight > 0) {
                            lastHeight = lastHeight + 2;
                        }
                    }
                }
                return lastHeight;
            }
        }

        public int MaxWidthInChild {
            get {
                int maxVisibleChildWidth = 0;
                int maxHiddenChildWidth = 0;
                //--Loop through all labels
                foreach (Control ctlLabel in this.Controls) {
                    // This compares bare Width against a stored value that already includes
                    // margins. Hidden children count only when no visible child was recorded.
                    if (ctlLabel.Visible && (ctlLabel.Width > maxVisibleChildWidth)) {
                        maxVisibleChildWidth = ctlLabel.Width + ctlLabel.Margin.Horizontal;
                    }
                    else if (!ctlLabel.Visible && (ctlLabel.Width > maxHiddenChildWidth)) {
                        maxHiddenChildWidth = ctlLabel.Width + ctlLabel.Margin.Horizontal;
                    }
                }
                //--Save the greatest label width
                if (maxVisibleChildWidth == 0) {
                    // if all the children are hidden
                    maxVisibleChildWidth = maxHiddenChildWidth;
                }
                return maxVisibleChildWidth; //--Maximum width found
            }
        }

        public bool IsEachFlowToLine {
            get {
                // The measured size includes padding and the stacked heights from ChildrenMaxSize.
                return (this.CanEachFlowToLine(this.ChildrenMaxSize));
            }
        }

        /// <summary>
        /// to test if hight is bigger than the panel while the width is smaller that the flow panel, so no need to show the scroll bar.
        /// </summary>
        public bool CanEachFlowToLine(System.Drawing.Size aControlSize) {
            bool result = true; // default to scroll for each message if don't know the size.
            // The result is false only when the content is taller than the panel yet no wider. For
            // example, content 250x150 in a 300x100 panel gives false, while any content width
            // over 300 gives true.
            if (aControlSize.Height > this.Height && aControlSize.Width <= this.Width) {
                result = false;
            }
            return result;
        }

        public MsgBoxFlowLayoutPanel() {
            this.InitializeComponent();
        }

        public const int C_FlowHeightSpace = 3;

        public MsgBoxFlowLayoutPanel(System.ComponentModel.IContainer container) {
            // Registering with the container lets it dispose the panel. A null container throws
            // here, before InitializeComponent runs.
            container.Add(this);
            this.InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref Message m, Keys keyData) {
            // Keys that VPAT.HandleKeyScroll reports as handled never reach the base processing.
            bool result = VPAT.HandleKeyScroll(this, keyData);
            if (result == false) {
                result = base.ProcessCmdKey(ref m, keyData);
            }
            return result;
        }

        System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            // Components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
