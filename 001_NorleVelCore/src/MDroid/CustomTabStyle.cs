/*
 * Defines the styling strategy that CustomTabBar drives: InitializeStyle runs once after all tab
 * items are in the row, and UpdateStyleOnSelected runs on each change of selection with the
 * previous item, or null the first time. All three styles give every item a state-list background
 * keyed on Selected and Enabled. They differ in tab width and in whether selection changes are
 * handled explicitly.
 */
using Android.Widget;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
    public abstract class CustomTabStyle
    {
        public abstract void InitializeStyle(LinearLayout tabContainer,List<CustomTabItemView> tabItems);
        public abstract void UpdateStyleOnSelected(CustomTabItemView selectedTab, CustomTabItemView oldSelection);
    }

    public class ClassicTabStyle : CustomTabStyle
    {
        private int backgroundImageId;
        private int selectedImageId;
        public ClassicTabStyle(int backgroundImageId,int selectedImageId)
        {
            this.backgroundImageId = backgroundImageId;
            this.selectedImageId = selectedImageId;
        }

        public override void InitializeStyle(LinearLayout tabContainer, List<CustomTabItemView> tabItems)
        {
            // Integer division gives each tab an equal share of the screen width; for example,
            // 1080 px over 7 tabs gives 154 px each with 2 px left over, which centered gravity
            // splits at the ends. The row's context must be an Activity for GetScreenWidth, and
            // CustomTabBar never calls this with zero items.
            var pieceWidth = tabContainer.Context.GetScreenWidth() / tabItems.Count;
            var drawableMap = new StateResourceMap();
            drawableMap.Selected = selectedImageId;
            drawableMap.Enabled = backgroundImageId;
            tabContainer.SetBackgroundColor(Color.Transparent);
            tabContainer.SetGravity(GravityFlags.Center);
            foreach (var tabItem in tabItems)
            {
                tabItem.LayoutParameters = new LinearLayout.LayoutParams(pieceWidth, ViewGroup.LayoutParams.MatchParent);
                tabItem.SetBackgroundDrawable(drawableMap.ToStateListDrawable());
            }
        }

        public override void UpdateStyleOnSelected(CustomTabItemView selectedTab, CustomTabItemView oldSelection)
        {
            // Replaces the state-list background that was set in InitializeStyle, and the old tab
            // gets the normal background image back.
            selectedTab.SetBackgroundResource(selectedImageId);
            if (selectedImageId != 0)
            {
                // A background resource such as a nine-patch can carry its own padding; zeroing it
                // keeps the tab content where it was.
                selectedTab.SetPadding(0, 0, 0, 0);
            }

            if (oldSelection != null)
            {
                oldSelection.SetBackgroundResource(backgroundImageId);
            }
        }
    }

    public class ClassicOverlayTabStyle : CustomTabStyle
    {
        private int backgroundImageId;
        private int selectedImageId;
        public ClassicOverlayTabStyle(int backgroundImageId,int selectedImageId)
        {
            this.backgroundImageId = backgroundImageId;
            this.selectedImageId = selectedImageId;
        }

        public override void InitializeStyle(LinearLayout tabContainer, List<CustomTabItemView> tabItems)
        {
            var pieceWidth = tabContainer.Context.GetScreenWidth() / tabItems.Count;
            var drawableMap = new StateResourceMap();
            drawableMap.Selected = selectedImageId;
            drawableMap.Enabled = backgroundImageId;
            tabContainer.SetBackgroundColor(Color.Transparent);
            tabContainer.SetGravity(GravityFlags.Center);
            foreach (var tabItem in tabItems)
            {
                tabItem.LayoutParameters = new LinearLayout.LayoutParams(pieceWidth, ViewGroup.LayoutParams.MatchParent);
                tabItem.SetBackgroundDrawable(drawableMap.ToStateListDrawable());
            }
        }

        /// <summary>
        /// Selection is left to the state-list background from InitializeStyle, which follows the
        /// Selected flag that CustomTabBar sets.
        /// </summary>
        public override void UpdateStyleOnSelected(CustomTabItemView selectedTab, CustomTabItemView oldSelection)
        {
        }
    }

    public class CenteredTabStyle : CustomTabStyle
    {
        private int normalImageId;
        private int selectedImageId;

        public CenteredTabStyle(int normalImageId,int selectedImageId)
        {
            this.normalImageId = normalImageId;
            this.selectedImageId = selectedImageId;
        }

        public override void InitializeStyle(LinearLayout tabContainer, List<CustomTabItemView> tabItems)
        {
            // Every tab is 61 dp wide whatever the count, so the centered row may be narrower or
            // wider than the screen; at density 2, four tabs take 488 px.
            var pieceWidth = 61.Dip();
            var drawableMap = new StateResourceMap();
            drawableMap.Selected = selectedImageId;
            drawableMap.Enabled = normalImageId;
            tabContainer.SetBackgroundColor(Color.Transparent);
            tabContainer.SetGravity(GravityFlags.Center);
            foreach (var tabItem in tabItems)
            {
                tabItem.LayoutParameters = new LinearLayout.LayoutParams(pieceWidth, ViewGroup.LayoutParams.MatchParent);
                tabItem.SetBackgroundDrawable(drawableMap.ToStateListDrawable());
            }
        }

        public override void UpdateStyleOnSelected(CustomTabItemView selectedTab, CustomTabItemView oldSelection)
        {
        }
    }
}
