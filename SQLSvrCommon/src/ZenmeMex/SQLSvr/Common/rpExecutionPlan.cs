/*
 * Prints an execution plan, as plain text or as stacked images, into one report panel. A caller
 * runs PassPlan, which sets the caption label and then calls FillExplanToPanel to fill
 * panAcutalPlan from the given TSQL. In text mode the designer label lbPlanXML shows the textual
 * plan. In graphic mode a new inner XRPanel of picture boxes is added, and the panel's AfterPrint
 * handler removes it again so the next fill starts from the designer children only. Clear hides
 * the caption and panel until the next PassPlan, and process virtual memory is logged around each
 * fill.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.SQLSvr.Common
{
    public class rpExecutionPlan : DevExpress.XtraReports.UI.XtraReport
    {
        const int C_RegionSpaceSeparate = 10;
        public const string C_IMAGE_GREY_MODE = "Graphic Mode (Greyscale)";
        public const string C_IMAGE_TWENTYFOURBITCOLOR_MODE = "Graphic Mode (Full-range Color)";
        public const string C_IMAGE_TEXTUAL = "Text Only Mode";

        const int C_ControlHeight = 23; //XRPanel height
        const int C_Magin = 2;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRPanel panAcutalPlan;
        private DevExpress.XtraReports.UI.XRLabel lblAcutalPlan;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private DevExpress.XtraReports.UI.XRLabel lbPlanXML;

        private static System.Drawing.Font C_QuestFont = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

        public rpExecutionPlan()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Paint execution plan to a XRPanel
        /// </summary>
        private void FillExplanToPanel(XRPanel aPanel, TSQL aSQL, TPlanImageMode aImgMode)
        {
            int cImgWidth = 400;
            int lPlanImgWidth = 0;
            
            // A null SQL leaves the panel and its children exactly as they were, so nothing is
            // reset or logged.
            if (aSQL != null)
            {
                // Sampled before any work so the END log can report the growth caused by building
                // the text or images for this one plan.
                int oldVMSize = System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize;
                TBaseLogMessage.SendLog(LogCategory.MemUsage,
                    "START - Image Mode " + aImgMode.ToString() + " Print Report SQL ID - " + aSQL.SQLID.ToString() + "Virtual Memory - " + oldVMSize.ToString());

                // Collapse every existing child first so that the panel's height comes only from
                // what this call adds.
                foreach (XRControl xrC in aPanel.Controls)
                {
                    xrC.Height = 0;
                }
                // Span the printable width: page width minus both margins, less a further 25
                // units. On this A4 landscape page, 1169 wide with 100 margins each side, that
                // gives 944.
                aPanel.Width = this.RootReport.MasterReport.PageWidth
                    - this.RootReport.MasterReport.Margins.Left - this.RootReport.MasterReport.Margins.Right - 25;
                aPanel.Height = 0;
                // This second pass also hides every child, lbPlanXML included, so only the branch
                // chosen below makes anything visible again.
                foreach (XRControl lC in aPanel.Controls)
                {
                    lC.Height = 0;
                    lC.Visible = false;
                }

                // Only TextOnly takes the text path; every other mode value falls into the graphic
                // branch.
                switch (aImgMode)
                {
                    case TPlanImageMode.TextOnly://Text Mode
                        lbPlanXML.Visible = true;
                        // The label's font is passed so the plan text is laid out for the font it
                        // will print in.
                        lbPlanXML.Text = aSQL.GetTextPlan(lbPlanXML.Font,6);
                        break;

                    default://Graphic Mode
                        lbPlanXML.Visible = false;
                        // Greyscale is used only for GrapGrayScale; any other graphic mode asks
                        // for colour images.
                        bool cIsGrayScale =
                               aImgMode == TPlanImageMode.GrapGrayScale ? true : false;
                        System.Drawing.Image[] lPlanImages;

                
                        // The images are requested at 400 wide, but each picture box spans the
                        // full panel width with Normal sizing, so the images are not scaled.
                        lPlanImages = aSQL.GetPlanImageArray(cImgWidth, PanlViewType.Details, cIsGrayScale, out lPlanImgWidth);
                        
                        // The inner panel is built in full before it is attached. Because it is an
                        // XRPanel, panAcutalPlan_AfterPrint removes it after printing, while
                        // lbPlanXML, a label, stays.
                        XRPanel lTmpPanel = new XRPanel();
                        lTmpPanel.Height = 0;
                        lTmpPanel.Width = aPanel.Width;
                        // An empty image array adds no boxes, so the inner panel ends at height 0
                        // plus the 20 below, and the outer panel becomes 20 high.
                        for (int cImgIndex = 0; cImgIndex < lPlanImages.Length; cImgIndex++)
                        {
                            XRPictureBox lPicBox = null;
                            lPicBox = new XRPictureBox();
                            lTmpPanel.Controls.Add(lPicBox);
                            lPicBox.Image = lPlanImages[cImgIndex];
                            lPicBox.WidthF = aPanel.WidthF;
                            // Boxes are stacked vertically, each with a 2-unit gap. For example,
                            // images 100 and 50 high give tops 0 and 102 and a panel height of
                            // 154, plus the 20 added after the loop.
                            lPicBox.Height = lPlanImages[cImgIndex].Height + C_Magin;
                            lPicBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Normal;
                            // Each top is the running height before this box is added, so boxes
                            // follow one another with no overlap.
                            lPicBox.Top = lTmpPanel.Height;
                            lPicBox.Left = 0;

                            lTmpPanel.Height = lTmpPanel.Height + lPicBox.Height;
                            lPicBox.Visible = true;
                            lPicBox.Dock = XRDockStyle.TopPosition;
                        }
                        lTmpPanel.Dock = XRDockStyle.Fill;
                        // Extra 20 units of bottom space below the last image.
                        lTmpPanel.Height += 20;
                        aPanel.Controls.Add(lTmpPanel);
                        //Important, must reset the control's position!!!
                        lTmpPanel.Location = new Point(0, 0);
                        lTmpPanel.BringToFront();
                        // The outer panel takes the stacked height so that the band grows to fit
                        // all the images.
                        aPanel.Height = lTmpPanel.Height;
                        break;

                }

                int newVMSize = System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize;
                // The END log and the difference below use the same process reading as the START
                // log, so a negative difference is possible if memory was released.
                TBaseLogMessage.SendLog(LogCategory.MemUsage,
                    "END - Image Mode " + aImgMode.ToString() + " Print Report SQL ID - " + aSQL.SQLID.ToString() + " Virtual Memory - " + newVMSize.ToString());
                TBaseLogMessage.SendLog(LogCategory.MemUsage,
                    "Print Report SQL ID - " + aSQL.SQLID.ToString() + " ToTal Virtual Memory Using - " + (newVMSize - oldVMSize).ToString());
            }
        }

        /// <summary>
        /// Pass a execution plan to this report control
        /// </summary>
        public void PassPlan(TSQL aSQL, TPlanImageMode aImageMode, Boolean aShowPlanLabel,String aPlanLableCaption)
        {
            // The caption is set even when hidden, so showing the label later needs no second
            // call.
            lblAcutalPlan.Visible = (aShowPlanLabel);
            panAcutalPlan.Visible = true;
            lblAcutalPlan.Text = aPlanLableCaption;
            FillExplanToPanel(panAcutalPlan, aSQL, aImageMode);
        }

        /// <summary>
        /// Prints the plan with the caption label hidden and its text blank.
        /// </summary>
        public void PassPlan(TSQL aSQL, TPlanImageMode aImageMode)
        {
            PassPlan(aSQL, aImageMode, false, "");
        }

        /// <summary>
        /// Wired to panAcutalPlan.AfterPrint in InitializeComponent. It clears only what
        /// FillExplanToPanel added for graphic mode.
        /// </summary>
        private void panAcutalPlan_AfterPrint(object sender, EventArgs e)
        {
            // Remove the image panels added during filling once the panel has printed, so that the
            // next fill does not stack onto old images. The loop walks backwards so that RemoveAt
            // does not skip controls. lbPlanXML is kept because it is not an XRPanel.
            for (int cCtrlIndex = panAcutalPlan.Controls.Count - 1; cCtrlIndex >= 0; cCtrlIndex--)
            {
                if (panAcutalPlan.Controls[cCtrlIndex] is XRPanel)
                {
                    panAcutalPlan.Controls.RemoveAt(cCtrlIndex);
                }
            }
        }

        /// <summary>
        /// Clear all tags
        /// </summary>
        public void Clear()
        {
            // This hides both the label and the plan panel; PassPlan makes the panel
            // visible again.
            lblAcutalPlan.Visible =
                panAcutalPlan.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a title, the caption label at y 35, and panAcutalPlan at y
        /// 63 holding lbPlanXML, on an A4 landscape page 1169 by 827 with 100-unit top and bottom
        /// margin bands.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.panAcutalPlan = new DevExpress.XtraReports.UI.XRPanel();
            this.lbPlanXML = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAcutalPlan = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.panAcutalPlan,
            this.lblAcutalPlan,
            this.xrLabel2});
            this.Detail.HeightF = 149F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // panAcutalPlan
            // 
            this.panAcutalPlan.BorderColor = System.Drawing.SystemColors.ControlText;
            this.panAcutalPlan.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panAcutalPlan.BorderWidth = 0;
            this.panAcutalPlan.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lbPlanXML});
            this.panAcutalPlan.KeepTogether = false;
            this.panAcutalPlan.LocationFloat = new DevExpress.Utils.PointFloat(0F, 62.83334F);
            this.panAcutalPlan.Name = "panAcutalPlan";
            this.panAcutalPlan.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.panAcutalPlan.SizeF = new System.Drawing.SizeF(968.9999F, 23F);
            this.panAcutalPlan.StylePriority.UseBorderWidth = false;
            this.panAcutalPlan.AfterPrint += new System.EventHandler(this.panAcutalPlan_AfterPrint);
            // 
            // lbPlanXML
            // 
            this.lbPlanXML.BackColor = System.Drawing.Color.Transparent;
            this.lbPlanXML.BorderColor = System.Drawing.SystemColors.GrayText;
            this.lbPlanXML.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.lbPlanXML.BorderWidth = 0;
            this.lbPlanXML.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPlanXML.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lbPlanXML.Multiline = true;
            this.lbPlanXML.Name = "lbPlanXML";
            this.lbPlanXML.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbPlanXML.SizeF = new System.Drawing.SizeF(968.9999F, 23F);
            this.lbPlanXML.StylePriority.UseBorderColor = false;
            this.lbPlanXML.StylePriority.UseBorders = false;
            this.lbPlanXML.StylePriority.UseBorderWidth = false;
            this.lbPlanXML.StylePriority.UseFont = false;
            this.lbPlanXML.StylePriority.UseForeColor = false;
            this.lbPlanXML.StylePriority.UseTextAlignment = false;
            this.lbPlanXML.Text = "Plan\r\n\tSelecte 1\r\n\t\tSelecte 2";
            this.lbPlanXML.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblAcutalPlan
            // 
            this.lblAcutalPlan.CanShrink = true;
            this.lblAcutalPlan.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAcutalPlan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAcutalPlan.LocationFloat = new DevExpress.Utils.PointFloat(0F, 35.41667F);
            this.lblAcutalPlan.Name = "lblAcutalPlan";
            this.lblAcutalPlan.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblAcutalPlan.SizeF = new System.Drawing.SizeF(242F, 17F);
            this.lblAcutalPlan.Text = "Acutal Plan";
            this.lblAcutalPlan.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.xrLabel2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(491F, 25F);
            this.xrLabel2.Text = "Execution Plan";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // topMarginBand1
            // 
            this.topMarginBand1.HeightF = 100F;
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            this.bottomMarginBand1.HeightF = 100F;
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // rpExecutionPlan
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.topMarginBand1,
            this.bottomMarginBand1});
            this.Landscape = true;
            this.PageHeight = 827;
            this.PageWidth = 1169;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Version = "9.3";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        
    }
}
