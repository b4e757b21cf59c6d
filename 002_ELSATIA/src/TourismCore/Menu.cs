/*
 * Holds one menu row read through SetFromDb and answers questions about it. The stored integer
 * type is exposed as MenuTypeEnum. Two static tables, built once in the static constructor, tie
 * some menu types to a place type or a post type. IsPlaceMenu and IsPostMenu test those tables,
 * the GetAssociated methods read them, and IsEnabledForRegion checks the region ids parsed from
 * the menu's inactive list.
 */
using NorleVel.Core.DataProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.DeviceAdapter;

namespace TourismCore
{
	public class Menu : IFastModelSetter
	{
        /// <summary>
        /// Shared by all menus; a type found in neither table makes both IsPlaceMenu and IsPostMenu
        /// false.
        /// </summary>
        static Dictionary<MenuTypeEnum, PlaceTypeEnum> PlaceMenuTypes;
        static Dictionary<MenuTypeEnum, PostTypeEnum> PostMenuTypes;

        #region Properties

		List<int> attributeIds;
        List<int> inactiveInRegionIds;
       
        int m_id;
		int m_innerType;
		int? m_parentId;
		int? m_regionId;
		int m_order;
		byte[] m_icon;
		string m_title;

		public int Id {
			get { return this.m_id; }
			private set { this.m_id = value; }
		}

		public int? ParentId {
			get { return this.m_parentId; }
			private set { this.m_parentId = value; }
		}

		public int? RegionId {
			get { return this.m_regionId; }
			private set { this.m_regionId = value; }
		}

		public int Order {
			get { return this.m_order; }
			private set { this.m_order = value; }
		}

		public byte[] Icon {
			get { return this.m_icon; }
			private set { this.m_icon = value; }
		}

		public string Title {
			get { return this.m_title; }
			private set { this.m_title = value; }
		}

		public List<int> AttributeIds {
			get { return this.attributeIds; }
		}


		#region Computed projection

		int InnerType {
			get { return this.m_innerType; }
			set { this.m_innerType = value; }
		}

		public MenuTypeEnum Type {
			// Any stored integer casts without a check, so a value with no named member simply
			// matches no table entry.
			get { return (MenuTypeEnum)this.InnerType; }
			private set { this.InnerType = (int)value; }
		}

		public bool IsPlaceMenu {
            get { return PlaceMenuTypes.Keys.Contains(this.Type); }
		}

        public bool IsPostMenu
        {
            get { return PostMenuTypes.Keys.Contains(this.Type); }
        }

        public bool IsRegionMenu
        {
            get { return this.Type == MenuTypeEnum.Region; }
        }
		#endregion
		#endregion

        static Menu()
        {
            PlaceMenuTypes = new Dictionary<MenuTypeEnum, PlaceTypeEnum>();
            PlaceMenuTypes.Add(MenuTypeEnum.Attraction, PlaceTypeEnum.Attraction);
            PlaceMenuTypes.Add(MenuTypeEnum.Lodging, PlaceTypeEnum.Lodging);
            PlaceMenuTypes.Add(MenuTypeEnum.Restaurant, PlaceTypeEnum.Restaurant);
            PlaceMenuTypes.Add(MenuTypeEnum.Business, PlaceTypeEnum.Shop);

            PostMenuTypes = new Dictionary<MenuTypeEnum, PostTypeEnum>();
            PostMenuTypes.Add(MenuTypeEnum.Event, PostTypeEnum.Event);
            PostMenuTypes.Add(MenuTypeEnum.Promotion, PostTypeEnum.Promotion);
        }

        public PlaceTypeEnum? GetAssociatedPlaceType()
        {
            // The IsPlaceMenu test guards the indexer, which would throw for a type missing from
            // the table. For example, a Business menu yields PlaceTypeEnum.Shop, and an Event menu
            // yields null.
            return this.IsPlaceMenu ? PlaceMenuTypes[this.Type] : (PlaceTypeEnum?)null;
        }

        public PostTypeEnum? GetAssociatedPostType()
        {
            return this.IsPostMenu ? PostMenuTypes[this.Type] : (PostTypeEnum?)null;
        }

        public bool IsEnabledForRegion(int? regionId)
        {
            // A null region counts as 0. With an inactive list of 0 and 3, a null region or region
            // 3 returns false, while region 5 returns true.
            var r = regionId ?? 0;

            foreach (var i in this.inactiveInRegionIds)
            {
                if (i == r)
                    return false;
            }
            
            return true;
        }

		/// <summary>
		/// Column names match the aliases set in CommonSqlBuilder.SelectMenus. The two CSV columns
		/// are parsed into id lists here, and IsEnabledForRegion needs this call to have run first.
		/// </summary>
		public void SetFromDb (IDbRowReader dbRowReader)
		{
			this.Id = dbRowReader.GetInt ("Id");
			this.InnerType = dbRowReader.GetInt ("InnerType");
			this.ParentId = dbRowReader.GetNullableInt ("ParentId");
			this.RegionId = dbRowReader.GetNullableInt ("RegionId");
			this.Order = dbRowReader.GetInt ("Order");
			this.Icon = dbRowReader.GetBinaryData ("Icon");
			this.Title = dbRowReader.GetString ("Title");

			var attributeCSVList = dbRowReader.GetString ("AttributeCSVList");
			this.attributeIds = ModelHelper.ParseCSVList (attributeCSVList);

            var inactiveCSVList = dbRowReader.GetString("InactiveInRegionCSVList");
            this.inactiveInRegionIds = ModelHelper.ParseCSVList(inactiveCSVList);
		}
	}
}
