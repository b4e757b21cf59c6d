/*
 * Holds what one place's detail screen needs: the place, an optional region, the menu type and the
 * attribute ids of the menu it was opened from. Constructors that take a place id store their
 * inputs and then call Initialize, which loads the place and writes each value into a fresh
 * RestoreState under the four key constants. RestoreFromState reads those keys back, looks the
 * region up again and reruns Initialize, so the parameterless constructor followed by
 * RestoreFromState rebuilds an equivalent presenter.
 */
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA
{
	public class PlaceDetailPresenter : IStateRestorable
	{
		public static readonly string MenuTypeIdKey = "MenuTypeIdKey";
		public static readonly string PlaceIdKey = "PlaceIdKey";
		public static readonly string RegionIdKey = "RegionIdKey";
		public static readonly string AttributeCSVListKey = "AttributeCSVListKey";

		private PlaceEx m_place;
		private RegionEx m_region;
		public int[] AttributesMenuContext;

		#region Constructor

		public PlaceDetailPresenter (int placeId, 
                                     MenuTypeEnum menuType, 
                                     int[] attributesId)
		{
			AttributesMenuContext = attributesId;
			MenuType = menuType;

			Initialize (placeId);
		}
        
        public PlaceDetailPresenter(int placeId, 
                                    MenuTypeEnum menuType, 
                                    int[] attributesId,
                                    Region region)
        {
            AttributesMenuContext = attributesId;
            // The as cast leaves m_region null when the region is not a RegionEx, which makes
            // IsLRQ false and leaves RegionIdKey out of the saved state.
            m_region = region as RegionEx;
            MenuType = menuType;

            Initialize(placeId);
        }

        public PlaceDetailPresenter(int placeId, 
                                    MenuTypeEnum menuType, 
                                    int[] attributesId,
                                    int regionId)
        {
            AttributesMenuContext = attributesId;
            m_region = Services.ModelQuery.Region.GetRegionById(regionId) as RegionEx;
            MenuType = menuType;

            Initialize(placeId);
        }

		public PlaceDetailPresenter ()
		{
		}

		#endregion

		#region Properties

		public MenuTypeEnum MenuType {
			get;
			private set;
		}

		/// <summary>
		/// Must run after AttributesMenuContext, MenuType and m_region are set, because it copies
		/// them into a new RestoreState that replaces any earlier one.
		/// </summary>
		private void Initialize (int placeId)
		{
			m_place = Services.ModelQuery.Place.GetPlaceById (placeId) as PlaceEx;
			RestoreState = new RestoreState ();
			RestoreState.SetState (MenuTypeIdKey, MenuType);
			RestoreState.SetState (PlaceIdKey, placeId);

			if (m_region != null) {
				RestoreState.SetState (RegionIdKey, m_region.Id);
			}

			// Stores the attribute ids as comma-separated text, e.g. {3, 7} becomes "3,7"; a null
			// array makes Select throw.
			var attributes = string.Join (",", AttributesMenuContext.Select (x => x.ToString ()).ToArray ());
			RestoreState.SetState (AttributeCSVListKey, attributes);
		}

		#endregion

		#region Methods

		public void InitializeWithView (IPlaceDetailView view)
		{
		}

		public bool DisplayComments {
			get {
				// Needs a place loaded, since it reads Place; comments show only when the place
				// allows them and the network reports internet access.
				return Place.DisplayComments && Services.Network.IsInternetAvailable;
			}
		}

		private CommentSummaryPresenter commentPresenter;
		public CommentSummaryPresenter CommentPresenter {
			get {
				// Built once from the place loaded at first access; later assignments to Place do
				// not rebuild it.
				if (commentPresenter == null) {
					commentPresenter = new CommentSummaryPresenter (m_place, MenuType);
				}
				return commentPresenter;
			}
		}

		public PlaceEx Place {
			get {
				return m_place;
			}
			set{
				m_place = value;
			}
		}

		public RegionEx Region {
			get { 
				return m_region; 
			}
			set {
				m_region = value; 
			}
		}

		public bool IsLRQ {
			get {
				return m_region != null;
			}
		}

		#endregion

		#region IStateRestorable implementation
		public void RestoreFromState (RestoreState state)
		{
			// The region is looked up again from its id and assigned before Initialize, so that
			// Initialize saves RegionIdKey again when the lookup finds a region.
			MenuType = (MenuTypeEnum)state.ReadInt (MenuTypeIdKey);
            int regionId = state.ReadInt(RegionIdKey);
            m_region = Services.ModelQuery.Region.GetRegionById(regionId) as RegionEx;  
			AttributesMenuContext = ModelHelper.ParseCSVList (state.ReadString (AttributeCSVListKey)).ToArray ();

			Initialize (state.ReadInt (PlaceIdKey));
		}

		public RestoreState RestoreState { get; private set; }

		public List<string> RestoreKeys {
			get {
				var keys = new List<string> () {
					MenuTypeIdKey, 
					PlaceIdKey, 
					RegionIdKey, 
					AttributeCSVListKey
				};
                
				return keys;
			}
		}

		#endregion
	}
}
