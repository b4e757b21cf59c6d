/*
 * Builds the filter screen: a button that shows a pending filter count, and a popup panel that
 * stacks filter sections on request. FilterView creates its layout first and then hands itself to
 * the FilterPresenter, which asks for sections through CreateSubview. Each section after the first
 * is preceded by a separator. The category section lists the root presenter's "cellsContent" keys.
 * Tapping a category opens a FilterListPicker, and closing that picker refreshes every category's
 * selection count. Close dismisses the picker first; only a second Close fires the emulated apply
 * button and shuts the panel.
 */
using System;
using Android.Content;
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Android.Graphics;
using Android.Views;
using System.Collections.Generic;
using System.Linq;

namespace ELSATIA.MDroid
{
	public class FilterButton : RelativeLayout
	{
		RelativeLayout content;
		TextView text;
		TextView filterCount;

		public FilterButton (Context context) : base (context)
		{
			content = new RelativeLayout (Context);
			content.LayoutParameters = new ViewGroup.LayoutParams (80.Dip (), ViewGroup.LayoutParams.MatchParent);

			text = new TextView(Context);
			text.Text = Services.GetText("ButtonFilters");
			text.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			text.Gravity = GravityFlags.Center;
			text.SetTextColor (Color.White);
			text.SetTextSize (Android.Util.ComplexUnitType.Dip, 18f);
			
			filterCount = new TextView (Context);
			filterCount.SetMinWidth (25.Dip ());
			filterCount.SetBackgroundResource (Resource.Drawable.filter_count_rounded_corners);
			filterCount.Gravity = GravityFlags.Center;
			ViewStyle.NewTextStyle (14f, Color.Orange, "fonts/ProximaNova-Bold.otf").ApplyTo (filterCount);

			content.CenterOnLeft (text);
			content.CenterRightOf (filterCount,text, 5);
			// A zero count hides the badge and centres the label, so a new button starts in the
			// plain state.
			SetFilterCount (0);

			this.CenterOnLeft (content);
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			// Down must return true, or the view would not receive the matching Up.
			if (e.Action == MotionEventActions.Down) {
				ApplyAnimation (Resource.Animation.filter_button_animdown);
				return true;
			} else if (e.Action == MotionEventActions.Up) {
				ApplyAnimation (Resource.Animation.filter_button_animup);
				// The click is raised on release, after the release animation starts.
				this.PerformClick ();
				return true;
			} else {
				return base.OnTouchEvent (e);
			}
		}

		/// <summary>
		/// With 0 the badge is removed from layout and the label is centred. With 3 the label moves
		/// left and the badge, placed right of it in the constructor, shows "3".
		/// </summary>
		public void SetFilterCount(int count)
		{
			if (count == 0) {
				filterCount.Visibility = ViewStates.Gone;
				text.Gravity = GravityFlags.Center;
				content.Center (text);

			} else {
				text.Gravity = GravityFlags.Left;

				content.CenterOnLeft (text);
				filterCount.Visibility = ViewStates.Visible;
				filterCount.Text = count.ToString ();
			}

		}

		void ApplyAnimation(int resourceId)
		{
			var animation = Android.Views.Animations.AnimationUtils.LoadAnimation (Context, resourceId);
			// FillAfter keeps the animation's end state, so the pressed look stays until the
			// release animation replaces it.
			animation.FillAfter = true;

			content.StartAnimation (animation);
		}
	}

	public class FilterView : PopupView, IFilterView
	{
		private ActivityBar topBar;
		private TextView titleView;
		private FilterListPicker filterPopup;
		private FilterPresenter filterPresenter;
		private IFiltrablePresenter rootPresenter;
		private CustomRoundedList categoryList;
		private RelativeLayout categoryContainer;
		private DroidButtonEmulator applyButtonEmulator;
		private LinearLayout filterLayout;
		private ScrollView scrollView;

		public FilterView (Context ctx, FilterPresenter presenter, IFiltrablePresenter rootPresenter) : base (ctx)
		{
			AnimationResource = Resource.Style.FilterViewAnimation;
			filterPopup = new FilterListPicker (Context,presenter.ListPresenter);
			filterPopup.Closed += OnFilterPopupClosed;
			// The layout must exist before the presenter gets the view, because CreateSubview
			// appends to filterLayout.
			Initialize ();

			// Both presenters are stored before InitializeWithView, because the category section
			// that CreateSubview builds reads them.
			filterPresenter = presenter;
			this.rootPresenter = rootPresenter;
			presenter.InitializeWithView (this);
		}

		private void OnFilterPopupClosed (PopupView obj)
		{
			UpdateCategoryValues ();
		}

		public override bool IsShowing
		{
			get
			{
				// Counts as showing while only the picker is open, so a Close still reaches this
				// view and can shut the picker.
				return base.IsShowing || filterPopup.IsShowing;
			}
		}

		public override void Close()
		{
			if(filterPopup.IsShowing)
			{
				filterPopup.Close ();
			}
			else
			{
				// The apply button is triggered before the panel closes, so closing the panel
				// applies the current choices.
				applyButtonEmulator.TriggerPressed ();
				base.Close ();
			}
		}

		private void Initialize()
		{
			SetBackgroundColor (ViewStyle.CustomColor.MainBackgroundColor);

			topBar = new ActivityBar (Context);
			topBar.SetBackgroundColor (ViewStyle.CustomColor.Orange);
			topBar.SetPadding (10.Dip (), 0, 0, 0);

			titleView = new TextView (Context);
			titleView.Text = Services.GetText ("FilterTitle");
			ViewStyle.NewTextStyle (18f, Color.White, "fonts/ProximaNova-Regular.otf").ApplyTo (titleView);
			titleView.Gravity = GravityFlags.CenterVertical;
			topBar.AddLeftButton (titleView);

			applyButtonEmulator = new DroidButtonEmulator ();

			filterLayout = new LinearLayout (Context);
			filterLayout.Orientation = Orientation.Vertical;
			filterLayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			scrollView = new ScrollView (Context);
			scrollView.AddView (filterLayout);
			scrollView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			this.CenterOnTop (topBar);
			this.CenterUnder (scrollView,topBar);
		}

		public void UpdateSubview (string subviewIdentifier)
		{
		}

		public object CreateSubview (string subviewIdentifier)
		{
			View v=null;
			switch (subviewIdentifier) {
			case "cellsContent":
				categoryList = CreateFilterCategoryList ();
				categoryContainer = new RelativeLayout (Context);
				categoryContainer.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
				categoryContainer.Center (categoryList);
				v = categoryContainer;
				break;
			case "rating":
				v = new RatingFilterView (Context);
				break;
			case "price":
				v = new PriceFilterView (Context);
				break;
			case "distance":
				v = new DistanceFilterView (Context);
				break;
			case "free":
				v = new FreeFilterView (Context);
				break;
			default:
				// An unknown identifier throws instead of returning null.
				throw new ArgumentException ("Invalid subviewIdentifier");
			}

			if (v != null) {
				// A 2dip separator goes only between sections. Adding rating and then price yields
				// rating, separator, price.
				if (filterLayout.ChildCount > 0) {
					FilterSeparator separator = new FilterSeparator (Context);
					separator.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 2.Dip ());
					filterLayout.AddView (separator);
				}

				filterLayout.AddView (v);
			}

			return v;
		}

		public void UpdateStaticTableView ()
		{
		}

		public void Dismiss ()
		{
		}

		public IButton ApplyFilterButton
		{
			get
			{
				return applyButtonEmulator;
			}
		}

		public void UpdateLayout ()
		{
		}

		// Category List
		private CustomRoundedList CreateFilterCategoryList ()
		{
			// Titles are the keys of the "cellsContent" dictionary, and cell i receives the
			// presenter's count for index i.
			var categories = (rootPresenter.PossibleFilters["cellsContent"] as Dictionary<string,AttributeRootEnum>).Keys.ToList();

			var list = new CustomRoundedList (Context);
			list.CellSelected += HandleCellSelected;
			list.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent);
			list.CreateCells (categories.Count);

			for (int i = 0; i < categories.Count; i++) {
				list.GetCellAt (i).TextTitle.Text = categories [i];
				list.GetCellAt (i).TextSubTitle1.Text = filterPresenter.countSelectedIndexInComplexFilter (i);
			}

			return list;
		}
		
		/// <summary>
		/// Reads categoryList, so it works only after the "cellsContent" section has been created.
		/// </summary>
		private void UpdateCategoryValues()
		{
			for (int i = 0; i < categoryList.CellCount; i++) {
				categoryList.GetCellAt (i).TextSubTitle1.Text = filterPresenter.countSelectedIndexInComplexFilter (i);
			}
		}

		private void HandleCellSelected (int index, IListCell cell)
		{
			// The presenter is told the index before the picker opens, and the picker's title is
			// taken from the tapped cell.
			filterPresenter.OnFilterCategorySelected (index);
			filterPopup.SetTitle (cell.Title.Text);
			filterPopup.Show (ParentView);
		}
	}

	public class CustomRoundedList : RoundedList
	{
		public CustomRoundedList(Context ctx) : base(ctx)
		{
			SeparatorColor = ViewStyle.CustomColor.LightGray;
		}

		protected override RoundedListCell CreateCellAt (int index)
		{
			RoundedListCell cell = new CustomRoundedListCell (Context);
			return cell;
		}
	}

	public class CustomRoundedListCell : RoundedListCell
	{
		public CustomRoundedListCell(Context ctx) : base(ctx)
		{
			TopBackgroundId = Resource.Drawable.rounded_list_top;
			TopSelectedBackgroundId = Resource.Drawable.rounded_list_top_pressed;

			// Middle and bottom cells reuse the top drawables, and only a single cell gets the
			// separate alone drawables.
			MiddleBackgroundId = Resource.Drawable.rounded_list_top;
			MiddleSelectedBackgroundId = Resource.Drawable.rounded_list_top_pressed;

			BottomBackgroundId = Resource.Drawable.rounded_list_top;
			BottomSelectedBackgroundId = Resource.Drawable.rounded_list_top_pressed;								

			AloneBackgroundId = Resource.Drawable.rounded_list_alone;
			AloneSelectedBackgroundId = Resource.Drawable.rounded_list_alone_pressed;
		}

		protected override void InitializeLayout ()
		{
			DisclosureImage.SetImageResource (Resource.Drawable.icon_disclosure);

			// The title sits at the left, the disclosure icon at the right, and the subtitle 10
			// left of the icon.
			this.CenterOnLeft (TextTitle, 5);
			this.CenterOnRight (DisclosureImage, 5);
			this.CenterLeftOf (TextSubTitle1, DisclosureImage, 10);

			ViewStyle.SetFilterCategoryCell (this);
		}
	}
}
