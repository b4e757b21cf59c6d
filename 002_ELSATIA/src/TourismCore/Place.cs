/*
 * Place extends PlaceSummary with contact, address, image and promotion details, and joins the
 * inherited City with State for display.
 */
using System;

namespace TourismCore
{
    public class Place : PlaceSummary
    {
        public Place ()
            : base()
        {
        }

        public string ExternalId { get; set; }
        public string Detail { get; set; }
        public byte[] Image { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public string TollFreePhone { get; set; }
        public string Email { get; set; }
        public string AddressLine2 { get; set; }
        public string State { get; set; }
        public string ImageUrl { get; set; }
        public string URL { get; set; }
        public PostSummaryList Promotions { get; set; }

        /// <summary>
        /// A null or empty City gives State alone. Otherwise the two are joined, so "A" and "B"
        /// give "A, B", and a null State gives "A, ".
        /// </summary>
        public string CityState {
            get {
                if (string.IsNullOrEmpty(City)) {
                    return State;
                }
                return String.Join(", ", City, State);
            }
        }

    }
}
