/*
 * Lists places of one type or menu, optionally limited to a region, and filters, sorts and fills
 * list cells for them on top of PlaceListPresenter. NewListPresenter picks a subclass by place
 * type, and subclasses declare their filters by overriding BuildPossibleFilters. PossibleFilters
 * is built lazily the first time it is read; its keys ("distance", "price", "rating",
 * "cellsContent") decide which criteria saved in the app session under FilterPresenter.SessionKey
 * are applied. ApplyFilters re-queries places, filters them, rebuilds the per-place filter-text
 * cache, then sorts, reloads the list and fires OnFilteringDone. Cells read their extra filter
 * texts from that cache.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System;
using System.Collections.Generic;
using System.Linq;
using TourismCore;
using Attribute = TourismCore.Attribute;
namespace ELSATIA
{
    /// <summary>
    /// <para>Presenter that contains the code of the Place List page</para>
    /// <para>Override TourismCore.PlaceListPresenter</para>
    /// </summary>
    public class ELSATIAPlaceListPresenter : PlaceListPresenter, IMessageListDataSource
    {
        #region Properties
        /// <summary>
        /// Set by InitializeWithView; AdjustRowHeight uses it, so that method needs the view linked
        /// first.
        /// </summary>
        private IOTQListViewWithHeader m_view;

        /// <summary>
        /// Null means all regions, in which case a region filter is offered.
        /// </summary>
        private int? RegionId;
        protected PlaceSummaryPresenter m_rootPresenter;

        /// <summary>
        /// Receives the selected place's id; when null, selecting a place does nothing.
        /// </summary>
        public Action<int> DisplayDetailView { get; set; }

        public Action OnFilteringDone { get; set; }

        /// <summary>
        /// Saved complex filters taken from the session; null when none are saved or this list
        /// offers no "cellsContent" filter.
        /// </summary>
        private Dictionary<int, FilterValues> complexFilters;
        private Dictionary<string, object> _possibleFilters;
        /// <summary>
        /// Built once and then reused; it is never rebuilt, even if the session changes.
        /// </summary>
        public Dictionary<string, object> PossibleFilters
        {
            get
            {
                if (_possibleFilters == null)
                {
                    BuildPossibleFilters();
                    // The region filter is only offered when no region is fixed and the list is
                    // not for major attractions.
                    if (!RegionId.HasValue && ((int)m_rootPresenter.PlaceType) != CustomPlaceType.MajorAttraction)
                    {
                        AddRegionToFilter();
                    }
                    // An empty dictionary still marks the filters as built and lets callers use
                    // ContainsKey without a null check.
                    if (_possibleFilters == null)
                    {
                        _possibleFilters = new Dictionary<string, object>();
                    }
                }

                return _possibleFilters;
            }
        }
        /// <summary>
        /// One text list per place; exists only while complexFilters is non-null.
        /// </summary>
        Dictionary<PlaceSummary, List<string>> complexFilterTextCache = null;
        private AttributeList attributeStore;
        #endregion Properties

        #region Constructors

        /// <summary>
        /// <para>Constructs a new instance of Place List Presenter.</para>
        /// </summary>
        public ELSATIAPlaceListPresenter(PlaceSummaryPresenter rootPresenter, int? regionId)
        {
            m_rootPresenter = rootPresenter;
            RegionId = regionId;
            // Loaded once; AddAttributeFilter looks up attribute roots here.
            attributeStore = Services.ModelQuery.Common.GetAllAttributes();
        }

        /// <summary>
        /// Restaurant, lodging, attraction and shop types get their own subclasses; any other type
        /// uses this class directly.
        /// </summary>
        public static ELSATIAPlaceListPresenter NewListPresenter(PlaceSummaryPresenter rootPresenter, PlaceTypeEnum placeType, int? regionId)
        {
            if (placeType == PlaceTypeEnum.Restaurant)
                return new RestaurantListPresenter(rootPresenter, regionId);

            else if (placeType == PlaceTypeEnum.Lodging)
                return new LodgingListPresenter(rootPresenter, regionId);

            else if (placeType == PlaceTypeEnum.Attraction)
                return new AttractionListPresenter(rootPresenter, regionId);

            else if (placeType == PlaceTypeEnum.Shop)
                return new ShopListPresenter(rootPresenter, regionId);

            else
                return new ELSATIAPlaceListPresenter(rootPresenter, regionId);
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// <para>Link this presenter to a specific view</para>
        /// <para>This is the method that initializes this presenter</para>
        /// </summary>
        /// <param name="view">Reference to an instance of view that can be initialized through the presenter</param>
        public void InitializeWithView(IOTQListViewWithHeader view)
        {
            m_view = view;

            // Must-see lists skip header setup entirely.
            if (!m_rootPresenter.IsMustSee)
            {
                view.TitleLabel.Text = m_rootPresenter.SectionTitle;

                if (m_rootPresenter.SectionSubtitle != null)
                    view.SubTitleLabel.Text = m_rootPresenter.SectionSubtitle;

                view.SetIcon(MenuListPresenter.GetWhiteImageFullName(m_rootPresenter.Menu));

                view.AdjustLayout();
            }
        }

        /// <summary>
        /// Adds 14 per filter line, so 3 lines give 42; zero or negative counts give 0.
        /// </summary>
        public void AdjustRowHeight(int numberOfFilterLine)
        {
            int padding = 0;
            if (numberOfFilterLine > 0)
                padding += 14 * numberOfFilterLine;

            m_view.ChangeTableViewRowHeightFactor(padding);
        }
        #endregion Methods

        #region Overridden Methods
        /// <summary>
        /// Hands the base class GetPlaces as its data source.
        /// </summary>
        protected override Func<PlaceSummaryList> PlacesGetMethod
        {
            get
            {

                return GetPlaces;
            }
        }

        /// <summary>
        /// Distance is the default sort, and name is the only alternative here.
        /// </summary>
        protected override List<UIOption> GetSortOptions()
        {
            return new List<UIOption>()
        {
            new UIOption{Id = (int)SortOptionEnum.ByDistance, Text = Services.GetText("SortByDistance"), IsDefault = true},
            new UIOption{Id = (int)SortOptionEnum.ByName, Text = Services.GetText("SortByName")}
        };
        }

        /// <summary>
        /// Adds at most one attribute sort: the first root in array order that the root presenter's
        /// attributes contain. Its KeyId lets ApplyFilterToGroup find the matching complex filter.
        /// </summary>
        protected void AddSortOption(List<UIOption> sortOptions, AttributeRootEnum[] attributes)
        {
            foreach (AttributeRootEnum attrRoot in attributes)
            {
                int value = (int)attrRoot;
                if (m_rootPresenter.Attributes.Contains(value))
                {
                    sortOptions.Add(new UIOption { Id = (int)SortOptionEnum.ByAttribute, Text = Services.GetText("SortByType"), KeyId = value });
                    break;
                }
            }
        }

        protected override void OnPlaceSelected(PlaceSummary place)
        {
            if (DisplayDetailView != null)
                DisplayDetailView(place.Id);
        }

        public virtual string GetCellIdentifier(int index)
        {
            return null;
        }

        /// <summary>
        /// The cell must implement IPlaceListCell, or the cast throws InvalidCastException.
        /// </summary>
        public static void UpdatePlaceCell(IListCell cell, PlaceSummaryEx place, string placeHolder)
        {
            cell.Title.Text = place.ListTitle;

            cell.Subtitle1.Text = place.ListSummary;

            // The boolean tells the converter whether the user prefers kilometres.
            cell.Distance.Text = StandardFormat.ConvertDistance(place.DistanceFromUser, Services.UserPref.MetricUnit == NorleVel.Core.DeviceAdapter.MetricUnitEnum.Km, Services.GetText);

            ((IPlaceListCell)cell).FilterTextList = null;

            if (place.HasThumbnail)
            {
                cell.Image.SetDataImage(place.Thumbnail);
            }
            else
            {
                cell.Image.SetFileImage(placeHolder);
            }
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            // Items in this list must be PlaceSummaryEx, or the cast throws.
            PlaceSummaryEx place = (PlaceSummaryEx)GetItemAt(index);
            UpdatePlaceCell(cell, place, GetPlaceHolderFile(m_rootPresenter.MenuContextType));

            UpdateFilterList(cell, place);
        }

        public void UpdateFilterList(IListCell cell, PlaceSummaryEx place)
        {
            // Bit menus always show the place's BIT type first, followed by any cached filter
            // texts. Other menus show only the cached texts, which may be null.
            if (m_rootPresenter.MenuContextType == CustomMenuTypeEnum.Bit)
            {
                var filterList = new List<string> { place.GetBITType() };

                if (GetFilterTextFromCache(place) != null)
                {
                    filterList.AddRange(GetFilterTextFromCache(place));
                }

                ((IPlaceListCell)cell).FilterTextList = filterList;
            }
            else
            {
                ((IPlaceListCell)cell).FilterTextList = GetFilterTextFromCache(place);
            }
        }

        /// <summary>
        /// Event theaters reuse the activities image, and unmatched menu types get an empty path.
        /// </summary>
        public static string GetPlaceHolderFile(MenuTypeEnum menuType)
        {

            if (menuType == MenuTypeEnum.Restaurant)
            {
                return "Resource/Final/Listing/img-placeholder-gastronomy.png";
            }
            else if (menuType == MenuTypeEnum.Lodging)
            {
                return "Resource/Final/Listing/img-placeholder-lodging.png";
            }
            else if (menuType == MenuTypeEnum.Attraction)
            {
                return "Resource/Final/Listing/img-placeholder-activities.png";
            }
            else if (menuType == MenuTypeEnum.Business)
            {
                return "Resource/Final/Listing/img-placeholder-shopping.png";
            }
            else if (menuType == CustomMenuTypeEnum.EventTheaters)
            {
                return "Resource/Final/Listing/img-placeholder-activities.png";
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Returns null when no cache exists. Otherwise each place's texts are computed on first
        /// request, one per complex filter in dictionary order, and stored for later calls.
        /// </summary>
        private List<string> GetFilterTextFromCache(PlaceSummaryEx place)
        {
            List<string> filterTextList = null;
            if (complexFilterTextCache != null)
            {
                if (complexFilterTextCache.ContainsKey(place))
                {
                    filterTextList = complexFilterTextCache[place];
                }
                else
                {
                    filterTextList = new List<string>();

                    foreach (var pair in complexFilters)
                    {
                        int key = pair.Value.FilterKey;
                        filterTextList.Add(place.GetFilteredAttributeText(key, pair.Value.Values));
                    }

                    complexFilterTextCache.Add(place, filterTextList);
                }
            }

            return filterTextList;
        }

        /// <summary>
        /// ProcessFiltering does the work, and FilteringDone runs afterwards to finish it; the
        /// loading indicator stays up between them.
        /// </summary>
        public void ApplyFilters()
        {
            Notification.StartLoading(Services.GetText("ProcessingMessage"));

            AsyncCall.ExecuteAction(Services.Device.MainThread, ProcessFiltering, FilteringDone);
        }

        private void ProcessFiltering()
        {
            // Starting from a fresh query keeps earlier filters from piling up, and distances are
            // refreshed before the distance filter reads them.
            WorkingSet = GetPlaces();
            WorkingSet.UpdateDistanceFromUser();
            ApplyCurrentFilter();
            // Rebuilt after filtering because the saved complex filters may have changed.
            ResetComplexFilterTextCache();
        }

        private void FilteringDone()
        {
            // Sorting runs only after filtering, and the loading indicator is stopped last.
            ApplyCurrentSort();       //Apply sort order
            ReloadListView();

            if (OnFilteringDone != null)
                OnFilteringDone();

            Notification.StopLoading();
        }

        private void ResetComplexFilterTextCache()
        {
            // The text cache exists only when this list offers complex filters and they are saved
            // in the session, so GetFilterTextFromCache returns null otherwise.
            complexFilters = null;                                //Cache list of complex filter 
            // Reading PossibleFilters here may trigger its lazy build.
            if (Services.AppSession.CheckKey(FilterPresenter.SessionKey) && PossibleFilters.ContainsKey("cellsContent"))
            {
                var savedFilters = Services.AppSession.GetDictionaryForKey(FilterPresenter.SessionKey);
                if (savedFilters.ContainsKey("complexFilters"))
                {
                    complexFilters = (Dictionary<int, FilterValues>)savedFilters["complexFilters"];
                }
            }

            //This cached content is for the complex filter list. It is used by the list cell while processed in the background, otherwise application will crash, due to coloring(.NET)
            if (complexFilterTextCache != null)
            {
                complexFilterTextCache.Clear();
                complexFilterTextCache = null;
            }
            if (complexFilters != null)
            {
                complexFilterTextCache = new Dictionary<PlaceSummary, List<string>>();
            }
        }

        /// <summary>
        /// Without saved session filters nothing is filtered. Otherwise each criterion applies only
        /// when this list offers it and the session holds it.
        /// </summary>
        protected override void ApplyCurrentFilter()
        {

            if (WorkingSet == null)
            {
                WorkingSet = GetPlaces();
            }

            if (Services.AppSession.CheckKey(FilterPresenter.SessionKey))  //Get all filter criteria
            {
                var savedFilters = Services.AppSession.GetDictionaryForKey(FilterPresenter.SessionKey);

                if (PossibleFilters.ContainsKey("distance"))
                {
                    FilterByDistance(savedFilters);
                }

                if (PossibleFilters.ContainsKey("price"))
                {
                    FilterByPrice(savedFilters);
                }


                if (PossibleFilters.ContainsKey("rating"))
                {
                    FilterByRating(savedFilters);
                }

                if (PossibleFilters.ContainsKey("cellsContent"))
                {
                    FilterWithComplexFilter(savedFilters);
                }
                else
                {
                    // Clears filters saved by a list that offers complex filters when this one
                    // does not.
                    complexFilters = null;
                }

                // Subclass hook, run after all the built-in criteria.
                AdditionnalApplyFilters(savedFilters);
            }
        }

        protected void FilterByPrice(Dictionary<string, object> savedFilters)
        {
            if (savedFilters.ContainsKey("price"))
            {

                // Saved prices are attribute Order values, mapped to the ids of price-range leaf
                // attributes; saving {1,2} selects the ids of the leaves whose Order is 1 or 2.
                int[] price = savedFilters.Where(x => x.Key == "price").Select(x => (int[])x.Value).FirstOrDefault();
                int[] priceValues = Services.ModelQuery.Common.GetAllAttributes().GetAttributeLeaves((int)AttributeRootEnum.RestaurantPriceRange).Where(x => price.Contains(x.Order)).Select(x => x.Id).ToArray();
                WorkingSet.Filter(x => !x.AttributeIds.Any(y => priceValues.Contains(y)));
            }
        }

        protected void FilterByRating(Dictionary<string, object> savedFilters)
        {
            if (savedFilters.ContainsKey("rating"))
            {
                // Saved ratings are compared with each place's GetRating value.
                int[] rating = savedFilters.Where(x => x.Key == "rating").Select(x => (int[])x.Value).FirstOrDefault();

                WorkingSet.Filter(x => !rating.Contains(((PlaceSummaryEx)x).GetRating()));
            }
        }

        protected void FilterByDistance(Dictionary<string, object> savedFilters)
        {
            if (savedFilters.ContainsKey("distance"))
            {
                // Dictionary keys are unique, so Where yields one entry and Min is just the first
                // element of the saved array; {5} gives 5.
                Int32 minDistance = savedFilters.Where(x => x.Key == "distance").Select(x => ((int[])x.Value)[0]).Min();
                WorkingSet.Filter(x => x.DistanceFromUser > minDistance);
            }
        }

        protected void FilterWithComplexFilter(Dictionary<string, object> savedFilters)
        {
            if (savedFilters.ContainsKey("complexFilters"))
            {
                // Each complex filter is passed to WorkingSet.Filter in turn, with a predicate on
                // the place's attribute ids.
                complexFilters = (Dictionary<int, FilterValues>)savedFilters["complexFilters"];

                foreach (var filter in complexFilters)
                {
                    WorkingSet.Filter(x => !x.AttributeIds.Any(y => filter.Value.Contains(y)));

                }
            }
        }

        /// <summary>
        /// Applies only the complex filter whose FilterKey equals the current sort's KeyId, that
        /// is, the attribute sort added by AddSortOption, and stops at the first match.
        /// </summary>
        protected override void ApplyFilterToGroup()
        {
            if (complexFilters != null)
            {

                foreach (var filter in complexFilters)
                {
                    if (filter.Value.FilterKey == currentSortOption.KeyId)
                    {
                        WorkingSet.FilterGroup(filter.Value.Values.ToArray());
                        break;
                    }
                }
            }
        }
        #endregion Overridden Methods

        #region IEventListDataSource
        public PlaceSummaryList GetFilteredPlaces()
        {
            return Places;
        }

        /// <summary>
        /// The title is always the "no place" text. The filtered hint appears only when saved
        /// filters exist and places existed before filtering.
        /// </summary>
        public void UpdateMessageFooterCell(IListCell cell)
        {
            if (Services.AppSession.CheckKey(FilterPresenter.SessionKey))
            {
                var savedFilters = Services.AppSession.GetDictionaryForKey(FilterPresenter.SessionKey);

                cell.Title.Text = Services.GetText("NoPlace");

                if (UnfilteredCount > 0 && savedFilters.Count >= 0)
                {
                    cell.Subtitle1.Text = Services.GetText("NoPlaceFiltered");
                }
                else
                {
                    cell.Subtitle1.Text = String.Empty;
                }
            }
            else
            {
                cell.Title.Text = Services.GetText("NoPlace");
                cell.Subtitle1.Text = String.Empty;
            }

            cell.AdjustLayout();
        }

        /// <summary>
        /// Always passes the root attributes; adds the region when set, and the place type only
        /// when there are no attributes.
        /// </summary>
        public PlaceSummaryList GetPlaces()
        {
            PlaceParameter parameter = new PlaceParameter()
            {
                AttributeIds = m_rootPresenter.RootAttributes
            };
            if (RegionId.HasValue)
            {
                parameter.RegionIds = new int[] { RegionId.Value };
            }


            if (m_rootPresenter.Attributes == null || m_rootPresenter.Attributes.Count() == 0)
            {
                parameter.Types = new int[] { (int)m_rootPresenter.PlaceType };
            }

            // The query must return a PlaceSummaryListEx; otherwise the as-cast gives null and the
            // next line throws.
            PlaceSummaryListEx placeList = Services.ModelQuery.Place.GetPlacesWithParameters(parameter) as PlaceSummaryListEx;
            placeList.UseSpecializedTitle(m_rootPresenter.Attributes);
            return placeList;
        }

        protected virtual void AdditionnalApplyFilters(Dictionary<string, object> savedFilters) { }
        public PlaceSummaryPresenter RootPresenter { get { return m_rootPresenter; } }

        public Boolean IsSortable { get { return m_rootPresenter.IsSortable; } }
        #endregion

        #region Specific to ELSATIA

        private void AddRegionToFilter()
        {
            AddComplexFilter(Services.GetText("FilterByRegion"), (int)AttributeRootEnum.RegionType);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each filter key may be added only once.
        /// </summary>
        protected void AddFilter(string key, object filter)
        {
            if (_possibleFilters == null)
            {
                _possibleFilters = new Dictionary<string, object>();
            }

            _possibleFilters.Add(key, filter);
        }

        /// <summary>
        /// Every complex filter sits under "cellsContent" as display text mapped to its attribute
        /// root; a duplicate text throws.
        /// </summary>
        private void AddComplexFilter(string key, int id)
        {
            if (_possibleFilters == null)
            {
                _possibleFilters = new Dictionary<string, object>();
            }

            Dictionary<string, AttributeRootEnum> dic;

            if (!_possibleFilters.ContainsKey("cellsContent"))
            {
                dic = new Dictionary<string, AttributeRootEnum>();
                _possibleFilters.Add("cellsContent", dic);
            }
            else
            {
                dic = (Dictionary<string, AttributeRootEnum>)_possibleFilters["cellsContent"];
            }

            dic.Add(key, (AttributeRootEnum)id);
        }

        /// <summary>
        /// Adds the filter only when the root exists and has child attributes, labelled with the
        /// attribute's own description.
        /// </summary>
        protected void AddAttributeFilter(AttributeRootEnum rootId)
        {
            Attribute attribute = attributeStore.GetAttributeById((int)rootId);

            if (attribute != null)
            {
                if (attribute.HasChild)
                {
                    AddComplexFilter(attribute.Description, (int)rootId);
                }

            }
        }


        /// <summary>
        /// Same as above, but labelled with the caller's text.
        /// </summary>
        protected void AddAttributeFilter(AttributeRootEnum rootId, string description)
        {
            Attribute attribute = attributeStore.GetAttributeById((int)rootId);

            if (attribute != null)
            {
                if (attribute.HasChild)
                {
                    AddComplexFilter(description, (int)rootId);
                }

            }
        }
        #endregion Specific to ELSATIA

        #region BuildFilter
        /// <summary>
        /// Adds nothing here, so this class itself can offer at most the region filter.
        /// </summary>
        public virtual void BuildPossibleFilters()
        {
        }

        #endregion
    }
}
