/*
 * Shows a list of places and keeps it filtered and sorted, while subclasses supply the data source
 * and the sort, filter, selection and placeholder behavior. InitializeWithView wires the list,
 * activity view, sort selector and user location, then starts a load. Each load runs
 * PlacesGetMethod through Services.CallDbAsync behind a loading notice. A successful result
 * becomes the working set, gets its distances from the user, then the current filter and the
 * current sort, and is pushed to the view through ReloadListView. Choosing a new sort option
 * starts a fresh load rather than resorting the current list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;

namespace TourismCore
{
    public abstract class PlaceListPresenter : ListPresenterBase<PlaceSummary>
    {
        /// <summary>
        /// Stays null until InitializeSortOption wires a selector that has options; while it is
        /// null, ProcessSorting leaves the order unchanged.
        /// </summary>
        protected UIOption currentSortOption;
        /// <summary>
        /// Size of the last loaded set before filtering; it reaches UnfilteredCount only when the
        /// list view is reloaded.
        /// </summary>
        int unfilteredWorkingCount = 0;
        IListView listView;
        protected int UnfilteredCount { get; set; }

        /// <summary>
        /// Its result must be a PlaceSummaryList, because OnPlacesReceived casts it.
        /// </summary>
        abstract protected Func<PlaceSummaryList> PlacesGetMethod { get; }

        public Action OnListReloaded { get; set; }

        #region Property
        protected PlaceSummaryList Places { 
            // Places wraps the base ModelList and WorkingSet wraps WorkingModelList. New data goes
            // into WorkingSet and is filtered and sorted there before ReloadListView runs.
            get { return ModelList as PlaceSummaryList; }
            set { ModelList = value; }
        }
        protected PlaceSummaryList WorkingSet { 
            get { return WorkingModelList as PlaceSummaryList; }
            set { WorkingModelList = value; }
        }
        public UserNotification Notification { get; private set; }
        #endregion

        public PlaceListPresenter() : base()
        {
            Notification = new UserNotification();
            UnfilteredCount = 0;
        }

        public virtual void InitializeWithView(IPlaceListView view)
        {
            // Connect list view with the presenter
            listView = view.List;
            listView.RowSelected += OnRowSelected;

            // Link activity view for user notification
            Notification.ActivityView = view.ActivityView;

            // init sort option
            InitializeSortOption(view.SortOptions);

            // Load user location the first time
            Services.UserLocator.RegisterHandler(UpdateDistance);
            // Because the handler is registered first, the one-off position reaches UpdateDistance
            // whenever it arrives.
            Services.UserLocator.UpdateLocationOnce();

            // Load data
            LoadData();
        }

        protected override void ReloadListView()
        {
            base.ReloadListView();
            // The base reload runs first, and then the count taken before filtering is published.
            // For example, 40 places loaded and 12 left after the filter gives UnfilteredCount 40.
            UnfilteredCount = unfilteredWorkingCount;
            listView.ReloadData();
            if (OnListReloaded != null)
                OnListReloaded();
        }

        #region Sort Filter
        void InitializeSortOption(IOptionSelector selector)
        {
            var sortOptions = GetSortOptions();
            // If the subclass returns no options or the view has no selector, nothing is wired and
            // currentSortOption stays null.
            if (sortOptions != null && selector != null)
            {
                selector.Options = sortOptions;
                currentSortOption = selector.DefaultOption;
                selector.OptionSelected += OnSortOptionSelected;
            }
        }

        void OnSortOptionSelected(UIOption selected)
        {
            currentSortOption = selected;
            // The new option is applied only when the reload completes, inside OnPlacesReceived.
            LoadData();
        }

        void ProcessSorting(UIOption selected)
        {
            if (selected == null)
                return;

            currentSortOption = selected;

            // ByName and ByDistance reorder the working set. The two attribute cases group it by
            // the option's KeyId and then call ApplyFilterToGroup. Any other Id goes to
            // ProcessCustomSorting.
            if (selected.Id == (int)SortOptionEnum.ByName)
            {
                WorkingSet.OrderByName();
            }
            else if (selected.Id == (int)SortOptionEnum.ByDistance)
            {
                WorkingSet.OrderByDistance();
            }
            else if (selected.Id == (int)SortOptionEnum.ByAttribute)
            {
                WorkingSet.GroupByAttribute(selected.KeyId);
                ApplyFilterToGroup();
            }
            else if (selected.Id == (int)SortOptionEnum.ByAttributeDesc)
            {
                WorkingSet.GroupByAttributeDesc(selected.KeyId);
                ApplyFilterToGroup();
            }
            else
            {
                ProcessCustomSorting(selected);
            }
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
        #endregion

        #region Data loader
        void LoadData()
        {
            Notification.StartLoading(Services.GetText("Loading"));
            
            Func<object> method = () => PlacesGetMethod();
            Services.CallDbAsync(method, OnPlacesReceived, OnPlaceLoadingError);
        }
        #endregion

        #region Event Handler
        void OnRowSelected(int index, IListCell cell)
        { 
            PlaceSummary place = Places.GetItemAt(index);
            // The row's place is checked in the database first; if it is gone, the whole list is
            // reloaded and no selection is reported.
            if (!Services.ModelQuery.Place.DoesPlaceExists(place.Id))
            {
                // no longer exists in the DB so update it.
                LoadData();
            }
            else
            {
                OnPlaceSelected(place);
            }
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            PlaceSummary place = GetItemAt(index);

            // Update view
            cell.Title.Text = place.ListTitle;
            cell.Subtitle1.Text = place.ListSummary;
            // Distance text follows the user's unit preference and is shown in kilometres when
            // MetricUnit is Km.
            cell.Distance.Text = StandardFormat.ConvertDistance(
                place.DistanceFromUser, 
                Services.UserPref.MetricUnit == MetricUnitEnum.Km, 
                Services.GetText);

            // Load image from memory data if it's available
            if (place.HasThumbnail) {
					cell.Image.SetDataImage(place.Thumbnail);
            } else {
                cell.Image.SetFileImage(GetImagePlaceHolderFile(place));
            }
        }

        public override void OnListAppears()
        {
        }

        public override void OnListDisappears()
        {
            Services.UserLocator.UnRegisterHandler(UpdateDistance);
        }

        void UpdateDistance(Coordinate userCoordinate)
        {
            if (Places != null)
            {
                // Only the distances are recomputed here; no view reload is triggered.
                Places.UpdateDistanceFromUser();
            }
        }
        #endregion

        void OnPlacesReceived(object data)
        {
            WorkingSet = (PlaceSummaryList)data;
            // Counted before ApplyCurrentFilter, so the figure covers the whole load.
            unfilteredWorkingCount = WorkingSet.Count;
            WorkingSet.UpdateDistanceFromUser();
            ApplyCurrentFilter();
            ApplyCurrentSort();
            ReloadListView();
            Notification.StopLoading();
        }

        void OnPlaceLoadingError(Exception ex)
        {
            // A failed load is shown as an empty list, and the error goes to the notification.
            WorkingSet = new PlaceSummaryList(new List<PlaceSummary>());
            ReloadListView();
            Notification.OnLoadingError(ex);
        }

        #region Virtual methods
        protected virtual void OnPlaceSelected(PlaceSummary place)
        {
        }

        protected virtual string GetImagePlaceHolderFile(PlaceSummary place)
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
        #endregion
    }
}
