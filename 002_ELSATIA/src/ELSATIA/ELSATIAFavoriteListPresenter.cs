/*
 * Presents the user's saved places and events as one sortable list under a menu header.
 * GetFavorites, handed to the base class through FavoritesGetMethod, reads favorite relations from
 * local storage and matches them to locally stored place and post summaries. It wraps the union in
 * a list that uses specialized titles. Selecting a row opens a place or event detail screen and
 * remembers the item, so DidLastOpenedFavoriteStateChanged can tell whether the list needs
 * reloading on return. Deleting a row removes the favorite from storage and from the loaded list,
 * reports the new total and raises OnDeletedRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using TourismCore;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core;


namespace ELSATIA
{
	//---------------------------------------------------------------------------------------
	public class ELSATIAFavoriteListPresenter : FavoriteListPresenter, IMessageListDataSource
	{
		//---------------------------------------------------------------------------------------
		IOTQListViewWithHeader m_view = null;
		/// <summary>
		/// Supplies the section title, subtitle, attribute ids and sortable flag.
		/// </summary>
		protected FavoriteSummaryPresenter m_rootPresenter = null;

		TourismCore.Menu menuEntry;

		public ELSATIAFavoriteListPresenter(FavoriteSummaryPresenter rootPresenter, TourismCore.Menu menuEntry)
		{
			this.menuEntry = menuEntry;
			m_rootPresenter = rootPresenter;
			// Each presenter owns its own FavoriteManager, used to remove favorites and to check
			// favorite status.
			FavoriteManager = new FavoriteManager();
		}

		//---------------------------------------------------------------------------------------
		public Action<object> DisplayDetail { get; set; }

		FavoriteManager FavoriteManager { get; set; }

		//---------------------------------------------------------------------------------------
		public void InitializeWithView(IOTQListViewWithHeader view)
		{
			m_view = view;
			
			view.TitleLabel.Text = m_rootPresenter.SectionTitle;
			view.SubTitleLabel.Text = m_rootPresenter.SectionSubtitle;
			view.SetIcon(MenuListPresenter.GetWhiteImageFullName(this.menuEntry));

			view.AdjustLayout();
		}

		/// <summary>
		/// Adds 14 to the row height factor per filter line: 2 lines give 28, while zero or
		/// negative counts give 0. Needs InitializeWithView to have set m_view first.
		/// </summary>
		public void AdjustRowHeight(int numberOfFilterLine)
		{
			int rowFactor = 0;
			if (numberOfFilterLine > 0)
				rowFactor += 14 * numberOfFilterLine;
			m_view.ChangeTableViewRowHeightFactor(rowFactor);
		}
		
		//---------------------------------------------------------------------------------------
		protected override Func<FavoriteSummaryList> FavoritesGetMethod { get { return GetFavorites; } }

		//---------------------------------------------------------------------------------------
		protected override List<UIOption> GetSortOptions()
		{
			// Distance is the default sort; the by-type option uses a custom id that
			// ProcessCustomSorting handles.
			List<UIOption> sortOptions = new List<UIOption>
			{
				new UIOption { Id = (int)SortOptionEnum.ByDistance, Text = Services.GetText("SortByDistance"), IsDefault = true },
				new UIOption { Id = (int)SortOptionEnum.ByName, Text = Services.GetText("SortByName") },
				new UIOption { Id = (int)CustomSortOptionEnum.ByType, Text = Services.GetText("SortByType") }
			};

			return sortOptions;
		}

		//---------------------------------------------------------------------------------------
		protected void AddSortOption(List<UIOption> sortOptions, AttributeRootEnum[] attributes)
		{
			// Adds at most one by-attribute option, for the first listed attribute that the root
			// presenter also has; break stops after that match, and no match adds nothing.
			foreach (AttributeRootEnum rootAttribute in attributes)
			{
				int rootAttributeId = (int)rootAttribute;
				if (m_rootPresenter.Attributes.Contains(rootAttributeId))
				{
					sortOptions.Add(new UIOption { Id = (int)SortOptionEnum.ByAttribute, Text = Services.GetText("SortByType"), KeyId=rootAttributeId });
					break;
				}
			}
		}

		/// <summary>
		/// Maps a menu type to the root attribute id of its category; any unlisted type falls back
		/// to MajorTypeShop, the same id as Business.
		/// </summary>
		int GetRootAttributeId(MenuTypeEnum menuType)
		{
			if (menuType == MenuTypeEnum.Restaurant)
				return (int)AttributeRootEnum.MajorTypeRestaurant;
			else if (menuType == MenuTypeEnum.Lodging)
				return (int)AttributeRootEnum.MajorTypeLodging;
			else if (menuType == MenuTypeEnum.Attraction)
				return (int)AttributeRootEnum.MajorTypeAttraction;
			else if (menuType == MenuTypeEnum.Business)
				return (int)AttributeRootEnum.MajorTypeShop;
			else if ((int)menuType == (int)CustomMenuTypeEnum.QuebecRoad)
				return (int)AttributeRootEnum.StoreLRQ;
			else if ((int)menuType == (int)CustomMenuTypeEnum.Bit)
				return (int)AttributeRootEnum.BITType;
			else if ((int)menuType == (int)CustomMenuTypeEnum.EventTheaters)
				return (int)AttributeRootEnum.ActivityTheaterType;
			else
				return (int)AttributeRootEnum.MajorTypeShop;
		}

		int[] GetAllAssociatedAttributes(MenuTypeEnum menuType)
		{
			int rootAttribute = GetRootAttributeId(menuType);
			// The single root id is expanded into the alternative root attribute ids that
			// PlaceDetailPresenter receives.
			return AttributeMapper.GetMenuAlternativesRootAttributesId(new int[] { rootAttribute });
		}


		//---------------------------------------------------------------------------------------
		FavoriteSummary lastOpenedFavorite = null;
		/// <summary>
		/// Routes by content type; content that is neither a place nor a post opens nothing but is
		/// still recorded as last opened.
		/// </summary>
		protected override void OnFavoriteSelected(FavoriteSummary favorite)
		{
			// save it to check if we need to reload screen
			this.lastOpenedFavorite = favorite;

			if (favorite.content is PlaceSummary)
			{
				PlaceSummaryEx placeSummary = (PlaceSummaryEx) favorite.content;

				// Quebec road places with a region open a detail screen scoped to that region and
				// return; without a region they fall through to the generic detail screen below.
				if (favorite.MenuContextId == (int)CustomMenuTypeEnum.QuebecRoad)
				{
					if (placeSummary.RegionId.HasValue)
					{
						PlaceDetailPresenter detail = new PlaceDetailPresenter(((PlaceSummary)favorite.content).Id, (MenuTypeEnum)favorite.MenuContextId, this.GetAllAssociatedAttributes((MenuTypeEnum)favorite.MenuContextId), placeSummary.RegionId.Value);

						Services.ViewFlow.NavigateTo(detail);
						return;
					}
				}
		        PlaceDetailPresenter placeDetail = new PlaceDetailPresenter(((PlaceSummary)favorite.content).Id, (MenuTypeEnum)favorite.MenuContextId, this.GetAllAssociatedAttributes((MenuTypeEnum)favorite.MenuContextId));
		        Services.ViewFlow.NavigateTo(placeDetail);
		    }
		    else if (favorite.content is PostSummary)
		    {
		        // Events open by post id alone, with no menu context or attributes.
		        var eventDetail = new EventDetailPresenter(((PostSummary)favorite.content).Id);
		        Services.ViewFlow.NavigateTo(eventDetail);
		    }
		}

		public void DisplayFavoriteDetail(int placeId)
		{
			// Searches only mappable favorites whose Id matches; no match leaves the screen
			// unchanged, and duplicates resolve to the first in list order.
			FavoriteSummary fav = Favorites.ToEnumerable().Where(x => x.content is IMapable && x.Id== placeId).FirstOrDefault();
			if (fav != null)
				OnFavoriteSelected(fav);
		}

		/// <summary>
		/// True when the manager no longer reports the last opened item as a favorite, for example
		/// after it was removed on the detail screen. False when nothing was opened or the content
		/// is neither a place nor a post.
		/// </summary>
		public bool DidLastOpenedFavoriteStateChanged
		{
			get
			{
				if (lastOpenedFavorite != null)
				{
					if (lastOpenedFavorite.content is PlaceSummary)
						return !FavoriteManager.Place.GetFavoriteStatus(lastOpenedFavorite, lastOpenedFavorite.MenuContextId);
					else if (lastOpenedFavorite.content is PostSummary)
						return !FavoriteManager.Post.GetFavoriteStatus(lastOpenedFavorite, lastOpenedFavorite.MenuContextId);
				}
				return false;
			}
		}

		public virtual string GetCellIdentifier(int index)
		{
			return null;
		}

		public void ReloadData()
		{
			LoadData();
		}

		public EventHandler OnDeletedRow;
		/// <summary>
		/// Order is storage removal, then the in-memory list, then the statistic with the updated
		/// total, and last the OnDeletedRow notification with null event args.
		/// </summary>
		public override void DeleteRow(int index)
		{
			FavoriteSummary fav = Favorites.GetItemAt(index);
			if (fav.content is PlaceSummary)
				FavoriteManager.Place.RemoveFromFavorite(fav, fav.MenuContextId);
			else if (fav.content is PostSummary)
				FavoriteManager.Post.RemoveFromFavorite(fav, fav.MenuContextId);

			Favorites.RemoveAt(index);

			ELSATIAStatistic.TrackTotalFavorite(FavoriteManager.TotalFavorites);
			if (OnDeletedRow != null)
				OnDeletedRow(this, null);
		}

		public override void UpdateCell(IListCell cell, int index)
		{
			FavoriteSummary fav = GetItemAt(index);
			// Place cells use the per-type static filler chosen by MenuContextId, with a
			// placeholder image picked from the same type; the title is then overwritten with the
			// favorite's ListTitle.
			if (fav.content is PlaceSummaryEx)
			{
				if (fav.MenuContextId == (int)MenuTypeEnum.Restaurant)
					RestaurantListPresenter.UpdatePlaceCell(cell, (PlaceSummaryEx)fav.content, ELSATIAPlaceListPresenter.GetPlaceHolderFile((MenuTypeEnum)fav.MenuContextId));
				else if (fav.MenuContextId == (int)MenuTypeEnum.Lodging)
					LodgingListPresenter.UpdatePlaceCell(cell, (PlaceSummaryEx)fav.content, ELSATIAPlaceListPresenter.GetPlaceHolderFile((MenuTypeEnum)fav.MenuContextId));
				else if (fav.MenuContextId == (int)CustomMenuTypeEnum.Bit)
					BitListPresenter.UpdatePlaceCell(cell, (PlaceSummaryEx)fav.content, ELSATIAPlaceListPresenter.GetPlaceHolderFile((MenuTypeEnum)fav.MenuContextId));
				else
					ELSATIAPlaceListPresenter.UpdatePlaceCell(cell, (PlaceSummaryEx)fav.content, ELSATIAPlaceListPresenter.GetPlaceHolderFile((MenuTypeEnum)fav.MenuContextId));
				cell.Title.Text = fav.ListTitle;
			}
			else if (fav.content is PostSummaryEx)
			{
				EventListPresenter.UpdatePostCell(cell, (PostSummaryEx)fav.content, true);
			}
			// ModelId holds the row index rather than a model id.
			cell.ModelId = index;
		}

		protected override void ProcessCustomSorting(UIOption selectedOption)
		{
			// Only the custom by-type option is handled here; each item in the working set gets a
			// localized group name from its menu type before GroupByType groups them.
			if (selectedOption.Id == (int)CustomSortOptionEnum.ByType)
			{
				foreach (FavoriteSummary fav in WorkingSet.ToEnumerable())
				{
					fav.ListGroupName = GetMenuTypeString((MenuTypeEnum)fav.MenuContextId);
				}
				WorkingSet.GroupByType();
			}
		}

		/// <summary>
		/// Unlisted menu types, including custom types not named here, get the "other" text.
		/// </summary>
		string GetMenuTypeString(MenuTypeEnum menuType)
		{
			if (menuType == MenuTypeEnum.Restaurant)
				return Services.GetText("MenuTypeRestaurant");
			else if (menuType == MenuTypeEnum.Lodging)
				return Services.GetText("MenuTypeLodging");
			else if (menuType == MenuTypeEnum.Attraction)
				return Services.GetText("MenuTypeAttraction");
			else if (menuType == MenuTypeEnum.Business)
				return Services.GetText("MenuTypeShopping");
			else if ((int)menuType == (int)CustomMenuTypeEnum.Bit)
				return Services.GetText("MenuTypeBit");
			else if ((int)menuType == (int)CustomMenuTypeEnum.QuebecRoad)
				return Services.GetText("MenuTypeLRQ");
			else if ((int)menuType == (int)CustomMenuTypeEnum.PublicWashroom)
				return Services.GetText("MenuTypeWashroom");
			else if (menuType == MenuTypeEnum.Event)
				return Services.GetText("MenuTypeEvent");
			else if ((int)menuType == (int)CustomMenuTypeEnum.EventTheaters)
				return Services.GetText("MenuTypeTheater");
			else if ((int)menuType == (int)CustomMenuTypeEnum.MustSeeAttraction)
				return Services.GetText("MenuTypeMustSee");
			else 
				return Services.GetText("MenuTypeOther");
		}

		public void UpdateMessageFooterCell(IListCell cell)
		{
			cell.Title.Text = Services.GetText("NoFavorite");
			cell.AdjustLayout();
		}
		

		#region method via web service

		IEnumerable<FavoriteSummary> GetPostFavorites()
		{
			// construct array of ids got from devices
			IEnumerable<Relation> relations = Services.ModelQuery.Favorite.GetFavoritePostIds();
			// Id1 of each relation is the post id and Id2 the menu context id, as used below.
			List<int> postIds = relations.Select(x => x.Id1).ToList();
			// With no stored favorites the array is just {-1}, so the query still receives a
			// non-empty id list.
			postIds.Add(-1); // shoud redirect to a query that return always Empty

			List<PostSummary> posts = Services.ModelQuery.Post.GetFavoritePosts(postIds.ToArray()).ToEnumerable().ToList();

			PostWebServiceProxy webService = Services.NewPostWebProxy();

			List<FavoriteSummary> favorites = new List<FavoriteSummary>();

			// The result keeps relation order; relations whose post is not found locally are
			// dropped.
			foreach (Relation relation in relations)
			{
				PostSummary localResult = posts.Where(x => x.Id == relation.Id1).FirstOrDefault();
				if (localResult != null)
				{
					favorites.Add(new FavoriteSummary { MenuContextId = relation.Id2, content = localResult });
					// ask asynchronously and don't care because we already have a valid value and we cannot consider that is impossible to find one
					webService.GetEventAsync(localResult.Id);
				}
			}

			return favorites;
		}

		List<FavoriteSummary> GetPlaceFavorites()
		{
			// construct array of ids got from devices
			IEnumerable<Relation> relations = Services.ModelQuery.Favorite.GetFavoritePlaceIds();
			List<int> placeIds = relations.Select(x => x.Id1).ToList();
			// Same -1 padding as in GetPostFavorites, so the array is {-1} when no places are
			// saved.
			placeIds.Add(-1); // shoud redirect to a query that return always empty

			List<PlaceSummary> places = Services.ModelQuery.Place.GetPlaceSummaries(placeIds.ToArray()).ToEnumerable().ToList();

			List<FavoriteSummary> favorites = new List<FavoriteSummary>();

			// Places with no local summary are skipped; unlike posts, no web request is started
			// for each match.
			foreach (Relation relation in relations)
			{
				PlaceSummary localResult = places.Where(x => x.Id == relation.Id1).FirstOrDefault();
				if (localResult != null)
				{
					favorites.Add(new FavoriteSummary { MenuContextId = relation.Id2, content = localResult });
				}
			}
			return favorites;
		}


		public FavoriteSummaryList GetLoadedFavorites()
		{
			// Returns the list loaded last without querying storage again; ReloadData is the path
			// that goes through LoadData.
			return Favorites;
		}

		public FavoriteSummaryList GetFavorites()
		{
			// Places come before posts; Union also drops any entry equal to an earlier one under
			// FavoriteSummary's equality.
			IEnumerable<FavoriteSummary> favorites = GetPlaceFavorites().Union(GetPostFavorites());

			FavoriteSummaryListEx lst = new FavoriteSummaryListEx(favorites);
			lst.UseSpecializedTitle();

			return lst;
		}
		#endregion
		public FavoriteSummaryPresenter RootPresenter
		{
			get { return m_rootPresenter; }
		}

		public bool IsSortable
		{
			get { return m_rootPresenter.IsSortable; }
		}
	}

}
