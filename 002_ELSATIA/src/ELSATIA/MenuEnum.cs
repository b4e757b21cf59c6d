namespace CommonELSATIA
{
	/// <summary>
	/// Ids of the menu rows of the content database that get their own icon.
	/// </summary>
	public enum MenuEnum
	{
		Restaurants = 1,
		Lodgings = 2,
		Discover = 3,
		Attractions = 4,
		Events = 6,
		UsefulInformation = 7,
		Multimedia = 9,
		Settings = 11,
		Shops = 12,
		AboutELSATIA = 13,
	}

	/// <summary>
	/// Ids of the menu rows added for this application.
	/// </summary>
	public enum CustomMenuEnum
	{
		Favorites = 10,
		MustSeeRoot = 14,
		NearbyRestaurant = 15,
		NearbyLodging = 16,
		NearbyBusiness = 17,
		SocialNetworks = 18,
	}
}
