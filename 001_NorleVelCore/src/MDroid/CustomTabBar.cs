/*
 * Implements a tab bar that shows one child view at a time in a placeholder, next to a row of tab
 * items. SetChilds builds one CustomTabItemLeftImageView per child from the TabBarConfig that
 * child supplies, hands the row to the CustomTabStyle for sizing and backgrounds, and selects the
 * first tab. A touch down on a tab item, or SelectTabByIndex, goes through SetSelectedTab, which
 * swaps the shown view, updates the style and Selected flags, calls the disappear and appear
 * hooks, and raises TabSelected. SetChilds must run first, because tabInfos and currentTab are
 * null until then.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Content;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;

namespace NorleVel.Core.MDroid
{
    public class TabBarConfig
    {
        public int NormalImageId { get; set; }
        public int SelectedImageId { get; set; }
        public string TabText { get; set; }
        public int TextColorNormal { get; set; }
        public int TextColorSelected { get; set; }
        public float FontSize { get; set; }
        public Typeface Font { get; set; }
    }

    public class CustomTabBar : RelativeLayout
    {
        public const int DefaultHeight = 50;

        private CustomTabStyle tabStyle;
        private LinearLayout viewPlaceHolder;
        private LayoutType layoutType;
        protected LinearLayout tabItemContainer;
        private List<TabInfo> tabInfos;
        private TabInfo currentTab;
        private bool hideBarWhenSingle =false;
        public CustomTabBar(Context context,CustomTabStyle style) : this (context,style,LayoutType.NoOverlap)
        {
        }

        public CustomTabBar(Context context,CustomTabStyle style, LayoutType layoutType) : base(context)
        {
            tabStyle = style;
            this.layoutType = layoutType;
            BuildLayout();
        }

        public bool HideBarWhenSingle
        {
            get
            {
                return hideBarWhenSingle;
            }

            set
            {
                hideBarWhenSingle = value;
            }
        }

        public Drawable BadgeDrawable { get; set; }
        /// <summary>
        /// Raised after each change of selection with the new tab's index in SetChilds order and
        /// its child view; it is not raised when the already selected tab is chosen again.
        /// </summary>
        public event Action<int,TabBarChildViewBase> TabSelected;
        /// <summary>
        /// Reads currentTab, so it throws until SetChilds has run with at least one child.
        /// </summary>
        public TabBarChildViewBase SelectedView
        {
            get
            {
                return currentTab.View;
            }
        }

        public virtual void SetChilds(params TabBarChildViewBase[] childs)
        {
            // An empty call returns before anything changes, leaving any earlier tabs in place.
            if (childs.Length == 0)
            {
                return;
            }

            tabInfos = new List<TabInfo>();

            foreach (var child in childs)
            {
                var tabInfo = new TabInfo() { View = child, Config = child.GetTabConfig() };
                var tabItem = new CustomTabItemLeftImageView(Context);
                tabItem.SetImageResource(tabInfo.Config.NormalImageId);
                tabItem.SetText(tabInfo.Config.TabText);
                tabItem.SetTextStyle(tabInfo.Config.Font, tabInfo.Config.FontSize, tabInfo.Config.TextColorNormal, tabInfo.Config.TextColorSelected);
                // Runs after SetTextStyle and replaces the text color list that call set, so the
                // final colors follow the Selected state rather than Pressed.
                tabItem.SetConfig(tabInfo.Config);
                tabItem.Touch += OnTabIemTouched;
                tabItemContainer.AddView(tabItem);
                tabInfo.TabView = tabItem;
                tabInfos.Add(tabInfo);
            }

            // The style gets every tab item at once, so it can size them together, for example by
            // splitting the screen width by the tab count.
            tabStyle.InitializeStyle(tabItemContainer, tabInfos.Select(x => x.TabView).ToList());
            SetSelectedTab(tabInfos[0]);
            // Visibility is only evaluated here, so changing HideBarWhenSingle later takes effect
            // at the next SetChilds.
            SetBarVisibility();

           
        }

        public void SelectTabByIndex(int index)
        {
            if (index < 0 || index >= tabInfos.Count)
            {
                return;
            }

            SetSelectedTab(tabInfos[index]);
        }

        private void OnTabIemTouched(object sender, TouchEventArgs e)
        {
            // Only the Down action selects, so a tab switches as soon as it is touched, before the
            // finger lifts.
            if (e.Event.Action == MotionEventActions.Down)
            {
                // Matches the touched item back to its TabInfo by reference; each tab item belongs
                // to exactly one entry.
                var selectedInfo = tabInfos.Single(x => x.TabView == sender);
                SetSelectedTab(selectedInfo);
            }
        }

        private void BuildLayout()
        {
            viewPlaceHolder = new LinearLayout(Context);
            tabItemContainer = new LinearLayout(Context);
            tabItemContainer.Orientation = Android.Widget.Orientation.Horizontal;
            tabItemContainer.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent,DefaultHeight.Dip());

            if (layoutType == LayoutType.NoOverlap)
            {

                var placeholder = AddLinearLayout();
                // Weight 1, with the 50 dp tab row added after it, lets the content take the
                // height the row leaves.
                viewPlaceHolder.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent, 1);
                placeholder.AddView(viewPlaceHolder);
                placeholder.AddView(tabItemContainer);
            }
            else if (layoutType == LayoutType.WithOverlap)
            {
                var placeholder = AddRelativeLayout();
                viewPlaceHolder.LayoutParameters = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
                // Here the content fills the whole area and the tab row sits at the bottom on top
                // of it, so the content extends under the bar.
                placeholder.MoveToTopLeft(viewPlaceHolder, 0, 0);
                placeholder.MoveToBottomLeft(tabItemContainer, 0, 0);
            }
        }

        private LinearLayout AddLinearLayout()
        {
            var linearLayout = new LinearLayout(Context);
            linearLayout.Orientation = Android.Widget.Orientation.Vertical;
            linearLayout.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            AddView(linearLayout);
            return linearLayout;
        }

        private RelativeLayout AddRelativeLayout()
        {
            var relativeLayout = new RelativeLayout(Context);
            relativeLayout.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            AddView(relativeLayout);
            return relativeLayout;
        }

        private void SetSelectedTab(TabInfo selectedTab)
        {
            // Choosing the current tab again does nothing: no hooks run and TabSelected is not
            // raised.
            if (selectedTab == currentTab)
            {
                return;
            }

            // Only the selected child stays attached to the placeholder; the others are detached
            // until selected again.
            viewPlaceHolder.RemoveAllViews();
            viewPlaceHolder.AddView(selectedTab.View);
            // The style gets the previous tab item, or null on the first selection, before the
            // Selected flags change.
            tabStyle.UpdateStyleOnSelected(selectedTab.TabView, currentTab == null ? null : currentTab.TabView);

            if (currentTab != null)
            {
                currentTab.TabView.Selected = false;
                currentTab.View.OnViewDisappears();
            }

            selectedTab.View.OnViewAppears();
            // currentTab is updated before the event fires, so handlers reading SelectedView see
            // the new tab.
            currentTab = selectedTab;
            currentTab.TabView.Selected = true;
            
            if (TabSelected != null)
            {
                TabSelected(tabInfos.IndexOf(currentTab),currentTab.View);
            }
        }

        private CustomTabItemView GetTabItemForView(TabBarChildViewBase view)
        {
            // The view must be one passed to SetChilds; otherwise tab is null and reading TabView
            // throws.
            var tab = tabInfos.Where(x => x.View == view).FirstOrDefault();
            return tab.TabView;
        }

        public void SetBadgeCount(int count,TabBarChildViewBase view)
        {
            var tabItem = GetTabItemForView(view);

            // The badge is created once per tab with the BadgeDrawable set at that moment; later
            // calls only change its number.
            if (tabItem.Badge == null)
            {
                tabItem.Badge = new CustomNumericBadge(Context, 0, BadgeDrawable);
            }

            ((CustomNumericBadge)tabItem.Badge).ChangeValue(count);
        }

        private void SetBarVisibility()
        {
            // Hides the row only when the flag is set and there is at most one tab; for example,
            // one child with HideBarWhenSingle true gives Gone.
            if (tabInfos.Count <= 1 && HideBarWhenSingle)
            {
                tabItemContainer.Visibility = ViewStates.Gone;
            }
            else
            {
                tabItemContainer.Visibility = ViewStates.Visible;
            
            }
        }

        private class TabInfo
        {
            internal TabBarChildViewBase View { get; set; }
            internal TabBarConfig Config { get; set; }
            internal CustomTabItemView TabView { get; set; }
        }

        public enum LayoutType
        {
            NoOverlap,
            WithOverlap,
            EqualSplit = NoOverlap
        }
    }
}
