/*
 * Defines app-specific enum-like values on top of the TourismCore types. The Custom... structs
 * hold static readonly values numbered upward from each core enum's CustomBase: CustomBase + 1, +
 * 2 and so on. ExtensionKeyEnum and AttributeRootEnum instead wrap a plain int and convert
 * implicitly both ways. That lets their fixed ids be declared as integer literals and cast with
 * (int) where TourismCore calls take an int, as PlaceSummaryEx does for GetAttributes and
 * GetExtensions.
 */
namespace ELSATIA
{
    using TourismCore;

    /// <summary>
    /// Used to extend/override the base platform functionalities
    /// </summary>
    public struct CustomMenuTypeEnum
    {
        /// <summary>
        /// MenuEx's Is... properties compare against these values, so each offset must stay
        /// distinct for those tests to tell menu types apart.
        /// </summary>
        public static readonly MenuTypeEnum
            About = MenuTypeEnum.CustomBase + 1,
            QuebecRoad = MenuTypeEnum.CustomBase + 2,
            Bit = MenuTypeEnum.CustomBase + 3,
            ImageAlbum = MenuTypeEnum.CustomBase + 4,
            FAQ = MenuTypeEnum.CustomBase + 5,
            Shopping = MenuTypeEnum.CustomBase + 6,
            MustSeeAttraction = MenuTypeEnum.CustomBase + 7,
            Settings = MenuTypeEnum.CustomBase + 8,
            RegionMenuRoot = MenuTypeEnum.CustomBase + 9,
            GettingHere = MenuTypeEnum.CustomBase + 10,
            MovingAround = MenuTypeEnum.CustomBase + 11,
            PublicWashroom = MenuTypeEnum.CustomBase + 12,
            SocialNetworkFacebook = MenuTypeEnum.CustomBase + 13,
            SocialNetworkTwitter = MenuTypeEnum.CustomBase + 14,
            Favorites = MenuTypeEnum.CustomBase + 15,
            EventTheaters = MenuTypeEnum.CustomBase + 16,
            MobileApps = MenuTypeEnum.CustomBase + 17;
    }

    public struct CustomSortOptionEnum
    {
        /// <summary>
        /// Sort options beyond the core ones, numbered from SortOptionEnum.CustomBase + 1.
        /// </summary>
        public static readonly SortOptionEnum
            ByPrice = SortOptionEnum.CustomBase + 1,
            ByRating = SortOptionEnum.CustomBase + 2,
            ByType = SortOptionEnum.CustomBase + 3;
    }

    public struct CustomPlaceType
    {
        /// <summary>
        /// Place types beyond the core ones, numbered from PlaceTypeEnum.CustomBase + 1.
        /// </summary>
        public static readonly PlaceTypeEnum
            BIT = PlaceTypeEnum.CustomBase + 1,
            MajorAttraction = PlaceTypeEnum.CustomBase + 2,
            AlbumPhoto = PlaceTypeEnum.CustomBase + 3,
            Toilette = PlaceTypeEnum.CustomBase + 4,
            Theater = PlaceTypeEnum.CustomBase + 5;
    }

    public struct CustomPostTypeEnum
    {
        public static readonly PostTypeEnum
            FAQ = PostTypeEnum.CustomBase + 1,
            GetttingHereFAQ = PostTypeEnum.CustomBase + 2,
            MovingAroundFAQ = PostTypeEnum.CustomBase + 3;


        /// <summary>
        /// Compares the values as ints, so any PostTypeEnum value counts as a FAQ subtype when its
        /// number equals one of the three custom FAQ values.
        /// </summary>
        public static bool IsFAQSubType(TourismCore.PostTypeEnum subtype)
        {
            return ((int)subtype == (int)CustomPostTypeEnum.FAQ
                || (int)subtype == (int)CustomPostTypeEnum.GetttingHereFAQ
                || (int)subtype == (int)CustomPostTypeEnum.MovingAroundFAQ);
        }
    }

    public struct ExtensionKeyEnum
    {
        /// <summary>
        /// A default-constructed instance holds 0.
        /// </summary>
        private int value;
        public ExtensionKeyEnum(int i)
        {
            value = i;
        }

        /// <summary>
        /// Each initializer goes through the implicit int-to-struct conversion defined below. The
        /// number is the extension key that PlaceSummaryEx passes to GetExtensions, for example
        /// MemberLocalizedThumbnail for the thumbnail lookup.
        /// </summary>
        public static readonly ExtensionKeyEnum
            MemberAlternateName = 1,
            MemberAlternateDescription = 2,
            MemberLocalizedThumbnail = 3,
            MemberSlideUrl = 4,
            MemberAlternateDescriptionTitle = 5,
            PhotoCredit = 6,
            MemberAlternateDescriptionUrl = 7,
            MemberScheduleOpened = 8,
            EventCost = 9,
            MemberScheduleClosed = 10,
            MemberLogdingUnitCount = 11,
            EventScheduleDate = 12,
            EventScheduleTime = 13,
            EventScheduleHour = 14,
            EventScheduleNote = 15,
            BitScheduleLine = 16,
            CameraLatitude = 17,
            CameraLongitude = 18,
            DisplayComments = 19;

        public int EnumValue
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Lets a key be cast with (int), as PlaceSummaryEx does before calling GetExtensions.
        /// </summary>
        public static implicit operator int(ExtensionKeyEnum type)
        {
            return type.EnumValue;
        }

        /// <summary>
        /// Allows the integer literals above and any int to become a key without an explicit
        /// constructor call.
        /// </summary>
        public static implicit operator ExtensionKeyEnum(int i)
        {
            return new ExtensionKeyEnum(i);
        }
    }

    public struct AttributeRootEnum
    {
        private int value;
        public AttributeRootEnum(int i)
        {
            value = i;
        }

        /// <summary>
        /// Root attribute ids. MajorTypeAttraction and ActivityRoot are both 100, so they name the
        /// same id, and equality checks cannot tell them apart.
        /// </summary>
        public static readonly AttributeRootEnum
            ActivityRoot = 100,
            ActivityType = 101,
            ActivityTourismType = 108,
            ActivityAdventureType = 118,
            ActivitySportType = 131,
            ActivityFoodType = 144,
            ActivityTourType = 148,
            ActivityTheaterType = 160,
            ActivityYouthType = 161,
            CuisineType = 301,
            RestaurantServiceType = 401,
            RestaurationType = 501,
            RestaurantPriceRange = 601,
            LodgingType = 701,
            LodgingBedBreakfast = 704,
            LodgingClassification = 801,
            ShoppingRoot = 900,
            ShoppingCenterType = 901,
            RetailStoreType = 902,
            DepartmentStoreType = 934,
            BITType = 1000,
            StoreLRQ = 1100,
			GettingHere = 1200,
			MovingAround = 1300,
            MajorTypeRestaurant = 1500,
            MajorTypeLodging = 1600,
            MajorTypeShop = 1700,
            MajorTypeAttraction = 100,
            DisplayComments = 2001,
            RegionType = 1,
            CommercialAvenueType = 5101,
            ParkingType = 5201,
            SpokenLanguage = 5301,
            MenuLanguage = 5401,
            EventType = 201,
            HandicappedAccess = 5501,
            TerraceType = 5601,
            InternetAccess = 5701,
            EventPriceType = 5800,
            EventFree = 5801;
           

        public int EnumValue
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Used by the (int) casts in PlaceSummaryEx's GetAttributes and GetAttributeTexts calls.
        /// </summary>
        public static implicit operator int(AttributeRootEnum type)
        {
            return type.EnumValue;
        }

        public static implicit operator AttributeRootEnum(int i)
        {
            return new AttributeRootEnum(i);
        }


    }


    /// <summary>
    /// Media types beyond the core ones, numbered from MediaTypeEnum.CustomBase + 1.
    /// </summary>
    public struct CustomMediaTypeEnum
    {
        public static readonly MediaTypeEnum
            ScreenshotWinter = MediaTypeEnum.CustomBase + 1,
            ScreenshotSummer = MediaTypeEnum.CustomBase + 2,
            ParallaxWinter = MediaTypeEnum.CustomBase + 3,
            ParallaxSummer = MediaTypeEnum.CustomBase + 4;
    }

}
