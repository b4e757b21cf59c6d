/*
 * Drives the search screen: each change to the search box cancels the previous local search, runs
 * a new one over the loaded index asynchronously and hands the matching entries to the result list
 * presenter. SearchResultListPresenter cancels any earlier load, has a SearchResultLoader turn
 * those entries into displayable rows through model queries, sorts them by score and refreshes the
 * list view with a count message. A remote search started from the list view replaces the rows
 * with server results and turns the remote button off until the next local search finishes.
 * Selecting a row opens a detail presenter chosen by the result's type and subtype.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using NorleVel.Core.DataProvider;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
    public partial class SearchPresenter : ISearchPresenter
    {
        public SearchPresenter()
        {
            // The list presenter keeps this instance so it can read CurrentSearchExpression for
            // count messages and statistics, and can call back into PerformRemoteSearch and
            // StopLoadingMessage.
            this.ListPresenter = new SearchResultListPresenter(this);
        }

        public SearchResultListPresenter ListPresenter { get; private set; }

        /// <summary>
        /// Shared by the index load, remote search and event fetch paths; it needs its ActivityView
        /// from InitializeWithView before any StartLoading call.
        /// </summary>
        private UserNotification notification = new UserNotification();
        private RemoteSearchProxy remoteSearchProxy = new RemoteSearchProxy();

        public void InitializeWithView(ISearchView view)
        {
            // The activity view is assigned before OnTap is set on it, so tapping the loading
            // indicator cancels a running remote search.
            this.notification.ActivityView = view.ActivityView;
            this.notification.ActivityView.OnTap = CancelRemoteSearch;
            view.SearchBox.PlaceHolder = Services.GetText("SearchFieldHint");
            // Every text change starts a new local search; there is no debouncing, so cancelling
            // the previous search is what keeps the work bounded.
            view.SearchBox.ValueChanged += (x) => SearchTextChanged(x.Text);
            LoadIndex();
        }

        private void SearchTextChanged(string text)
        {
            // Set before the search starts so the result count message, built later from this
            // value, reflects the text that produced the results.
            CurrentSearchExpression = text;
            if (pendingSearch != null)
            {
                pendingSearch.Cancel();
            }

            pendingSearch = new SearchAlgo(index);
            pendingSearch.MustContainEveryWord = true;
            // Captured in a local so the background lambda runs the search created here; a closure
            // over the field would read whichever SearchAlgo a later keystroke had stored by then.
            var search = pendingSearch;
            AsyncCall.ExecuteCall(Services.Device.MainThread, () => search.Search(text), OnSearchDone);
        }

        public string CurrentSearchExpression { get; private set; }

        public void StartLoadingMessage(string message)
        {
            this.notification.StartLoading(message);
        }

        public void StopLoadingMessage()
        {
            this.notification.StopLoading();
        }

        public void CancelRemoteSearch()
        {
            this.remoteSearchProxy.Cancel();
        }

        public void PerformRemoteSearch()
        {
            // An empty or null expression makes the remote request a no-op, so no loading message
            // is shown.
            if (!CanPerformRemoteSearch)
            {
                return;
            }

            this.notification.StartLoading(Services.GetText("SearchRemoteServer"));
            this.remoteSearchProxy.Search(this.CurrentSearchExpression, OnEventSearchReceived, this.OnRemoteSearchCancelled, this.OnRemoteSearchError);
        }

        private bool CanPerformRemoteSearch { get { return !string.IsNullOrEmpty(this.CurrentSearchExpression); } }

        private void OnEventSearchReceived(List<SearchResult> remoteResult)
        {
            // Disabling here makes the remote button ignore presses while server results are
            // displayed; OnSearchDone turns it back on after the next local search.
            this.ListPresenter.RemoteSearchEnabled = false;
            this.ListPresenter.LoadResult(remoteResult);
            this.notification.StopLoading();
        }

        private void OnRemoteSearchCancelled()
        {
            this.notification.StopLoading();
        }

        private void OnRemoteSearchError(HttpError e)
        {
            this.notification.StopLoading();
            var alert = Services.Device.NewAlert();
            alert.Show(Services.GetText("SearchErrorTryLater"));
        }

        private void OnSearchDone(object data)
        {
            // Re-enabled before the null check, so even a search that returns no data makes the
            // remote button usable again.
            this.ListPresenter.RemoteSearchEnabled = true;
            // A null result leaves the current rows untouched.
            if (data == null)
            {
                return;
            }

            var searchResult = data as List<SearchResultEntry>;
            this.ListPresenter.LoadSearchResult(searchResult);
        }

        private void OnIndexLoaded(object data)
        {
            this.notification.StopLoading();
            this.index = data as SearchIndex;
        }

        private SearchIndex index;
        private SearchAlgo pendingSearch;
    }

    public class SearchResultListPresenter : ListPresenterBase<SearchResult>
    {
        /// <summary>
        /// -1 means no limit: LoadSearchResult keeps every entry and GetResultCountMessage reports
        /// the number actually loaded.
        /// </summary>
        public static readonly int MaximumResultShownCount = -1;

        public SearchResultListPresenter(ISearchPresenter searchPresenter)
        {
            this.searchPresenter = searchPresenter;
            this.RemoteSearchEnabled = true;
            CreateSubTypeToMenuTypeMap();
        }

        public bool RemoteSearchEnabled { get; set; }

        public void InitializeWithView(ISearchListView listView)
        {
            this.listView = listView;
            this.listView.SearchRemoteButton.Pressed += OnSearchRemotePressed;
            this.listView.RowSelected += OnSearchRowSelected;
        }

        /// <summary>
        /// Navigation depends on the entity type; types not listed below open nothing but are still
        /// tracked.
        /// </summary>
        private void OnSearchRowSelected(int index, IListCell cell)
        {
            var item = GetItemAt(index);
            SearchEntityType type = (SearchEntityType)item.Type;
            if (type == SearchEntityType.Place)
            {
                var presenter = new PlaceDetailPresenter(item.Id, GetMenuTypeEnum(item.SubType), new int[0]);
                Services.ViewFlow.NavigateTo(presenter);
            }
            else if (type == SearchEntityType.LRQPlace)
            {
                NavigateToLRQPlace(item);
            }
            else if (type == SearchEntityType.Post)
            {
                NavigatePost(item);
            }
            else if (type == SearchEntityType.Region)
            {
                var presenter = new RegionShowcasePresenter(item.Id);
                Services.ViewFlow.NavigateTo(presenter);
            }
            else if (type == SearchEntityType.PlaceAlternateCategory)
            {
                NavigateToAlternatePlace(item);
            }

            // Recorded for every selection, whatever the type and whether or not navigation
            // happened.
            ELSATIAStatistic.TrackSearch(searchPresenter.CurrentSearchExpression, item.Title);
        }

        /// <summary>
        /// Subtypes not in the map, for example a place subtype outside the six registered ones,
        /// fall back to Business.
        /// </summary>
        private MenuTypeEnum GetMenuTypeEnum(int subType)
        {
            if (!subTypeToMenuTypeMap.ContainsKey(subType))
            {
                return MenuTypeEnum.Business;
            }

            return subTypeToMenuTypeMap[subType];
        }

        private void OnSearchRemotePressed(IButton obj)
        {
            // Set false while remote results are shown, so repeated presses don't send another
            // request for the same expression.
            if (!this.RemoteSearchEnabled)
            {
                return;
            }

            if (Services.Device.Network.IsInternetAvailable)
            {
                searchPresenter.PerformRemoteSearch();
            }
            else
            {
                var alert = Services.Device.NewAlert();
                alert.Show(Services.GetText("SysNoConnectionBody"));
            }
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            var data = GetItemAt(index);
            cell.Image.SetFileImage(GetResultImagePath(data));
            cell.Title.Text = data.Title;
            cell.Subtitle1.Text = GetSubTitle(data);
        }

        /// <summary>
        /// Replaces the stored subtitle with a menu title for some place subtypes and FAQ posts,
        /// and with fixed text for regions; checks run in order and the first match wins.
        /// </summary>
        private string GetSubTitle(SearchResult result)
        {
            if (result.Type == (int)SearchEntityType.Place && result.SubType == (short)CustomPlaceType.BIT)
            {
                return GetMenuTitleByType(CustomMenuTypeEnum.Bit);
            }
            else if(result.Type == (int)SearchEntityType.Place && result.SubType == (short)CustomPlaceType.MajorAttraction)
            {
                return GetMenuTitleByType(CustomMenuTypeEnum.MustSeeAttraction);
            }
            else if(result.Type == (int)SearchEntityType.Place && result.SubType == (short)CustomPlaceType.Toilette)
            {
                return GetMenuTitleByType(CustomMenuTypeEnum.PublicWashroom);
            }
            else if(result.Type == (int)SearchEntityType.Region)
            {
                return Services.GetText("SearchRegionResultSubTitle");
            }
            else if(result.Type == (int)SearchEntityType.Post && CustomPostTypeEnum.IsFAQSubType((PostTypeEnum)result.SubType))
            {
                return GetMenuTitleByType(CustomMenuTypeEnum.FAQ);
            }

            return result.SubTitle;
        }

        private string GetMenuTitleByType(MenuTypeEnum type)
        {
            var menu = Services.ModelQuery.Common.GetAllMenus().GetByTypeId((int)type).FirstOrDefault();
            // An empty string is returned when no menu of that type exists, so the cell shows a
            // blank subtitle rather than failing.
            return menu != null ? menu.Title : string.Empty;
        }

        public void LoadSearchResult(List<SearchResultEntry> searchEntries)
        {
            // Only the newest load may update the view; the cancelled loader returns null, which
            // OnSearchResultLoaded ignores.
            if (pendingLoader != null)
            {
                pendingLoader.Cancel();
            }

            List<SearchResultEntry> truncatedEntries;
            if (MaximumResultShownCount > -1)
            {
                truncatedEntries = searchEntries.Take(MaximumResultShownCount).ToList();
            }
            else
            {
                truncatedEntries = searchEntries.ToList();
            }

            this.pendingLoader = new SearchResultLoader(truncatedEntries);
            // The untruncated entry count is passed along so the count message can report the
            // total when truncation is active.
            AsyncCall.ExecuteCall(Services.Device.MainThread, this.pendingLoader.Load, (data) => OnSearchResultLoaded(data, searchEntries.Count));
        }

        private void OnSearchResultLoaded(object data, int searchResultCount)
        {
            if (data == null)
            {
                return;
            }

            var loadedResults = data as List<SearchResult>;
            // Rows are ordered by descending score; the loader fills them type by type, so without
            // sorting places would always precede posts and regions.
            this.Results = new SearchResultList(loadedResults.OrderByDescending(x => x.Score));
            this.listView.ReloadData();
            this.listView.SetResultCountMessage(this.GetResultCountMessage(searchResultCount, this.Results.Count));
        }

        public void LoadResult(List<SearchResult> newResults)
        {
            this.Results = new SearchResultList(newResults);
            this.listView.ReloadData();
            // Remote results are shown unsorted and their count is used for both arguments, so the
            // message shows exactly the number of rows received.
            this.listView.SetResultCountMessage(GetResultCountMessage(this.Results.Count, this.Results.Count));
            if (this.Results.Count > 0)
            {
                // Scrolls back to the first row, since the previous local list may have been
                // scrolled.
                this.listView.ShowItemAtIndexPath(this.Results.GetItemIndexPath(0));
            }
        }

        private string GetResultImagePath(SearchResult result)
        {
            var imageName = SearchImageMapper.GetResultImage(result);
            // A null path is returned when the mapper has no image for the result, instead of
            // building a path around a missing name.
            return imageName != null ? string.Format("Resource/UI2014/{0}", imageName) : null;
        }

        private void NavigateToLRQPlace(SearchResult item)
        {
            // The place's region is looked up and passed to the detail presenter, unlike the plain
            // Place branch, which passes none.
            var placeRegionId = Services.ModelQuery.Place.GetPlaceRegionId(item.Id);
            var region = Services.ModelQuery.Region.GetRegionById(placeRegionId);
            var presenter = new PlaceDetailPresenter(item.Id, GetMenuTypeEnum(item.SubType), new int[0], region);
            Services.ViewFlow.NavigateTo(presenter);
        }

        private void NavigateToAlternatePlace(SearchResult item)
        {
            short subType = item.SubType;
            // The subtype of an alternate-category result holds an attribute id, so the menu type
            // comes from the attribute mapping and the attribute is passed as the only filter
            // value.
            var presenter = new PlaceDetailPresenter(item.Id, this.GetMenuTypeFromAttribute(subType), new int[] { item.SubType });
            Services.ViewFlow.NavigateTo(presenter);
        }

        private void NavigatePost(SearchResult item)
        {
            // Post subtypes other than events and FAQ subtypes open nothing.
            if (item.SubType == (int)PostTypeEnum.Event)
            {
                NavigateToEvent(item.Id);
            }
            else if (CustomPostTypeEnum.IsFAQSubType((PostTypeEnum)item.SubType))
            {
                var presenter = new UsefullInfoDetailPresenter(item.Id);
                Services.ViewFlow.NavigateTo(presenter);
            }
        }

        private void NavigateToEvent(int postId)
        {
            // A locally stored event opens at once and is also requested again with no callbacks;
            // an unknown one opens only after OnEventReceived runs.
            if (Services.ModelQuery.Post.DoesPostExists(postId))
            {
                var presenter = new EventDetailPresenter(postId);
                Services.ViewFlow.NavigateTo(presenter);

                var webservice = Services.NewPostWebProxy();
                webservice.GetEventAsync(postId);
            }
            else
            {
                var webservice = Services.NewPostWebProxy();
                webservice.GetEventAsync(postId, OnEventReceived, OnError);
            }
        }

        /// <summary>
        /// Stops the loading message before navigating, so the indicator doesn't stay over the
        /// event detail screen.
        /// </summary>
        private void OnEventReceived(int postId)
        {
            this.searchPresenter.StopLoadingMessage();
            var presenter = new EventDetailPresenter(postId);
            Services.ViewFlow.NavigateTo(presenter);
        }

        private void OnError(HttpError e)
        {
            this.searchPresenter.StopLoadingMessage();
        }

        /// <summary>
        /// Yields null when ModelList holds something other than a SearchResultList.
        /// </summary>
        protected SearchResultList Results { get { return this.ModelList as SearchResultList; } set { this.ModelList = value; } }

        #region Mapping
        /// <summary>
        /// An attribute matching several categories gets the first in this order: restaurant,
        /// lodging, shopping, activity; anything else becomes Business.
        /// </summary>
        private MenuTypeEnum GetMenuTypeFromAttribute(int attributeId)
        {
            if (AttributeMapper.IsRestaurantAttribute(attributeId))
            {
                return MenuTypeEnum.Restaurant;
            }
            else if (AttributeMapper.IsLodgingAttribute(attributeId))
            {
                return MenuTypeEnum.Lodging;
            }
            else if (AttributeMapper.IsShoppingAttribute(attributeId))
            {
                return MenuTypeEnum.Business;
            }
            else if (AttributeMapper.IsActivityAttribute(attributeId))
            {
                return MenuTypeEnum.Attraction;
            }
            else
            {
                return MenuTypeEnum.Business;
            }
        }

        private void CreateSubTypeToMenuTypeMap()
        {
            // Each subtype can be added only once; a duplicate key would make Dictionary.Add throw
            // in the constructor.
            this.subTypeToMenuTypeMap.Add((int)PlaceTypeEnum.Restaurant, MenuTypeEnum.Restaurant);
            this.subTypeToMenuTypeMap.Add((int)PlaceTypeEnum.Attraction, MenuTypeEnum.Attraction);
            this.subTypeToMenuTypeMap.Add((int)PlaceTypeEnum.Lodging, MenuTypeEnum.Lodging);
            this.subTypeToMenuTypeMap.Add((int)PlaceTypeEnum.Shop, MenuTypeEnum.Business);
            this.subTypeToMenuTypeMap.Add((int)CustomPlaceType.BIT, CustomMenuTypeEnum.Bit);
            this.subTypeToMenuTypeMap.Add((int)CustomPlaceType.Toilette, CustomMenuTypeEnum.PublicWashroom);
        }

        #endregion

        private string GetResultCountMessage(int searchCount, int searchLoadedCount)
        {
            // With no expression there is no count message at all, even when rows are present.
            if (string.IsNullOrEmpty(searchPresenter.CurrentSearchExpression))
            {
                return string.Empty;
            }

            // For example with the limit at -1, 12 entries of which 10 loaded (LRQ duplicates
            // dropped) report 10; with a limit of 20 and 25 entries the total of 25 would be kept.
            if (searchCount <= MaximumResultShownCount || MaximumResultShownCount == -1)
            {
                searchCount = searchLoadedCount;
            }

            string remoteConfirmMessage = String.Empty;
            if (this.RemoteSearchEnabled)
            {
                remoteConfirmMessage = Services.GetText("SearchDoServerSearch");
            }
            // Zero and one both use the single-result text, with the count formatted into it.
            if (searchCount <= 1)
            {
                return string.Format(Services.GetText("SearchLocalSingleResult"), searchCount) + "\n" + remoteConfirmMessage;
            }
            else
            {
                return string.Format(Services.GetText("SearchLocalResult"), searchCount) + "\n" + remoteConfirmMessage;
            }
        }

        private ISearchListView listView;
        private ISearchPresenter searchPresenter;
        private Dictionary<int, MenuTypeEnum> subTypeToMenuTypeMap = new Dictionary<int, MenuTypeEnum>();
        private SearchResultLoader pendingLoader;
    }

    /// <summary>
    /// Converts index entries into displayable results one entity type at a time; each instance
    /// runs once and can be cancelled between types.
    /// </summary>
    public class SearchResultLoader
    {
        public SearchResultLoader(List<SearchResultEntry> searchEntries)
        {
            this.searchEntries = searchEntries;
        }

        public void Cancel()
        {
            // Only checked between load steps, so a running query finishes before cancellation
            // takes effect.
            this.isCancelled = true;
        }

        public List<SearchResult> Load()
        {
            this.loadedResults = new List<SearchResult>();

            // Places load before LRQ places so the LRQ duplicate filter can compare against
            // already loaded place rows.
            Perform(this.LoadPlaces, this.LoadPosts, this.LoadRegions, this.LoadLRQPlaces, this.LoadAlternatePlaces);

            // A cancelled load returns null even if some types were already loaded, so partial
            // lists never reach the view.
            return this.isCancelled ? null : this.loadedResults;
        }

        private void Perform(params Action[] loadActions)
        {
            foreach (Action loadAction in loadActions)
            {
                loadAction();
                if (this.isCancelled)
                {
                    break;
                }
            }
        }

        private void LoadPlaces()
        {
            var ids = GetResultIdsByType(SearchEntityType.Place);

            string[] columns = new string[] { PlaceSubtitleColumn, 
                                              "P.Phone" 
                                            };

            var partialResult = Services.ModelQuery.Search.GetPlaceSearchResult(ids, columns);
            AddPartialResult(SearchEntityType.Place, partialResult);
        }

        private void LoadLRQPlaces()
        {
            var ids = GetResultIdsByType(SearchEntityType.LRQPlace);

            string[] columns = new string[] { PlaceSubtitleColumn,
                                              "P.Phone" 
                                            };

            var partialResult = Services.ModelQuery.Search.GetPlaceSearchResult(ids, columns);
            // Drops an LRQ place whose CompareInfo equals that of any result loaded before it.
            partialResult = partialResult.Where(x => !ResultWithSamePhoneExists(x)).ToList();
            AddPartialResult(SearchEntityType.LRQPlace, partialResult);
        }

        private bool ResultWithSamePhoneExists(SearchResult result)
        {
            return this.loadedResults.Any(x => x.CompareInfo == result.CompareInfo);
        }

        private void LoadAlternatePlaces()
        {
            var results = GetResultsByType(SearchEntityType.PlaceAlternateCategory);
            // For example Id 42 with SubType 9 becomes "I_42S_9"; this must match the ConcatId
            // expression built in SQL below, or no rows come back.
            var concatIds = results.Select(x => string.Format("I_{0}S_{1}", x.Id, x.SubType)).ToArray();
            string query = SelectAlternatePlaceResultQuery(concatIds);
            var partialResult = Services.ModelQuery.Search.GetSearchResultFromCustomQuery(query);
            AddPartialResult(SearchEntityType.PlaceAlternateCategory, partialResult);
        }

        private void LoadPosts()
        {
            var ids = GetResultIdsByType(SearchEntityType.Post);
            var partialResult = Services.ModelQuery.Search.GetPostSearchResult(ids);
            AddPartialResult(SearchEntityType.Post, partialResult);
        }

        private void LoadRegions()
        {
            var ids = GetResultIdsByType(SearchEntityType.Region);
            var partialResult = Services.ModelQuery.Search.GetRegionSearchResult(ids);
            AddPartialResult(SearchEntityType.Region, partialResult);
        }

        private void AddPartialResult(SearchEntityType type, List<SearchResult> partialResult)
        {
            foreach (var result in partialResult)
            {
                // Type is set before matching because MatchDbResult compares it with the index
                // entry's type.
                result.Type = (byte)type;
                var matchingEntry = this.searchEntries.FirstOrDefault(x => MatchDbResult(x, result));
                // Score and SubType come from the index entry, so the database rows carry the
                // search ranking used for sorting.
                result.Score = matchingEntry.Score;
                result.SubType = matchingEntry.SubType;
            }

            this.loadedResults.AddRange(partialResult);
        }

        private bool MatchDbResult(SearchResultEntry indexEntry, SearchResult dbResult)
        {
            bool match = (indexEntry.Id == dbResult.Id && indexEntry.Type == dbResult.Type);
            // Only a positive database subtype is compared, so an alternate place listed under
            // attributes 3 and 5 maps each row to its own entry, while rows with no subtype match
            // on Id and Type alone.
            if(dbResult.SubType > 0)
            {
                return match && indexEntry.SubType == dbResult.SubType;
            }

            return match;
        }

        private int[] GetResultIdsByType(SearchEntityType type)
        {
            return this.searchEntries.Where(x => x.Type == (byte)type).Select(x => x.Id).ToArray();
        }

        private SearchResultEntry[] GetResultsByType(SearchEntityType type)
        {
            return this.searchEntries.Where(x => x.Type == (byte)type).ToArray();
        }

        private string SelectAlternatePlaceResultQuery(string[] concatIds)
        {
            QueryBuilder queryBuilder = new QueryBuilder();
            // Columns are aliased to Id, SubType, Title and SubTitle so the custom query's rows
            // map onto SearchResult fields.
            queryBuilder.Select("PE.PlaceId as Id",
                                "PE.AttributeId as SubType",
                                "E.Text as Title",
                                "AL.Description as SubTitle")
                        .Select("'I_' || PE.PlaceId || 'S_' || PE.AttributeId as ConcatId")
                        .From("PlaceExtension PE")
                        .Join("Extension E", "E.ExtensionId = PE.ExtensionId")
                        .Join("AttributeLocalize AL", "AL.AttributeId = PE.AttributeId")
                        .WhereIn("ConcatId", concatIds)
                        .Where("E.ExtensionKeyId = {0}", (int)ExtensionKeyEnum.MemberAlternateDescriptionTitle)
                        .Where("AL.LanguageId = {0}", Services.CurrentLanguageId);

            return queryBuilder.ToString();
        }

        private string PlaceSubtitleColumn { get { return "PL.AddressLine1 || ', ' || PL.City"; } }

        private List<SearchResultEntry> searchEntries;
        private List<SearchResult> loadedResults;
        private bool isCancelled;
    }
}
