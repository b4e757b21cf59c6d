/*
 * Event list built on ListViewBase, whose data source must be an EventListPresenter (it is cast to
 * that type). Rows are fixed-height EventCells. The header is a StandardTableHeader created lazily
 * on the first GetListHeaderView. The footer is one lazily built MessageCell that shows only when
 * the presenter has zero items. ReloadData refreshes the footer before the base reload. The
 * IListView members reach into the header, so they need GetListHeaderView to have run first.
 */
using NorleVel.Core;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Text;
using Java.Util;
using Android.Text.Method;
using Android.Util;
using Android.Views.Animations;
using Android.Provider;
using Android.Database;
using Java.Net;
using Android.Database.Sqlite;
using Android.App;
using Android.Telephony;
using Android.Locations;
using Java.Lang;
using Java.IO;

namespace ELSATIA.MDroid
{
    public class EventListView : ListViewBase, IListView, IOTQListViewWithHeader
    {
        EventListPresenter presenter;
        DroidAdapterCollection Adapters;
        StandardTableHeader mv_header;
        LoadingView loadingView;
        MessageCell noMoreCell;

        public EventListView(Context context, IListDataSource dataSource, LoadingView activityLoadingView)
            : base(context, dataSource)
        {
            Adapters = new DroidAdapterCollection();
            loadingView = activityLoadingView;
            HideDefaultCellSeparator();

            // The cast throws if the data source is not an EventListPresenter.
            presenter = (EventListPresenter)dataSource;
        }

        /// <summary>
        /// Built once on first access and reused, so GetListFooterView and UpdateFooterView act on
        /// the same cell.
        /// </summary>
        MessageCell NoMoreCell
        {
            get {
                if (noMoreCell == null)
                {
                    noMoreCell = new MessageCell(Context);
                    noMoreCell.LayoutParameters = new AbsListView.LayoutParams(
                        ScreenLayout.MATCH_PARENT, MessageCell.DefaultHeight.Dip());

                    // Default text is the localized "NoEvent" string; UpdateFooterView lets the
                    // presenter change it.
                    noMoreCell.Title.Text = TourismCore.Services.GetText("NoEvent");
                }
                return noMoreCell;
            }
        }

        /// <summary>
        /// The identifier is not used; each call returns a new EventCell.
        /// </summary>
        public static EventCell GetNewCell(Context context, string cellIdentifier)
        {
            return new EventCell(context);
        }

        /// <summary>
        /// Each row gets full width and EventCell.DefaultHeight in dip (72).
        /// </summary>
        public override ListCellBase CreateCellView(int rowIndex)
        {
            return new EventCell(Context) 
            { 
                LayoutParameters = new AbsListView.LayoutParams(
                     ScreenLayout.MATCH_PARENT,
                     EventCell.DefaultHeight.Dip()) 
            };
        }

        public override View GetListHeaderView()
        {
            if (mv_header == null)
            {
                mv_header = new StandardTableHeader(Context);
                mv_header.LayoutParameters = new AbsListView.LayoutParams(
                    ScreenLayout.MATCH_PARENT, StandardTableHeader.DefaultHeight.Dip());
            }
            
            return mv_header;
        }

        public override ListGroupHeaderBase CreateGroupView(int groupPosition, string groupName)
        {
            return new GroupHeaderView (Context);
        }

        /// <summary>
        /// Only EventCells are accepted for reuse as rows.
        /// </summary>
        protected override bool IsReusableCellValid(int position, ListCellBase cell)
        {
            return cell is EventCell;
        }

        public override void ReloadData()
        {
            // The footer is updated before the base reload so its visibility matches the new item
            // count.
            UpdateFooterView();

            base.ReloadData();
        }

        public void UpdateFooterView()
        {
            // With zero items the presenter, as an IMessageListDataSource, fills the footer before
            // it is shown.
            if (presenter.GetTotalItemCount() == 0)
            {
                ((IMessageListDataSource)presenter).UpdateMessageFooterCell(NoMoreCell);

                // Layout params are reapplied after the presenter update so the footer keeps full
                // width and its default height.
                NoMoreCell.LayoutParameters = new AbsListView.LayoutParams(
                        ScreenLayout.MATCH_PARENT, MessageCell.DefaultHeight.Dip());

                NoMoreCell.Visibility = ViewStates.Visible;
            }
            else
            {
                // Hidden whenever at least one item exists.
                NoMoreCell.Visibility = ViewStates.Gone;
            }
        }

        public override View GetListFooterView()
        {
            return NoMoreCell;
        }

        #region IListViews impl
        #pragma warning disable 1591
        public void SetIcon(byte[] iconData)
        {
            // Goes through the Icon adapter, so mv_header must exist.
            Icon.SetDataImage(iconData);
        }

        public void SetIcon(string imageName)
        {
            Icon.SetFileImage(imageName);
        }

        public ILabel TitleLabel
        {
            get { return Adapters.GetLabel(mv_header.TitleLabel); }
        }

        public ILabel SubTitleLabel
        {
            get { return Adapters.GetLabel(mv_header.SubTitleLabel); }
        }

        public IImage Icon
        {
            get { return Adapters.GetImage(mv_header.Icon); }
        }

        /// <summary>
        /// The loading view is the one the owning activity passed in.
        /// </summary>
        public IActivityView ActivityView
        {
            get { return loadingView; }
        }
        #pragma warning restore 1591
        #endregion

        public void AdjustLayout()
        {
            // Relays layout to the header, which must already have been created.
            mv_header.UpdateLayout();
        }

        public void ChangeTableViewRowHeightFactor(int factor)
        {
        }
    }
}
