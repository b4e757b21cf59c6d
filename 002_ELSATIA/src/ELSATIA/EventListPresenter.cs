/*
 * Lists the events of one selected day and lets the user filter and sort them. Posts come from the
 * local model for currentDate through GetPosts. QueryByDate changes that date, reloads at once and
 * asks the web proxy to download the day's events, reloading again through OnEventDownloaded if
 * anything changed. Filters saved in the shared app session under FilterPresenter.SessionKey are
 * applied to the working set only when PossibleFilters offers them; PossibleFilters is built
 * lazily from the root presenter's first attribute plus a free flag. ApplyFilters runs filtering
 * through AsyncCall, then sorts, reloads the list and hides the loading notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;


namespace ELSATIA
{
    public class EventListPresenter
        : PostListPresenter, IMessageListDataSource
    {
        PostWebServiceProxy postWeb;
        /// <summary>
        /// Attribute-id sets read from the session for each complex filter; null when this list has
        /// no complex filter or none is saved.
        /// </summary>
        Dictionary<int, FilterValues> complexFilters;
        AttributeList attributeStore;
        DateTime currentDate = DateTime.Now;
        /// <summary>
        /// Rebuilt empty after each filtering pass whenever complexFilters is set, and null
        /// otherwise.
        /// </summary>
        Dictionary<PlaceSummary, List<string>> complexFilterTextCache = null;
        /// <summary>
        /// Built on first access of PossibleFilters: key cellsContent maps attribute descriptions
        /// to root ids, and key free has a null value.
        /// </summary>
        Dictionary<string, object> _possibleFilters;

        EventSummaryPresenter m_rootPresenter;

        public EventListPresenter(EventSummaryPresenter rootPresenter)
        {
            // The download handler is attached once here, so every DownloadEvents call ends in
            // OnEventDownloaded.
            postWeb = Services.NewPostWebProxy();
            postWeb.EventDownloaded += OnEventDownloaded;
            m_rootPresenter = rootPresenter;
            attributeStore = Services.ModelQuery.Common.GetAllAttributes();
        }

        public Dictionary<string, object> PossibleFilters 
        {
            get
            {
                if(_possibleFilters == null)
                {
                    BuildPossibleFilters();
                }
                return _possibleFilters;
            }
       }

        public override void InitializeWithView(IPostListView view)
        {
            base.InitializeWithView(view);

            // Expects the list to be an IOTQListViewWithHeader and the view to be an
            // IDateListView; these as-casts give null for other view types.
            var eventView = view.List as IOTQListViewWithHeader;
            eventView.TitleLabel.Text = m_rootPresenter.SectionTitle;
            eventView.SetIcon(MenuListPresenter.GetWhiteImageFullName(m_rootPresenter.Menu));

            var dateView = view as IDateListView;

            if (dateView.DatePicker != null)
            {
                // The picker range runs from seven days before today to 31 December of the
                // following year, so whatever the current month, at least a full year ahead stays
                // selectable.
                dateView.DatePicker.ValueItems = new List<ValuePickerItem>()
					{
						new ValuePickerItem(DateTime.Today.AddDays(-7), "") ,
						new ValuePickerItem(new DateTime(DateTime.Today.Year + 1, 12,31), "")
					};
            }

            // Today's date, labelled with the localized EventDatePickerFormat pattern, becomes the
            // initial selection.
            var toDay = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            var toDayPickerItem = new ValuePickerItem(toDay, toDay.ToString(Services.GetText("EventDatePickerFormat")));

            // DatePicker is checked again here, so a view without a picker skips the selection.
            if (dateView.DatePicker != null)
                dateView.DatePicker.SelectedItem = toDayPickerItem;

            // We have to adjust the label of th icon here, because it was not done at that time.
            eventView.AdjustLayout();
        }

        public static void UpdatePostCell(IListCell cell, PostSummaryEx post)
        {
            UpdatePostCell(cell, post, false);
        }

        /// <summary>
        /// Casts the cell to IEventListCell for the canceled banner. Distance text uses the user's
        /// Km preference and is blank unless displayDistance is true, which the two-argument
        /// overload never passes. A missing thumbnail falls back to the events placeholder image.
        /// </summary>
        public static void UpdatePostCell(IListCell cell, PostSummaryEx post, bool displayDistance)
        {
            var eventCell = cell as IEventListCell;

            eventCell.CanceledBanner.Visible = post.IsCanceled;
            var lang = Services.Device.CurrentLanguage == LanguageEnum.French ? "fr" : "en";
            eventCell.CanceledBanner.SetFileImage(string.Format("Resource/Final/Listing/img-cancel-{0}.png", lang));

            cell.Title.Text = post.ListTitle;
            cell.Subtitle1.Text = post.ListSummary;
            cell.Subtitle2.Text = post.PostCategories;

            if (displayDistance)
            {
                cell.Distance.Text = StandardFormat.ConvertDistance(post.DistanceFromUser, (Services.UserPref.MetricUnit == MetricUnitEnum.Km), Services.GetText);
            }
            else
            {
                cell.Distance.Text = string.Empty;
            }

            if (post.HasThumbnail)
            {
                cell.Image.SetDataImage(post.Thumbnail);
            }
            else
            {
                cell.Image.SetFileImage("Resource/Final/Listing/img-placeholder-events.png");
            }
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            var post = GetItemAt(index) as PostSummaryEx;
            UpdatePostCell(cell, post);
        }

        /// <summary>
        /// Hands GetPosts to the base presenter as the way to load posts.
        /// </summary>
        protected override Func<PostSummaryList> PostsGetMethod
        {
            get { return GetPosts; }
        }

        protected override List<UIOption> GetSortOptions()
        {
            // Sorting by the EventType attribute is the default; sorting by name is the other
            // option.
            return new List<UIOption>() {
                new UIOption(){Id = (int)SortOptionEnum.ByAttribute, Text=Services.GetText("SortByCategory"), KeyId = (int)AttributeRootEnum.EventType, IsDefault = true },
                new UIOption(){Id = (int)SortOptionEnum.ByName, Text=Services.GetText("SortByName")}
            };
        }
                
        /// <summary>
        /// Opens the event detail by post id rather than passing the summary object.
        /// </summary>
        protected override void OnPostSelected(PostSummary post)
        {
            var detailPresenter = new EventDetailPresenter(post.Id);
            Services.ViewFlow.NavigateTo(detailPresenter);
        }

        /// <summary>
        /// Shows the localized processing notice, then runs ProcessFiltering and afterwards
        /// FilteringDone through AsyncCall on the main thread, so sorting and reload follow the
        /// filter pass.
        /// </summary>
        public void ApplyFilters()
        {
            Notification.StartLoading(Services.GetText("ProcessingMessage"));
            AsyncCall.ExecuteAction(Services.Device.MainThread, ProcessFiltering, FilteringDone);
        }

        void ProcessFiltering()
        {
            // The filter pass runs before the cache reset, which re-reads the session so that
            // complexFilters matches what was just applied.
            ApplyCurrentFilter();
            ResetComplexFilterTextCache();
        }

        void FilteringDone()
        {
            ApplyCurrentSort();
            ReloadListView();
            Notification.StopLoading();
        }

        /// <summary>
        /// Rebuilds the complex filter state from the session after filtering, when this list offers
        /// complex filters; it also covers the case where no filter was applied and the fields
        /// would otherwise keep stale values.
        /// </summary>
        void ResetComplexFilterTextCache()
        {
            complexFilters = null;

            // Read session to set. This is called after the filtering to set + in case there are no filter, what is done
            if (Services.AppSession.CheckKey(FilterPresenter.SessionKey) && PossibleFilters.ContainsKey("cellsContent"))
            {
                var savedFilters = Services.AppSession.GetDictionaryForKey(FilterPresenter.SessionKey);
                if (savedFilters.ContainsKey("complexFilters"))
                {
                    complexFilters = (Dictionary<int, FilterValues>)savedFilters["complexFilters"];
                }
            }

            if (complexFilterTextCache != null)
            {
                complexFilterTextCache.Clear();
                complexFilterTextCache = null;
            }

            // A fresh empty cache exists only while complex filters are active.
            if (complexFilters != null)
            {
                complexFilterTextCache = new Dictionary<PlaceSummary, List<string>>();
            }
        }

        protected override void ApplyCurrentFilter()
        {
            // The working set is loaded lazily from GetPosts on the first filter pass.
            if (WorkingSet == null)
                WorkingSet = GetPosts();

            // Without a saved session entry, no filter runs and complexFilters keeps its previous
            // value.
            if (Services.AppSession.CheckKey(FilterPresenter.SessionKey))
            {
                var savedFilters = Services.AppSession.GetDictionaryForKey(FilterPresenter.SessionKey);

                // The free key is always present once PossibleFilters has been built, so this
                // check passes whenever filters were saved.
                if (PossibleFilters.ContainsKey("free"))
                {
                    FilterByFree(savedFilters);
                }

				if (PossibleFilters.ContainsKey("cellsContent"))
                {
                    FilterWithComplexFilter(savedFilters);
                }
                else // Making sure, since we read global session
                {
                    complexFilters = null;
                }
            }
        }

        /// <summary>
        /// Only the by-attribute option is handled here; it groups the working set by the option's
        /// KeyId, which is the EventType root for the default option.
        /// </summary>
        protected override void ProcessCustomSorting(UIOption selectedOption)
        {          
            if (selectedOption.Id == (int)SortOptionEnum.ByAttribute)
            {
                WorkingSet.GroupByAttribute(selectedOption.KeyId);
            }
        }

        /// <summary>
        /// Runs only when the saved filters contain a free entry; the predicate is true for posts
        /// lacking the EventFree attribute.
        /// </summary>
        protected void FilterByFree(Dictionary<string, object> savedFilters)
        {
            if (savedFilters.ContainsKey("free"))
            {
                WorkingSet.Filter(x => !x.AttributeIds.Contains((int)AttributeRootEnum.EventFree));
            }
        }

        protected void FilterWithComplexFilter(Dictionary<string, object> savedFilters)
        {
            if (savedFilters.ContainsKey("complexFilters"))
            {
                complexFilters = (Dictionary<int, FilterValues>)savedFilters["complexFilters"];
                // Each saved entry gets its own Filter call on the same working set, one after
                // another, with a predicate that is true for posts having none of their attribute
                // ids in that entry's values.
                foreach (var item in complexFilters)
                {
                    // Remove the places that have no Attribute matching this 
                    WorkingSet.Filter(x => !x.AttributeIds.Any(y => item.Value.Contains(y)));
                }
            }
        }

        public void QueryByDate(DateTime newDate)
        {
            // Keeps only the date part, so currentDate is midnight of the chosen day; local posts
            // for that day are shown at once while the download runs.
            currentDate = new DateTime(newDate.Date.Ticks);
            LoadData();

            Notification.StartLoading(Services.GetText("Loading"));

            // Requests one day of events, from newDate to the same time on the next day.
            postWeb.DownloadEvents(newDate, newDate.AddDays(1));
        }

        /// <summary>
        /// Cached data is flushed and the list reloaded only when the download changed events; the
        /// loading notice is hidden either way.
        /// </summary>
        void OnEventDownloaded(bool hasEventChanged)
        {
            if (hasEventChanged)
            {
                Services.FlushCachedData();
                LoadData();
            }
            Notification.StopLoading();
        }

        public PostSummaryList GetPosts()
        {
            return Services.ModelQuery.Post.GetEventSummariesByDate(currentDate);
        }

        /// <summary>
        /// The title is always the NoEvent text. The NoEventFiltered subtitle appears only when
        /// filters are saved in the session and UnfilteredCount is above zero; otherwise the
        /// subtitle is emptied.
        /// </summary>
        public void UpdateMessageFooterCell(IListCell cell)
        {
            if (Services.AppSession.CheckKey(FilterPresenter.SessionKey))
            {
                var savedFilters = Services.AppSession.GetDictionaryForKey(FilterPresenter.SessionKey);
                cell.Title.Text = Services.GetText("NoEvent");

                if (UnfilteredCount > 0 && savedFilters.Count >= 0)
                {
                    cell.Subtitle1.Text = Services.GetText("NoEventFiltered");
                }
                else
                {
                    cell.Subtitle1.Text = string.Empty;
                }

            }
            else
            {
                cell.Title.Text = Services.GetText("NoEvent");
                cell.Subtitle1.Text = string.Empty;
            }
            cell.AdjustLayout();
        }

        /// <summary>
        /// Creates the cellsContent dictionary on first use. A null or empty description becomes
        /// the empty-string key, since Dictionary keys cannot be null, and adding the same
        /// description twice throws ArgumentException.
        /// </summary>
        void AddComplexFilter(string key, int id)
        {
            if (_possibleFilters == null)
                _possibleFilters = new Dictionary<string, object>();

            Dictionary<string, AttributeRootEnum> complexFilter;
            if (!_possibleFilters.ContainsKey("cellsContent"))
            {
                complexFilter = new Dictionary<string, AttributeRootEnum>();
                _possibleFilters.Add("cellsContent", complexFilter);
            }

            else
            {
                complexFilter = (Dictionary<string, AttributeRootEnum>)_possibleFilters["cellsContent"];
            }

            if (string.IsNullOrEmpty(key))
                key = string.Empty;

            complexFilter.Add(key, (AttributeRootEnum)id);
        }

        /// <summary>
        /// Dictionary.Add throws on an existing key, so each key can be added only once.
        /// </summary>
        protected void AddFilter(string key, object filter)
        {
            if (_possibleFilters == null)
                _possibleFilters = new Dictionary<string, object>();

            _possibleFilters.Add(key, filter);
        }

        /// <summary>
        /// Only a root attribute that exists in the attribute list and has children becomes a
        /// complex filter.
        /// </summary>
        protected void AddAttributeFilter(AttributeRootEnum rootId)
        {
            TourismCore.Attribute attr = attributeStore.GetAttributeById((int)rootId);
            
            if(attr != null)
            {
                if (attr.HasChild)
                {
                    AddComplexFilter(attr.Description, (int)rootId);
                }
            }
        }

        /// <summary>
        /// Meant to run once, through the PossibleFilters getter, since a second call would add
        /// free again and throw. With no root attributes, or a first attribute without children,
        /// only the free filter exists, and ApplyCurrentFilter then clears complexFilters.
        /// </summary>
        public void BuildPossibleFilters()
        {
            // We hardcode the first attribute of the root menu, since they are well defined

            if (m_rootPresenter.Attributes.Count() > 0)
            {
                AddAttributeFilter((AttributeRootEnum)m_rootPresenter.Attributes[0]);
            }

            AddFilter("free", null);
        }
    }
}
