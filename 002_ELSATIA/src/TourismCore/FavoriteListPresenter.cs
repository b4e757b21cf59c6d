/*
 * Loads the user's favorites asynchronously, computes each one's distance from the user, filters
 * and sorts them, and then shows them in a list view. FavoriteSummaryList wraps the loaded items
 * and provides the ordering, grouping and distance updates. FavoriteListPresenter runs the
 * pipeline and leaves the data source, sort options, filtering and row handling to subclasses.
 * InitializeWithView must be called first because it wires up the view, the sort selector and the
 * location handler before it starts the first load. Each load or sort change goes through
 * OnDataReceived, which ends by reloading the view.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TourismCore
{
    public class FavoriteSummaryList : ModelList<FavoriteSummary>
    {
        public FavoriteSummaryList(IEnumerable<FavoriteSummary> items)
            : base(items.ToList())
        {
        }

        /// <summary>
        /// An unknown distance of -1 is mapped to double.MaxValue so that unlocated items sort
        /// last. For example, distances 2.5, -1 and 0.8 sort as 0.8, 2.5 and then the unknown one.
        /// </summary>
        private double DistanceFromUserForSort(double distanceFromUser)
        {
            return distanceFromUser == -1 ? double.MaxValue : distanceFromUser;
        }

        public void OrderByDistance()
        {
            // When two items have the same distance, such as two unknown ones, ThenBy puts them in
            // ListTitle order.
            var grouped = models.OrderBy(x => DistanceFromUserForSort(x.DistanceFromUser))
                .ThenBy(x => x.ListTitle);
            UpdateSingleGroup(grouped);
        }

        public void OrderByName()
        {
            OrderBy(x => x.ListTitle);
        }

        public void GroupByType()
        {
            // Each item's ListGroupName becomes its category, so items with the same ListGroupName
            // end up together.
            var items = models.Select(m => WrapInListItem(m));
            UpdateItems(items);
        }

        ListItem<FavoriteSummary> WrapInListItem(FavoriteSummary favorite)
        {
            var category = favorite.ListGroupName;
            return new ListItem<FavoriteSummary>(favorite, category);
        }

        public void UpdateDistanceFromUser()
        {
            MapableMath.UpdateDistanceFromUser(ToMapable(), Services.UserLocator.UserLocation);
        }

        public IEnumerable<IMapable> ToMapable()
        {
            // Items whose content is not IMapable are skipped, so their DistanceFromUser stays
            // double.MaxValue.
            return models.Where(x => x.content is IMapable).Select(x => (IMapable)x.content);
        }
    }

    public abstract class FavoriteListPresenter : ListPresenterBase<FavoriteSummary>
    {
        /// <summary>
        /// Stays null when no sort options are set up, and ProcessSorting then leaves the order
        /// unchanged.
        /// </summary>
        protected UIOption currentSortOption;

        private IListView listView;

        /// <summary>
        /// The item count captured before filtering. It is copied into UnfilteredCount only when
        /// the list reloads.
        /// </summary>
        private int unfilteredWorkingCount = 0;

        protected int UnfilteredCount { get; set; }

        public Action OnListReloaded { get; set; }

        protected FavoriteSummaryList Favorites
        {
            get { return ModelList as FavoriteSummaryList; }
            set { ModelList = value; }
        }

        protected FavoriteSummaryList WorkingSet
        {
            get { return WorkingModelList as FavoriteSummaryList; }
            set { WorkingModelList = value; }
        }

        public FavoriteListPresenter() 
        {
            Notification = new UserNotification();
            UnfilteredCount = 0;
        }

        /// <summary>
        /// The order matters: the sort option must be set before LoadData, because OnDataReceived
        /// applies the current sort as soon as the data arrives. The location handler registered
        /// here must be removed in OnListDisappears.
        /// </summary>
        public virtual void InitializeWithView(IGenericListView view)
        {
            listView = view.List;
            listView.RowSelected += OnRowSelected;
            Notification.ActivityView = view.ActivityView;
            InitializeSortOption(view.SortOptions);
            Services.UserLocator.RegisterHandler(UpdateDistance);
            Services.UserLocator.UpdateLocationOnce();
            LoadData();
        }

        private void InitializeSortOption(IOptionSelector selector)
        {
            List<UIOption> options = GetSortOptions();
            // Sorting is enabled only when the subclass supplies options and the view supplies a
            // selector; otherwise no sort is applied.
            if (options != null && selector != null)
            {
                selector.Options = options;
                currentSortOption = selector.DefaultOption;
                selector.OptionSelected += OnSortOptionSelected; ;
            }
        }

        private void OnSortOptionSelected(UIOption selected)
        {
            currentSortOption = selected;
            // Sends the current ModelList back through the full receive pipeline, so filtering,
            // distances and the reload are redone along with the sort.
            OnDataReceived(ModelList);
        }

        private void ProcessSorting(UIOption selected)
        {
            currentSortOption = selected;
            if (selected == null)
                return;
            // The ByName and ByDistance ids are handled here; any other id goes to
            // ProcessCustomSorting in the subclass.
            if (selected.Id == (int)SortOptionEnum.ByName)
                WorkingSet.OrderByName();
            else if (selected.Id == (int)SortOptionEnum.ByDistance)
                WorkingSet.OrderByDistance();
            else
                ProcessCustomSorting(selected);
        }

        protected virtual void ApplyFilterToGroup()
        {
        }

        protected virtual void ApplyCurrentFilter()
        {
        }

        protected void ApplyCurrentSort()
        {
            ProcessSorting(currentSortOption);
        }

        protected void LoadData()
        {
            Notification.StartLoading(Services.GetText("Loading"));
            // The FavoritesGetMethod property is read and its function invoked inside the async
            // call, so each load uses whatever function the subclass returns at that moment.
            Func<object> getMethod = () => FavoritesGetMethod();

            // Exactly one of OnDataReceived or OnDataLoadingError receives the outcome.
            Services.CallDbAsync(getMethod, OnDataReceived, OnDataLoadingError);
        }

        protected override void ReloadListView()
        {
            base.ReloadListView();
            // Publishes the pre-filter count: for example, if 12 favorites load and the filter
            // keeps 5, UnfilteredCount is 12.
            UnfilteredCount = unfilteredWorkingCount;
            listView.ReloadData();
            if (OnListReloaded != null)
            {
                OnListReloaded();
            }
        }

        protected abstract Func<FavoriteSummaryList> FavoritesGetMethod { get; }

        public UserNotification Notification { get; private set; }

        private void OnRowSelected(int index, IListCell cell)
        {
            FavoriteSummary favorite = Favorites.GetItemAt(index);
            // If a selected place no longer exists in the database, the list is reloaded instead
            // of raising the selection.
            if (favorite.content is PlaceSummary)
            {
                if (!Services.ModelQuery.Place.DoesPlaceExists(((PlaceSummary)favorite.content).Id))
                {
                    LoadData();
                    return;
                }
            }

            OnFavoriteSelected(favorite);
        }

        public override void OnListDisappears()
        {
            Services.UserLocator.UnRegisterHandler(UpdateDistance);
        }

        /// <summary>
        /// Only recomputes the distances; the list is neither re-sorted nor reloaded here.
        /// </summary>
        private void UpdateDistance(Coordinate userCoordinate)
        {
            if (Favorites != null)
                Favorites.UpdateDistanceFromUser();
        }

        protected virtual void OnFavoriteSelected(FavoriteSummary favorite)
        {
        }

        private void OnDataReceived(object data)
        {
            WorkingSet = (FavoriteSummaryList)data;
            // The count is taken before ApplyCurrentFilter so that it reflects every loaded item.
            unfilteredWorkingCount = WorkingSet.Count;
            // Distances are computed before sorting because the ByDistance order depends on them.
            WorkingSet.UpdateDistanceFromUser();
            ApplyCurrentFilter();
            ApplyCurrentSort();
            ReloadListView();
            Notification.StopLoading();
        }

        private void OnDataLoadingError(Exception ex)
        {
            // Replaces the list with an empty one so the view shows no rows, then reports the
            // error through Notification.
            WorkingSet = new FavoriteSummaryList(new List<FavoriteSummary>());
            ReloadListView();
            Notification.OnLoadingError(ex);
        }

        protected virtual string GetImageFavoriteHolderFile(FavoriteSummary favorite)
        {
            return null;
        }

        protected virtual List<UIOption> GetSortOptions()
        {
            return null;
        }

        protected virtual void ProcessCustomSorting(UIOption selectedOption)
        {
        }
    }
}
