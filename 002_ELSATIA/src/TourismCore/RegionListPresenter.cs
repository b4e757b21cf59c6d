/*
 * Lists regions in their region order and hands each tapped row to an IRegionListBehavior supplied
 * at construction. InitializeWithView attaches the row handler and starts a load.
 * OnRegionsReceived replaces the list, sorts it and reloads the view.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;

namespace TourismCore
{
    public partial class RegionListPresenter : ListPresenterBase<RegionSummary>
    {
        public const string ListView = "ListView";
        IListView listView;
        UserNotification notification = new UserNotification();

        public IRegionListBehavior Behavior { get; private set; }

        #region Data wrapper
        RegionSummaryList Regions { 
            get { return ModelList as RegionSummaryList; }
            set { ModelList = value; }
        }
        #endregion

        public RegionListPresenter(IRegionListBehavior behavior)
        {
            Behavior = behavior;
        }

        public void InitializeWithView(IListView listView, IActivityView activityView)
        {
            this.listView = listView;
            listView.RowSelected += OnRowSelected;
            LoadData();
        }

        public void UnloadView()
        {
            // Must follow InitializeWithView, because listView is null until then.
            listView.RowSelected -= OnRowSelected;
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            RegionSummary item = GetItemAt(index);
            cell.Title.Text = item.Title;
            cell.Subtitle1.Text = item.Summary;
        }

        void OnRowSelected(int index, IListCell cell )
        {
            Behavior.OnRegionSelected(Regions.GetItemAt(index));
        }

        void OnRegionsReceived(object data)
        {
            // The data must be a RegionSummaryList; any other type makes this cast throw
            // InvalidCastException.
            Regions = (RegionSummaryList)data;
            Regions.OrderByRegionOrder();
            listView.ReloadData();
            notification.StopLoading();
        }
    }
}
