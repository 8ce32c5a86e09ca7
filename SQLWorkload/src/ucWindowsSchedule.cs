/*
 * Shows the current Windows schedule as an underlined link label that the user can click to edit.
 * A click, or Space on the label or the control, opens the schedule dialog only when a handler is
 * attached to OnSetSchedule. It then stores the edited or cleared schedule, redraws the text and
 * passes the dialog result to that handler. Each text change or resize fits the label width to the
 * width the host reports through OnGetWidth.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
public class ucWindowsSchedule : BaseXtraUserControl
{
    public delegate int GetWidthHandler();

    /// <summary>
    /// The host returns the width available to the label in pixels; with no handler attached, the
    /// label width is never adjusted.
    /// </summary>
    public event GetWidthHandler OnGetWidth;

    public delegate void SetScheduleHandler(DialogResult dr);

    public event SetScheduleHandler OnSetSchedule;
    
    /// <summary>
    /// When false, DisplaySchedule puts a hint before the schedule text telling the user to press
    /// Schedule.
    /// </summary>
    private bool FIsSettingInEffect;

    private WindowsSchedule FSchedule;

    private System.ComponentModel.IContainer components;

    private LabelControl lblSchedule;

    public PanelControl pnlWindowSchedulePanel;

    public ucWindowsSchedule()
    {
        InitializeComponent();
    }

    public WindowsSchedule Schedule
    {
        get
        {
            return FSchedule;
        }
        set
        {
            FSchedule = value;
        }
    }

    public bool IsSettingInEffect
    {
        get
        {
            return FIsSettingInEffect;
        }
        set
        {
            FIsSettingInEffect = value;
        }
    }

    /// <summary>
    /// Reflects only the label's enabled state. The setter recolours the label blue or gray on
    /// every call, even when the state is unchanged.
    /// </summary>
    public bool Enabled
    {
        get
        {
            return lblSchedule.Enabled;
        }
        set
        {
            if (value != lblSchedule.Enabled)
            {
                lblSchedule.Enabled = value;
            }

            lblSchedule.ForeColor = lblSchedule.Enabled ? Color.Blue : Color.Gray;
        }
    }

    #region Misc methods
    /// <summary>
    /// Yes replaces the schedule with the dialog's, and No resets it to a new WindowsSchedule. Any
    /// other result, such as Cancel, keeps the old schedule, but the text is still refreshed and
    /// the result is still reported.
    /// </summary>
    private void ClickOnScheduleLink()
    {
        if (OnSetSchedule != null)
        {
            using (frmWindowsSchedule f = new frmWindowsSchedule())
            {
                f.Set(FSchedule);
                DialogResult dialogResult = f.ShowDialog(this);

                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        FSchedule = f.Get();
                        break;
                    case DialogResult.No:
                        FSchedule = new WindowsSchedule();
                        break;
                }

                DisplaySchedule();

                OnSetSchedule(dialogResult);
            }
        }
    }
    #endregion

    #region Event handling
    private void lblSchedule_Click(object sender, EventArgs e)
    {
        ClickOnScheduleLink();
    }    
    #endregion

    #region Public methods
    public void Clear()
    {
        lblSchedule.Text = rcSQLWorkload.NotScheduled;
    }

    public void DisplaySchedule()
    {
        // Text is shown only for a schedule that is present, not Blank and enabled; any other case
        // reads as not scheduled.
        if (FSchedule != null && !FSchedule.Blank && FSchedule.Enable)
        {
            string extraText = "";

            // The no-more-occurrences notice takes precedence over the settings hint.
            if (FSchedule.NoNext)
            {
                extraText = rcSQLWorkload.NoMoreFutureOccurrence;
            }            
            else
            {
                extraText = FIsSettingInEffect ? "" : rcSQLWorkload.PressScheduleForSettingsToTakeEffect;
            }

            lblSchedule.Text = extraText + SQLWorkloadString.ToDisplayText(FSchedule);
        }
        else
        {
            lblSchedule.Text = rcSQLWorkload.NotScheduled;
        }
    }
    #endregion

    #region Schedule width management
    private void lblSchedule_TextChanged(object sender, EventArgs e)
    {
        ResetScheduleWidth();
    }

    /// <summary>
    /// Measures the text wrapped to the host width minus the horizontal padding. If the text fits,
    /// the label shrinks to the rounded text width plus the padding; otherwise the width is left
    /// alone. With the designer padding of 10 and a host width of 300, a text width of 180.5 rounds
    /// to 181, giving a label width of 191.
    /// </summary>
    public void ResetScheduleWidth()
    {
        if (OnGetWidth != null)
        {
            int width;
            // The Graphics object exists only for measuring and is disposed before the width is
            // set.
            using (Graphics g = lblSchedule.CreateGraphics())
            {
                width = OnGetWidth() - lblSchedule.Padding.Horizontal;

                SizeF sizeF = lblSchedule.Appearance.CalcTextSize(g, lblSchedule.Text, width);

                if (sizeF.Width > width)
                    return;

                lblSchedule.Width = (Convert.ToInt32(Math.Round(sizeF.Width, MidpointRounding.AwayFromZero))) +
                                    lblSchedule.Padding.Horizontal;
            }
        }
    }
    #endregion
        
    #region BaseXtraUserControl events
    private void ucWindowsSchedule_SizeChanged(object sender, EventArgs e)
    {
        ResetScheduleWidth();
    }
    #endregion

    #region Event handling
    private void lblSchedule_MouseMove(object sender, MouseEventArgs e)
    {
        // The cursor changes only from Default, so another cursor, such as a wait cursor, is not
        // overwritten.
        if (Cursor.Current == Cursors.Default)
        {
            Cursor.Current = Cursors.Hand;
        }
    }

    private void lblSchedule_MouseLeave(object sender, EventArgs e)
    {
        if (Cursor.Current == Cursors.Hand)
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void lblSchedule_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Space)
        {
            ClickOnScheduleLink();
        }
    }

    /// <summary>
    /// Handling Space here as well lets the keyboard open the dialog whether the focus is on the
    /// label or on the control.
    /// </summary>
    private void ucWindowsSchedule_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Space)
        {
            ClickOnScheduleLink();
        }
    }
    #endregion

    #region Designer
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The label's AutoSizeMode is Vertical, so its height follows the wrapped text while
    /// ResetScheduleWidth sets its width. The event handlers above are attached here.
    /// </summary>
    private void InitializeComponent()
    {
        this.lblSchedule = new LabelControl();
        this.pnlWindowSchedulePanel = new PanelControl();
        ((System.ComponentModel.ISupportInitialize)(this.pnlWindowSchedulePanel)).BeginInit();
        this.pnlWindowSchedulePanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblSchedule
        // 
        this.lblSchedule.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
        this.lblSchedule.Appearance.ForeColor = Color.Blue;
        this.lblSchedule.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.lblSchedule.Location = new Point(5, 5);
        this.lblSchedule.Name = "lblSchedule";
        this.lblSchedule.Padding = new Padding(10, 0, 0, 0);
        this.lblSchedule.Size = new Size(106, 13);
        this.lblSchedule.TabIndex = 0;
        this.lblSchedule.Text = "<Not scheduled>";
        this.lblSchedule.TextChanged += new EventHandler(this.lblSchedule_TextChanged);
        this.lblSchedule.Click += new EventHandler(this.lblSchedule_Click);
        this.lblSchedule.KeyDown += new KeyEventHandler(this.lblSchedule_KeyDown);
        this.lblSchedule.MouseLeave += new EventHandler(this.lblSchedule_MouseLeave);
        this.lblSchedule.MouseMove += new MouseEventHandler(this.lblSchedule_MouseMove);
        // 
        // pnlWindowSchedulePanel
        // 
        this.pnlWindowSchedulePanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
        this.pnlWindowSchedulePanel.Appearance.BackColor = Color.Transparent;
        this.pnlWindowSchedulePanel.Appearance.BorderColor = Color.WhiteSmoke;
        this.pnlWindowSchedulePanel.Appearance.Options.UseBackColor = true;
        this.pnlWindowSchedulePanel.Appearance.Options.UseBorderColor = true;
        this.pnlWindowSchedulePanel.AutoSize = true;
        this.pnlWindowSchedulePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlWindowSchedulePanel.Controls.Add(this.lblSchedule);
        this.pnlWindowSchedulePanel.Location = new Point(3, 2);
        this.pnlWindowSchedulePanel.Margin = new Padding(20, 10, 20, 10);
        this.pnlWindowSchedulePanel.Name = "pnlWindowSchedulePanel";
        this.pnlWindowSchedulePanel.Size = new Size(138, 25);
        this.pnlWindowSchedulePanel.TabIndex = 1;
        // 
        // ucWindowsSchedule
        // 
        this.Appearance.BackColor = Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.pnlWindowSchedulePanel);
        this.Margin = new Padding(10, 3, 10, 3);
        this.Name = "ucWindowsSchedule";
        this.Size = new Size(235, 37);
        this.SizeChanged += new EventHandler(this.ucWindowsSchedule_SizeChanged);
        this.KeyDown += new KeyEventHandler(this.ucWindowsSchedule_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.pnlWindowSchedulePanel)).EndInit();
        this.pnlWindowSchedulePanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
}
