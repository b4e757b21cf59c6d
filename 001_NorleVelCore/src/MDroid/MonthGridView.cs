/*
 * Lays out a fixed 6×7 grid of CalendarDayCell buttons for one month on an AbsoluteLayout and
 * reuses them when the month changes. BuildGrid creates and positions the cells once. Init then
 * points an Android MonthDisplayHelper at a month, and AdjustLayout rewrites each cell's date and
 * flags and counts the visible rows. A touch selects a cell and notifies the owning
 * CalendarMonthView's delegate, or, for a day outside the month, asks the owner to move to that
 * month. VisualHeight, the visible rows times the row height, is what the owner uses to size and
 * animate its scroll container.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Android.Util;

namespace NorleVel.Core.MDroid
{
	public class MonthGridView : AbsoluteLayout
	{
		private CalendarMonthView _calendarMonthView;

		private DateTime _today;
		private DateTime _currentMonth;
		private DateTime _selectedDate;

		protected readonly IList<CalendarDayCell> _dayTilses = new List<CalendarDayCell> ();
		private CalendarDayCell[,] _dayTiles = new CalendarDayCell[6, 7];

		public int Lines { get; set; }
		public CalendarDayCell SelectedDayView {get;set;}
		public IList<DateTime> Marks { get; set; }
		private Android.Util.MonthDisplayHelper monthHelper {get;set;}
		private int cellHeight = 0;

		/// <summary>
		/// The row height is read once, before BuildGrid places cells by it. The layout height
		/// always reserves six rows, even when fewer are visible.
		/// </summary>
		public MonthGridView(CalendarMonthView calendarMonthView, DateTime month, DateTime selectedDate, DateTime today) : base(calendarMonthView.Context) {
			_calendarMonthView = calendarMonthView;

			cellHeight = _calendarMonthView.GetRowHeight ();
			BuildGrid ();
			Init (month, selectedDate, today);

			LayoutParameters = new AbsoluteLayout.LayoutParams(AbsoluteLayout.LayoutParams.MatchParent, cellHeight*6, 0, 0);
		}

		public int VisualHeight { get { return  Lines * cellHeight; } }
		private int GetColumnWidth(int index) {
			return _calendarMonthView.GetColumnWidth (index);
		}
		private int RowHeight() {
			return _calendarMonthView.GetRowHeight ();
		}

		/*
		 * Public methods
		 */
		public void Init(DateTime month, DateTime selectedDate, DateTime today) {
			// MonthDisplayHelper counts months from zero, hence Month - 1.
			monthHelper = new MonthDisplayHelper(month.Year, month.Month - 1);
			_today = today;
			_selectedDate = selectedDate;
			_currentMonth = month.Date;
			AdjustLayout ();
		}

		public void BuildGrid() {
			Lines = 0;

			Paint markerPaint = new Paint ();
			markerPaint.Color = Color.DarkGray;
			for (int row = 0; row < 6; row++) {
				for (int column = 0; column < 7; column++) {
					var dayView = CreateCell (row, column, markerPaint);
					_dayTiles [row, column] = dayView;
				}
			}
		}

		/// <summary>
		/// cellVisibility is never reset inside the loop. Once a row after the first starts with a
		/// next-month day, that row and every later one are hidden and stop adding to Lines. For a
		/// 28-day month whose 1st falls in column 0, row 4 starts with the next month, so Lines
		/// ends at 4.
		/// </summary>
		private void AdjustLayout() {
			Lines = 0;
			var cellVisibility = ViewStates.Visible;

			//now adjust all cells
			for (int row = 0; row < 6; row++) {
				for (int column = 0; column < 7; column++) {
					int dayNumber = monthHelper.GetDayAt (row, column);
					DateTime cellDate;

					if (monthHelper.IsWithinCurrentMonth(row, column)) {
						cellDate = new DateTime (_currentMonth.Year, _currentMonth.Month, dayNumber);
					} else {
						// Out-of-month days in the first row belong to the previous month; in
						// later rows they belong to the next month.
						if (row == 0) {
							var dt = _currentMonth.AddMonths (-1);
							cellDate = new DateTime (dt.Year, dt.Month, dayNumber);
						} else {
							var dt = _currentMonth.AddMonths (1);
							cellDate = new DateTime (dt.Year, dt.Month, dayNumber);
							if (column == 0) {
								cellVisibility = ViewStates.Invisible;
							}
						}
					}

					AdjustCell (cellDate, row, column, cellVisibility);
					// Records the cell whose date equals the selected date, so touch handling can
					// unselect it later.
					if(_dayTiles [row, column].IsSelected) {
						SelectedDayView = _dayTiles[row, column];
					}
				}
				if (cellVisibility == ViewStates.Visible)
					Lines++;
			}
		}

		/// <summary>
		/// A cell is active only when its month matches the shown month. IsMarked is asked of the
		/// delegate on every pass, so Init also refreshes the markers.
		/// </summary>
		private void AdjustCell(DateTime datetime, int row, int column, ViewStates cellVisibility) {
			var cell = _dayTiles [row, column];

			cell.Date = datetime;
			cell.IsMarked = _calendarMonthView.Delegate.IsDateMarked (cell.Date);
			cell.IsActive = cell.Date.Month == _currentMonth.Month;
			cell.IsToday = cell.Date == _today.Date;
			cell.IsSelected = cell.Date == _selectedDate;
			cell.Visibility = cellVisibility;
			cell.RedrawLayout ();
			cell.BringToFront();
		}

		/*
		 * Returns the cell for the given position.
		 * A new cell is created only if none exists yet (i.e. first time)
		 */
		private CalendarDayCell CreateCell(int row, int column, Paint markerPaint) {
			var cell = _dayTiles[row, column];

			if (cell == null) {
				cell = new CalendarDayCell(Context, _calendarMonthView, markerPaint);
				cell.Touch += HandleDayViewTouch;
				AddView (cell);
				_dayTiles [row, column] = cell;

				// Each cell starts at the sum of the widths of the columns to its left, so the
				// uneven widths from CalendarMonthView still tile the row exactly.
				int originX = 0;
				// 1000dp / 7days = 142,8dp
				// 1000 / 7 = 142, rest 6 -> 1 Pixel wider: 6 Tiles * 1 Pixel
				// 1000 / 7 = 142, 857
				for (int i = 0; i < column; i++) {
					originX += GetColumnWidth (i);					
				}

				cell.LayoutParameters = new LayoutParams (GetColumnWidth (column), cellHeight, originX, row * cellHeight);
			}
			return cell;
		}

		void HandleDayViewTouch(object sender, View.TouchEventArgs e)
		{
			// Only the press acts. An active cell reports its day in the shown month to the
			// delegate; an inactive one moves the calendar inside SelectDayView.
			if (e.Event.Action == MotionEventActions.Down) {
				UnSelectCurrent ();
				SelectedDayView = SelectDayView ((CalendarDayCell)sender, e.Event);
				if (SelectedDayView.IsActive) {
					_calendarMonthView.Delegate.OnDateSelected (new DateTime(_currentMonth.Year, _currentMonth.Month, SelectedDayView.Date.Day));
				}
			}
		}

		public void UnSelectCurrent() {
			if (SelectedDayView != null) {
				SelectedDayView.UnSelect ();
				SelectedDayView = null;
			}
		}

		private CalendarDayCell SelectDayView(CalendarDayCell newSelectedDayView, MotionEvent e) {
			// Touching the cell that is already selected changes nothing and does not move months.
			if (newSelectedDayView == SelectedDayView)
				return SelectedDayView;

			UnSelectCurrent ();

			SelectedDayView = newSelectedDayView;
			SelectedDayView.IsSelected = true;
			SelectedDayView.RedrawLayout ();
			SelectedDayView.BringToFront ();

			// An inactive day above 15 can only sit in the leading row of the previous month, so
			// the calendar moves back; otherwise it moves forward. In both cases the touched day
			// becomes the new selection.
			if (!SelectedDayView.IsActive && e.Action == MotionEventActions.Down) {
				int day = int.Parse(SelectedDayView.Text);
				if (day > 15) {
					_calendarMonthView.MoveCalendarMonths (CalendarMonthView.MovingDirectionEnum.GoingDown, true, day);
				} else {
					_calendarMonthView.MoveCalendarMonths (CalendarMonthView.MovingDirectionEnum.GoingUp, true, day);
				}
			}
			return SelectedDayView;
		}
	}
}
