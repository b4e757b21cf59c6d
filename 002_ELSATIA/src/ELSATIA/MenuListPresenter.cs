/*
 * Drives the main menu list: it loads every menu, keeps the subset matching the root presenter's
 * region, and displays the top level. On a HomePresenter root, tapping a top-level parent menu
 * expands or collapses its children in place, by inserting them into or removing them from
 * ModelList and animating the affected rows. Any other row is logged to statistics and passed to
 * TriggerMenuAction, which opens the matching presenter through Services.ViewFlow.
 * InitializeWithView must run first, since it binds the view, records the language and loads the
 * list; OnListAppears then reloads only after a language change.
 */
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;
using CommonELSATIA;

namespace ELSATIA
{
    public class MenuListPresenter : ListPresenterBase<TourismCore.Menu>
    {
        /// <summary>
        /// Set in InitializeWithView; the row-selection handlers run only from events raised by
        /// this view, so it is already bound when they use it.
        /// </summary>
        private IHomeListView m_listView;
        /// <summary>
        /// Supplies the region scope through RegionId and, by its runtime type, decides whether
        /// parent menus expand in place.
        /// </summary>
        private readonly IInnerListRootPresenter m_rootPresenter;
        /// <summary>
        /// Full region-filtered menu set; ModelList holds only the rows currently displayed, and
        /// children are taken from here when a category expands.
        /// </summary>
        private MenuListEx m_menuList;
        /// <summary>
        /// Ids of top-level parent menus whose children are currently shown; cleared whenever menus
        /// are reloaded.
        /// </summary>
        private List<int> m_expendedCategories;

        /// <summary>
        /// Language of the last load; LoadRootData compares it with the preferred language to
        /// decide whether to reload.
        /// </summary>
        private LanguageEnum currentLanguage;

        /// <summary>
        /// -1 means no region menu root is known; IsRegionMenu tests against this value.
        /// </summary>
        private int RegionMenuRootId = -1;

        /// <summary>
        /// Set the region menu root id if a region menu is loaded
        /// </summary>
        /// <param name="menuList"></param>
        public void SetRegionMenuRootId(MenuListEx menuList)
        {
            // Runs on every menu reload, so the value reflects the latest menu set.
            RegionMenuRootId = menuList.GetRegionMenuRootId();
        }
        
        public MenuListPresenter(IInnerListRootPresenter rootPresenter)
        {
            m_rootPresenter = rootPresenter;
            m_expendedCategories = new List<int>();
        }

        public void InitializeWithView(IHomeListView view)
        {
            m_listView = view;
            // Captured before loading so the first OnListAppears does not trigger a second reload
            // unless the language changed in between.
            currentLanguage = Services.PreferedLanguage;
            // Call once per view: each call adds another handler to RowSelected.
            m_listView.RowSelected += OnRowSelected;

            // true forces a load regardless of the stored language.
            LoadRootData(true);
        }

        private void GetMenus()
        {
            // Fetches every menu; the casts below expect the query to return a MenuListEx
            // instance.
            TourismCore.MenuList menuListDTO = Services.ModelQuery.Common.GetAllMenus();

            // Must run before filtering, because FilterByRegionId takes the region menu root id as
            // an argument.
            SetRegionMenuRootId((MenuListEx)menuListDTO);

            // Retain only menus with a region atribute.
            m_menuList = ((MenuListEx)menuListDTO).FilterByRegionId(m_rootPresenter.RegionId, RegionMenuRootId);

            // Expanded state is cleared because ModelList is rebuilt from top-level rows only, so
            // no children remain inserted.
            m_expendedCategories = new List<int>();
        }

        public override void OnListAppears()
        {
            base.OnListAppears();
           
            // false reloads only when Services.PreferedLanguage differs from the language of the
            // last load; otherwise the current list and expanded categories are kept.
            LoadRootData(false);
        }  
        
        public void LoadRootData(bool initializing)
        {
            if (initializing || 
                Services.PreferedLanguage != currentLanguage)
            {
                GetMenus();

                // A region root shows the children of the region menu root; the home root
                // (RegionId null) shows menus that have no parent.
                if (m_rootPresenter.RegionId != null)
                    ModelList = m_menuList.FilterByParentId(RegionMenuRootId);
                else
                    ModelList = m_menuList.FilterByParentId(null);

                // Guards calls made before a view is bound, since LoadRootData is public.
                if (m_listView != null)
                    m_listView.ReloadData();

                // Recorded after reloading, so later appearances with the same language skip the
                // reload.
                currentLanguage = Services.PreferedLanguage;
            }
        }

        public override void UpdateCell(IListCell cell, int index)
        {
            var item = GetItemAt(index);
            cell.Title.Text = item.Title;
            cell.ModelId = item.Id;

            // Cells that support a rotating accessory get RotateAccessoryView(true) on each bind;
            // other cells skip it.
            if (cell is IRotativeAccessoryView)
                ((IRotativeAccessoryView)cell).RotateAccessoryView(true);

            // The path is null when the menu has no mapped icon.
            cell.Image.SetFileImage(GetImageFullName(item));
        }

        /// <summary>
        /// Maps a menu to its blue icon path by testing the menu Id, and for some categories its
        /// ParentId, against fixed menu ids. The first matching branch wins, and an unmatched or
        /// null menu yields null rather than an empty string. For example, a child of
        /// MenuEnum.Events gets menu_event_bleu.png under Resource/UI2014.
        /// </summary>
        public static string GetImageFullName(TourismCore.Menu menu)
        {
            string imageName = "";

            if (menu != null)
            {
                // Children of attractions share the parent icon; only attractions, events, shops
                // and useful information pass their icon to children this way.
                if (menu.Id == (int)MenuEnum.Attractions ||
                    menu.ParentId == (int)MenuEnum.Attractions ||
                    menu.Id == (int)CustomMenuEnum.MustSeeRoot)
                {
                    imageName = "menu_attrait_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.Events ||
                         menu.ParentId == (int)MenuEnum.Events)
                {
                    imageName = "menu_event_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.Restaurants ||
                         menu.Id == (int)CustomMenuEnum.NearbyRestaurant)
                {
                    imageName = "menu_resto_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.Lodgings ||
                         menu.Id == (int)CustomMenuEnum.NearbyLodging)
                {
                    imageName = "menu_hebergement_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.Shops ||
                         menu.ParentId == (int)MenuEnum.Shops ||
                         menu.Id == (int)CustomMenuEnum.NearbyBusiness)
                {
                    imageName = "menu_magasin_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.Discover)
                {
                    imageName = "menu_decouverte_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.Multimedia)
                {
                    imageName = "menu_image_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.UsefulInformation ||
                         menu.ParentId == (int)MenuEnum.UsefulInformation)
                {
                    imageName = "menu_info_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.Settings)
                {
                    imageName = "menu_setting_bleu.png";
                }
                else if (menu.Id == (int)MenuEnum.AboutELSATIA)
                {
                    imageName = "menu_apropos_bleu.png";
                }
                else if (menu.Id == (int)CustomMenuEnum.SocialNetworks)
                {
                    imageName = "menu_social_bleu.png";
                }
                else if (menu.Id == (int)CustomMenuEnum.Favorites)
                {
                    imageName = "menu_fav_bleu.png";
                }
            }

            // An empty name becomes null so callers can tell that no icon exists.
            return string.IsNullOrEmpty(imageName) ? null :
                string.Format("Resource/UI2014/{0}", imageName);
        }

        /// <summary>
        /// Derives the white variant by replacing every "bleu" in the blue path with "blanc", e.g.
        /// menu_info_bleu.png becomes menu_info_blanc.png; a null path stays null.
        /// </summary>
        public static string GetWhiteImageFullName(TourismCore.Menu menu)
        {
            var blue = GetImageFullName(menu);
            return string.IsNullOrEmpty(blue) ? null : blue.Replace("bleu", "blanc");
        }

        public bool EntryIsSubCategory(int entry)
        {
            // Region roots show a flat list, so no row counts as a sub-category there.
            if (m_rootPresenter.RegionId != null)
                return false;

            var item = Menus.GetItemAt(entry);
            // On the home root the top-level rows have no parent, so a non-null ParentId marks a
            // child inserted by expanding a category.
            return item.ParentId != null;
        }

        public bool IsRegionMenu
        {
            // True once a menu reload found a region menu root id other than -1.
            get { return RegionMenuRootId != -1; }
        }

        protected TourismCore.MenuList Menus
        {
            // Null if ModelList is not a MenuList.
            get { return ModelList as TourismCore.MenuList; }
            set { ModelList = value; }
        }

        public void OnRowSelected(int index, IListCell cell)
        {
            // Normal tap path: expanding and collapsing also insert or remove the child rows in
            // ModelList.
            OnRowSelected(index, cell, true);
        }

        public void OnRowSelectedOnlyToggle(int index, IListCell cell)
        {
            // Toggle-only path: state and animations change, but collapsing leaves ModelList
            // untouched, and expanding inserts children only when none are already listed.
            OnRowSelected(index, cell, false);
        }

        private void OnRowSelected(int index, IListCell cell, bool insertRemoveFromModelList)
        {
            // True when HomePresenter is assignable to the root presenter's runtime type, that is
            // when the root is a HomePresenter; a subclass of HomePresenter would give false.
            bool isRootMenuPresenter = 
                this.m_rootPresenter.GetType().IsAssignableFrom(
                typeof(HomePresenter));

            var entry = GetItemAt(index) as MenuEx;
            // Expansion applies only to parent menus with no positive ParentId (a null ParentId
            // passes, since null > 0 is false) and only under the home root; every other row falls
            // through to navigation.
            if (entry.Type == TourismCore.MenuTypeEnum.ParentMenu &&
                !(entry.ParentId > 0) &&
                isRootMenuPresenter)
            {
                // An id in the list means the category is expanded, so this tap collapses it.
                if (m_expendedCategories.Contains(entry.Id))
                {
                    m_expendedCategories.Remove(entry.Id);
                    if (insertRemoveFromModelList)
                        ModelList = m_menuList.RemoveChilds(ModelList as TourismCore.MenuList, m_menuList, entry);

                    m_listView.AnimateAccessoryView(index, true);
                    // Hides the number of rows GetAddedElementCount reports for this entry, which
                    // has to match the rows inserted on expansion.
                    m_listView.AnimateHideRowsAtIndex(index, m_menuList.GetAddedElementCount(entry));
                }
                else
                {
                    m_expendedCategories.Add(entry.Id);

                    // Counts the children already present in the displayed list, e.g. 3 when an
                    // earlier toggle-only collapse left them there.
                    int maxChildsInList = ModelList.ToEnumerable().Where(x => x.ParentId == entry.Id).Count();
                    // Children are inserted when none are listed or on the normal tap path;
                    // otherwise only the rows already listed are animated, using their count.
                    if (maxChildsInList == 0 || insertRemoveFromModelList)
                    {
                        ModelList = m_menuList.AddChilds(ModelList as TourismCore.MenuList, m_menuList, entry);
                        m_listView.AnimateToggleRowsAtIndex(index, m_menuList.GetAddedElementCount(entry));
                    }
                    else
                        m_listView.AnimateToggleRowsAtIndex(index, maxChildsInList);

                    m_listView.AnimateAccessoryView(index, false);
                    // Only expansion is tracked; collapsing records no statistic.
                    ELSATIAStatistic.TrackCurrentMenu(entry);
                }

                // Parent-menu taps end here and never navigate.
                return;
            }
                  
            ELSATIAStatistic.TrackCurrentMenu(entry);
            TriggerMenuAction(entry);
        }

        /// <summary>
        /// Opens the screen for a menu by testing its flags and type in order; the first matching
        /// branch wins, and an entry matching none is only written to the console. The place
        /// branches pass the root presenter's RegionId, which is null under the home root, on to
        /// PlaceSummaryPresenter.
        /// </summary>
        private void TriggerMenuAction(MenuEx entry)
        {
            if (entry.IsPlaceMenu)
            {
                // GetPlaceTypeFromMenuType throws if entry.Type has no mapped place type.
                PlaceSummaryPresenter placeSummaryPresenter =
                    new PlaceSummaryPresenter(entry, GetPlaceTypeFromMenuType(entry.Type), m_rootPresenter.RegionId);

                Services.ViewFlow.NavigateTo(placeSummaryPresenter);
            }
            else if (entry.Type == TourismCore.MenuTypeEnum.Event)
            {
                // entry.Type is Event in this branch, so the post type passed is
                // PostTypeEnum.Event.
                EventSummaryPresenter evtSummaryPresenter = new EventSummaryPresenter(entry, GetEventTypeFromMenuType(entry.Type));
                Services.ViewFlow.NavigateTo(evtSummaryPresenter);
            }
            else if (entry.Type == CustomMenuTypeEnum.EventTheaters)
            {
                PlaceSummaryPresenter theatersSummaryPresenter =
                    new PlaceSummaryPresenter(entry, GetPlaceTypeFromMenuType(entry.Type), m_rootPresenter.RegionId);

                Services.ViewFlow.NavigateTo(theatersSummaryPresenter);
            }
            else if (entry.IsDiaporamaShowcaseMenu)
            {
                // Slideshows need a connection; when offline an alert is shown instead of
                // navigating.
                if (Services.Network.IsInternetAvailable)
                {
                    DiaporamaSummaryListPresenter diaporamaPresenter
                        = new DiaporamaSummaryListPresenter(entry);

                    Services.ViewFlow.NavigateTo(diaporamaPresenter);
                }
                else
                {
                    IAlertView alertView = Services.Device.NewAlert();
                    alertView.Show(Services.GetText("MsgConnectionRequiredForSlideshow"));
                }
            }
            else if (entry.IsRegionMenu)
            {
                // A missing RegionId becomes 0.
                RegionShowcasePresenter regionPresenter = new RegionShowcasePresenter(entry.RegionId.GetValueOrDefault());
                Services.ViewFlow.NavigateTo(regionPresenter);
            }
            else if (entry.IsFaqMenu)
            {
                UsefullInfoListPresenter faqListPresenter
                    = new UsefullInfoListPresenter(entry, CustomPostTypeEnum.FAQ);

                Services.ViewFlow.NavigateTo(faqListPresenter);
            }
            else if (entry.Type == CustomMenuTypeEnum.GettingHere)
            {
                UsefullInfoListPresenter gettingHereListPresenter
                    = new UsefullInfoListPresenter(entry, CustomPostTypeEnum.GetttingHereFAQ);

                Services.ViewFlow.NavigateTo(gettingHereListPresenter);
            }
            else if (entry.Type == CustomMenuTypeEnum.MovingAround)
            {
                UsefullInfoListPresenter movingAroundListPresenter
                    = new UsefullInfoListPresenter(entry, CustomPostTypeEnum.MovingAroundFAQ);

                Services.ViewFlow.NavigateTo(movingAroundListPresenter);
            }
            else if (entry.Type == CustomMenuTypeEnum.PublicWashroom)
            {
                PlaceSummaryPresenter toiletteSummaryPresenter = // Type -> Place Summary
                    new PlaceSummaryPresenter(entry, GetPlaceTypeFromMenuType(entry.Type), m_rootPresenter.RegionId);

                Services.ViewFlow.NavigateTo(toiletteSummaryPresenter);
            }
            else if (entry.Type == CustomMenuTypeEnum.SocialNetworkFacebook ||
                     entry.Type == CustomMenuTypeEnum.SocialNetworkTwitter)
            {
                if (Services.Network.IsInternetAvailable)
                {
                    var socialNetworkPresenter
                        = SocialNetworkPresenter.GetPresenter(entry);

                    // GetPresenter may return null, in which case the tap does nothing.
                    if (socialNetworkPresenter != null)
                        Services.ViewFlow.NavigateTo(socialNetworkPresenter);
                }
                else
                {
                    IAlertView alertView = Services.Device.NewAlert();
                    alertView.Show(Services.GetText("SysNoConnectionBody"));
                }
            }
            else if (entry.IsBitMenu)
            {
                PlaceSummaryPresenter bitSummaryPresenter =
                    new PlaceSummaryPresenter(entry, GetPlaceTypeFromMenuType(entry.Type), m_rootPresenter.RegionId);
            
                Services.ViewFlow.NavigateTo(bitSummaryPresenter);
            }
            else if (entry.IsAboutMenu)
            {
                AboutPresenter aboutPresenter = new AboutPresenter();
                Services.ViewFlow.NavigateTo(aboutPresenter);
            }
            else if (entry.IsQuebecRoadMenu)
            {
                LRQShowcaseListPresenter lrqPresenter = new LRQShowcaseListPresenter();
                Services.ViewFlow.NavigateTo(lrqPresenter);
            }
            else if (entry.IsMustSeeMenu)
            {
                PlaceSummaryPresenter mustSeePresenter =
                    new PlaceSummaryPresenter(entry, GetPlaceTypeFromMenuType(entry.Type), m_rootPresenter.RegionId);

                Services.ViewFlow.NavigateTo(mustSeePresenter);
            }
            else if (entry.IsSettingMenu)
            {
                SettingListPresenter settingSummaryPresenter
                    = new SettingListPresenter(entry);

                Services.ViewFlow.NavigateTo(settingSummaryPresenter);
            }
            else if (entry.Type == CustomMenuTypeEnum.Favorites)
            {
                FavoriteSummaryPresenter favoriteSummaryPresenter
                   = new FavoriteSummaryPresenter(entry);

                Services.ViewFlow.NavigateTo(favoriteSummaryPresenter);
            }
            else if (entry.Type == CustomMenuTypeEnum.MobileApps)
            {
                Services.ViewFlow.IfConnectedProceed(() =>
                {
                    string key = null;
                    // The OS family picks the text key that supplies the URL for
                    // MobileApplicationsPresenter; any other family leaves key null and nothing
                    // opens.
                    if (Services.Device.OSFamily == "iOS")
                        key = "AppsUrlIOS";
                    else if (Services.Device.OSFamily == "Android")
                        key = "AppsUrlAndroid";

                    if (!string.IsNullOrEmpty(key))
                    {
                        MobileApplicationsPresenter appsSummaryPresenter =
                            new MobileApplicationsPresenter(Services.GetText(key));

                        Services.ViewFlow.NavigateTo(appsSummaryPresenter);
                    }
                });
            }
            else
            {
                System.Console.WriteLine("{0} is not ViewFlowed", entry.Title);
            }
        }

        private PlaceTypeEnum GetPlaceTypeFromMenuType(MenuTypeEnum menuType)
        {
            PlaceTypeEnum type;

            // The guarded cases compare with ==, so the switch can match values that need not be
            // compile-time constants; any other menu type throws.
            switch (menuType)
            {
                case var _ when menuType == MenuTypeEnum.Attraction:
                    type = PlaceTypeEnum.Attraction;
                    break;
                case var _ when menuType == MenuTypeEnum.Business:
                    type = PlaceTypeEnum.Shop;
                    break;
                case var _ when menuType == MenuTypeEnum.Lodging:
                    type = PlaceTypeEnum.Lodging;
                    break;
                case var _ when menuType == MenuTypeEnum.Restaurant:
                    type = PlaceTypeEnum.Restaurant;
                    break;
                case var _ when menuType == CustomMenuTypeEnum.MustSeeAttraction:
                    type = CustomPlaceType.MajorAttraction;
                    break;
                case var _ when menuType == CustomMenuTypeEnum.EventTheaters:
                    type = CustomPlaceType.Theater;
                    break;
                case var _ when menuType == CustomMenuTypeEnum.Bit:
                    type = CustomPlaceType.BIT;
                    break;
                case var _ when menuType == CustomMenuTypeEnum.PublicWashroom:
                    type = CustomPlaceType.Toilette;
                    break;
                default:
                    throw new System.Exception("No place type binded with this menu type");
            }

            return type;
        }

        /// <summary>
        /// Maps the Event and Promotion menu types to post types and throws for any other type.
        /// </summary>
        private PostTypeEnum GetEventTypeFromMenuType(MenuTypeEnum menuType)
        {
            PostTypeEnum type;

            switch (menuType)
            {
                case var _ when menuType == MenuTypeEnum.Event:
                    type = PostTypeEnum.Event;
                    break;
                case var _ when menuType == MenuTypeEnum.Promotion:
                    type = PostTypeEnum.Promotion;
                    break;
                default:
                    throw new System.Exception("No post type binded with this menu type");
            }

            return type;
        }

        public IInnerListRootPresenter RootPresenter { get { return m_rootPresenter; } }
    }
}
