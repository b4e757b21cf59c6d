/*
 * Extends the core place summary with values derived from its attributes and extensions: a
 * localized thumbnail, a lodging rating, a restaurant price range and a BIT type description. Each
 * cached value starts at a marker (-1, null or an unchecked flag) and is computed on first read,
 * so attribute changes after that read are not seen. The specialized title uses the first
 * alternate-title extension linked to one of the given attribute ids and falls back to Title.
 * SetSpecializedTitle writes that result back into Title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
    public class PlaceSummaryEx : PlaceSummary
    {
        /// <summary>
        /// Set after the localized-thumbnail extension has been looked up, so a thumbnail that is
        /// already loaded is not looked up again.
        /// </summary>
        bool localizedThumbnailValidated = false;

        public PlaceSummaryEx()
            : base()
        {
        }

        #region ADDITIONAL PROPERTIES

       
        public bool IsPromoted { get; set; }

        #endregion

        #region FIELDS INTERNALS

        /// <summary>
        /// Caching
        /// </summary>
        int rating = -1;
        /// <summary>
        /// Caching
        /// </summary>
        int priceMin = -1;
        /// <summary>
        /// Caching
        /// </summary>
        int priceMax = -1;
        /// <summary>
        /// Caching
        /// </summary>
        string bitType = null;

        #endregion

        #region OVERRIDEN METHODS

        public override byte[] Thumbnail
        {
            get
            {
                // The lookup runs while the thumbnail is still null or has not been checked. If no
                // extension yields data, thumbnail stays null and the lookup repeats on every
                // read.
                if (thumbnail == null || !localizedThumbnailValidated)
                {
                    // Take the first thumbnailExtension

                    var thumbnailsExtensions = this.GetExtensions((int)ExtensionKeyEnum.MemberLocalizedThumbnail);

                    if (thumbnailsExtensions != null)
                    {
                        var firstThumbnailExtension = thumbnailsExtensions.FirstOrDefault();

                        if (firstThumbnailExtension != null)
                        {
                            // Replaces any thumbnail the base already holds with the binary data
                            // of the first localized extension.
                            thumbnail = TourismCore.Services.ModelQuery.Common.GetBinaryData(firstThumbnailExtension);
                        }
                    }

                    localizedThumbnailValidated = true;
                }

                return thumbnail;
            }

            // Writes go through the base property rather than directly to the field.
            protected set
            {
                base.Thumbnail = value;
            }
        }

        #endregion

        #region ADDITIONAL METHODS

        public int GetRating()
        {
            // -1 means not computed yet. A place with no classification attribute caches 0. For
            // example, classification attributes with Order 2 and 4 give a rating of 4.
            if (rating == -1)
            {
                List<TourismCore.Attribute> ratingAttributes = GetAttributes((int)AttributeRootEnum.LodgingClassification).ToList();

                if (ratingAttributes != null && ratingAttributes.Count > 0)
                {
                    rating = ratingAttributes.Max(x => x.Order);
                }
                else
                {
                    rating = 0;
                }
            }
            return rating;
        }

        public int GetPriceMin()
        {
            if (priceMin == -1)
            {
                List<TourismCore.Attribute> priceAttributes = GetAttributes((int)AttributeRootEnum.RestaurantPriceRange).ToList();

                if (priceAttributes != null && priceAttributes.Count > 0)
                {
                    // The lowest Order among the price-range attributes. Orders 1 and 3 give a
                    // minimum of 1 here and a maximum of 3 in GetPriceMax.
                    priceMin = priceAttributes.Min(x => x.Order);
                }
                else
                {
                    priceMin = 0;
                }
            }
            return priceMin;
        }

        public int GetPriceMax()
        {
            // Reads the same price-range attributes as GetPriceMin but has its own cache.
            if (priceMax == -1)
            {
                List<TourismCore.Attribute> priceAttributes = GetAttributes((int)AttributeRootEnum.RestaurantPriceRange).ToList();

                if (priceAttributes != null && priceAttributes.Count > 0)
                {
                    priceMax = priceAttributes.Max(x => x.Order);
                }
                else
                {
                    priceMax = 0;
                }
            }
            return priceMax;
        }

        #endregion

        #region CORE SPECIFIC DISPLAY OVERLOADS

        public override string ListSummary
        {
            get
            {
                // Returns two lines, address then city. string.Join turns a null part into an
                // empty line.
                return string.Join("\n", new[] { this.AddressLine1, this.City });
            }
        }

        #endregion

        #region SPECIALIZED TITLE

        public string GetSpecializedTitle(int[] attributesId)
        {
            if (attributesId != null && attributesId.Length > 0)
            {
                // Only extensions tied to an attribute id in the context count, and the first one
                // in extension order is used.
                var extension = this.GetExtensions((int)ExtensionKeyEnum.MemberAlternateDescriptionTitle)
                                    .Where(x => x.AttributeId != null)
                                    .Where(x => attributesId.Contains(x.AttributeId.Value))
                                    .FirstOrDefault();

                // An extension with empty text is ignored and Title is returned instead.
                if (extension != null && !string.IsNullOrEmpty(extension.Text))
                {
                    return extension.Text;
                }
            }

            return Title;

        }

        public void SetSpecializedTitle(int[] attributesId)
        {
            // Overwrites Title, so a later call with no matching extension returns the title
            // already specialized here.
            Title = GetSpecializedTitle(attributesId);
        }

        #endregion

        public IEnumerable<string> GetTypeOfCuisine()
        {
            return this.GetAttributeTexts((int)AttributeRootEnum.CuisineType);
        }

        /// <summary>
        /// Retourne l'id des racines des attributs de type et des val
        /// Ex: Restaurant : Type : (Fr,It,Tur,Chi,Asi,Am,Cdn,Cou,Frui,Lord)
        /// Retournerait les ids des racines (Fr,It,Tur,Chi,Asi,Am,Cdn,Cou,Frui,Lord) si on passe la racine restoType
        /// </summary>
        /// <param name="rootId"></param>
        /// <returns></returns>
        public int[] GetChildAttributesId(int rootId)
        {
            // Returns the ids of the attributes this place has under the given root, for example
            // its cuisine values under the cuisine-type root.
            return this.GetAttributes(rootId).Select(x => x.Id).ToArray();
        }

        public int[] GetChildAttributesId(Int32[] rootIds)
        {
            // Ids are concatenated in the order of the roots, and duplicates are kept.
            var tempList = new List<int>();

            foreach (var id in rootIds)
            {
                tempList.AddRange(this.GetAttributes(id).Select(x => x.Id));
            }

            return tempList.ToArray();
        }

        /// <summary>
        /// Recuperer tous les attributs filtrés de la racine à partir des attributs
        /// pour l'afficher dans la description de la place
        /// </summary>
        /// <param name="rootId"></param>
        /// <param name="filteredId"></param>
        /// <returns></returns>
        public string GetFilteredAttributeText(int rootId, List<int> filteredId)
        {
            // Keeps only attributes whose id is in filteredId. If none match, the joined result is
            // an empty string.
            var attributes = this.GetAttributes(rootId).Where(x => filteredId.Contains(x.Id));

            if (attributes != null)
            {
                return string.Join(", ", attributes.Select(y => y.Description).ToArray());
            }
            else
            {
                return null;
            }
        }

        public string GetBITType()
        {
            // Absence is cached as String.Empty so the lookup runs only once. Only the first
            // BITType attribute's description is used.
            if (bitType == null)
            {
                var att = GetAttributes((int)AttributeRootEnum.BITType).FirstOrDefault();

                if (att != null)
                {
                    bitType = att.Description;
                }
                else
                {
                    bitType = String.Empty;
                }
            }

            return bitType;
        }

    }
}
