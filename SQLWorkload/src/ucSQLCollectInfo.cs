/*
 * Shows a summary of collected SQL: a rich-text line with the used, total and ignored counts, a
 * source hyperlink, a connection label, and one row per statement type with a count, a percentage
 * and a proportional bar. Init must run first, because it stores the two RTF formats, builds the
 * rows and fills FDict, which is keyed by the caller's statement-type objects. DisplaySQLWorkload
 * then reads an SQLCounters instance, rewrites the rich text only when its content changes, and
 * updates every row through DisplaySQLTypeBar. Passing null resets everything through Clear.
 * Clicks on either link are passed on to the OpenLinkSQL or OpenLinkCriteria subscribers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using ZenmeMex.Common.Business;
  
namespace ZenmeMex.SQLWorkload
{
  public partial class ucSQLCollectInfo : BaseXtraUserControl
  {
    /// <summary>
    /// Bar width in pixels for a rate of one; if Rate returns 0.25, the bar becomes (int)(60 *
    /// 0.25) = 15 px wide.
    /// </summary>
    private const int WIDTH_SQLTypeBar = 60;
    /// <summary>
    /// Key of the last rendered summary, built from the used-count text, the total and (when
    /// nonzero) the ignored count; matching keys skip the RTF rebuild.
    /// </summary>
    private string FPrevUsedSQL = string.Empty;
    private string FRTFFormat;
    private string FRTFFormatWithIgnore;
    /// <summary>
    /// Statement-type keys in row order; Init replaces it with the caller's own list, and
    /// DisplaySQLWorkload and Clear walk it.
    /// </summary>
    private List<object> FOrder = new List<object>();
    /// <summary>
    /// Maps a key to its row labels; a key repeated in Init overwrites its earlier entry, so only
    /// the last row for that key gets updated.
    /// </summary>
    private Dictionary<object, Entry> FDict = new Dictionary<object, Entry>();
    /// <summary>
    /// Last counters shown, read by the hover tooltip; null before the first display or after a
    /// null display.
    /// </summary>
    private SQLCounters FSQLCounters;

    public event LinkClickedEventHandler OpenLinkSQL;
    public event LinkClickedEventHandler OpenLinkCriteria;
 
    public ucSQLCollectInfo()
    {
      InitializeComponent();
      // Font changes arrive through UseCustomFont; Dispose removes the subscription.
      CustomFontUtil.Subscribe(CustomFontUserType.Dialog, this);
    }

    protected override void Dispose(bool disposing)
    {
      CustomFontUtil.Unsubscribe(this);
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    public override void UseCustomFont(CustomFontUserType type, Font font)
    {
      // Only the connection label follows the custom font, so it is resized to the new text
      // extent.
      lblConnectionAndUser.Font = font;
      TCommon.ManualAutosize(lblConnectionAndUser);
    }

    /// <summary>
    /// aDisplayNames must hold at least as many items as objects, or AddLabels throws on the
    /// indexer.
    /// </summary>
    public void Init(List<object> objects, List<string> aDisplayNames, string aRtfFormat, string aRtfFormatWithIgnore)
    {
      FOrder = objects;
      FRTFFormat = aRtfFormat;
      FRTFFormatWithIgnore = aRtfFormatWithIgnore;
      // Removes the previous rows' labels so that rebuilding does not stack new rows on top of old
      // ones.
      tableLayoutStatementType.Controls.Clear();

      // Add Label for Text, Percentage and SQL Type Bar for each item
      tableLayoutStatementType.RowCount = objects.Count;
      for (int i = 0; i < objects.Count; i++ )
      {
        AddLabels(objects, aDisplayNames, i);
      }
    }

    /// <summary>
    /// Places name, count, percent and bar labels in columns 0 to 3 of row idx, using DPI-scaled
    /// sizes, and records the three value labels under objects[idx].
    /// </summary>
    private void AddLabels(List<object> objects, List<string> aDisplayNames, int idx)
    {
      LabelControl labelBullet = new LabelControl();
      LabelControl labelNumber = new LabelControl();
      LabelControl labelPercent = new LabelControl();
      LabelControl labelBar = new LabelControl();

      // Bullet
      labelBullet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      labelBullet.Size = DPI.Scale(new Size(35, 13), QAutoScaleFactor);
      labelBullet.Text = aDisplayNames[idx];
      labelBullet.Margin = new Padding(3, 2, 3, 0);

      // labelNumber
      labelNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      labelNumber.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      labelNumber.Margin = new Padding(3, 2, 3, 0);
      labelNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      labelNumber.Size = DPI.Scale(new Size(30, 13), QAutoScaleFactor);
      labelNumber.Text = "0";

      // labelPercent
      labelPercent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      labelPercent.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      labelPercent.Margin = new Padding(3, 2, 3, 0);
      labelPercent.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      labelPercent.Size = DPI.Scale(new Size(54, 13), QAutoScaleFactor);
      // Placeholder that shows the value one as a percentage until the first display overwrites
      // it.
      labelPercent.Text = 1.ToString("p");

      // labelBar
      labelBar.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      labelBar.Appearance.BackColor = System.Drawing.Color.FromArgb(134, 134, 241);
      labelBar.Appearance.BorderColor = Color.Black;

      labelBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      labelBar.Margin = new Padding(3, 5, 3, 0);

      // The bar starts at full width; DisplaySQLTypeBar sets its later widths.
      labelBar.Size = DPI.Scale(new Size(ucSQLCollectInfo.WIDTH_SQLTypeBar, 8), QAutoScaleFactor);

      // add controls to table
      tableLayoutStatementType.Controls.Add(labelBullet, 0, idx);
      tableLayoutStatementType.Controls.Add(labelNumber, 1, idx);
      tableLayoutStatementType.Controls.Add(labelPercent, 2, idx);
      tableLayoutStatementType.Controls.Add(labelBar, 3, idx);

      // add record to dictionary
      Entry entry = new Entry();
      entry.Count = labelNumber;
      entry.Percent = labelPercent;
      entry.Bar = labelBar;
      FDict[objects[idx]] = entry;
    }
 
    /// <summary>
    /// Passes null arguments to subscribers and marks the event handled so the editor does not open
    /// the link text itself.
    /// </summary>
    private void hypCollectCriteria_OpenLink(object sender, OpenLinkEventArgs e)
    {
      if (OpenLinkCriteria != null)
      {
        OpenLinkCriteria(sender, null);
      }
      e.Handled = true;
    }

    public void SetLinkText(string aText)
    {
      hypSource.Text = aText;
    }

    public void SetConnectionText(string aText)
    {
      lblConnectionAndUser.Text = aText;
      TCommon.ManualAutosize(lblConnectionAndUser);
    }

    /// <summary>
    /// Unknown keys are ignored. The width is clamped so that a zero share still shows a 1 px
    /// sliver.
    /// </summary>
    public void DisplaySQLTypeBar(object obj, string textCount, string textPercent, int width)
    {
      Entry entry;
      if (FDict.TryGetValue(obj, out entry))
      {
        entry.Count.Text = textCount;
        entry.Percent.Text = textPercent;
        entry.Bar.Width = Math.Max(1, width);
      }
    }

    public void DisplaySQLWorkload(SQLCounters SQLCounters)
    {
      FSQLCounters = SQLCounters;

      // To Avoid Screen Flickering
      this.tableLayoutStatementType.SuspendLayout();

      if (SQLCounters != null)
      {
        string text = string.Format(rcSQLWorkload.ValidSQLCount, SQLCounters.UsedSQL);
        if (SQLCounters.IgnoredSQL > 0)
        {
          // For example, a text of T with 120 total and 5 ignored gives the key T1205; the same
          // counts on a later call leave the rich text untouched.
          if (FPrevUsedSQL != text+SQLCounters.All+SQLCounters.IgnoredSQL)                                   
          {
            // Clickable link runs are rendered only while someone subscribes to OpenLinkSQL;
            // otherwise plain formatted RTF is used.
            if (OpenLinkSQL != null)
            {
              rchEdtSQLCount.RtfFormatWithLink(FRTFFormatWithIgnore, new RichEditLink(text, ""), new RichEditLink(DisplayFormat.ToDisplay(SQLCounters.All), ""), new RichEditLink(SQLCounters.IgnoredSQL.ToString(), ""));
            }
            else
            {
              rchEdtSQLCount.Rtf = DevExpressRichTextEdit.RtfFormat(FRTFFormatWithIgnore, text, SQLCounters.All, SQLCounters.IgnoredSQL);
            }
            FPrevUsedSQL = text + SQLCounters.All + SQLCounters.IgnoredSQL; 
          }
        }
        else if (FPrevUsedSQL != text+SQLCounters.All)
        {
          if (OpenLinkSQL != null)
          {
            rchEdtSQLCount.RtfFormatWithLink(FRTFFormat, new RichEditLink(text, ""), new RichEditLink(SQLCounters.All.ToString(), ""));
          }
          else
          {
            rchEdtSQLCount.Rtf = DevExpressRichTextEdit.RtfFormat(FRTFFormat, text, SQLCounters.All);
          }
          FPrevUsedSQL = text+SQLCounters.All; 
        }
        // Rows refresh on every call, even when the summary key is unchanged.
        foreach (var sqlType in FOrder)
        {
          DisplaySQLTypeBar(SQLCounters, sqlType);
        }
      }
      else //When Project is loaded, clean the Workload Display
      {
        Clear();
      }

      this.tableLayoutStatementType.ResumeLayout(); 
    }

    private void DisplaySQLTypeBar(SQLCounters counters, object sqltype)
    {
      // The rate is taken relative to UsedSQL, not to All, and the bar width truncates toward
      // zero.
      int count = counters.GetUsedSQL(sqltype);
      double percent = SQLWorkloadString.Rate(counters.UsedSQL, count);
      DisplaySQLTypeBar(sqltype, DisplayFormat.ToDisplay(count), String.Format("({0})", SQLWorkloadString.PercentString(percent)), (int)((WIDTH_SQLTypeBar * percent)));
    }

    public void Clear()
    {
      // Resetting the key afterwards makes the next DisplaySQLWorkload rewrite the summary.
      rchEdtSQLCount.RtfFormatWithLink(FRTFFormat, new RichEditLink(rcSQLWorkload._0SQL, ""), 0);
      FPrevUsedSQL = string.Empty;
      string percent = String.Format("({0})", SQLWorkloadString.PercentString(0));
      foreach (var sqlType in FOrder)
      {
        DisplaySQLTypeBar(sqlType, "0", percent, 0);
        DisplaySQLTypeBar(sqlType, "0", percent, 0);
        DisplaySQLTypeBar(sqlType, "0", percent, 0);
        DisplaySQLTypeBar(sqlType, "0", percent, 0);
        DisplaySQLTypeBar(sqlType, "0", percent, 0);
      }
    }

    private void rchEdtSQLCount_MouseHover(object sender, EventArgs e)
    {
      string ValidSQLCountMsg = "";
      // Without counters the hint is shown with empty text.
      if (FSQLCounters != null)
      {
        ValidSQLCountMsg = String.Format(rcSQLWorkload.rchEdtSQLCountMsg, FSQLCounters.All);
      }

      toolTipController1.ShowHint(ValidSQLCountMsg, "", Control.MousePosition);
    }

    private void rchEdtSQLCount_MouseLeave(object sender, EventArgs e)
    {
      toolTipController1.HideHint();
    }

    private void rchEdtSQLCount_LinkClicked(object sender, LinkClickedEventArgs e)
    {
      // Forwards the original link arguments unchanged.
      if (OpenLinkSQL !=  null)
      {
        OpenLinkSQL(sender, e);
      }
    }
  }

  /// <summary>
  /// Holds the three labels of one statement-type row that change on each display.
  /// </summary>
  class Entry 
  {
    public LabelControl Count;
    public LabelControl Percent;
    public LabelControl Bar;
  }
}
