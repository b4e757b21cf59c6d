/*
 * Abstract month calendar. Subclasses supply the cell, marker and header drawables and the header
 * text color. This layout builds a header with previous and next buttons, a month label and seven
 * weekday labels, and under it a scroll container holding two MonthGridView instances. Initialize
 * must compute the column widths before the header and grids are built, because both read them.
 * Changing month reinitializes the hidden grid, places it above or below the visible one and
 * starts a Scroller; ComputeScroll then follows the scroller and steps the container and this view
 * toward the new grid's height, while the delegate hears of month and date selections.
 */
using System;
using NorleVel.Core.UIAdapter;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;

namespace NorleVel.Core.MDroid
{
	public abstract class CalendarMonthView: RelativeLayout
	{
		public abstract Drawable ImageTopBar { get; }
		public abstract Drawable ImageLeftButton { get; }
		public abstract Drawable ImageRightButton { get; }
		public abstract Drawable ImageShadow { get;	}
		public abstract Drawable ImageNormalCell { get; }
		public abstract Drawable ImageNormalSelectedCell { get; }
		public abstract Drawable ImageInactiveSelectedCell { get; }
		public abstract Android.Graphics.Drawables.Drawable ImageTodayCell { get; }
		public abstract Drawable ImageTodaySelectedCell { get; }
		public abstract Drawable ImageNormalMarker { get; }
		public abstract Drawable ImageNormalSelectedMarker { get; }
		public abstract Drawable ImageMarkerNone { get; }
		public abstract Drawable ImageInactiveMarker { get;	}
		public abstract Drawable ImageInactiveSelectedMarker { get;	}

		public abstract Color ColorForTextHeader { get; }

		/// <summary>
		/// Backing fields that subclasses can fill lazily through GetResource.
		/// </summary>
		protected Drawable imageTopBar;
		protected Drawable imageLeftButton;
		protected Drawable imageRightButton;
		protected Drawable imageShadow;
		protected Drawable imageNormalCell;
		protected Drawable imageNormalSelectedCell;
		protected Drawable imageInactiveSelectedCell;
		protected Drawable imageTodayCell;
		protected Drawable imageTodaySelectedCell;
		protected Drawable imageNormalMarker;
		protected Drawable imageNormalSelectedMarker;
		protected Drawable imageMarkerNone;
		protected Drawable imageInactiveMarker;
		protected Drawable imageInactiveSelectedMarker;

		public DateTime CurrentMonthYear;

		/// <summary>
		/// Loads the drawable on first use and stores it in the field passed by reference, so later
		/// calls return the cached instance.
		/// </summary>
		protected Drawable GetResource(ref Drawable variable, int id) {
			if(variable == null) {
				variable = Resources.GetDrawable(id);
			}
			return variable;
		}

		public ICalendarViewDelegate Delegate { get; private set; }
		protected DateTime Today { get; set; }
		protected DateTime SelectedDate { get; set; }

		private bool calendarIsLoaded = false;
		/// <summary>
		/// Scroll length in milliseconds. The per-call height step in ComputeScroll is the height
		/// difference divided by animationDuration / 100, which is 9 parts.
		/// </summary>
		private int animationDuration = 900;
		private int layoutStep = 0;
		private int headerHeight = 50.Dip();
		/// <summary>
		/// Container height during an animation. ComputeScroll keeps working until it equals the
		/// current grid's VisualHeight.
		/// </summary>
		private int newScrollHeight = 0;

		private TextView monthLabel;
		/// <summary>
		/// Pixel width of each weekday column, shared by the header labels and every grid cell.
		/// </summary>
		private int[] cellWidths = new int[7];
		private ImageButton _leftButton;
		private ImageButton _rightButton;
		/// <summary>
		/// Two grids alternate: currentView is shown while the other is reinitialized for the next
		/// move.
		/// </summary>
		private MonthGridView view1;
		private MonthGridView view2;
		private MonthGridView currentView;
		private Scroller calendarScroller;
		private int moveBy = 0;
		private AbsoluteLayout calendarScrollerContainer;

		private void ConsoleOut(string text) {
		}

		/// <summary>
		/// Initialize runs inside this base constructor, so the abstract drawable and color getters
		/// used by AddHeader are called before a subclass constructor body has run.
		/// </summary>
		public CalendarMonthView(ICalendarViewDelegate aDelegate, Context ctx) : base(ctx) {
			Delegate = aDelegate;
			Initialize ();
		}

		private void Initialize() {
			Today = DateTime.Now.Date;
			SelectedDate = Today;
			CurrentMonthYear = new DateTime(Today.Year, Today.Month, 1);

			// The flag stops a second build if Initialize runs again.
			if (!calendarIsLoaded) {
				CalculateCellWidths ();
				AddHeader ();

				SetBackgroundColor(Android.Graphics.Color.Yellow);
				calendarIsLoaded = true;

				view1 = new MonthGridView(this, CurrentMonthYear, SelectedDate, Today);
				view2 = new MonthGridView(this, CurrentMonthYear.AddMonths(1), SelectedDate, Today);

				calendarScrollerContainer = new AbsoluteLayout(Context);
				// The container sits below the first weekday label, whose id AddHeader sets to
				// 777000.
				var layoutParams = new LayoutParams(LayoutParams.MatchParent, Pixel.FromDp(Context, view1.VisualHeight));
				layoutParams.AddRule(LayoutRules.Below, 777000);
				calendarScrollerContainer.LayoutParameters = layoutParams;
				calendarScrollerContainer.SetBackgroundColor(Android.Graphics.Color.Black);
				AddView(calendarScrollerContainer);

				calendarScroller = new Scroller (calendarScrollerContainer.Context, new DecelerateInterpolator (1.5f));
				calendarScrollerContainer.AddView(view1);
				currentView = view1;

				// Sets this view's own height to the first grid plus the header.
				FitToContent(view1);
			}
		}

		/// <summary>
		/// Reports the current selection to the delegate as both month and date, then redraws.
		/// </summary>
		public void SelectDate() {
			Delegate.OnMonthSelected (SelectedDate);
			Delegate.OnDateSelected (SelectedDate);

			Invalidate ();
		}

		private void FitToContent(MonthGridView child) {
			ConsoleOut ("fitcontent " + child.VisualHeight + " " + headerHeight);
			var layoutParams = this.LayoutParameters;
			if (layoutParams == null)
				layoutParams = new Android.Widget.RelativeLayout.LayoutParams (RelativeLayout.LayoutParams.MatchParent, child.VisualHeight + headerHeight);
			else
				layoutParams.Height = child.VisualHeight + headerHeight;
			this.LayoutParameters = layoutParams;
		}

		/// <summary>
		/// Splits the parent width, or the screen width before the view is attached, into seven
		/// columns and spreads the leftover pixels. For 1000 px each column gets 142, leaving 6, so
		/// columns 0 to 5 become 143. A leftover of 5 widens columns 1 to 5, and a leftover of 2
		/// widens the two outer columns.
		/// </summary>
		private void CalculateCellWidths() {
			var parent = (ViewGroup) this.Parent;

			int outerBoundsWidth;
			if (parent != null)
				outerBoundsWidth = parent.Width;
			else
				outerBoundsWidth = Context.Resources.DisplayMetrics.WidthPixels;

			int defaultCellWidth = (outerBoundsWidth / 7);
			for (int i = 0; i < 7; i++) {
				//slightly adjust widths to fit outerbounds
				cellWidths [i] = defaultCellWidth;
			}
			int calculatedWidth = outerBoundsWidth - defaultCellWidth * 7;
			if (calculatedWidth == 5) {
				for (int i = 1; i < 6; i++) {
					cellWidths [i]++;
				}
			} else if (calculatedWidth == 2) {
				cellWidths[0]++;
				cellWidths[6]++;
			} else {
				for (int i = 0; i < calculatedWidth; i++) {
					cellWidths [i]++;
				}
			}
		}
		public int GetColumnWidth(int index) {
			return cellWidths [index];
		}

		/// <summary>
		/// Rows share two thirds of the parent or screen height minus the header, split over six
		/// rows. A 1200 px parent with a 50 px header gives (800 - 50) / 6 = 125 px.
		/// </summary>
		public int GetRowHeight() {
			var parent = (ViewGroup) this.Parent;
			if (parent != null)
				return ((parent.Height / 3) * 2 - headerHeight) / 6;
			return ((Context.Resources.DisplayMetrics.HeightPixels / 3) * 2 - headerHeight) / 6;
		}

		protected override void OnScrollChanged(int l, int t, int oldl, int oldt) {
			ConsoleOut ("on scrollchanged");
			base.OnScrollChanged (l, t, oldl, oldt);
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) {
			// Recomputes the widths only while the first one is still zero, for example when the
			// parent had no width when they were first computed.
			if (cellWidths [0] == 0) {
				CalculateCellWidths ();
			}
			ConsoleOut ("--------------------------------------------");
			ConsoleOut ("on measure");
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b) {
			ConsoleOut ("on layout " + l + " " + t + " " + r + " " + b);
			base.OnLayout (changed, l, t, r, b);
			// The label is refreshed on every layout pass. That is how it follows CurrentMonthYear
			// after a move, since ComputeScroll requests layout.
			monthLabel.Text = GetMonthLabel ();
		}

		string GetMonthLabel() {
			var label = CurrentMonthYear.ToString ("MMMM yyyy");
			return label;
		}

		/// <summary>
		/// Header views are placed by relative rules. The month label centres horizontally, the
		/// right button aligns to the parent's right edge, and the weekday labels sit below the
		/// left button, each to the right of the previous one.
		/// </summary>
		void AddHeader() {
			var buttonWidth = 40;
			var buttonHeight = 30;
			var labelHeight = 20;
			var fullWidth = Context.Resources.DisplayMetrics.WidthPixels;

			var topBar = new ImageView (Context);
			topBar.SetImageDrawable (ImageTopBar);
			topBar.SetScaleType (ImageView.ScaleType.FitXy);
			topBar.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, Pixel.FromDp(Context, buttonHeight + labelHeight));
			AddView (topBar);

			_leftButton = new	ImageButton (Context);
			_leftButton.LayoutParameters = new RelativeLayout.LayoutParams(Pixel.FromDp(Context, buttonWidth*2),Pixel.FromDp(Context, buttonHeight));
			_leftButton.Id = 111;
			_leftButton.Click += HandlePreviousMonthTouch;

			_leftButton.SetImageDrawable(ImageLeftButton);
			_leftButton.SetScaleType(ImageView.ScaleType.CenterInside);
			_leftButton.SetBackgroundColor(Color.Transparent);
			_leftButton.SetPadding(0, 0, 0,0);
			AddView (_leftButton);

			monthLabel = new TextView (Context);
			monthLabel.Text = GetMonthLabel ();
			monthLabel.Gravity = GravityFlags.Center;
			RelativeLayout.LayoutParams textParams = new RelativeLayout.LayoutParams(fullWidth - buttonWidth*2,Pixel.FromDp(Context, buttonHeight));
			textParams.AddRule (LayoutRules.CenterHorizontal);
			monthLabel.LayoutParameters = textParams;
			monthLabel.SetTextSize(ComplexUnitType.Sp,20);
			monthLabel.SetTextColor (ColorForTextHeader);
			AddView(monthLabel);

			_rightButton = new ImageButton (Context);
			_rightButton.Id = 333;
			_rightButton.Click += HandleNextMonthTouch;
			_rightButton.SetScaleType(ImageView.ScaleType.CenterInside);
			_rightButton.SetImageDrawable(ImageRightButton);
			_rightButton.SetBackgroundColor(Color.Transparent);
			_rightButton.SetPadding(0, 0, 0,0);
			AddView (_rightButton);

			RelativeLayout.LayoutParams rParams = new RelativeLayout.LayoutParams (buttonWidth*2, Pixel.FromDp (Context, buttonHeight));
			rParams.AddRule (LayoutRules.AlignParentRight);
			_rightButton.LayoutParameters = rParams;

			View lastChild = null;
			for(int i = 0; i < 7; i++) {
				TextView label = new TextView (Context);
				label.Id = 777000 + i;
				label.SetTextSize(ComplexUnitType.Sp,11);
				label.Gravity = GravityFlags.Center;
				label.SetTextColor(ColorForTextHeader);
				// Seven consecutive days give the weekday names, cut to three characters and
				// formatted in the current culture.
				var dateTime = new DateTime(2011, 5, i + 1);
				label.Text = dateTime.ToString("dddd").Substring(0,3);
				// Each label takes its column's width so the names line up with the grid cells
				// below.
				label.LayoutParameters = new LayoutParams(cellWidths[i], 20.Dip());
				var paramsText = (RelativeLayout.LayoutParams)label.LayoutParameters;
				paramsText.AddRule (LayoutRules.Below, _leftButton.Id);
				if (lastChild != null) {
					paramsText.AddRule (LayoutRules.RightOf, lastChild.Id);
				}
				AddView (label);
				lastChild = label;
			}

		}

		void HandlePreviousMonthTouch (object sender, EventArgs e)
		{
			MoveCalendarMonths (MovingDirectionEnum.GoingDown, true, 0);
		}

		void HandleNextMonthTouch (object sender, EventArgs e)
		{
			MoveCalendarMonths (MovingDirectionEnum.GoingUp, true, 0);
		}

		/// <summary>
		/// GoingUp means the next month and GoingDown the previous one, as the two header buttons
		/// show.
		/// </summary>
		public enum MovingDirectionEnum {
			GoingUp, GoingDown
		}

		/// <summary>
		/// Does nothing while a scroll is still running, so taps during the animation are dropped.
		/// The day argument picks the day in the new month; 0 means today if the new month is the
		/// current one, and the 1st otherwise.
		/// </summary>
		public void MoveCalendarMonths(MovingDirectionEnum direction, bool animated, int day) {
			if (calendarScroller.IsFinished) {
				MonthGridView newView;

				// The second grid is attached to the container on the first move only.
				if (view2.Parent == null) {
					calendarScrollerContainer.AddView (view2);
					((AbsoluteLayout.LayoutParams)view2.LayoutParameters).Y = view1.Bottom;
				}

				if (currentView == view1)
					newView = view2;
				else
					newView = view1;



				// The start height is the outgoing grid's height. Once currentView switches below,
				// the mismatch with the new grid keeps ComputeScroll resizing.
				newScrollHeight = currentView.VisualHeight;

				if (direction == MovingDirectionEnum.GoingUp)
					CurrentMonthYear = CurrentMonthYear.AddMonths (1);
				else
					CurrentMonthYear = CurrentMonthYear.AddMonths (-1);

				if (day == 0) {
					if (CurrentMonthYear.Year == Today.Year && CurrentMonthYear.Month == Today.Month) {
						day = Today.Day;
					} else {
						day = 1;
					}
				}
				SelectedDate = new DateTime (CurrentMonthYear.Year, CurrentMonthYear.Month, day);
				Delegate.OnMonthSelected (CurrentMonthYear);

				newView.Init (CurrentMonthYear, SelectedDate, Today);

				// The next month goes below the visible grid, and the content scrolls down by the
				// visible height. The previous month goes above it, and the content scrolls up by
				// the new grid's own height.
				if (direction == MovingDirectionEnum.GoingUp) {// next month
					((AbsoluteLayout.LayoutParams)newView.LayoutParameters).Y = (((View)currentView).Top + currentView.VisualHeight);
					moveBy = -currentView.VisualHeight;
				} else {
					// prev month
					((AbsoluteLayout.LayoutParams)newView.LayoutParameters).Y = (((View)currentView).Top - newView.VisualHeight);
					moveBy = newView.VisualHeight;
				}

				// The height step is truncated. Going from a 750 px grid to a 625 px one, (625 -
				// 750) / 9 gives -13.
				layoutStep = (newView.VisualHeight - currentView.VisualHeight) / (animationDuration / 100);

				// StartScroll takes a distance, not a target position, so dy is the negated
				// moveBy.
				calendarScroller.StartScroll (0, (int)calendarScrollerContainer.ScrollY, 0, moveBy * (-1), animationDuration);
				currentView = newView;

				Delegate.OnDateSelected (SelectedDate);
			}
		}

		/// <summary>
		/// Reapplies month, selection and today to the visible grid, which also asks the delegate
		/// again for markers.
		/// </summary>
		public void Refresh() {
			if (currentView != null) {
				currentView.Init(CurrentMonthYear, SelectedDate, Today);
			}
		}

		public override void ComputeScroll ()
		{
			ConsoleOut ("computescroll start");
			// Runs while the scroller is moving or while the container height still differs from
			// the current grid's height.
			if (calendarScroller.ComputeScrollOffset () || ((currentView != null) && (newScrollHeight != currentView.VisualHeight))) { 
				calendarScrollerContainer.ScrollTo (calendarScroller.CurrX, calendarScroller.CurrY);

				ConsoleOut ("step " + layoutStep + "  height   " + calendarScrollerContainer.MeasuredHeight + "  target " + currentView.VisualHeight);

				if (layoutStep != 0) {
					// If the next step would pass the target height, the height snaps to the
					// target and stepping stops; otherwise one step is added. With a step of -13,
					// a height of 750 shrinks by 13 until it reaches 633, where the next step
					// would go below 625, so it snaps to 625.
					if ((layoutStep < 0 && newScrollHeight + layoutStep < currentView.VisualHeight) || (layoutStep > 0 && newScrollHeight + layoutStep > currentView.VisualHeight)) {
						calendarScrollerContainer.LayoutParameters.Height = currentView.VisualHeight;
						layoutStep = 0;
						newScrollHeight = currentView.VisualHeight;
					} else {
						newScrollHeight += layoutStep;
						calendarScrollerContainer.LayoutParameters.Height = newScrollHeight;
					}

				} else {
					// With no step, because the heights were equal or a snap already happened, the
					// height jumps straight to the target.
					if (newScrollHeight != currentView.VisualHeight) {
						newScrollHeight = currentView.VisualHeight;
						calendarScrollerContainer.LayoutParameters.Height = newScrollHeight;
					}
					ConsoleOut ("layoutstep = 0");
				}
					
				//resizing the parent
				calendarScrollerContainer.LayoutParameters.Height = newScrollHeight;
				// This view's height follows the container plus the header, and RequestLayout
				// applies the new heights.
				this.LayoutParameters.Height = newScrollHeight + headerHeight;
				this.RequestLayout ();
			}
			ConsoleOut ("computescroll done");
		}
	}
}
