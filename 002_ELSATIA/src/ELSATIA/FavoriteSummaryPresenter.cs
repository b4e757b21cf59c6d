/*
 * Presents the favorites section, pairing a lazily created list presenter with a map presenter
 * that takes its pins from the list's loaded favorites. The view's edit button toggles the list's
 * edit mode. After each row deletion or list reload, the button's label and enabled state are
 * recomputed and an existing map is refiltered. The import button opens an import modal only when
 * the internet is available. The menu entry id is the single value saved for state restoration,
 * and restoring looks the entry up again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using NorleVel.Core;
using TourismCore;

namespace ELSATIA
{
    public class FavoriteSummaryPresenter : IStateRestorable
    {
        private IFavoriteSummaryView m_view;
        private ELSATIAFavoriteListPresenter m_innerListPresenter;
        private ELSATIAPlaceMapPresenter m_innerMapPresenter;
        private MenuEx m_menuEntry;

        public FavoriteSummaryPresenter()
        {
            m_menuEntry = (MenuEx)Services.ModelQuery.Common.GetAllMenus().GetByTypeId((int)CustomMenuTypeEnum.Favorites).FirstOrDefault();
            Initialize();
        }

        public FavoriteSummaryPresenter(MenuEx menuEntry)
        {
            m_menuEntry = menuEntry;
            Initialize();
        }

        /// <summary>
        /// Replaces RestoreState with a fresh one holding only the menu entry id. m_menuEntry must
        /// be non-null here because its Id is read.
        /// </summary>
        private void Initialize()
        {
            RestoreState = new RestoreState();
            RestoreState.SetState(MenuEntryIdKey, m_menuEntry.Id);
        }

        public void InitializeWithView(IFavoriteSummaryView view)
        {
            m_view = view;
            // The view must be set before any edit-mode update, since UpdateEditModeButton writes
            // to it.
            m_view.EditModeButton.Pressed += new Action<IButton>(OnEditModeButtonTouched);
            m_view.ImportButton.Pressed += new Action<IButton>(OnImportPressed);
        }

        private void OnEditModeButtonTouched(IButton obj)
        {
            m_view.ChangeListEditMode(!m_view.IsEditingModeEnabled);
            UpdateEditModeButton();
        }

        public void OnMapableSelected(int id)
        {
            ListPresenter.DisplayFavoriteDetail(id);
        }

        private bool m_isSortable = true;
		public bool IsSortable
		{
			get { return m_isSortable; }
			set { m_isSortable = value; }
		}

		public bool IsMustSee
		{
		    get { return false; }
		}

		public int[] Attributes
		{
			get { return new int[0]; }
		}

		public string SectionTitle
		{
            get { return m_menuEntry != null ? m_menuEntry.Title : null; }
		}

		public string SectionSubtitle
		{
			get { return null; }
		}

		public byte[] SectionIcon
		{
            get { return m_menuEntry != null ? m_menuEntry.Icon : null; }
		}

        public ELSATIAFavoriteListPresenter ListPresenter
        {
			get 
            {
                if (m_innerListPresenter == null)
                {
                    // Built on first access and wired so that deletions and reloads refresh the
                    // edit button and the map.
                    m_innerListPresenter = new ELSATIAFavoriteListPresenter(this, m_menuEntry);
                    m_innerListPresenter.HasCellHeader = true;
                    m_innerListPresenter.OnDeletedRow += OnDeleteRow;
                    m_innerListPresenter.OnListReloaded = OnDataReloaded;
                }
                return m_innerListPresenter; 
            }
        }

        public ELSATIAPlaceMapPresenter MapPresenter
        {
            get 
            {
                if (m_innerMapPresenter == null)
                {
                    // GetMapables is passed as a method rather than as its result, so the map can
                    // ask for the list's favorites after it is created.
                    m_innerMapPresenter = new ELSATIAPlaceMapPresenter(GetMapables, Attributes);
                    m_innerMapPresenter.DisplayDisclosure = true;
                    m_innerMapPresenter.DisplayDetailView = OnMapableSelected;
                }
                return m_innerMapPresenter;
            }
        }

        private void OnDeleteRow(object sender, EventArgs e)
        {
            UpdateEditModeButton();
            // The map is refiltered only if it already exists, so a deletion never creates one.
            if(m_innerMapPresenter != null)
               m_innerMapPresenter.ApplyFilters();
        }

        private void OnImportPressed(IButton obj)
        {
            if(Services.Device.Network.IsInternetAvailable)
            {
                // The list's ReloadData is handed to the import presenter instead of being called
                // here.
                var importPresenter = new FavoriteImportPresenter(ListPresenter.ReloadData);
                Services.ViewFlow.DisplayModal(importPresenter);
            }
            else
            {
                var alert = Services.Device.NewAlert();
                alert.Show(Services.GetText("SysNoConnectionBody"));
            }
        }

        private void OnDataReloaded()
        {
            UpdateEditModeButton();
            if (m_innerMapPresenter != null)
               m_innerMapPresenter.ApplyFilters();
        }

        private void UpdateEditModeButton()
        {
            // Reads m_innerListPresenter directly, so ListPresenter must have been accessed first.
            // With zero items, the button is disabled and reads Edit whatever the mode. Otherwise
            // it reads Done while editing and Edit when not.
            m_view.EditModeButton.Enabled = m_innerListPresenter.GetTotalItemCount() > 0;
            if (m_innerListPresenter.GetTotalItemCount() > 0)
            {
                if (m_view.IsEditingModeEnabled)
                {
                    m_view.EditModeButton.Text = Services.GetText("FavoritesButtonDone");
                }
                else
                {
                    m_view.EditModeButton.Text = Services.GetText("FavoritesButtonEdit");
                }
            }
            else
            {
                m_view.EditModeButton.Text = Services.GetText("FavoritesButtonEdit");
            }
        }

        public IEnumerable<IMapable> GetMapables()
        {
            if (ListPresenter.GetLoadedFavorites() != null)
            {
                // Favorites with an empty coordinate are dropped so the map gets only placeable
                // items. Null is returned when the list has no loaded favorites.
                return ListPresenter.GetLoadedFavorites().ToMapable().Where(x => !x.Coordinate.IsEmpty());
            }
            return null;
        }

        public void RestoreFromState(RestoreState state)
        {
            int entryId = state.ReadInt(MenuEntryIdKey);
            // The entry is looked up by the saved id, and Initialize then rebuilds RestoreState
            // from it, so the same key is written back.
            m_menuEntry = TourismCore.Services.ModelQuery.Common.GetAllMenus().GetById(entryId) as MenuEx;
            Initialize();
        }

        public RestoreState RestoreState { get; private set; }
        public static readonly string MenuEntryIdKey = "MenuEntryIdKey";

        public List<string> RestoreKeys
        {
            get
            { 
                return new List<string>()
                {   
                    MenuEntryIdKey 
                }; 
            }
        }
    }
}
