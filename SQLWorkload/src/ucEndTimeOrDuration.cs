// Written anew from its caller (frmWindowsSchedule), which shipped without it: how long a schedule window stays open,
// given either as an end time after the start editor's time or as a duration (hours:minutes).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZenmeMex.SQLWorkload
{
    public class ucEndTimeOrDuration : XtraUserControl
    {
        readonly RadioGroup FMode = new RadioGroup { Dock = DockStyle.Top, Height = 24 };
        readonly TimeEdit FEnd = new TimeEdit { Location = new Point(0, 28), Width = 120 };
        readonly TimeEdit FLength = new TimeEdit { Location = new Point(0, 28), Width = 120 };
        TimeEdit FStart;

        public ucEndTimeOrDuration()
        {
            FLength.Properties.Mask.EditMask = "HH:mm";
            FMode.Properties.Items.AddRange(new[] { new RadioGroupItem(0, "End time"), new RadioGroupItem(1, "Duration") });
            FMode.SelectedIndexChanged += (s, e) => { FEnd.Visible = !IsDuration; FLength.Visible = IsDuration; };
            FMode.SelectedIndex = 1;
            Controls.AddRange(new Control[] { FEnd, FLength, FMode });
            Height = 52;
        }

        bool IsDuration { get { return FMode.SelectedIndex == 1; } }

        DateTime StartTime { get { return FStart == null ? DateTime.Today : FStart.Time; } }

        /// <summary>The start editor the end time counts from.</summary>
        public void SetStart(TimeEdit start)
        {
            FStart = start;
        }

        /// <summary>An end time at or before the start time of day ends on the next day; 0 when they are equal.</summary>
        public TimeSpan Duration
        {
            get
            {
                if (IsDuration)
                    return FLength.Time.TimeOfDay;
                TimeSpan d = FEnd.Time.TimeOfDay - StartTime.TimeOfDay;
                return d < TimeSpan.Zero ? d + TimeSpan.FromDays(1) : d;
            }
            set
            {
                FLength.Time = DateTime.Today + TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerDay);
                FEnd.Time = StartTime.Date + StartTime.TimeOfDay + value;
            }
        }

        /// <summary>Screen position of the left edge of the time editors, for lining up the start editor above.</summary>
        public Point GetTextEditLeftAlignOnScreen()
        {
            return FLength.PointToScreen(Point.Empty);
        }
    }
}
