/*
 * Builds a popup panel of DevExpress labels from a list of PopupLabelsEntry items, reusing
 * existing label controls and adding more when needed. Populate makes three passes over the list.
 * The first measures each Label or Value text and records its column position and align group; the
 * second widens each aligned entry to the widest entry in its column; the third places the
 * entries. Placement shares a cursor, an indent level and a next-label index across Clear,
 * SetLabel, NewLine and FollowScope, so Clear must reset them before any SetLabel call. BeginAlign
 * and EndAlign entries matter only while measuring.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using DevExpress.Utils;

namespace ZenmeMex.SQLWorkload
{

    public partial class ucPopupLabels : BaseXtraUserControl
    {
        /// <summary>
        /// Vertical step per line, in unscaled pixels; NewLine passes it through DPI.Scale before
        /// adding it.
        /// </summary>
        private const int yLinespacing = 15;
        /// <summary>
        /// Horizontal gap left after each placed label before the next one starts.
        /// </summary>
        private const int xLabelSpacing = 6;
        /// <summary>
        /// Indent added per scope level, so level 2 indents 18 pixels past the left start.
        /// </summary>
        private const int xScopeSpacing = 9;

        /// <summary>
        /// Static and public, so every instance shares these fonts, and Populate measures with the
        /// same ones SetLabel applies.
        /// </summary>
        public static Font FontBold = TCommon.DefaultFontBold;
        public static Font FontUnderline = TCommon.DefaultFontUnderline;
        public static Font FontNormal = TCommon.DefaultFont;
        /// <summary>
        /// Title text is the bold default resized through ToSize(10).
        /// </summary>
        public static Font FontTitle = TCommon.DefaultFontBold.ToSize(10);

        /// <summary>
        /// Layout cursor where SetLabel puts the next label; Clear resets it to the padding corner.
        /// </summary>
        private int xCurr = 0;
        private int yCurr = 0;
        /// <summary>
        /// Current indent level, set from the int Content of Scope and ScopeNewLine entries.
        /// </summary>
        private int xScope = 0;


        /// <summary>
        /// Index into Controls of the next label SetLabel fills. The designer's lblLabel and
        /// lblValue come first, so they serve as slots 0 and 1.
        /// </summary>
        private int currLabelIndex = 0;

        public ucPopupLabels()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Hides every control past the first needLabelCount and adds labels until enough exist. It
        /// then rewinds the cursor, indent and label index so that a new Populate starts from the
        /// top-left.
        /// </summary>
        private void Clear(int needLabelCount)
        {
            for (var i = 0; i < Controls.Count; i++)
            {
                var lbl = Controls[i] as DevExpress.XtraEditors.LabelControl;

                if (i > needLabelCount - 1)
                {
                    lbl.Visible = false;
                }
            }

            // Controls only grows here; surplus labels from an earlier, longer list stay hidden
            // rather than removed.
            while (this.Controls.Count < needLabelCount)
            {
                NewLabel();
            }

            currLabelIndex = 0;
            xCurr = this.Padding.Left;
            yCurr = this.Padding.Top;
            xScope = 0;
        }



        public void NewLabel()
        {
            // Names and tab indexes run one past the current count, so with 2 controls the new
            // label is "label3" with TabIndex 3.
            var i = this.Controls.Count + 1;

            DevExpress.XtraEditors.LabelControl label = new DevExpress.XtraEditors.LabelControl();

            label.Name = string.Format("label{0}", i.ToString());
            label.Size = new System.Drawing.Size(70, 13);
            label.TabIndex = i;
            label.Visible = true;

            this.Controls.Add(label);
        }


        /// <summary>
        /// Styles the label at currLabelIndex for a Label or Value entry, places it at the cursor,
        /// then moves the cursor right. With no free slot, or a slot that is not a LabelControl,
        /// nothing happens and the index does not advance.
        /// </summary>
        public void SetLabel(PopupLabelsEntry arg)
        {
            if (this.Controls.Count > currLabelIndex)
            {
                var label = this.Controls[currLabelIndex] as DevExpress.XtraEditors.LabelControl;

                if (label != null)
                {

                    label.Visible = true;

                    switch (arg.Type)
                    {
                        case PopupLabelsEntryType.Label:

                            // Title takes precedence over Bold, and Bold over Underline; only one
                            // font is applied.
                            if (arg.Style.Contains(PopupLabelStyle.Title))
                            {
                                label.ForeColor = Color.FromKnownColor(KnownColor.SteelBlue);
                                label.Appearance.Font = FontTitle;
                            }
                            else                                
                            if (arg.Style.Contains(PopupLabelStyle.Bold))
                            {
                                label.ForeColor = Color.Black;
                                label.Appearance.Font = FontBold;
                            }
                            else
                            if (arg.Style.Contains(PopupLabelStyle.Underline))
                            {
                                label.ForeColor = Color.Black;
                                label.Appearance.Font = FontUnderline;
                            }
                            else
                            {
                                label.ForeColor = Color.Black;
                                label.Appearance.Font = FontNormal;
                            }

                            if (arg.Style.Contains(PopupLabelStyle.Far))
                            {
                                label.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else                            
                            {
                                label.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                            }

                            break;

                        case PopupLabelsEntryType.Value:

                            // Values are always DodgerBlue and bold unless Normal is given, and
                            // right-aligned unless Near is given, the opposite defaults to plain
                            // labels.
                            label.ForeColor = Color.DodgerBlue;

                            if (arg.Style.Contains(PopupLabelStyle.Normal))
                            {
                                label.Appearance.Font = FontNormal;
                            }
                            else
                            {
                                label.Appearance.Font = FontBold;
                            }

                            if (arg.Style.Contains(PopupLabelStyle.Near))
                            {
                                label.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                            }
                            else
                            {
                                label.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                            }

                            break;
                    }

                    label.Location = CurrentPoint();
                    label.Text = arg.Content as string;

                    // Turning auto-size off keeps the width computed below from being overridden
                    // by the label's own sizing.
                    label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;

                    if (arg.AlignGroup > -1)
                    {
                        // Aligned labels get the column width as a minimum, so they cannot shrink
                        // below it and the next column starts at the same x on each line.
                        label.MinimumSize = new Size(arg.Width, label.Height);
                    }
                    else
                    {
                        label.MinimumSize = Size.Empty;
                    }
                    // The stored width is only a floor. A 40-pixel column with text preferring 52
                    // yields 52.
                    label.Size = new Size(Math.Max(arg.Width, label.PreferredSize.Width), label.Height);
                    label.Margin = new Padding(0);

                    // Label right edge 100 puts the next label at 106.
                    xCurr = label.Right + xLabelSpacing;

                    currLabelIndex += 1;
                }
            }
        }

        private Point CurrentPoint()
        {
            return new Point(xCurr, yCurr);
        }

        private void NewLine()
        {
            // Moves down one scaled line; the x position then returns to the current indent.
            yCurr += DPI.Scale(yLinespacing, this.QAutoScaleFactor, BoundsScale.Height);
            FollowScope();
        }

        private void FollowScope()
        {
            // Starts from Padding.Top rather than Padding.Left. With the designer's padding of 6,
            // scope 2 gives 6 + 9 * 2 = 24.
            xCurr = this.Padding.Top + xScopeSpacing * xScope;
        }

        public void Populate(List<PopupLabelsEntry> args)
        {
            int needLabelCount = 0;
            // Counts the Label and Value entries since the last NewLine, Scope or ScopeNewLine
            // entry, which gives each entry its column number within the line.
            int aceesed = 0;
            int alignGroup = -1;
            // Maps align group number to a map from column number to the widest measured width in
            // that column.
            Dictionary<int, Dictionary<int,int>> dAlignGroups = new Dictionary<int, Dictionary<int, int>>();
            
            foreach (var item in args)
            {               
                switch (item.Type)
                {
                    case PopupLabelsEntryType.NewLine:
                    case PopupLabelsEntryType.Scope:
                    case PopupLabelsEntryType.ScopeNewLine:

                        aceesed = 0;
                        break;

                    case PopupLabelsEntryType.BeginAlign:
                        // Group numbers start at 1 and depend on how many groups already hold an
                        // entry. A BeginAlign with no Label or Value before the next BeginAlign
                        // therefore yields the same number again, and both spans share columns.
                        alignGroup = dAlignGroups.Count + 1;
                        break;

                    case PopupLabelsEntryType.EndAlign:
                        alignGroup = -1;
                        break;

                    case PopupLabelsEntryType.Label:
                    case PopupLabelsEntryType.Value:

                        // The font is chosen much as SetLabel chooses it, so the measured width
                        // matches the text as displayed.
                        var fnt = FontNormal;

                        if (item.Type == PopupLabelsEntryType.Value)
                        {
                            fnt = FontBold;
                        }
                        else
                        {
                            if (item.Style.Contains(PopupLabelStyle.Title))
                            {
                                fnt = FontTitle;
                            }
                            else
                            {
                                if (item.Style.Contains(PopupLabelStyle.Bold))
                                {
                                    fnt = FontBold;
                                }
                                else
                                {
                                    fnt = FontNormal;
                                }
                            }
                        }

                        // Measured width minus 3. Content is expected to be a string for Label and
                        // Value entries.
                        item.Width = (int)(item.Content as string).MeasureString(fnt).Width - 3;
                        needLabelCount += 1;

                        item.OrderInLine = aceesed;
                        item.AlignGroup = alignGroup;

                        if (alignGroup > 0)
                        {
                            Dictionary<int, int> l;

                            if (!dAlignGroups.TryGetValue(alignGroup, out l))
                            {
                                dAlignGroups[alignGroup] = l = new Dictionary<int, int>();
                            }

                            if (!l.ContainsKey(aceesed))
                            {
                                l[aceesed] = 0;
                            }

                            // In one group, first-column widths of 30 and 45 on two lines leave 45
                            // for column 0.
                            l[aceesed] = Math.Max(item.Width, l[aceesed]);
                        }


                        aceesed += 1;

                        break;
                }
            }


            foreach (var item in args)
            {
                switch (item.Type)
                {
                    case PopupLabelsEntryType.Label:
                    case PopupLabelsEntryType.Value:

                        // AlignGroup is either -1 or a group number at least 1 that was registered
                        // in the first pass, so this lookup finds its column.
                        if (item.AlignGroup > -1)
                        {
                            item.Width = dAlignGroups[item.AlignGroup][item.OrderInLine];
                        }

                        break;
                }
            }



            Clear(needLabelCount);
            // After Clear sets xScope to 0, this puts the first line at the unindented start.
            FollowScope();

            for (var i = 0; i < args.Count; i++)
            {
                var item = args[i];

                switch (item.Type)
                {
                    case PopupLabelsEntryType.NewLine:
                        NewLine();
                        break;

                    case PopupLabelsEntryType.ScopeNewLine:

                        // Scope entries whose Content is not an int are ignored and leave the
                        // indent and cursor unchanged.
                        if (item.Content is int)
                        {
                            xScope = (int)item.Content;
                            NewLine();
                        }

                        break;

                    case PopupLabelsEntryType.Scope:

                        if (item.Content is int)
                        {
                            xScope = (int)item.Content;
                            FollowScope();
                        }

                        break;

                    case PopupLabelsEntryType.Value:
                    case PopupLabelsEntryType.Label:

                        SetLabel(item);

                        break;
                }
            }
        }
    }

    /// <summary>
    /// One popup item. Label and Value carry text and styles, Scope and ScopeNewLine carry an int
    /// indent level, and NewLine, BeginAlign and EndAlign carry nothing.
    /// </summary>
    public class PopupLabelsEntry
    {
        public PopupLabelsEntryType Type { get; set; }
        public object Content { get; set; }
        public List<PopupLabelStyle> Style { get; set; }

        /// <summary>
        /// Width, OrderInLine and AlignGroup are working values that Populate overwrites on every
        /// call; callers do not set them.
        /// </summary>
        internal int Width { get; set; }
        internal int OrderInLine { get; set; }
        internal int AlignGroup { get; set; }


        /// <summary>
        /// For entries without content; Style starts empty rather than null so Contains checks
        /// work.
        /// </summary>
        public PopupLabelsEntry(PopupLabelsEntryType aType)
        {
            this.Type = aType;
            this.Style = new List<PopupLabelStyle>();
        }

        /// <summary>
        /// The style array is copied into a new list, so later changes to the array do not affect
        /// the entry.
        /// </summary>
        public PopupLabelsEntry(PopupLabelsEntryType aType, object aContent, params PopupLabelStyle[] aStyle)
        {
            this.Type = aType;
            this.Content = aContent;
            this.Style = new List<PopupLabelStyle>(aStyle);
        }
    }
}
