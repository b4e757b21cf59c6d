using System;
using System.Collections.Generic;
using NorleVel.Core.Mobile;
using System.Globalization;
using System.Linq;
using TourismCore;
using Attribute = TourismCore.Attribute;

namespace ELSATIA
{
    /// <summary>
    /// Place ex.
    /// </summary>
    public class PlaceEx : Place, IFavoriteItem
    {

        /// <summary>
        /// -1 marks "not computed yet"; the computed rating is 0 or higher (0 when the place has no
        /// classification attribute), so it is only worked out once.
        /// </summary>
        private int rating = -1;

        /// <summary>
        /// Like rating, -1 means the price range has not been read yet; priceMin and priceMax are
        /// always filled together by GetPriceRange.
        /// </summary>
        private int priceMin = -1;

        private int priceMax = -1;

        /// <summary>
        /// Null until the camera extensions have been parsed successfully; if parsing fails it
        /// stays null and is retried on the next read.
        /// </summary>
        private Coordinate? cameraCoordinate;

        /// <summary>
        /// Cached once computed, so later changes to CameraCoordinate through the setter do not
        /// refresh it.
        /// </summary>
        private double? cameraAngle;

        private bool isFavorite = false;
        /// <summary>
        /// Initializes a new instance of the <see cref="ELSATIA.PlaceEx"/> class.
        /// </summary>
        public PlaceEx()
            : base()
        {

        }
        /// <summary>
        /// Gets the merged address.
        /// </summary>
        /// <value>The merged address.</value>
        public string MergedAddress
        {
            get
            {
                string
                    result;
                // Lines are joined with "\n"; the city and postal code come after the street
                // lines, as "City, PostalCode", and the postal code is left out when there is no
                // city.
                if (!string.IsNullOrEmpty(AddressLine2))
                {
                    result = AddressLine1 + "\n" + AddressLine2;
                }
                else
                {
                    result = AddressLine1;
                }
                if (!string.IsNullOrEmpty(City))
                {
                    result = result + "\n" + City;
                    if (!string.IsNullOrEmpty(PostalCode))
                    {
                        result = result + ", " + PostalCode;
                    }
                }
                return (result);
            }
        }
        /// <summary>
        /// Gets the address and phones.
        /// </summary>
        /// <value>The address and phones.</value>
        public string AddressAndPhones
        {
            get
            {
                // The phone block is put under the address with a newline only when the address is
                // not empty, so no blank first line appears.
                string
                    result = MergedAddress;
                string
                    phones = Phones;
                if (phones != null && !string.IsNullOrEmpty(phones))
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        result += "\n";
                    }
                    result += phones;
                }
                return (result);
            }
        }

        private string Phones
        {
            get
            {
                // The result is never null, so a place with no phones gives an empty string.
                string result = string.Empty;
                if (!string.IsNullOrEmpty(Phone))
                {
                    result = Phone;
                }

                if (!string.IsNullOrEmpty(TollFreePhone))
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = TollFreePhone;
                    }
                    else
                    {
                        result = result + "\n" + TollFreePhone;
                    }
                }
                return (result);
            }
        }

        /// <summary>
        /// Gets the rating.
        /// </summary>
        /// <returns>The rating.</returns>
        public int GetRating()
        {
            // A Max over the classification Order values gives the highest class; for example,
            // attributes with Order 2 and 4 give a rating of 4.
            if (rating == -1)
            {

                List<Attribute> attributeRatingList = GetAttributes((int)AttributeRootEnum.LodgingClassification).ToList();
                if (attributeRatingList != null && attributeRatingList.Count > 0)
                {
                    rating = attributeRatingList.Max(x => x.Order);
                }
                else
                {
                    rating = 0;
                }
            }
            return (rating);
        }

        /// <summary>
        /// Gets the price min.
        /// </summary>
        /// <returns>The price min.</returns>
        public int GetPriceMin()
        {
            // Both getters share GetPriceRange, so reading either one fills both cached values.
            if (priceMin == -1)
            {
                GetPriceRange();
            }
            return priceMin;
        }

        /// <summary>
        /// Gets the price max.
        /// </summary>
        /// <returns>The price max.</returns>
        public int GetPriceMax()
        {
            if (priceMax == -1)
            {
                GetPriceRange();
            }
            return priceMax;
        }

        /// <summary>
        /// The price range uses the Order of the restaurant price attributes, not their text; with
        /// Orders 1, 3 and 2, min is 1 and max is 3. It is 0 and 0 when there are none.
        /// </summary>
        private void GetPriceRange()
        {
            List<Attribute> attributePriceList = GetAttributes((int)AttributeRootEnum.RestaurantPriceRange).ToList();
            if (attributePriceList != null && attributePriceList.Count > 0)
            {
                priceMin = attributePriceList.Min(x => x.Order);
                priceMax = attributePriceList.Max(x => x.Order);
            }
            else
            {
                priceMin = 0;
                priceMax = 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance got image.
        /// </summary>
        /// <value><c>true</c> if this instance got image; otherwise, <c>false</c>.</value>
        public bool GotImage
        {
            get
            {
                return (Image != null && Image.Length > 0);
            }
        }

        /// <summary>
        /// Gets the detail for member type.
        /// </summary>
        /// <returns>The detail for member type.</returns>
        /// <param name="attributesId">Attributes identifier.</param>
        public string GetSpecializedDetail(int[] attributesId)
        {
            if (attributesId != null && attributesId.Length > 0)
            {
                // Only the first matching alternate description is used; an empty text falls back
                // to Detail rather than trying the next match.
                var extension = GetExtensions((int)ExtensionKeyEnum.MemberAlternateDescription)
                    .Where(x => x.AttributeId != null).Where(x => attributesId.Contains(x.AttributeId.Value))
                        .FirstOrDefault();
                if (extension != null)
                {
                    if (!string.IsNullOrEmpty(extension.Text))
                    {
                        return (extension.Text);
                    }
                }
            }
            return (Detail);
        }
        /// <summary>
        /// Gets the title for member type.
        /// </summary>
        /// <returns>The title for member type.</returns>
        /// <param name="attributesId">Attributes identifier.</param>
        public string GetSpecializedTitle(int[] attributesId)
        {
            if (attributesId != null && attributesId.Length > 0)
            {
                // Same lookup as GetSpecializedDetail but on the title key, falling back to Title.
                var extension = GetExtensions((int)ExtensionKeyEnum.MemberAlternateDescriptionTitle).
                    Where(x => x.AttributeId != null).Where(x => attributesId.Contains(x.AttributeId.Value))
                		.FirstOrDefault();
                if (extension != null)
                {
                    if (!string.IsNullOrEmpty(extension.Text))
                    {
                        return (extension.Text);
                    }
                }
            }
            return (Title);
        }

        /// <summary>
        /// Gets the slide urls.
        /// </summary>
        /// <returns>The slide urls.</returns>
        public List<Extension> GetSlideUrls()
        {
            return GetExtensions((int)ExtensionKeyEnum.MemberSlideUrl).ToList();
        }

        /// <summary>
        /// Gets the spoken languages.
        /// </summary>
        /// <returns>The spoken languages.</returns>
        public List<string> GetSpokenLanguages()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.SpokenLanguage).ToList();
            return (result);
        }

        /// <summary>
        /// Gets a value indicating whether this instance display comments.
        /// </summary>
        /// <value><c>true</c> if this instance display comments; otherwise, <c>false</c>.</value>
        public bool DisplayComments
        {
            get
            {
                return (AttributeIds.Contains((int)AttributeRootEnum.DisplayComments));
            }
        }

        /// <summary>
        /// Price texts hold "min;max". Text without ';' is treated as both the minimum and the
        /// maximum.
        /// </summary>
        private string GetMinPrice(string priceRange)
        {
            int
                    index = priceRange.IndexOf(";");

            if (index < 0)
            {
                return (priceRange);
            }
            else
            {
                return (priceRange.Substring(0, index));
            }
        }

        /// <summary>
        /// For "10;" the maximum is empty, which GetRestaurantPriceRanges shows as "more than" the
        /// minimum.
        /// </summary>
        private string GetMaxPrice(string priceRange)
        {
            int
                    index = priceRange.IndexOf(";");

            if (index < 0)
            {
                return (priceRange);
            }
            else if (index < (priceRange.Length - 1))
            {
                return (priceRange.Substring(index + 1));
            }
            else
            {
                return (string.Empty);
            }
        }

        /// <summary>
        /// Gets the restaurant price ranges.
        /// </summary>
        /// <returns>The restaurant price ranges.</returns>
        public string GetRestaurantPriceRanges()
        {
            // The first attribute text gives the lower bound and the last gives the upper bound,
            // so this relies on the texts coming back in ascending order.
            List<string> priceRangeList = GetAttributeTexts((int)AttributeRootEnum.RestaurantPriceRange).ToList();
            if (priceRangeList.Count == 0)
            {
                return (string.Empty);
            }
            else
            {
                string
                lowest = priceRangeList[0];
                string
                    highest = priceRangeList[priceRangeList.Count - 1];

                string
                    minPrice = GetMinPrice(lowest);
                string
                    maxPrice = GetMaxPrice(highest);

                // Equal bounds, e.g. "20;20", leave only the minimum, so it is shown as "more than
                // 20".
                if (minPrice == maxPrice)
                {
                    maxPrice = string.Empty;
                }

                if (string.IsNullOrEmpty(minPrice))
                {
                    return (Services.GetText("PriceFilterLessThan") + maxPrice);
                }
                else if (string.IsNullOrEmpty(maxPrice))
                {
                    return (Services.GetText("PriceFilterMoreThan") + minPrice);
                }
                else
                {
                    return (string.Format(Services.GetText("PriceFilterBetweenPattern"), minPrice, maxPrice));
                }
            }
        }

        /// <summary>
        /// Gets the type of the lodging.
        /// </summary>
        /// <returns>The lodging type.</returns>
        public List<string> GetLodgingTypes()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.LodgingType).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the lodging classifications.
        /// </summary>
        /// <returns>The lodging classifications.</returns>
        public List<string> GetLodgingClassifications()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.LodgingClassification).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the menu languages.
        /// </summary>
        /// <returns>The menu languages.</returns>
        public List<string> GetMenuLanguages()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.MenuLanguage).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the internet access.
        /// </summary>
        /// <returns>The internet access.</returns>
        public List<string> GetInternetAccess()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.InternetAccess).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the parking types.
        /// </summary>
        /// <returns>The parking types.</returns>
        public List<string> GetParkingTypes()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.ParkingType).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the handicapped access.
        /// </summary>
        /// <returns>The handicapped access.</returns>
        public List<string> GetHandicappedAccess()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.HandicappedAccess).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the restaurant food type.
        /// </summary>
        /// <returns>The restaurant food type.</returns>
        public List<string> GetRestaurantFoodType()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.ActivityFoodType).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the restaurant cuisine type.
        /// </summary>
        /// <returns>The restaurant cuisine type.</returns>
        public List<string> GetRestaurantCuisineType()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.CuisineType).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the restauration service type.
        /// </summary>
        /// <returns>The restauration service type.</returns>
        public List<string> GetRestaurationServiceType()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.RestaurantServiceType).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the type of the restauration.
        /// </summary>
        /// <returns>The restauration type.</returns>
        public List<string> GetRestaurationType()
        {
            List<string> result = GetAttributeTexts((int)AttributeRootEnum.RestaurationType).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the bit schedule line.
        /// </summary>
        /// <returns>The bit schedule line.</returns>
        public List<string> GetBitScheduleLines()
        {
            // Ordered by Id so the schedule lines keep their stored order.
            List<string> result = GetExtensions((int)ExtensionKeyEnum.BitScheduleLine).OrderBy(x => x.Id).Select(x => x.Text).ToList();
            return (result);
        }

        /// <summary>
        /// Gets the schedule.
        /// </summary>
        /// <value>The schedule.</value>
        public List<string> Schedule
        {
            get
            {
                string schedule = GetExtensionText((int)ExtensionKeyEnum.MemberScheduleOpened);
                string closed = GetExtensionText((int)ExtensionKeyEnum.MemberScheduleClosed);
                // The literal "/n" (not a newline) is used as the separator for the join and the
                // split, so both must change together; empty parts are dropped by the split.
                if (!string.IsNullOrEmpty(closed))
                {
                    // Add a title before the closed period
                    closed = Services.GetText("DetailScheduleClosed") + closed;

                    // Concate schedule with the closed period for future split
                    schedule = String.Join("/n", schedule, closed);
                }
                if (!string.IsNullOrEmpty(schedule))
                {
                    return (schedule.Split(new string[] { "/n" }, StringSplitOptions.RemoveEmptyEntries).ToList());
                }
                else
                {
                    // Null rather than an empty list when there is neither an opening nor a closed
                    // schedule.
                    return (null);
                }
            }
        }


        /// <summary>
        /// Gets the schedule closed.
        /// </summary>
        /// <value>The schedule closed.</value>
        public string ScheduleClosed
        {
            get
            {
                string result = GetExtensionText((int)ExtensionKeyEnum.MemberScheduleClosed);
                return (result);
            }
        }


        /// <summary>
        /// Gets the photo credit.
        /// </summary>
        /// <value>The photo credit.</value>
        public string PhotoCredit
        {
            get
            {
                string result = GetExtensionText((int)ExtensionKeyEnum.PhotoCredit);
                return (result);
            }
        }


        /// <summary>
        /// Gets the logding unit count.
        /// </summary>
        /// <value>The logding unit count.</value>
        public string LogdingUnitCount
        {
            get
            {
                string result = GetExtensionText((int)ExtensionKeyEnum.MemberLogdingUnitCount);
                return (result);
            }
        }

        /// <summary>
        /// Gets the camera coordinate.
        /// </summary>
        /// <value>The camera coordinate.</value>
        public Coordinate CameraCoordinate
        {
            get
            {
                if (this.cameraCoordinate == null)
                {
                    string
                        latitude = GetExtensionText((int)ExtensionKeyEnum.CameraLatitude);

                    string
                        longitude = GetExtensionText((int)ExtensionKeyEnum.CameraLongitude);

                    if (!string.IsNullOrEmpty(latitude) && !string.IsNullOrEmpty(longitude))
                    {
                        double
                            valueCameraLatitude;
                        double valueCameraLongitude;

                        // The invariant culture makes '.' the decimal separator no matter what the
                        // device locale is.
                        if (double.TryParse(latitude, NumberStyles.Any, CultureInfo.InvariantCulture, out valueCameraLatitude)
                            && double.TryParse(longitude, NumberStyles.Any, CultureInfo.InvariantCulture, out valueCameraLongitude))
                        {
                            this.cameraCoordinate = new Coordinate(valueCameraLatitude, valueCameraLongitude);
                        }
                    }
                }
                // When no camera coordinate is set, this gives default(Coordinate), which
                // HasBothCoordinates treats as empty.
                return (this.cameraCoordinate.GetValueOrDefault());
            }
            set
            {
                this.cameraCoordinate = value;
            }
        }

        private bool HasBothCoordinates
        {
            get
            {
                return ((!CameraCoordinate.IsEmpty() && !Coordinate.IsEmpty()));
            }
        }

        /// <summary>
        /// Gets the camera angle.
        /// </summary>
        /// <value>The camera angle.</value>
        public double CameraAngle
        {
            get
            {
                if (this.cameraAngle == null)
                {
                    if (HasBothCoordinates)
                    {
                        // 0 is used when either coordinate is missing.
                        this.cameraAngle = this.CameraCoordinate.GetAngleTo(this.Coordinate);
                    }
                    else
                    {
                        this.cameraAngle = 0;
                    }
                }
                return (this.cameraAngle.Value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is favorite.
        /// </summary>
        /// <value><c>true</c> if this instance is favorite; otherwise, <c>false</c>.</value>
        public bool IsFavorite
        {
            get
            {
                return (this.isFavorite);
            }
            set
            {
                this.isFavorite = value;
            }
        }
    }
}
