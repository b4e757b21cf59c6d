/*
 * Builds the list tab: a 40 Dip sort selector sits on top and the place list fills the space
 * below. The list presenter is bound both to the tab itself, as its IPlaceListView, and to the
 * list. FilterSegmentedView is the sort selector, a horizontal row of weighted buttons built from
 * the options list with dividers between them. It keeps one selected index that points into both
 * the button list and the option list, and raises OptionSelected when a button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using NorleVel.Core.MDroid;
using Android.Widget;
using Android.OS;
using NorleVel.Core.UIAdapter;
using Android.Util;
using Android.Views;

using MediaManager;
using TourismCore;

namespace ELSATIA.MDroid
{
	public class PlaceTabListView : TabBarChildViewBase, IPlaceListView
	{
		PlaceListView listView;
		LoadingView loadingView;
		FilterSegmentedView m_sortView;
		ELSATIAPlaceListPresenter presenter;

		public PlaceTabListView( Context ctx, ELSATIAPlaceListPresenter presenter ) : base ( ctx ) {
			this.presenter = presenter;
			CreateControls ();
		}
		
		private void CreateControls() {
			ViewStyle.SetDefaultBackground (this);

			m_sortView = new FilterSegmentedView (this.Context);
			m_sortView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, 40.Dip ());
			this.CenterOnTop (m_sortView, 0);

			// The loading view and list are created before the presenter is bound, because the
			// tab's List and ActivityView properties return them.
			loadingView = new LoadingView (this.Context, this);
			listView = new PlaceListView (this.Context, presenter, loadingView);
			listView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			this.MoveUnder (listView, m_sortView,  0, 0);

			presenter.InitializeWithView (this);
			presenter.InitializeWithView (listView);
		}


		public override TabBarConfig GetTabConfig ()
		{
			TabBarConfig config = ViewStyle.NewTabBarConfig ();
			config.TabText = Services.GetText("TabList");
			config.NormalImageId = Resource.Drawable.tab_list_icon;
			// The same icon is used for both the normal and the selected state.
			config.SelectedImageId = Resource.Drawable.tab_list_icon;

			return config;
		}

		#region IPlaceListView implementation

        public IListView List
        {
			get { 
				return listView; 
			}
		}

		public IActivityView ActivityView {
			get { 
				return loadingView;
			}
		}

        public IOptionSelector SortOptions
        {
			get { 
				return m_sortView;
			}
		}
		#endregion
	}

	public class FilterSegmentedView : LinearLayout, IOptionSelector 
	{
	    List<UIOption> m_options;
	    List<Button> m_buttons;
	    /// <summary>
	    /// Index into both m_buttons and m_options, which are kept in the same order.
	    /// </summary>
	    int m_selectedButton = 0;

	    public FilterSegmentedView(Context ctx) : base(ctx)
	    {
	        Orientation = Android.Widget.Orientation.Horizontal;

	        m_buttons = new List<Button>();
	        m_options = new List<UIOption>();

	        this.SetBackgroundColor(ViewStyle.CustomColor.RedWine);
	    }

	    void CreateCustomSegmentedControl()
	    {
	        foreach (Button b in m_buttons)
	        {
	            RemoveView(b);
	        }

	        m_buttons.Clear();

	        // Each button gets weight 1/(2n-1) for n options; for example, 3 options give 0.2
	        // each. Dividers take wrap-content width with no weight. With no options the ratio is
	        // -1, but no button is created.
	        float buttonRatio = 1.0f / (System.Linq.Enumerable.Count(m_options) * 2 - 1);
	        int i = 1;

	        foreach (UIOption o in m_options)
	        {
	            var b = new Button(Context);
	            b.Click += HandleButtonClick;
	            b.Text = o.Text;
	            b = StyleButton(b, buttonRatio);
	            m_buttons.Add(b);
	            AddView(b);

	            // A divider follows each button except the last, so 3 options lay out as button,
	            // divider, button, divider, button.
	            if (i != m_options.Count)
	            {
	                AddDivider(buttonRatio);
	            }
	            i++;
	        }

	        SetAsActive();
	    }

	    void HandleButtonClick(object sender, EventArgs e)
	    {
	        Button b = sender as Button;
	        // The position of the clicked button selects the option at the same index, and that
	        // option is passed to OptionSelected listeners.
	        int i = m_buttons.IndexOf(b);
	        m_selectedButton = i;
	        SetAsActive();
	        OptionSelected(m_options[i]);
	    }

	    Button StyleButton(Button button, float buttonRatio)
	    {
	        // Selected text is white and unselected enabled text is light gray; SetAsActive
	        // toggles Selected to switch between the two.
	        StateResourceMap c = new StateResourceMap();
	        c.Enabled = (int)ViewStyle.CustomColor.LightGray;
	        c.Selected = (int)ViewStyle.CustomColor.White;
	        button.SetTextColor(c.ToColorStateList());
	        button.SetBackgroundColor(Android.Graphics.Color.Transparent);
	        button.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent, buttonRatio);
	        button.SetTextSize(ComplexUnitType.Dip, 11.5f);
	        button.SetTypeface(ViewStyle.GetCustomTypeface("fonts/ProximaNova-Bold.otf"), Android.Graphics.TypefaceStyle.Normal);

	        return button;
	    }

	    void AddDivider(float buttonRatio)
	    {
	        ImageView imgDivider = new ImageView(Context);
	        imgDivider.SetImageResource(Resource.Drawable.filter_sum_divider);
	        imgDivider.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
	        AddView(imgDivider);
	    }

	    void SetAsActive()
	    {
	        foreach (Button b in m_buttons)
	        {
	            // Only the button at m_selectedButton is marked selected; an empty button list
	            // ends the loop without indexing.
	            if (b == m_buttons[m_selectedButton])
	            {
	                b.Selected = true;
	            }
	            else
	            {
	                b.Selected = false;
	            }
	        }
	    }

	    void UpdateLayout() { }

	    #region IOptionSelector Interface

	    public List<UIOption> Options
	    {
	        get
	        {
	            return m_options;
	        }
	        set
	        {
	            // Setting Options rebuilds every button; the selected index is kept unless a shorter
	            // list leaves it out of range, in which case the first button is selected.
	            m_options = value;
	            if (m_selectedButton >= m_options.Count)
	            {
	                m_selectedButton = 0;
	            }
	            CreateCustomSegmentedControl();
	            UpdateLayout();
	        }
	    }

	    public UIOption SelectedOption
	    {
	        get
	        {
	            // Requires at least one option, since an empty list makes this index out of range.
	            return m_options[m_selectedButton];
	        }
	        set
	        {
	            // A value not in the list is ignored and the current selection is kept.
	            int index = m_options.IndexOf(value);
	            if (index < 0)
	            {
	                return;
	            }
	            m_selectedButton = index;
	            SetAsActive();
	        }
	    }

	    public UIOption DefaultOption
	    {
	        get
	        {
	            // Returns the first option flagged IsDefault, or null when there is none or the
	            // list is null; the setter stores nothing.
	            return (m_options != null) ? (from x in m_options where x.IsDefault == true select x).FirstOrDefault() : null;
	        }
	        set
	        {
	        }
	    }

	    public event Action<UIOption> OptionSelected;

	    #endregion
	}
}
