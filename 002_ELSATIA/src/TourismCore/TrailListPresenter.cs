/*
 * Lists trails. InitializeWithView sets a localized title, attaches the row handler and activity
 * view, calls the OnViewInitialized hook and then starts a load. Received data replaces the list,
 * is ordered by trail order and is reloaded into the view.
 */
using System;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;


namespace TourismCore
{
    public partial class TrailListPresenter : ListPresenterBase<TrailSummary>
    {
        protected IListView listView;
        UserNotification notification = new UserNotification();

        #region Data wrapper
        protected TrailSummaryList Trails
        {
            get { return ModelList as TrailSummaryList; }
            set { ModelList = value; }
        }
        #endregion

        public TrailListPresenter (string defaultThumbnailFile)
        {
        }

        protected virtual void OnViewInitialized()
        {
        }

        public virtual void InitializeWithView(IListView view, IActivityView activityView)
        {
            this.listView = view;
            this.listView.Title = Services.GetText("TabTrailStationsTitle");
            listView.RowSelected += OnRowSelected;
            notification.ActivityView = activityView;
            // The hook runs after the view is wired but before loading starts, so subclasses can
            // adjust the view first.
            OnViewInitialized();
            LoadData();
        }

        public virtual void UnloadView()
        {
            listView.RowSelected -= OnRowSelected;
        }

        protected virtual void OnRowSelected(int index, IListCell cell)
        {
            // By default a selected row only writes the presenter's type to the console;
            // subclasses override this to act on the selection.
            System.Console.WriteLine("{0} type should implement OnRowSelected", this.GetType());
        }

        void OnTrailsReceived(object trail)
        { 
            Trails = trail as TrailSummaryList;
            Trails.OrderByTrailOrder();
            listView.ReloadData();
            notification.StopLoading();
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            TrailSummary item = GetItemAt(index);
            cell.Title.Text = item.Title;
            cell.Subtitle1.Text = item.Summary;
        }
    }
}
