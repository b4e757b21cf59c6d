/*
 * Lists the post summaries of one post type under a menu entry, with the menu title and its
 * parent's title and white icon in the header. Data loads through LoadData, and OnDataReceived
 * groups the getting-here and moving-around lists by an attribute root and sorts every other list
 * by name. Restoration saves the menu id and post type; the parameterless constructor relies on
 * RestoreFromState to set them before InitializeWithView.
 */
using System.Collections.Generic;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
    public class UsefullInfoListPresenter : ListPresenterBase<TourismCore.PostSummary>, IStateRestorable
    {
        private IOTQListViewWithHeader m_listView;
        /// <summary>
        /// Shows loading activity in the bound view's activity view until the data arrives.
        /// </summary>
        private UserNotification notification = new UserNotification();
        public static readonly string MenuEntryIdKey = "MenuEntryIdKey";
        public static readonly string PostTypeKey = "PostTypeKey";

        private MenuEx m_menu;
        private TourismCore.PostTypeEnum m_postType;

        public UsefullInfoListPresenter(MenuEx menu, TourismCore.PostTypeEnum postType)
        {
            m_menu = menu;
            m_postType = postType;

            Initialize();
        }

        public UsefullInfoListPresenter()
        {
        }

        void Initialize()
        {
            RestoreState = new RestoreState();
            RestoreState.SetState(MenuEntryIdKey, m_menu.Id);
            RestoreState.SetState(PostTypeKey, (int)m_postType);
        }

        public void InitializeWithView(IOTQListViewWithHeader view)
        {
            // ParentId is cast to int, so the menu needs a parent for the header to be built.
            TourismCore.Menu parentMenu = Services.GetAllMenus().GetById((int)m_menu.ParentId);

            m_listView = view;
            m_listView.RowSelected += OnRowSelected;
            notification.ActivityView = view.ActivityView;

            view.TitleLabel.Text = m_menu.Title;
            view.SubTitleLabel.Text = parentMenu.Title;
            // Uses the parent's white icon path, which is null when the parent has no mapped icon.
            view.SetIcon(MenuListPresenter.GetWhiteImageFullName(parentMenu));
            m_listView.AdjustLayout();
            
            // The query runs through LoadData, and its result is delivered to OnDataReceived.
            LoadData(() => Services.ModelQuery.Post.GetSummariesByTypeId((int)m_postType), OnDataReceived);
        }

        private void OnDataReceived(object data)
        {
            // Must be set before the grouping below, which works on Posts, a typed view of
            // ModelList.
            ModelList = data as TourismCore.PostSummaryList;

			int groupByAttribute = GetAttributeIdFromPostTypeEnum();	// returns the default value, ZERO, if no match is found
			if(groupByAttribute > 0)	// does not match zero
			{
				(Posts as PostSummaryList).GroupByAttribute(groupByAttribute);
			}
			else
			{	// defaults to ordering by name
				(Posts as PostSummaryList).OrderByName();
			}

            m_listView.ReloadData();
            // Loading stops only after the list has been reloaded.
            notification.StopLoading();

        }

        /// <summary>
        /// Maps the two FAQ post types to attribute root ids; e.g. MovingAroundFAQ yields
        /// AttributeRootEnum.MovingAround.
        /// </summary>
        private int GetAttributeIdFromPostTypeEnum()
		{
			// should only be used for Faq-Comment (Getting Here and Moving Around) groups attributeless "parent category"
			// will serve as section-parent for one of the group boxes
            int id;

			switch (this.m_postType)
			{
                case var _ when this.m_postType == CustomPostTypeEnum.GetttingHereFAQ:
                    id = (int)AttributeRootEnum.GettingHere;
                    break;

                case var _ when this.m_postType == CustomPostTypeEnum.MovingAroundFAQ:
                    id = (int)AttributeRootEnum.MovingAround;
                    break;

                default:
                    id = 0; // ZERO is the impossible value for this id
                    break;
			}

            return id;
		}

        public override void UpdateCell(IListCell cell, int index)
        {
            var item = GetItemAt(index);
            cell.Title.Text = item.ListTitle;
        }

        public override string GetGroupName(int groupIndex)
        {
            var groupName = base.GetGroupName(groupIndex);
            return groupName;
        }

        protected TourismCore.PostSummaryList Posts
        {
            get { return ModelList as TourismCore.PostSummaryList; }
            set { ModelList = value; }
        }

        private void OnRowSelected(int index, IListCell cell)
        {
            // Opens the detail of the tapped post by its id.
            Services.ViewFlow.NavigateTo(new UsefullInfoDetailPresenter(GetItemAt(index).Id));
        }

        public void RestoreFromState(RestoreState state)
        {
            int menuId = state.ReadInt(MenuEntryIdKey);
            // Looks the menu up again by the saved id; a result that is not a MenuEx leaves m_menu
            // null.
            m_menu = Services.ModelQuery.Common.GetAllMenus().GetById(menuId) as MenuEx;

            // The post type is stored as an int and cast back.
            m_postType = (PostTypeEnum)state.ReadInt(PostTypeKey);

            Initialize();
        }

        public RestoreState RestoreState {get; private set;}
        public List<string> RestoreKeys
        {
            get { return new List<string>() { MenuEntryIdKey, PostTypeKey }; }
        }
    }
}
