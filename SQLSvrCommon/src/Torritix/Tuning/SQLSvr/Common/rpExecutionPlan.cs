/*
 * Builds a landscape A4 report that shows the execution plan of one statement, either as text in a
 * label or as a stack of picture boxes holding plan images. Callers go through PassPlan, which
 * sets the caption label and hands the statement and display mode to FillExplanToPanel. That
 * method sizes the plan panel to the printable page width and fills it. Each graphic fill adds a
 * new inner panel to panAcutalPlan, and the AfterPrint handler removes every XRPanel child once
 * the panel has printed. Clear hides the caption and the plan panel.
 */
#region

using System;
using System.Drawing;
using Torritix.Tuning.Common.Business.DebugLog;
using Torritix.Tuning.Common;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

#endregion

namespace Torritix.Tuning.SQLSvr.Common
{
    /// <summary>
    /// Report that prints the execution plan of an SQL statement.
    /// </summary>
    public class rpExecutionPlan : DevExpress.XtraReports.UI.XtraReport
    {
        #region 常量定义

        private const int C_RegionSpaceSeparate = 10;

        /// <summary>
        /// 控件默认高度：23
        /// </summary>
        private const int C_ControlHeight = 23;

        private const int C_Magin = 2;

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private static Font C_QuestFont = new Font("Courier New", 8.25F, FontStyle.Regular,
            GraphicsUnit.Point, ((Byte)(0)));

        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// Display captions for the three plan modes; the code in this class branches on
        /// TPlanImageMode values, not on these strings.
        /// </summary>
        public const string C_IMAGE_GREY_MODE              = "Graphic Mode (Greyscale)";
        public const string C_IMAGE_TWENTYFOURBITCOLOR_MODE = "Graphic Mode (Full-range Color)";
        public const string C_IMAGE_TEXTUAL = "Text Only Mode";
        private DevExpress.XtraReports.UI.XRPanel panAcutalPlan;
        private DevExpress.XtraReports.UI.XRLabel lblAcutalPlan;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private DevExpress.XtraReports.UI.XRLabel lbPlanXML;


        #region Constructor

        public rpExecutionPlan()
        {
            InitializeComponent();
        }
        #endregion Constructor

        private void FillExplanToPanel(XRPanel aPanel, TSQL aSQL, TPlanImageMode aImgMode)
        {
            // paintWidth is the image width handed to GetPlanImageArray, and pageheight is passed
            // to it by reference.
            int paintWidth = 400;
            int pageheight = 0;


            // With a null statement nothing is changed: the panel keeps its earlier size,
            // visibility and children.
            if (aSQL != null)
            {
                //Debug: add Virtual Memory in the log. 
                Int32 curVirtualMemoryStart = System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize;
                // The start reading is paired with the end reading below, and their difference is
                // logged as the memory used by one fill.
                TBaseLogMessage.SendLog(LogCategory.ControlTrace, "START - Image Mode " + aImgMode.ToString() + " Print Report SQL ID - " + aSQL.SQLID +
                    "Virtual Memory - " + curVirtualMemoryStart);
                //Clear
                foreach (XRControl xc in aPanel.Controls)
                {
                    xc.Height = 0;
                }
                // The panel spans the page width less both margins and a further 25; for example,
                // a 1169 page with margins of 100 each gives 944.
                aPanel.Width = this.RootReport.MasterReport.PageWidth - this.RootReport.MasterReport.Margins.Left - this.RootReport.MasterReport.Margins.Right - 25;
                aPanel.Height = 0;
                aPanel.Visible = true;
                //
                foreach (XRControl xc in aPanel.Controls)
                {
                    // Every child, including lbPlanXML and any inner panel from an earlier fill,
                    // is collapsed and hidden, so the branch below shows only what the chosen mode
                    // needs.
                    xc.Height = 0;
                    xc.Visible = false;
                }
                {
                    {
                        {
                            {
                                {
                                    {

                                        if (aImgMode == TPlanImageMode.Textual)
                                        {
                                            lbPlanXML.Visible = true;

                                            // Text mode reuses the designer's label and passes
                                            // TSQL that label's own font for building the plan
                                            // text.
                                            lbPlanXML.Text = aSQL.GetTextPlan(lbPlanXML.Font, 6);
                                        }
                                        else
                                        {
                                            lbPlanXML.Visible = false;
                                            // Every mode other than Textual draws images, and only
                                            // TwentyFourBitColor requests full colour, so a
                                            // greyscale mode passes false.
                                            Boolean aTwentyFourBitColor = (aImgMode == TPlanImageMode.TwentyFourBitColor);
                                            Image[] images = aSQL.GetPlanImageArray(paintWidth, PanlViewType.Graphic, aTwentyFourBitColor, ref pageheight);
                                            XRPanel panel = new XRPanel();
                                            panel.Height = 0;
                                            panel.Width = aPanel.Width;
                                            for (Int32 i = 0; i < images.Length; i++)
                                            {
                                                XRPictureBox pb = null;
                                                pb = new XRPictureBox();
                                                panel.Controls.Add(pb);
                                                pb.Image = images[i];
                                                pb.WidthF = aPanel.WidthF;
                                                // Each box is its image height plus C_Magin (2),
                                                // stacked by running total: images 300 and 150 high
                                                // give boxes 302 and 152 at tops 0 and 302, so the
                                                // panel height becomes 454, then 474 after the extra
                                                // 20.
                                                pb.Height = (Int32)(images[i].Height) + C_Magin;
                                                pb.Sizing = ImageSizeMode.Normal; ;
                                                pb.Top = panel.Height;
                                                pb.Left = 0;
                                                panel.Height += pb.Height;


                                                pb.Visible = true;
                                                pb.Dock = XRDockStyle.Top;
                                            }
                                            panel.Dock = XRDockStyle.Fill;
                                            panel.Height += 20;
                                            aPanel.Controls.Add(panel);
                                            panel.Location = new Point(0, 0);
                                            panel.BringToFront();
                                            // The outer panel takes the inner panel's height so
                                            // the band reserves room for every image.
                                            aPanel.Height = panel.Height;
                                        }


                                        //Debug: add Virtual Memory in the log. 
                                        Int32 curVirtualMemoryEnd = System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize;
                                        TBaseLogMessage.SendLog(LogCategory.ControlTrace, "END - Image Mode " + aImgMode.ToString() + " Print Report SQL ID - " + aSQL.SQLID +
                                            " Virtual Memory - " + curVirtualMemoryEnd);
                                        TBaseLogMessage.SendLog(LogCategory.ControlTrace, "Print Report SQL ID - " + aSQL.SQLID + " ToTal Virtual Memory Using - " + (curVirtualMemoryEnd - curVirtualMemoryStart));

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 填充报告，PassPlan
        /// </summary>
        /// <param name="aSQL"></param>
        /// <param name="aImageMode"></param>
        /// <param name="aShowPlanLabel"></param>
        /// <param name="aPlanLableCaption"></param>
        public void PassPlan(TSQL aSQL, TPlanImageMode aImageMode, bool aShowPlanLabel, String aPlanLableCaption)
        {
            // The caption label sits outside the plan panel, so it is set here and the fill leaves
            // it untouched.
            this.lblAcutalPlan.Visible = aShowPlanLabel;
            this.lblAcutalPlan.Text = aPlanLableCaption;

            FillExplanToPanel(this.panAcutalPlan, aSQL, aImageMode);
        }

        public void PassPlan(TSQL aSQL, TPlanImageMode aImageMode)
        {
            // This overload hides the caption and gives it empty text.
            this.PassPlan(aSQL, aImageMode, false, "");
        }

        private void panAcutalPlan_AfterPrint(object sender, EventArgs e)
        {
            // The loop runs backwards so RemoveAt does not shift indexes it has yet to visit. Only
            // XRPanel children are removed, so lbPlanXML stays for the next fill.
            for (int i = this.panAcutalPlan.Controls.Count - 1; i >= 0; i--)
            {
                if (this.panAcutalPlan.Controls[i] is XRPanel)
                {
                    this.panAcutalPlan.Controls.RemoveAt(i);
                }
            }
        }

        public void Clear()
        {

            // Only visibility is reset, and controls and text stay. The next PassPlan with a
            // non-null statement makes the panel visible again, and the caption follows its
            // aShowPlanLabel argument.
            this.lblAcutalPlan.Visible = this.panAcutalPlan.Visible = false;
        }
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and only if the designer created
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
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
            this.lbPlanXML.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
            this.lbPlanXML.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // lblAcutalPlan
            // 
            this.lblAcutalPlan.CanShrink = true;
            this.lblAcutalPlan.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAcutalPlan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAcutalPlan.LocationFloat = new DevExpress.Utils.PointFloat(0F, 35.41667F);
            this.lblAcutalPlan.Name = "lblAcutalPlan";
            this.lblAcutalPlan.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblAcutalPlan.SizeF = new System.Drawing.SizeF(242F, 17F);
            this.lblAcutalPlan.Text = "Acutal Plan";
            this.lblAcutalPlan.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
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
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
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
        #endregion

    }
}
