/*
 * A list view bound to an IListDataSource that creates a UsefullInfoCell for every row and a
 * GroupHeaderView for every group, with one StandardTableHeader above the list. GetListHeaderView
 * creates the header on its first call and reuses it afterwards. TitleLabel, SubTitleLabel, Icon,
 * SetIcon and AdjustLayout all read mv_header, so they need GetListHeaderView to have run first.
 * ActivityView exposes the loading view passed in by the activity.
 */
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using NorleVel.Core.Mobile;

namespace ELSATIA.MDroid
{
	public class UsefullInfoListView : ListViewBase, IOTQListViewWithHeader
	{
		StandardTableHeader mv_header;

		/// <summary>
		/// Wraps the header's native label and image views as ILabel and IImage for the interface
		/// properties below.
		/// </summary>
		DroidAdapterCollection Adapters;

		LoadingView loadingView;

		public UsefullInfoListView(Context context, IListDataSource dataSource, LoadingView activityLoadingView) : base(context, dataSource)
		{
			Adapters = new DroidAdapterCollection ();
			HideDefaultCellSeparator ();

			loadingView = activityLoadingView;
		}

		public override ListCellBase CreateCellView(int position)
		{
			return new UsefullInfoCell ( Context );
		}

		public override View GetListHeaderView ()
		{
			// Created only on the first call; every later call returns this same header instance
			// with its fixed-height layout parameters.
			if (mv_header == null) {
				mv_header = new StandardTableHeader ( Context );

				mv_header.LayoutParameters = new AbsListView.LayoutParams(ScreenLayout.MATCH_PARENT, StandardTableHeader.DefaultHeight.Dip());
			}

			return mv_header;

		}

		public override ListGroupHeaderBase CreateGroupView (int groupPosition, string groupName)
		{
			return new GroupHeaderView ( Context );
		}

		/// <summary>
		/// Both SetIcon overloads go through the Icon adapter, so they act on the header's image
		/// view.
		/// </summary>
		public void SetIcon(byte[] iconData)
		{
			Icon.SetDataImage (iconData);
		}

		public void SetIcon(string imageName)
		{
			Icon.SetFileImage(imageName);
		}

		public ILabel TitleLabel
		{
			get { return Adapters.GetLabel ( mv_header.TitleLabel ); }
		}

		public ILabel SubTitleLabel
		{
			get { return Adapters.GetLabel ( mv_header.SubTitleLabel ); }
		}

		public IImage Icon
		{
			get { return Adapters.GetImage ( mv_header.Icon ); }
		}
			

		public IActivityView ActivityView
		{
			get { return loadingView; }
		}

		public void AdjustLayout()
		{
			mv_header.UpdateLayout();
		}

		public void ChangeTableViewRowHeightFactor(int factor)
		{
			//Do nothing
		}	
	}
}
