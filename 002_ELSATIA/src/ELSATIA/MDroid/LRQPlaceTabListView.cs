/*
 * Shows LRQ places in one tab: a sort selector 40 high at the top, the place list under it, and a
 * loading view for progress. CreateControls builds these and then gives the tab to the
 * LRQShowcaseListPresenter, which reads List, ActivityView and SortOptions. The nested
 * LRQPlaceListView uses the presenter as its data source and builds an image as the list header.
 * It makes an LRQPlaceCell for each row and a GroupHeaderView for each group.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Widget;
using Android.Content.Res;
using Android.Graphics;
using TourismCore;
using Android.Graphics.Drawables;

namespace ELSATIA.MDroid
{
    public class LRQPlaceTabListView:TabBarChildViewBase, IGenericListView
    {      
        LRQPlaceListView listView;
        LoadingView loadingView;
        FilterSegmentedView m_sortView;
        LRQShowcaseListPresenter presenter;
        
        public LRQPlaceTabListView(Context ctx, LRQShowcaseListPresenter presenter): base(ctx)
        {
            this.presenter = presenter;
            CreateControls();
        }

        void CreateControls()
        {
            ViewStyle.SetDefaultBackground (this);

            m_sortView = new FilterSegmentedView (Context);
            m_sortView.LayoutParameters = (new RelativeLayout.LayoutParams( RelativeLayout.LayoutParams.MatchParent, 40.Dip ()));
            // The sort selector is the top anchor; the list is placed under it.
            this.CenterOnTop (m_sortView);

            listView = new LRQPlaceListView (Context, presenter);
            listView.LayoutParameters = (new RelativeLayout.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT));
            //the list view is the same as top
            this.MoveToTopLeft (listView, 0, 0);
            this.MoveUnder (listView, m_sortView);

            // Created after the list; unlike the event tab, the list here is not given the loading
            // view.
            loadingView = new LoadingView (Context, this);

            // Called last so that every property returns a built control when the presenter reads
            // it.
            presenter.InitializeWithView (this);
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



        public class LRQPlaceListView: ListViewBase, IListView{
            /// <summary>
            /// The presenter is passed as the IListDataSource, and the default separators are
            /// hidden, so rows are drawn without them.
            /// </summary>
            public LRQPlaceListView(Context context, IListDataSource dataSource): base (context, dataSource){
				this.HideDefaultCellSeparator ();
			}

			public override View GetListHeaderView ()
			{
				// The list header is one image padded by 20 on every side.
				var iv = new ImageView (Context);
				iv.SetImageResource (Resource.Drawable.img_lgpbitacora);
				iv.SetPadding (20.Dip (), 20.Dip (), 20.Dip (), 20.Dip ());
				return iv;
			}
			/// <summary>
			/// The position is not used: every row gets the same cell type.
			/// </summary>
			public override ListCellBase CreateCellView (int position)
			{	

				return new LRQPlaceCell (Context);
			}
			
			public override ListGroupHeaderBase CreateGroupView (int groupPosition, String groupName)
			{
				// Each group gets a plain GroupHeaderView; groupName is not applied here.
				return new GroupHeaderView (Context);
			}
        }
    }
}
