/*
 * Edits one WindowsSchedule through this dialog. Set resets every control with Init and then
 * copies a saved schedule into them. Get builds a new schedule from whatever the controls hold.
 * radioGroupMode picks the mode, and its handler brings up the matching tab page. Endisable is
 * rerun after each mode, month-option or end-date change so that enabled states follow the
 * choices. btnOK returns Yes only after ValidateInput passes; otherwise it shows the first failing
 * reason and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ZenmeMex.Common.Business.CollectUserStatistics;
using ZenmeMex.MessageBox;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
	public partial class frmWindowsSchedule: BaseXtraForm
	{
		/// <summary>
		/// Set assigns true here only when it loads a non-blank schedule, and Endisable reads it to
		/// enable btnRemove.
		/// </summary>
		bool FHasExistingSchedule;

		public frmWindowsSchedule()
		{
			InitializeComponent();
			if(DesignMode==false) {
				Init();
				InitHelp();
			}
		}

		private void Init()
		{
			// The mode is set first, so the radio group's change handler selects the matching tab
			// before the other controls are filled.
			SetCurrentMode(WindowsScheduleMode.Daily);

			// The default start is five minutes from now. The start date and end date (the next
			// day) come from that time, and the end date stays disabled because its checkbox is
			// cleared.
			timeEditStart.Time = DateTime.Now.AddMinutes(5);
			dateEditStart.DateTime = timeEditStart.Time.Date;
			checkEditEndDate.Checked = false;
			dateEditEnd.DateTime = timeEditStart.Time.Date.AddDays(1);

			ucEndTimeOrDuration1.SetStart(timeEditStart);
			ucEndTimeOrDuration1.Duration = new TimeSpan(1, 0, 0);

			spinEditEveryNDay.Value = 1;
			spinEditEveryNWeek.Value = 1;

			checkedComboBoxEditWeekDaysOfWeek.Properties.Items.Clear();
			comboBoxEditMonthDayOfWeek.Properties.Items.Clear();
			DateTimeFormatInfo info = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			// DayNames starts with Sunday, so i % 7 maps 1 to Monday and 7 to index 0, Sunday.
			// Item index i - 1 therefore stands for weekday number i, with Monday = 1 and Sunday =
			// 7.
			for(int i = 1; i <= 7; i++) {
				string s = info.DayNames[i % 7];
				checkedComboBoxEditWeekDaysOfWeek.Properties.Items.Add(i, s, CheckState.Unchecked, true);
				comboBoxEditMonthDayOfWeek.Properties.Items.Add(s);
			}

			checkedComboBoxEditMonths.Properties.Items.Clear();
			for(int i = 1; i <= 12; i++) {
				checkedComboBoxEditMonths.Properties.Items.Add(i, info.AbbreviatedMonthNames[i - 1], CheckState.Unchecked, true);
			}
			radioGroupMonth.SelectedIndex = 0;
			// Integer division of the day of month gives the week value, so day 15 gives 2. A
			// value with no case in WeekToComboIndex yields -1, which leaves no item selected.
			comboBoxEditMonthWeek.SelectedIndex = WeekToComboIndex((Week)(timeEditStart.Time.Day / 7));
			int startDayOfWeek = (int)timeEditStart.Time.DayOfWeek;
			// DayOfWeek gives Sunday as 0, so it is turned into 7 to match the Monday = 1 … Sunday
			// = 7 numbering. Sunday therefore lands at combo index 6.
			comboBoxEditMonthDayOfWeek.SelectedIndex = WeekdayToComboIndex(startDayOfWeek == 0 ? 7 : startDayOfWeek);

			checkedComboBoxEditMonthDays.Properties.Items.Clear();
			for(int i = 1; i <= 31; i++) {
				checkedComboBoxEditMonthDays.Properties.Items.Add(i, i.ToString(), CheckState.Unchecked, true);
			}

			Endisable();
		}

		private void InitHelp()
		{
		}

		/// <summary>
		/// Init runs first, so values left from an earlier call are cleared. A null or Blank
		/// schedule keeps the defaults, and only the lists of the saved mode are copied back.
		/// </summary>
		public void Set(WindowsSchedule ws)
		{
			Init();
			if(ws != null && !ws.Blank) {
				FHasExistingSchedule = true;
				SetCurrentMode(ws.Mode);

				dateEditStart.DateTime = ws.StartDate;
				checkEditEndDate.Checked = ws.EnableEndDate;
				dateEditEnd.DateTime = ws.EndDate;
				ucEndTimeOrDuration1.Duration = ws.Duration;
				timeEditStart.Time = ws.StartTime;

				switch(ws.Mode) {
					case WindowsScheduleMode.Daily:
						spinEditEveryNDay.Value = ws.Every;
						break;

					case WindowsScheduleMode.Weekly:
						spinEditEveryNWeek.Value = ws.Every;
						if(TCommon.HasElement(ws.WeekDays)) {
							foreach(int i in ws.WeekDays) {
								WeekdayToCheck(i).CheckState = CheckState.Checked;
							}
						}
						break;

					case WindowsScheduleMode.Monthly:
						if(TCommon.HasElement(ws.Months)) {
							foreach(int i in ws.Months) {
								MonthToCheck(i).CheckState = CheckState.Checked;
							}
						}

						// Index 0 is the days-of-month option and index 1 is the week-of-month
						// plus weekday option, matching IsMonthDayInsteadOfMonthWeekDay.
						radioGroupMonth.SelectedIndex = ws.MonthDayInsteadOfMonthWeekDay ? 0 : 1;

						if(TCommon.HasElement(ws.MonthDays)) {
							foreach(int i in ws.MonthDays) {
								MonthDayToCheckedItem(i).CheckState = CheckState.Checked;
							}
						}
						comboBoxEditMonthWeek.SelectedIndex = WeekToComboIndex(ws.Week);
						comboBoxEditMonthDayOfWeek.SelectedIndex = WeekdayToComboIndex(ws.DayOfWeek);
						break;
				}
			}
			Endisable();
		}

		/// <summary>
		/// Maps day 1..31 to item index 0..30, in the order Init added them.
		/// </summary>
		private CheckedListBoxItem MonthDayToCheckedItem(int day)
		{
			return checkedComboBoxEditMonthDays.Properties.Items[day - 1];
		}

		/// <summary>
		/// The common fields are always copied, including the end date when its box is unchecked.
		/// Each list is created only when its first checked item is found, so a mode with nothing
		/// checked leaves that list null. Fields for other modes keep their defaults.
		/// </summary>
		public WindowsSchedule Get()
		{
			WindowsSchedule ws = new WindowsSchedule();
			ws.Enable = true;
			ws.Blank = false;
			ws.Mode = GetCurrentMode();

			ws.StartDate = dateEditStart.DateTime;
			ws.EnableEndDate = checkEditEndDate.Checked;
			ws.EndDate = dateEditEnd.DateTime;
			ws.Duration = ucEndTimeOrDuration1.Duration;
			ws.StartTime = timeEditStart.Time;

			switch(GetCurrentMode()) {
				case WindowsScheduleMode.Daily:
					ws.Every = (int)spinEditEveryNDay.Value;
					break;

				case WindowsScheduleMode.Weekly:
					ws.Every = (int)spinEditEveryNWeek.Value;
					for(int i = 1; i <= 7; i++) {
						if(WeekdayToCheck(i).CheckState == CheckState.Checked) {
							if(ws.WeekDays==null) {
								ws.WeekDays=new List<int>();
							}
							ws.WeekDays.Add(i);
						}
					}
					break;

				case WindowsScheduleMode.Monthly:
					for(int i = 1; i <= 12; i++) {
						if(MonthToCheck(i).CheckState == CheckState.Checked) {
							if(ws.Months == null) {
								ws.Months = new List<int>();
							}
							ws.Months.Add(i);
						}
					}
					ws.MonthDayInsteadOfMonthWeekDay = IsMonthDayInsteadOfMonthWeekDay();
					for(int i = 1; i <= 31; i++) {
						if(MonthDayToCheckedItem(i).CheckState == CheckState.Checked) {
							if(ws.MonthDays == null) {
								ws.MonthDays = new List<int>();
							}
							ws.MonthDays.Add(i);
						}
					}
					// Week and weekday are stored even when the days-of-month option is selected.
					ws.Week = ComboIndexToWeek(comboBoxEditMonthWeek.SelectedIndex);
					ws.DayOfWeek = ComboIndexToWeekday(comboBoxEditMonthDayOfWeek.SelectedIndex);
					break;
			}
			return ws;
		}

		private bool IsMonthDayInsteadOfMonthWeekDay()
		{
			return radioGroupMonth.SelectedIndex == 0;
		}


		/// <summary>
		/// Recomputes enabled states from the current choices. In Once mode the end-date box is
		/// cleared and locked. dateEditEnd is read after that, so it ends up disabled too. Clearing
		/// the box may re-enter through its CheckedChanged handler; the second pass finds it
		/// already cleared and ends there.
		/// </summary>
		private void Endisable()
		{
			btnRemove.Enabled = FHasExistingSchedule;
			checkedComboBoxEditMonthDays.Enabled = IsMonthDayInsteadOfMonthWeekDay();
			comboBoxEditMonthWeek.Enabled = comboBoxEditMonthDayOfWeek.Enabled = IsMonthDayInsteadOfMonthWeekDay() == false;
			if(GetCurrentMode() == WindowsScheduleMode.Once) {
				checkEditEndDate.Checked = false;
				checkEditEndDate.Enabled = false;
			} else {
				checkEditEndDate.Enabled = true;
			}
			dateEditEnd.Enabled = checkEditEndDate.Checked;
		}

		/// <summary>
		/// Modes without a case here fall back to the Daily option.
		/// </summary>
		private void SetCurrentMode(WindowsScheduleMode mode)
		{
			switch(mode) {
				case WindowsScheduleMode.Daily:
					radioGroupMode.SelectedIndex = 0;
					break;

				case WindowsScheduleMode.Weekly:
					radioGroupMode.SelectedIndex = 1;
					break;

				case WindowsScheduleMode.Monthly:
					radioGroupMode.SelectedIndex = 2;
					break;

				case WindowsScheduleMode.Once:
					radioGroupMode.SelectedIndex = 3;
					break;

				default:
					radioGroupMode.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// The reverse mapping of SetCurrentMode; an index with no case, such as -1 for no
		/// selection, gives None.
		/// </summary>
		private WindowsScheduleMode GetCurrentMode()
		{
			switch(radioGroupMode.SelectedIndex) {
				case 0:
					return WindowsScheduleMode.Daily;

				case 1:
					return WindowsScheduleMode.Weekly;

				case 2:
					return WindowsScheduleMode.Monthly;

				case 3:
					return WindowsScheduleMode.Once;

				case 4:
					return WindowsScheduleMode.Startup;

				case 5:
					return WindowsScheduleMode.Logon;

				case 6:
					return WindowsScheduleMode.Idle;

				default:
					return WindowsScheduleMode.None;
			}
		}

		/// <summary>
		/// Modes without a case leave the tab page unchanged, but Endisable still runs.
		/// </summary>
		private void comboBoxEditMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch(GetCurrentMode()) {
				case WindowsScheduleMode.Daily:
					xtraTabControl2.SelectedTabPage = tabDaily;
					break;

				case WindowsScheduleMode.Weekly:
					xtraTabControl2.SelectedTabPage = tabWeekly;
					break;

				case WindowsScheduleMode.Monthly:
					xtraTabControl2.SelectedTabPage = tabMonthly;
					break;

				case WindowsScheduleMode.Once:
					xtraTabControl2.SelectedTabPage = tabOnce;
					break;
			}
			Endisable();
		}

		private void radioGroupMonth_SelectedIndexChanged(object sender, EventArgs e)
		{
			Endisable();
		}

		private CheckedListBoxItem WeekdayToCheck(int dow)
		{
			return checkedComboBoxEditWeekDaysOfWeek.Properties.Items[dow - 1];
		}

		private CheckedListBoxItem MonthToCheck(int month)
		{
			return checkedComboBoxEditMonths.Properties.Items[month - 1];
		}

		/// <summary>
		/// WeekdayToComboIndex and ComboIndexToWeekday are inverses: weekday 1..7 maps to index
		/// 0..6 and back.
		/// </summary>
		private int WeekdayToComboIndex(int dow)
		{
			return dow - 1;
		}

		private int WeekToComboIndex(Week wk)
		{
			switch(wk) {
				case Week.First:
					return 0;

				case Week.Second:
					return 1;

				case Week.Third:
					return 2;

				case Week.Fourth:
					return 3;

				case Week.Last:
					return 4;

				default:
					return -1;
			}
		}

		private int ComboIndexToWeekday(int i)
		{
			return i + 1;
		}

		/// <summary>
		/// An index outside 0..4, such as -1 when nothing is selected, is saved as First.
		/// </summary>
		private Week ComboIndexToWeek(int i)
		{
			switch(i) {
				case 0:
					return Week.First;

				case 1:
					return Week.Second;

				case 2:
					return Week.Third;

				case 3:
					return Week.Fourth;

				case 4:
					return Week.Last;

				default: //Shouldn't get here
					return Week.First;
			}
		}

		private void checkEditEndDate_CheckedChanged(object sender, EventArgs e)
		{
			Endisable();
		}

		void UsageStatistics_UIASetupSchedule()
		{
			UserStatisticsCollector.Instance.SendFeatureEvent("OptimizeIndexes", "OptimizeIndexes UIASetupSchedule");
		}

		/// <summary>
		/// The designer gives btnOK DialogResult.Yes. Resetting it to None on failure stops the
		/// form from closing after the error message.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			string reason = "";
			if(ValidateInput(out reason)) {
				UsageStatistics_UIASetupSchedule();
				this.DialogResult = DialogResult.Yes;
			} else {
				ShowMessage.Error(reason, MessageBoxButtons.OK);
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Only dates are compared, so today passes whatever the time of day.
		/// </summary>
		private bool ValidStartDate(DateEdit ds, out string reason)
		{
			reason = "";
			if(ds.DateTime.Date < DateTime.Now.Date) {
				reason = rcSQLWorkload.StartDateMustNotBeInThePast;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each check runs only while its editor is enabled. Endisable ties the end editor to its
		/// checkbox, so an unchecked end date skips both checks.
		/// </summary>
		private bool ValidEndDate(DateEdit de, DateEdit ds, out string reason)
		{
			reason = "";
			if(de.Enabled) {
				//End date mustn't less than today
				if(de.DateTime.Date < DateTime.Now.Date) {
					reason = rcSQLWorkload.EndDateMustNotBeInThePast;
					return false;
				}
			}
			if(de.Enabled && ds.Enabled) {
				//End date mustn't less than start date
				if(de.DateTime.Date < ds.DateTime.Date) {
					reason = rcSQLWorkload.TheEndDateMustBeLaterThanTheStartDate;
					return false;
				}
			}

			return true;
		}

		private bool ValidDuration(TimeSpan ts, out string reason)
		{
			reason = "";
			//Duration mustn't be less than one minute
			if(ts.TotalMinutes < 1.0) {
				reason = rcSQLWorkload.DurationMustBeLargerThan1;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Checks run in order: the start date, then the end date for recurring modes, then the
		/// duration, then the mode-specific lists. The first failure returns its reason.
		/// </summary>
		private bool ValidateInput(out string reason)
		{
			reason = "";
			WindowsScheduleMode mode = GetCurrentMode();
			if(!ValidStartDate(dateEditStart, out reason)) {
				return false;
			}
			if(mode == WindowsScheduleMode.Daily || mode == WindowsScheduleMode.Weekly || mode == WindowsScheduleMode.Monthly) {
				if(!ValidEndDate(dateEditEnd, dateEditStart, out reason)) {
					return false;
				}
			}

			if(!ValidDuration(ucEndTimeOrDuration1.Duration, out reason)) {
				return false;
			}

			switch(mode) {
				case WindowsScheduleMode.Weekly:
					//weekday can be multi-selected.So at least one is selected
					bool b = true;
					for(int i = 1; i <= 7; i++) {
						if(WeekdayToCheck(i).CheckState == CheckState.Checked) {
							b = false;
							break;
						}
					}
					if(b) {
						reason = rcSQLWorkload.InvalidWeeklyTaskAtLeastOneOrMoreDaysAreChecked;
						return false;
					}
					break;

				case WindowsScheduleMode.Monthly:
					//month can be multi-selected.So at least one is selected
					bool b1 = true;
					bool b2 = true;
					int maxOfMonthDays = 0;
					// Scanning down from 31 finds the highest checked day, and 0 means no day is
					// checked.
					for(int i = 31; i >= 1; i--) {
						if(MonthDayToCheckedItem(i).CheckState == CheckState.Checked) {
							maxOfMonthDays = i;
							break;
						}
					}
					for(int i = 1; i <= 12; i++) {
						if(MonthToCheck(i).CheckState == CheckState.Checked) {
							b1 = false;
							// Year 4 is a leap year and year 1 is not, so February counts as 29
							// days there and 28 here. A checked month clears b2 if it can hold the
							// highest day in either year. Example: only February with day 30
							// checked leaves b2 true, and the form reports an error. With no days
							// checked, any checked month clears b2.
							if(DateTime.DaysInMonth(1, i) >= maxOfMonthDays || DateTime.DaysInMonth(4, i) >= maxOfMonthDays) {
								b2 = false;
							}
						}
					}
					if(b1) {
						reason = rcSQLWorkload.InvalidMonthlyTaskAtLeastOneOrMoreMonthsAreChecked;
						return false;
					}
					if(IsMonthDayInsteadOfMonthWeekDay()) {
						if(maxOfMonthDays == 0) {
							reason = rcSQLWorkload.InvalidMonthlyTaskAtLeastOneOrMoreDaysAreChecked;
							return false;
						}
					}
					if(b2) {
						reason = rcSQLWorkload.InvalidMonthlyTaskAtLeastDayOfMonthExistInSpecifiedMonthS;
						return false;
					}
					break;
			}



			return true;
		}

		/// <summary>
		/// Moves the start-time editor to line up with the text editor inside ucEndTimeOrDuration
		/// by adding the on-screen X gap to its left margin. Example: p.X = 300, p1.X = 260 and a
		/// margin of 3 give a new margin of 43.
		/// </summary>
		private void frmWindowsSchedule_Load(object sender, EventArgs e)
		{
			Point p = ucEndTimeOrDuration1.GetTextEditLeftAlignOnScreen();
			Point p1 = timeEditStart.PointToScreen(new Point());
			Padding padding = timeEditStart.Margin;
			int left = padding.Left + (p.X - p1.X);
			timeEditStart.Margin = new Padding(left, padding.Top, padding.Right, padding.Bottom);
		}
	}
}
