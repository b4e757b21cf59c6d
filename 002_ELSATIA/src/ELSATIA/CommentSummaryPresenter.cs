/*
 * Hosts the comments screen for one place and offers two comment sources as sort options: the
 * ELSATIA list and the TripAdvisor list, each created lazily with this presenter as parent. When
 * the option selector changes, the view switches between them. Place and menu type are saved into
 * a RestoreState so the screen can be rebuilt through RestoreFromState, which looks the place up
 * again by id and reruns the same initialization as the main constructor.
 */
using TourismCore;
using NorleVel.Core.Mobile;
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public struct CommentSortOptionEnum
	{
		/// <summary>
		/// Ids are offset from SortOptionEnum.CustomBase by 1 and 2 and cast back, so they can
		/// serve as UIOption ids next to the shared sort values.
		/// </summary>
		public readonly static SortOptionEnum TripAdvisor = (SortOptionEnum)((int)SortOptionEnum.CustomBase + 1);
		public readonly static SortOptionEnum ELSATIA = (SortOptionEnum)((int)SortOptionEnum.CustomBase + 2);
	}

	public class CommentSummaryPresenter : IStateRestorable
	{
		ICommentSummaryView m_view;
		CommentELSATIAListPresenter m_ELSATIAListPresenter;
		CommentTripAdvisorListPresenter m_TripAdvisorListPresenter;
		public readonly static string PlaceKey = "PlaceKey";
		public readonly static string MenuTypeKey = "MenuTypeKey";

		Place place;
		MenuTypeEnum menuType;
		protected UIOption currentSortOption;

		public CommentSummaryPresenter (Place place, MenuTypeEnum menuType)
		{
			this.place = place;
			this.menuType = menuType;
			Initialize ();
		}

		/// <summary>
		/// Leaves place and menu type unset; RestoreFromState fills them and runs Initialize.
		/// </summary>
		public CommentSummaryPresenter()
		{
			
		}

		public Place Place
		{
			get { return this.place; }
		}

		public MenuTypeEnum MenuType
		{
			get { return this.menuType; }
		}

		void Initialize ()
		{
			RestoreState = new RestoreState ();
			RestoreState.SetState (PlaceKey, place);
			RestoreState.SetState (MenuTypeKey, menuType);
			// Also drops any filters saved in the app session under FilterPresenter's key, so each
			// summary starts with no stored filters.
			Services.AppSession.RemoveObject (FilterPresenter.SessionKey);
		}

		public void InitializeWithView (ICommentSummaryView view)
		{
			m_view = view;
		}

		/// <summary>
		/// A null selector or option list leaves the selector untouched and currentSortOption null.
		/// </summary>
		public void InitializeViewOptions(IOptionSelector selector)
		{
			var sortOptions = GetSortOptions();
			if (sortOptions != null && selector != null)
			{
				selector.Options = sortOptions;
				currentSortOption = selector.DefaultOption;
				selector.OptionSelected += ViewOptionSelected;
			}
		}

		void ViewOptionSelected (UIOption selected)
		{
			currentSortOption = selected;
			m_view.ChangeView(selected);
		}

		/// <summary>
		/// Only the TripAdvisor list has asynchronous loading to cancel, and nothing happens if
		/// that list was never created.
		/// </summary>
		public void CancelImageLoader()
		{
			if (m_TripAdvisorListPresenter != null) {
				m_TripAdvisorListPresenter.CancelAsyncLoading ();		
			}
		}

		public CommentELSATIAListPresenter ELSATIAListPresenter {
			get {
				if (m_ELSATIAListPresenter == null) {
					m_ELSATIAListPresenter = new CommentELSATIAListPresenter (this);
					m_ELSATIAListPresenter.HasCellHeader = true;
				}
				return m_ELSATIAListPresenter;
			}
		}

		public CommentTripAdvisorListPresenter TripAdvisorListPresenter {
			get {
				if (m_TripAdvisorListPresenter == null) {
					m_TripAdvisorListPresenter = new CommentTripAdvisorListPresenter (this);
					m_TripAdvisorListPresenter.HasCellHeader = true;
				}
				return m_TripAdvisorListPresenter;
			}
		}

		protected List<UIOption> GetSortOptions()
		{
			// Reading ProviderName through both list properties creates both child presenters;
			// ELSATIA is the default option.
			var list = new List<UIOption>() { new UIOption() { Id = (int)CommentSortOptionEnum.ELSATIA, Text = this.ELSATIAListPresenter.ProviderName, IsDefault = true},
				                                          new UIOption() { Id = (int)CommentSortOptionEnum.TripAdvisor, Text = this.TripAdvisorListPresenter.ProviderName} };
			return list;
		}

		public void RestoreFromState (RestoreState state)
		{
			var placeId = state.ReadInt (PlaceKey);
			place = Services.ModelQuery.Place.GetPlaceById (placeId);
			menuType = (MenuTypeEnum)state.ReadInt (MenuTypeKey);
			Initialize ();
		}

		public RestoreState RestoreState { get; private set; }

		public List<string> RestoreKeys { 
			get { return new List<string> () { PlaceKey, MenuTypeKey };  } 
		}
	}
}
