/*
 * Shows a list of posts, while subclasses supply the data source, sort options, filter and
 * selection handling. InitializeWithView wires the list, activity view and sort selector and
 * starts a load. Each load runs PostsGetMethod through Services.CallDbAsync and tags the call with
 * a counter, so only the newest result is filtered, sorted and shown. No user location is tracked,
 * and a sort change triggers a fresh load.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;

namespace TourismCore
{
    public abstract class PostListPresenter : ListPresenterBase<PostSummary>
    {
        protected UIOption currentSortOption;
        int unfilteredWorkingCount = 0;
        /// <summary>
        /// Incremented by every LoadData call; a completed load whose number no longer matches it
        /// is dropped.
        /// </summary>
        int loadCount;
        protected IListView listView;
        protected int UnfilteredCount { get; set; }

        protected PostSummaryList Posts { 
            get { return ModelList as PostSummaryList; }
            set { ModelList = value; }
        }
        protected PostSummaryList WorkingSet { 
            get { return WorkingModelList as PostSummaryList; }
            set { WorkingModelList = value; }
        }

        /// <summary>
        /// Its result must be a PostSummaryList, because OnPostsReceived casts it.
        /// </summary>
        abstract protected Func<PostSummaryList> PostsGetMethod { get; }

        public UserNotification Notification { get; private set; }

        public PostListPresenter() : base()
        {
            Notification = new UserNotification();
            UnfilteredCount = 0;
        }

        public virtual void InitializeWithView(IPostListView view)
        {
            // Connect list view with the presenter
            listView = view.List;
            listView.RowSelected += OnRowSelected;

            // Link activity view for user notification
            Notification.ActivityView = view.ActivityView;

            // init sort option
            InitializeSortOption(view.SortOptions);

            // Load data
            LoadData();
        }

        #region Sort Filter
        void InitializeSortOption(IOptionSelector selector)
        {
            var sortOptions = GetSortOptions();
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
            LoadData();
        }

        /// <summary>
        /// Callers must pass a non-null option, which ApplyCurrentSort ensures. Only ByName and
        /// ByAttribute are handled here; any other Id, including distance, goes to
        /// ProcessCustomSorting.
        /// </summary>
        void ProcessSorting(UIOption selected)
        {
            currentSortOption = selected;
            if (selected.Id == (int)SortOptionEnum.ByName)
            {
                WorkingSet.OrderByName();
            }
            else if (selected.Id == (int)SortOptionEnum.ByAttribute)
            {
                WorkingSet.GroupByAttributes(selected.KeyId);
                ApplyFilterToGroup();
            }
            else
            {
                ProcessCustomSorting(selected);
            }
        }

        /// <summary>
        /// Reloads the view and clears the loading notice directly, without the base ReloadListView
        /// step or the UnfilteredCount update.
        /// </summary>
        void SortingDone()
        {
            listView.ReloadData();
            Notification.StopLoading();
        }

        protected virtual void ApplyFilterToGroup()
        {
        }

        protected virtual void ApplyCurrentFilter()
        {
        }
        #endregion

        protected override void ReloadListView()
        {
            base.ReloadListView();
            // Publishes the pre-filter count taken in OnPostsReceived. For example, 30 loaded and
            // 8 left after filtering leaves UnfilteredCount at 30.
            UnfilteredCount = unfilteredWorkingCount;
            listView.ReloadData();
        }

        #region Data loader
        protected void LoadData()
        {
            Notification.StartLoading(Services.GetText("Loading"));
            
            Func<object> method = () => PostsGetMethod();
            // No error callback is passed, so a failed load never hides the loading indicator from
            // this class. Only the latest load is shown; an earlier one finishing later is dropped.
            int load = ++loadCount;
            Services.CallDbAsync(method, x => { if (load == loadCount) OnPostsReceived(x); else Notification.StopLoading(); }, null);
        }
        #endregion

        #region Event Handler
        void OnRowSelected(int index, IListCell cell)
        { 
            PostSummary post = Posts.GetItemAt(index);
            // A post that is missing from the database triggers a full reload instead of a
            // selection.
            if (!Services.ModelQuery.Post.DoesPostExists(post.Id))
            {
                // no longer exists in the DB so update it.
                LoadData();
            }
            else
            {
                OnPostSelected(post);
            }
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            PostSummary post = GetItemAt(index);

            // Update view
            cell.Title.Text = post.ListTitle;
            cell.Subtitle1.Text = post.ListSummary;
            // The distance field is fixed at 0 for posts.
            cell.Distance.Text = "0";

            if (post.Thumbnail == null){
                // When there is no thumbnail, the subclass names a placeholder file; the default
                // is null.
                cell.Image.SetFileImage(GetImagePostHolderFile(post));
            } else {
							cell.Image.SetDataImage(post.Thumbnail);
						}
        }

        void OnPostsReceived(object data)
        {
            WorkingSet = (PostSummaryList)data;
            // Counted before the filter runs, so it covers the whole load.
            unfilteredWorkingCount = WorkingSet.Count;
            ApplyCurrentFilter();
            ApplyCurrentSort();
            ReloadListView();
            Notification.StopLoading();
        }

        protected void ApplyCurrentSort()
        {
            // With no sort option wired, the order from PostsGetMethod is kept.
            if (currentSortOption != null)
                ProcessSorting(currentSortOption);
        }
        #endregion

        #region Virtual methods
        protected virtual void OnPostSelected(PostSummary post)
        {
        }

        protected virtual string GetImagePostHolderFile(PostSummary post)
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
