/*
 * Declares string constants that serve as text keys, grouped by screen or feature with regions
 * nested inside one outer region. Every value is spelled exactly like its identifier, and C#
 * forbids two members with one name, so no two keys in this class share a value. The constants
 * carry key names only; none holds displayed text, a URL or an address itself. Regions only fold
 * the source and change nothing at run time.
 */
namespace ELSATIA
{
    /// <summary>
    /// Static, with only const members: C# copies each value into any assembly that reads it when
    /// that assembly is compiled, so changing a string means rebuilding those callers, while
    /// renaming an identifier but keeping its string keeps the key. TourismCore has its own TextKey
    /// class, so a file importing both namespaces must qualify the name.
    /// </summary>
    public static class TextKey
    {
#region DynamicTextKey

        /// <summary>
        /// The seven sort keys share the SortBy prefix with a criterion appended; any code that
        /// builds a key from that prefix needs the exact spelling and case.
        /// </summary>
        public const string SortByName = "SortByName";
        public const string SortByDistance = "SortByDistance";
        public const string SortByPrice = "SortByPrice";
        public const string SortByRating = "SortByRating";
        public const string SortByCategory = "SortByCategory";
        public const string SortByType = "SortByType";
        public const string SortByTime = "SortByTime";

        /// <summary>
        /// Five FilterBy keys name filter criteria; FilterFree and FilterNoneSelected follow in the
        /// same group without that prefix.
        /// </summary>
        public const string FilterByRegion = "FilterByRegion";
        public const string FilterByRating = "FilterByRating";
        public const string FilterByPrice = "FilterByPrice";
        public const string FilterByDistance = "FilterByDistance";
        public const string FilterByType = "FilterByType";
        public const string FilterFree = "FilterFree";
        public const string FilterNoneSelected = "FilterNoneSelected";

        /// <summary>
        /// Two keys, one per comment source; unlike CommentProviderEnum they are strings, so going
        /// from an enum member to one of these keys takes explicit mapping code.
        /// </summary>
        public const string CommentProviderNameQuebecRegion = "CommentProviderNameQuebecRegion";
        public const string CommentProviderNameTripAdvisor = "CommentProviderNameTripAdvisor";

        public const string FilterTo = "FilterTo";
        public const string FilterTitle = "FilterTitle";
        public const string FilterDistanceMaxSelected = "FilterDistanceMaxSelected";

        /// <summary>
        /// Three filter button captions: close, open and done.
        /// </summary>
        public const string ButtonFilterClose = "ButtonFilterClose";
        public const string ButtonFilters = "ButtonFilters";
        public const string ButtonFilterDone = "ButtonFilterDone";

        /// <summary>
        /// Connection-required messages exist separately for the slideshow here and for comments
        /// further down; they are two entries, not one shared text.
        /// </summary>
        public const string MsgConnectionRequiredForSlideshow = "MsgConnectionRequiredForSlideshow";
        /// <summary>
        /// The Camera and Poi callout keys match PictureCoordinateEnum's Camera and POI members by
        /// name only; nothing in the code links them.
        /// </summary>
        public const string SlideshowCameraCallout = "SlideshowCameraCallout";
        public const string SlideshowPoiCallout = "SlideshowPoiCallout";

        /// <summary>
        /// A pair of keys for opening and closing expandable text.
        /// </summary>
        public const string DisplayExpandableText = "DisplayExpandableText";
        public const string CloseExpandableText = "CloseExpandableText";

        /// <summary>
        /// Events and places each have a plain and a Filtered empty-list message; favorites and
        /// comments have only the plain one.
        /// </summary>
        public const string NoEvent = "NoEvent";
        public const string NoEventFiltered = "NoEventFiltered";
        public const string NoPlace = "NoPlace";
        public const string NoPlaceFiltered = "NoPlaceFiltered";
        public const string NoFavorite = "NoFavorite";
        public const string NoComments = "NoComments";

        /// <summary>
        /// PriceRangeTo is a separate key from FilterTo, so the two joining words can differ.
        /// </summary>
        public const string PriceRangeTo = "PriceRangeTo";

        public const string ManyPlaces = "ManyPlaces";

        public const string MsgConnectionRequiredForComments = "MsgConnectionRequiredForComments";

#region  Tabbar 1

        /// <summary>
        /// Only two keys sit in this tab group; TourismCore.TextKey has similar TabListTitle and
        /// TabMapTitle keys, which are different strings.
        /// </summary>
        public const string TabList = "TabList";
        public const string TabMap = "TabMap";

#endregion

#region Lodging Content

        /// <summary>
        /// TabInfoAbout and TabInfo are separate keys, so their texts can differ.
        /// </summary>
        public const string TabInfoAbout = "TabInfoAbout";
        public const string TabInfo = "TabInfo";
        public const string TabCredits = "TabCredits";

#endregion

#region Other content

        public const string TabHelp = "TabHelp";
        public const string TabAvis = "TabAvis";

#endregion

#region Buttons

        /// <summary>
        /// Three action button captions: navigate, call and website.
        /// </summary>
        public const string ButtonNavigate = "ButtonNavigate";
        public const string ButtonCall = "ButtonCall";
        public const string ButtonWebsite = "ButtonWebsite";

#endregion

#region Collateral View

        /// <summary>
        /// Download captions, a map guide, a download prompt, the data version and support mail
        /// fields; SupportEmailCc and SupportEmailRecipient are key names, not addresses.
        /// </summary>
        public const string ButtonDownload = "ButtonDownload";
        public const string ButtonDownloadOfflineMap = "ButtonDownloadOfflineMap";
        public const string MapUserGuide = "MapUserGuide";
        public const string PromptDownloadMap = "PromptDownloadMap";
        public const string DataVersion = "DataVersion";
        public const string GardanexWebsite = "GardanexWebsite";
        public const string SupportEmailCc = "SupportEmailCc";
        public const string SupportEmailRecipient = "SupportEmailRecipient";

#endregion

#region AboutView

        /// <summary>
        /// About keys fall into body texts, twelve AboutLink keys, and, after a blank line, five
        /// more AboutTitle headings; AboutTitle and AboutTitlePhotoCredit sit with the body texts.
        /// </summary>
        public const string AboutTitle = "AboutTitle";
        public const string AboutPhotoCredit = "AboutPhotoCredit";
        public const string AboutELSATIA = "AboutELSATIA";
        public const string AboutRealisation = "AboutRealisation";
        public const string AboutCollaboration = "AboutCollaboration";
        public const string AboutPartners = "AboutPartners";
        public const string AboutOtherPartners = "AboutOtherPartners";
        public const string AboutMadeBy = "AboutMadeBy";
        public const string AboutMadeWith = "AboutMadeWith";
        public const string AboutTitlePhotoCredit = "AboutTitlePhotoCredit";
        public const string AboutLinkELSATIA = "AboutLinkELSATIA";
        public const string AboutLinkCLD = "AboutLinkCLD";
        public const string AboutLinkCanada = "AboutLinkCanada";
        public const string AboutLinkGouvQc = "AboutLinkGouvQc";
        public const string AboutLinkCapitalDesk = "AboutLinkCapitalDesk";
        public const string AboutLinkCityQc = "AboutLinkCityQc";
        public const string AboutLinkCoteDeBeaupre = "AboutLinkCoteDeBeaupre";
        public const string AboutLinkIleOrleans = "AboutLinkIleOrleans";
        public const string AboutLinkJacquesCartier = "AboutLinkJacquesCartier";
        public const string AboutLinkPortneuf = "AboutLinkPortneuf";
        public const string AboutLinkGardanex = "AboutLinkGardanex";
        public const string AboutLinkAmalgame = "AboutLinkAmalgame";

        public const string AboutTitleApp = "AboutTitleApp";
        public const string AboutTitleELSATIA = "AboutTitleELSATIA";
        public const string AboutTitleSupport = "AboutTitleSupport";
        public const string AboutTitleRealisationOf = "AboutTitleRealisationOf";
        public const string AboutTitleGetSupport = "AboutTitleGetSupport";

#endregion

#region Event

        public const string EventNote = "EventNote";
        public const string EventPrice = "EventPrice";
        /// <summary>
        /// EventDatePickerFormat names a format entry instead of holding a format pattern, so its
        /// value cannot be passed directly to a date formatting call.
        /// </summary>
        public const string EventDatePickerFormat = "EventDatePickerFormat";
        public const string PickDate = "PickDate";

#endregion
        
#region FirstUsageView

        public const string FirstUsageMessage = "FirstUsageMessage";

#endregion

#region LodgingHelper

        /// <summary>
        /// The LodgingHelper and LRQHelper regions each hold a single key.
        /// </summary>
        public const string LodgingUnit = "LodgingUnit";

#endregion

#region LRQHelper

        public const string LRQStreetNamePrefix = "LRQStreetNamePrefix";

#endregion

#region DetailPlace

        /// <summary>
        /// The schedule has a plain and a Closed variant, followed by place and unit-count labels.
        /// </summary>
        public const string DetailSchedule = "DetailSchedule";
        public const string DetailScheduleClosed = "DetailScheduleClosed";
        public const string DetailPlace = "DetailPlace";
        public const string DetailUnitCount = "DetailUnitCount";

#endregion

#region Price Filter

        /// <summary>
        /// Four price filter keys: all, less than, more than and a Between pattern; like the rest,
        /// the pattern key's value is just its name.
        /// </summary>
        public const string PriceFilterAll = "PriceFilterAll";
        public const string PriceFilterLessThan = "PriceFilterLessThan";
        public const string PriceFilterMoreThan = "PriceFilterMoreThan";
        public const string PriceFilterBetweenPattern = "PriceFilterBetweenPattern";

#endregion

#region Parameters

        /// <summary>
        /// One settings title key; each option group below starts with a Key entry followed by its
        /// choices.
        /// </summary>
        public const string Settings = "Settings";

        /// <summary>
        /// Language has three choices: Automatic, French and English.
        /// </summary>
        public const string SettingsLanguageKey = "SettingsLanguageKey";
        public const string SettingsLanguageAutomatic = "SettingsLanguageAutomatic";
        public const string SettingsLanguageFrench = "SettingsLanguageFrench";
        public const string SettingsLanguageEnglish = "SettingsLanguageEnglish";

        /// <summary>
        /// Distance units copy the language group's layout: a Key entry, then Automatic, Km and
        /// Mile.
        /// </summary>
        public const string SettingsMetricKey = "SettingsMetricKey";
        public const string SettingsMetricAutomatic = "SettingsMetricAutomatic";
        public const string SettingsMetricKm = "SettingsMetricKm";
        public const string SettingsMetricMile = "SettingsMetricMile";

#endregion

#region Update

        /// <summary>
        /// Three keys for the map update prompt: message, defer and download.
        /// </summary>
        public const string UpdateNewMap = "UpdateNewMap";
        public const string UpdateLater = "UpdateLater";
        public const string UpdateDownload = "UpdateDownload";

#endregion

#region Share Screen

        public const string GardanexEmailSubject = "GardanexEmailSubject";

#endregion

#region Withouth Connection

        /// <summary>
        /// One key for a URL shown while offline.
        /// </summary>
        public const string UrlNotConnected = "UrlNotConnected";

#endregion

#region Social Networks

        /// <summary>
        /// Two social network URL keys; their values are key names, not URLs.
        /// </summary>
        public const string SocialNetworkFacebookUrl = "SocialNetworkFacebookUrl";
        public const string SocialNetworkTwitterUrl = "SocialNetworkTwitterUrl";

#endregion

#region Favorites

        /// <summary>
        /// This region holds the favorites title, eleven MenuType keys, edit and done buttons,
        /// eleven FavoriteImport keys and the service URL key.
        /// </summary>
        public const string FavoritesTitle = "FavoritesTitle";

        /// <summary>
        /// Eleven category keys from Restaurant to Other; MenuTypeLRQ and MenuTypeBit keep their
        /// names as written.
        /// </summary>
        public const string MenuTypeRestaurant = "MenuTypeRestaurant";
        public const string MenuTypeLodging = "MenuTypeLodging";
        public const string MenuTypeAttraction = "MenuTypeAttraction";
        public const string MenuTypeEvent = "MenuTypeEvent";
        public const string MenuTypeShopping = "MenuTypeShopping";
        public const string MenuTypeWashroom = "MenuTypeWashroom";
        public const string MenuTypeLRQ = "MenuTypeLRQ";
        public const string MenuTypeBit = "MenuTypeBit";
        public const string MenuTypeTheater = "MenuTypeTheater";
        public const string MenuTypeMustSee = "MenuTypeMustSee";
        public const string MenuTypeOther = "MenuTypeOther";

        public const string FavoritesButtonEdit = "FavoritesButtonEdit";
        public const string FavoritesButtonDone = "FavoritesButtonDone";
        
        public const string FavoriteImportTitle = "FavoriteImportTitle";
        public const string FavoriteImportSubtitle = "FavoriteImportSubtitle";
        public const string FavoriteImportMailPlaceholder = "FavoriteImportMailPlaceholder";
        public const string FavoriteImportCancel = "FavoriteImportCancel";
        public const string FavoriteImportButton = "FavoriteImportButton";
        public const string FavoriteImportAction = "FavoriteImportAction";
        public const string FavoriteImportHelpText = "FavoriteImportHelpText";
        /// <summary>
        /// Separate keys for zero, one and several imported items let a caller pick wording by
        /// count, for example 0, 1 or 3.
        /// </summary>
        public const string FavoriteImportedNothing = "FavoriteImportedNothing";
        public const string FavoriteImportedOne = "FavoriteImportedOne";
        public const string FavoriteImportedMany = "FavoriteImportedMany";
        public const string FavoriteImportFailedTryLater = "FavoriteImportFailedTryLater";

        public const string FavoriteServiceUrl = "FavoriteServiceUrl";

#endregion

#region Comments

        public const string CancelComment = "CancelComment";
        public const string SendComment = "SendComment";
        public const string CommentAddButton = "CommentAddButton";
        /// <summary>
        /// The comment count header has One and Many forms, paired like the import results above.
        /// </summary>
        public const string CommentHeaderAverage = "CommentHeaderAverage";
        public const string CommentHeaderReviewNumberOne = "CommentHeaderReviewNumberOne";
        public const string CommentHeaderReviewNumberMany = "CommentHeaderReviewNumberMany";

        /// <summary>
        /// Placeholders for five comment form fields: name, title, text, email and city.
        /// </summary>
        public const string CommentNamePlaceholder = "CommentNamePlaceholder";
        public const string CommentTitlePlaceholder = "CommentTitlePlaceholder";
        public const string CommentTextPlaceholder = "CommentTextPlaceholder";
        public const string CommentEmailPlaceholder = "CommentEmailPlaceholder";
        public const string CommentCityPlaceholder = "CommentCityPlaceholder";
        public const string CommentInstructions = "CommentInstructions";
        public const string CommentDateFormat = "CommentDateFormat";

        /// <summary>
        /// Two error keys: one for a failed post, one for an invalid form.
        /// </summary>
        public const string CommentPostErrorOccured = "CommentPostErrorOccured";
        public const string CommentFormNotValid = "CommentFormNotValid";

        /// <summary>
        /// Separate keys for reading and posting comments; both hold key names only.
        /// </summary>
        public const string CommentServiceUrl = "CommentServiceUrl";
        public const string CommentServicePostUrl = "CommentServicePostUrl";

#endregion

#region Search

        /// <summary>
        /// Eight search keys covering the remote server, local results, field hint, typing prompt,
        /// region subtitle and a retry error.
        /// </summary>
        public const string SearchRemoteServer = "SearchRemoteServer";
        public const string SearchLocalResult = "SearchLocalResult";
        /// <summary>
        /// The one-result form of SearchLocalResult.
        /// </summary>
        public const string SearchLocalSingleResult = "SearchLocalSingleResult";
        public const string SearchDoServerSearch = "SearchDoServerSearch";
        public const string SearchFieldHint = "SearchFieldHint";
        public const string SearchContinueTyping = "SearchContinueTyping";
        public const string SearchRegionResultSubTitle = "SearchRegionResultSubTitle";
        public const string SearchErrorTryLater = "SearchErrorTryLater";

#endregion

#region Applications

        /// <summary>
        /// One store URL key per platform, iOS and Android.
        /// </summary>
        public const string AppsUrlIOS = "AppsUrlIOS";
        public const string AppsUrlAndroid = "AppsUrlAndroid";

#endregion

#endregion
    }
}
