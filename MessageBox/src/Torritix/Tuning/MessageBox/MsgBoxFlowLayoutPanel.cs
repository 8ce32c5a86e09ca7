/*
 * Extends FlowLayoutPanel with read-only measurements of its children for sizing a message box.
 * Each measurement reads the current Controls collection and the children's Visible, bounds and
 * Margin values, so results follow the last layout and change when children are added, hidden or
 * moved. IsEachFlowToLine passes the summed child size to CanEachFlowToLine, which compares it
 * with the panel's own Width and Height. Key presses go to VPAT.HandleKeyScroll before normal
 * command-key handling.
 */
namespace Torritix.Tuning.MessageBox
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class MsgBoxFlowLayoutPanel : FlowLayoutPanel
    {
        public const int C_FlowHeightSpace = 3;
        private System.ComponentModel.IContainer components;
        #region Resize FlowLayoutPanel

        /// <summary>
        /// Sums visible children as if placed in one row, scanning from last to first. Width adds
        /// each Width plus horizontal margin. Height adds the larger of the current and the
        /// previous child's outer height. Example: outer heights 20, 10, 30 in scan order give 20 +
        /// 20 + 30 = 70. Padding is added last, so with no visible children the result is only the
        /// padding.
        /// </summary>
        public Size ChildrenMaxSize
        {
            get
            {
                Size controlsSize = new Size(0, 0);
                if (this.Controls.Count > 0)
                {
                    int spaceHeight = 0;
                    for (int i = this.Controls.Count - 1; i >= 0; i--)
                    {
                        Control c = this.Controls[i];
                        if (c.Visible)
                        {
                            controlsSize.Width += c.Width + c.Margin.Horizontal;
                            int spaceHeightTemp = c.Height + c.Margin.Vertical;
                            controlsSize.Height += spaceHeightTemp > spaceHeight ? spaceHeightTemp : spaceHeight;
                            spaceHeight = spaceHeightTemp;
                        }
                    }
                }

                controlsSize.Width += this.Padding.Horizontal;
                controlsSize.Height += this.Padding.Vertical;                

                return controlsSize;
            }
        }

        public int TrueHeight
        {
            get
            {
                int height = 0; //real height
                int heightX = 0; //current Controls[i] height
                int compareX = 0; //represent effective contorls[i] left point
                bool finishHeight = false;//bool value to flag Controls[i] is currently line's bottomair
                Control finalControl = null; //effective representational Controls[i] object               
                if (this != null)
                {
                    if (this.Controls.Count > 0)
                    {
                        // Scans backward from the last child. A visible child whose bottom plus
                        // margin lies below the current height becomes the reference, and compareX
                        // moves to its Left.
                        for (int i = this.Controls.Count - 1; i >= 0; i--)
                        {
                            Control c = this.Controls[i];
                            finishHeight = false;
                            if (c.Visible)
                            {
                                // Once a reference exists, the first visible child at or to the
                                // right of its Left ends the scan; in a left-to-right flow that is
                                // a child from an earlier row. Example: last child Left 100,
                                // bottom 50; previous Left 10, bottom 60; next Left 200 stops the
                                // scan, giving 60 + 2 = 62.
                                if (c.Left >= compareX)
                                {
                                    // reach the next visible control, return height value
                                    if (finalControl != null)
                                    {
                                        break;
                                    }                                  
                                }

                                heightX = c.Bottom + c.Margin.Bottom;
                                if (heightX > height)
                                {
                                    finishHeight = true;
                                }

                                if (finishHeight)
                                {
                                    finalControl = c;
                                    compareX = finalControl.Left;
                                    height = finalControl.Bottom + finalControl.Margin.Bottom;
                                }
                            }
                        }

                        // The 2-pixel allowance is added only when some visible child gave a
                        // positive bottom.
                        if (height > 0)
                        {
                            height = height + 2;
                        }

                    }
                }

                return height;
            }
        }

        /// <summary>
        /// Returns the width plus horizontal margin of a wide child, preferring visible children.
        /// The test against the stored value uses the bare Width, while the stored value includes
        /// the margin.
        /// </summary>
        public int MaxWidthInChild
        {
            get
            {
                int maxWidth = 0;
                int maxWidthInvisible = 0;
                foreach (Control c in this.Controls)
                {
                    if (c.Visible && c.Width > maxWidth)
                    {
                        maxWidth = c.Width + c.Margin.Horizontal;
                    }
                    else if (!c.Visible && c.Width > maxWidthInvisible)
                    {
                        maxWidthInvisible = c.Width + c.Margin.Horizontal;
                    }
                }

                //child control all invisible, 
                if (maxWidth == 0)
                {
                    maxWidth = maxWidthInvisible;
                }

                return maxWidth;
            }
        }

        #endregion

        #region 20150118 msgbox auto-calc and per-arrange icon, message, textBox, button layout

        public bool IsEachFlowToLine
        {
            get { return CanEachFlowToLine(this.ChildrenMaxSize); }
        }

        /// <summary>
        /// check contorls[i] whether can be inside a line
        /// </summary>
        /// <param name="aControlSize"></param>
        /// <returns></returns>
        public bool CanEachFlowToLine(Size aControlSize)
        {
            bool canFlow = true;
            if (aControlSize.Height > this.Height && aControlSize.Width <= this.Width)
            {
                canFlow = false;
            }

            return canFlow;
        }

        #endregion


        public MsgBoxFlowLayoutPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Adding the panel to the container ties its disposal to that container.
        /// </summary>
        public MsgBoxFlowLayoutPanel(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            // VPAT.HandleKeyScroll sees the key first; the base handling runs only when it returns
            // false.
            bool handled = VPAT.HandleKeyScroll(this, keyData);

            if (!handled)
            {
                handled = base.ProcessCmdKey(ref m, keyData);
            }

            return handled;
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the panel itself.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
        }

    }

    /// <summary>
    /// Set MessageBoxForm.Bounds scale
    /// </summary>
    public enum BoundsScale
    {
        None = 0X0,
        Width = 0X2,
        Height = 0X4,

    };

}
