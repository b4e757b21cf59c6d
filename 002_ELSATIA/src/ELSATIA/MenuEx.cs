/*
 * Adds type tests and attribute lookups to the core menu model. Each Is... property compares the
 * menu's Type with one CustomMenuTypeEnum value. The two attribute methods pass the menu's
 * AttributeIds to AttributeMapper, which returns either the root ids used to filter places or
 * every associated id.
 */
using System;
using System.Linq;
using TourismCore;
namespace ELSATIA
{
    public class MenuEx:Menu
    {
        public MenuEx() : base() { }
        public bool IsAboutMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.About;
            }
        }

        /// <summary>
        /// True for the RegionMenuRoot type; there is no separate sub-menu type.
        /// </summary>
        public bool IsRegionSubMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.RegionMenuRoot;
            }
        }
        /// <summary>
        /// Matches the MustSeeAttraction custom type.
        /// </summary>
        public bool IsMustSeeMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.MustSeeAttraction;
            }
        }
        /// <summary>
        /// Matches the PublicWashroom custom type.
        /// </summary>
        public bool IsWashroomMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.PublicWashroom;
            }
        }
        public bool IsBitMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.Bit;
            }
        }
        public bool IsFaqMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.FAQ;
            }
        }

        /// <summary>
        /// Matches the ImageAlbum custom type.
        /// </summary>
        public bool IsDiaporamaShowcaseMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.ImageAlbum;
            }
        }

        public bool IsQuebecRoadMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.QuebecRoad;
            }
        }
        public bool IsSettingMenu
        {
            get
            {
                return Type == CustomMenuTypeEnum.Settings;
            }
        }

        /// <summary>
        /// Retourne les attributs racines a utiliser pour filtrer les Place
        /// via le Place Filter Controller
        /// </summary>
        /// <returns></returns>
        public int[] GetRootAttributeIds()
        {
            // AttributeIds is turned into an array for the mapper, and AttributeMapper decides
            // which ids count as roots.
            return AttributeMapper.GetMenuRootAttributesId(AttributeIds.ToArray());
        }

        /// <summary>
        /// Retourne la liste de tous les id d'attributs qui sont associé à ce menu
        /// </summary>
        /// <returns></returns>
        public int[] GetAllAssociatedAttributeIds()
        {
            // Unlike GetRootAttributeIds, this asks the mapper for the alternative roots as well.
            return AttributeMapper.GetMenuAlternativesRootAttributesId(AttributeIds.ToArray());
        }
    }
}
