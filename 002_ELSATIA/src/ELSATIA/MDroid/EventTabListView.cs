/*
 * Shows events in one tab: a date picker header at the top, a segmented sort selector beneath it,
 * and the event list filling the rest, with a loading view for progress. Its List, ActivityView,
 * SortOptions and DatePicker properties hand these controls to the EventListPresenter, which is
 * initialized only after all of them exist. Choosing a date makes the presenter query that date.
 * The back key is handled by the date picker header alone.
 */
using System;
using Android.Content;
using Android.Views;
using NorleVel.Core.MDroid;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using Android.Content.Res;
using Android.Graphics;
using TourismCore;
using Android.Graphics.Drawables;

namespace ELSATIA.MDroid
{
    public class EventTabListView:TabBarChildViewBase, IPostListView, IDateListView
    {      
        EventListView listView;
        LoadingView loadingView;
        DatePickerHeader datePickerHeader;
        FilterSegmentedView m_sortView;
        EventListPresenter presenter;
        
        public EventTabListView(Context ctx, EventListPresenter presenter):base(ctx)
        {	
			this.presenter = presenter;
            CreateControls();
        }

		public bool HandleBackKey()
		{
			return datePickerHeader.HandleBackKey ();
		}

        void CreateControls()
        {
            ViewStyle.SetDefaultBackground (this);
            datePickerHeader = new DatePickerHeader (Context, this);
            datePickerHeader.LayoutParameters = (new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, 40.Dip()));
            datePickerHeader.ValueSelected += OnDateChanged;
            this.CenterOnTop (datePickerHeader);

            m_sortView = new FilterSegmentedView (Context);
            m_sortView.LayoutParameters = (new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, 40.Dip()));
			this.MoveUnder (m_sortView, datePickerHeader);

            loadingView = new LoadingView (Context, this);

            // The presenter is the list's data source; loadingView is passed in too, so it has to
            // be created first.
            listView = new EventListView (Context, presenter, loadingView);
            listView.LayoutParameters = (new RelativeLayout.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT));
            this.MoveUnder (listView, m_sortView);

            // Kept last so every property the presenter reads already returns a built control.
            presenter.InitializeWithView (this);
        }

        void OnDateChanged (IValuePicker arg1, ValuePickerItem arg2)
        {
            // The cast expects each picker item to hold a DateTime; any other value type throws
            // InvalidCastException.
            presenter.QueryByDate((DateTime)arg2.Value);
        }

		public override TabBarConfig GetTabConfig ()
		{
			var config = ViewStyle.NewTabBarConfig ();
			config.TabText = Services.GetText ("TabList");
			config.NormalImageId = Resource.Drawable.tabbar_list;
			config.SelectedImageId = Resource.Drawable.tabbar_list;
			return config;
		}

     
        public IListView List{ get { return listView; } }
        public IActivityView ActivityView{ get { return loadingView; } }
        public IOptionSelector SortOptions{ get { return m_sortView; } }
        public IValuePicker DatePicker{ get { return datePickerHeader; } }
    }
}
