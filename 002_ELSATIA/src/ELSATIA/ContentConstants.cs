/*
 * Shared constants: enums whose explicit numbers identify about-screen links, filter kinds, home
 * cell styles and favorite categories, plus the string keys under which filter settings are
 * stored.
 */
namespace ELSATIA
{
	public enum AboutButtons
	{
		ELSATIA = 1,
		CLD = 2,
		Canada = 3,
		GouvQc = 4,
		CapitalDesk = 5,
		CityQc = 6,
		CoteDeBeaupre = 7,
		IleOrleans = 8,
		JacquesCartier = 9,
		Portneuf = 10,
		Gardanex = 11,
        Amalgame = 12
	};

	public enum ActionButtonsEnum
	{
		WebsiteBtn = 0,
		CallBtn,
		NavigateBtn
	};

	public enum CustomRegionTypeEnum
	{
		LRQ = 101
	};

	public enum CustomSettingAccessoryCellEnum
	{
		None = 0,
		Arrow,
		Check
	}
	public enum FilterTypeEnum
	{
		Complex = 1,
		PriceRange = 2,
		Free = 3,
		Distance = 4
	}

	public enum HomeCellStyleEnum
	{
		Category = 1,
		SubCategory = 2
	}

	public static class FilterKey
	{
		public const string Key = "Filters";
		public const string CellsContent = "cellsContent";
		public const string Price = "price";
		public const string Distance = "distance";
		public const string Rating = "rating";
		public const string Free = "free";
		public const string ComplexFilter = "complexFilters";
		public const string Region = "region";
	}

	/// <summary>
	/// Numbers are explicit and not contiguous; ELSATIAFavoriteWebServiceProxy maps downloaded type
	/// names onto these, and any unknown name falls to Other (0).
	/// </summary>
	public enum FavoriteELSATIASnippetEnum
	{
		Restaurant = 2,
		Accomodation = 3,
		Attraction = 5,
		Event = 6,
		Other = 0
	};

}
