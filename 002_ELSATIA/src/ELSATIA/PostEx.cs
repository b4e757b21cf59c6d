/*
 * Extends a post with display values that are computed on first read and cached: its anonymous
 * places, a comma-joined category string and an address-and-phone text. It also builds schedule
 * lines and cost labels and holds an in-memory favorite flag. Cached fields are never reset, so
 * later changes to places, attributes or phones do not show. AddressAndPhones builds on
 * MergedAddress, which uses AnonymousPlaces, which loads each place again by id through
 * Services.ModelQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
    public class PostEx : Post, IFavoriteItem
    {
        /// <summary>
        /// The cache fields use null to mean not yet computed; once filled, the getters return them
        /// as they are.
        /// </summary>
        private List<PlaceEx> anonymousPlaces = null;
        private string postCategories = null;
        private string mergedAddress = null;
        private string addressAndPhone = null;
        private bool isFavorite = false;

        public bool HasOneAnonymousPlace
        {
            get
            {
                return AnonymousPlaces.Count == 1;
            }
        }
        public List<PlaceEx> AnonymousPlaces
        {
            get
            {
                if (anonymousPlaces == null)
                {
                    // Each place is loaded again by id as a PlaceEx and kept only if its type is
                    // Anonymous; the list is built once and reused.
                    anonymousPlaces = Places.ToEnumerable()
                                            .Select(x => Services.ModelQuery.Place.GetPlaceById(x.Id) as PlaceEx)
                                            .Where(x => x.Type == PlaceTypeEnum.Anonymous)
                                            .ToList();
                }

                return anonymousPlaces;
            }
        }
        public string PostCategories
        {
            get
            {
                if (postCategories == null)
                {
                    var categories = GetAttributes((int)AttributeRootEnum.EventType).ToList();
                    // Descriptions are sorted by Order before joining, so "A" with order 2 and "B"
                    // with order 1 give "B,A".
                    var orderedCategories = categories.OrderBy(x => x.Order).Select(x => x.Description).ToArray();
                    postCategories = string.Join(",", orderedCategories);

                    if(string.IsNullOrEmpty(postCategories))
                    {
                        postCategories = string.Empty;
                    }
                }

                return postCategories;
            }
        }
        private string MergedAddress
        {
            get
            {
                if (mergedAddress == null)
                {
                    // HasOneAnonymousPlace reads AnonymousPlaces first, so anonymousPlaces is
                    // filled before being indexed; with no places the value becomes empty below
                    // and is still cached.
                    if (HasOneAnonymousPlace)
                    {
                        mergedAddress = anonymousPlaces[0].AddressAndPhones;
                    }
                    else if (AnonymousPlaces.Count > 1)
                    {
                        // With more than one place, a localized text replaces any single address.
                        mergedAddress = Services.GetText("ManyPlaces");
                    }
                }

                if (string.IsNullOrEmpty(mergedAddress))
                {
                    mergedAddress = string.Empty;
                }

                return mergedAddress;
            }
        }
        public string AddressAndPhones
        {
            get
            {
                if (addressAndPhone == null)
                {
                    // Address X, phone P and toll-free T give the lines X, P, T; with no address
                    // only P and T remain, with no leading newline.
                    addressAndPhone = MergedAddress;
                    string phoneText = Phones;
                    if (!string.IsNullOrEmpty(phoneText))
                    {
                        if (!string.IsNullOrEmpty(addressAndPhone))
                        {
                            addressAndPhone += "\n";
                        }
                        addressAndPhone += phoneText;
                    }

                    if (string.IsNullOrEmpty(addressAndPhone))
                    {
                        addressAndPhone = string.Empty;
                    }
                }

                return addressAndPhone;
            }
        }
        /// <summary>
        /// Not cached, unlike the other texts; worked out again on each read, with the toll-free
        /// number on its own line after the main phone.
        /// </summary>
        private string Phones
        {
            get
            {
                string phones = string.Empty;
                if (!string.IsNullOrEmpty(Phone))
                {
                    phones = Phone;
                }
                if (!string.IsNullOrEmpty(TollFreePhone))
                {
                    if (string.IsNullOrEmpty(phones))
                    {
                        phones = TollFreePhone;
                    }
                    else
                    {
                        phones = phones + "\n" + TollFreePhone;
                    }
                }

                return phones;
            }
        }

        public bool GotImage
        {
            get
            {
                // A null or zero-length image counts as no image.
                return Image != null && Image.Length > 0;
            }
        }
        public List<string> GetSpokenLanguages()
        {
            return GetAttributeTexts((int)AttributeRootEnum.SpokenLanguage).ToList();
        }
        public List<string> GetSchedule()
        {
            var schedules = new List<string>();
            var scheduleDates = GetExtensionDescriptions((int)ExtensionKeyEnum.EventScheduleDate).ToList();

            foreach (var scheduleDate in scheduleDates)
            {
                // Each date becomes one string: the date text, then each begin-hour child followed
                // by its end-hour children, all joined by newlines; date D with begin B1 (end E1)
                // and begin B2 gives lines D, B1, E1, B2.
                string schedule = scheduleDate.Text;
                var scheduleBeginHours = GetExtensionChild(scheduleDate.Id);
                foreach (var scheduleBeginHour in scheduleBeginHours)
                {
                    schedule = String.Join("\n", schedule, scheduleBeginHour.Text);
                    var scheduleEndHours = GetExtensionChild(scheduleBeginHour.Id);
                    foreach (var scheduleEndHour in scheduleEndHours)
                    {
                        schedule = String.Join("\n", schedule, scheduleEndHour.Text);
                    }
                }
                schedules.Add(schedule);
            }

            return schedules;
        }
        public List<string> GetCost()
        {
            var cost = new List<string>();
            // Only the first cost description is used; without one, the list can be empty if no
            // free-event attribute exists either.
            var eventCost = GetExtensionDescriptions((int)ExtensionKeyEnum.EventCost).FirstOrDefault();
            if (eventCost != null)
            {
                cost.Add(eventCost.Text);
            }
            else
            {
                // return label "free" when no cost
                cost = GetAttributeTexts((int)AttributeRootEnum.EventFree).ToList();
            }

            return cost;
        }

        /// <summary>
        /// A plain in-memory flag; nothing in this class loads or saves it.
        /// </summary>
        public bool IsFavorite
        {
            get { return isFavorite; }
            set { isFavorite = value; }
        }
    }
}
