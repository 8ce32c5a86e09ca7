/*
 * Radio group editor that can size itself to its items. With AutoSize on, CalculateSize measures
 * every item description and chooses a layout by AutoSizeMode. Default and Horizontal place the
 * items in one row. When the group is docked top or bottom inside a parent, they instead wrap into
 * as many lines as the parent's width requires. Vertical stacks the items in one column. Changes
 * to the items, font, dock, parent, spacing or size call UpdateSize. While AutoSize is on,
 * SetBoundsCore replaces any requested width and height with the computed size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public class DevExpressRadioGroup : RadioGroup
    {
        private bool autosize;
        private LabelAutoSizeMode autosizemode;
        private Point spacing;
        private IContainer components;
        private RepositoryItemRadioGroup fProperties;

        public DevExpressRadioGroup()
        {
            InitializeComponent();
            // Default spacing is 3,3. CalculateSize raises each axis to at least 4.
            spacing = new Point(3, 3);
            Properties.Items.CollectionChanged += DevExpressRadioGroup_CollectionChanged;
            DockChanged += DevExpressRadioGroup_DockChanged;
            ParentChanged += DevExpressRadioGroup_ParentChanged;
            // Resizing also calls UpdateSize. With AutoSize off, CalculateSize returns the current
            // Size, so that assignment keeps the size as it is.
            SizeChanged += DevExpressRadioGroup_SizeChanged;
        }

        private void DevExpressRadioGroup_SizeChanged(object sender, EventArgs e)
        {
            UpdateSize();
        }

        private void DevExpressRadioGroup_ParentChanged(object sender, EventArgs e)
        {
            UpdateSize();
        }

        private void DevExpressRadioGroup_DockChanged(object sender, EventArgs e)
        {
            // A dock change only recalculates when there is a parent. ParentChanged covers the
            // moment a parent is assigned.
            if (Parent != null)
            {
                UpdateSize();
            }
        }

        [Browsable(true), DefaultValue(false), EditorBrowsable(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get { return autosize; }
            set
            {
                if (autosize != value)
                {
                    autosize = value;
                    UpdateSize();
                }
            }
        }

        [Browsable(true), DefaultValue(LabelAutoSizeMode.Default)]
        public LabelAutoSizeMode AutoSizeMode
        {
            get
            {
                return autosizemode;
            }
            set
            {
                // Any assignment recalculates, even of the same value.
                autosizemode = value;
                UpdateSize();
            }
        }

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                UpdateSize();
            }
        }

        public override DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                base.Dock = value;
                UpdateSize();
            }
        }

        [Browsable(true)]
        public Point Spacing
        {
            get
            {
                return spacing;
            }
            set
            {
                spacing = value;
                UpdateSize();
            }
        }

        private void DevExpressRadioGroup_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            UpdateSize();
        }

        private void UpdateSize()
        {
            // Unlike the combo editors, this assigns Size whether or not AutoSize is on.
            // CalculateSize then returns the current Size unchanged.
            Size = CalculateSize();
        }

        private Size CalculateSize()
        {
            Size result = Size;

            if (autosize)
            {
                // itemLink (15) is the starting minimum for the measured text width and height,
                // and it is also added to every item's width.
                const int itemLink = 15;
                int maxheight = itemLink;
                int maxwidth = itemLink;
                // Подсчитаем максимальную ширину и высоту элементов контрола
                foreach (RadioGroupItem item in Properties.Items)
                {
                    SizeF textsize = TCommon.MeasureString(item.Description, Font);
                    // The measured size is truncated, not rounded, so 40.9 becomes 40.
                    int width = (int)textsize.Width;
                    int height = (int)textsize.Height;
                    if (width > maxwidth) maxwidth = width;
                    if (height > maxheight) maxheight = height;
                }

                // With no items, Horizontal still reserves one row height, while Vertical adds no
                // height for items.
                int count = Properties.Items.Count;
                int maxw = Math.Max(spacing.X, 4);
                int maxh = Math.Max(spacing.Y, 4);
                // Example: widest description 60 and tallest 13 give w = 60 + 15 + 1 = 76 and h =
                // max(13, 15) + 3 = 18.
                int w = maxwidth + itemLink + 1;
                int h = Math.Max(maxheight, itemLink) + 3;
                switch (autosizemode)
                {
                    case LabelAutoSizeMode.Default:
                    case LabelAutoSizeMode.Horizontal:
                        {
                            // When docked top or bottom inside a parent, the parent fixes the
                            // width and the items wrap into lines.
                            if (Parent != null && (Dock == DockStyle.Top || Dock == DockStyle.Bottom))
                            {
                                var tlp = Parent as TableLayoutPanel;
                                if (tlp != null)
                                {
                                    maxw = GetWidthInTableLayout(tlp, this);
                                }
                                else
                                {
                                    // Outside a table layout, the width is the parent's client
                                    // width minus its horizontal padding.
                                    maxw = Parent.ClientSize.Width - Parent.Padding.Horizontal;
                                }
                                // Example: width 200 and w 76 fit 2 items per line, so 5 items
                                // need 3 lines and the height is 4 + 3 * 18 = 58 with default
                                // spacing.
                                maxh += GetLineCount(maxw, w, count) * h;
                            }
                            else
                            {
                                // Single row: 5 items of width 76 with default spacing give a
                                // width of 4 + 380 = 384 and a height of 4 + 18 = 22.
                                maxw += count * w;
                                maxh += h;
                            }
                            result = new Size(maxw, maxh);
                        }
                        break;
                    case LabelAutoSizeMode.Vertical:
                        {
                            // Vertical mode lays out a single column, one item wide plus the
                            // spacing base.
                            maxw += w;

                            if (Parent != null && (Dock == DockStyle.Top || Dock == DockStyle.Bottom))
                            {
                                int width = 0;

                                var tlp = Parent as TableLayoutPanel;
                                if (tlp != null)
                                {
                                    width = GetWidthInTableLayout(tlp, this);
                                }
                                else
                                {
                                    width = Parent.ClientSize.Width - Parent.Padding.Horizontal;
                                }
                                // When docked, the width fills the parent minus this control's
                                // horizontal margin and spacing.X, but never drops below one
                                // item's width.
                                maxw = Math.Max(w, width - Margin.Horizontal - spacing.X);
                            }
                            // Example: 5 items of height 18 give 4 + 90 = 94.
                            maxh += count * h;
                            result = new Size(maxw, maxh);
                        }
                        break;
                }
            }
            return result;
        }

        private static int GetWidthInTableLayout(TableLayoutPanel tlp, Control self)
        {
            int width = 0;
            // A column index of -1 means the control has no cell position, and the width stays 0.
            int columnIndex = tlp.GetCellPosition(self).Column;
            if (columnIndex > -1)
            {
                int[] columnWidths = tlp.GetColumnWidths();
                // Adds the widths of every column the control spans, skipping indices beyond the
                // last column.
                for (int i = columnIndex; i < columnIndex + tlp.GetColumnSpan(self); i++)
                {
                    if (i < columnWidths.Length)
                    {
                        width += columnWidths[i];
                    }
                }
            }
            return width;
        }

        private static int GetLineCount(int lineWidth, int itemWidth, int totalItems)
        {
            // At least one item fits per line, even when the line is narrower than a single item.
            // Example: 200 / 76 floors to 2.
            double fitItems = Math.Max(Math.Floor((double)lineWidth / itemWidth), 1);
            // At least one line is returned, even with no items. Example: 5 items at 2 per line
            // give ceil(2.5) = 3.
            return (int)Math.Max(Math.Ceiling(totalItems / fitItems), 1);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // With AutoSize on, the requested width and height are discarded in favor of the
            // computed size, while the location is passed through.
            if (autosize)
            {
                Size size = CalculateSize();
                base.SetBoundsCore(x, y, size.Width, size.Height, specified);
            }
            else
            {
                base.SetBoundsCore(x, y, width, height, specified);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            fProperties = new RepositoryItemRadioGroup();
            ((ISupportInitialize)fProperties).BeginInit();
            SuspendLayout();
            fProperties.Name = "fProperties";
            ((ISupportInitialize)fProperties).EndInit();
            ResumeLayout(false);
        }
    }
}
