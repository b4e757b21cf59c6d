/*
 * Builds a fixed-height title bar with three regions: a left button group, a right button group,
 * and a centered container that starts with only the title TextView. Buttons added to a side start
 * at that side's edge. Each later button on that side is positioned against the last child of its
 * group. Heights and default margins are written in dp and go through Dip(), so they scale with
 * screen density.
 */
using Android.Widget;
using Android.Content;
using Android.Views;
using System.Collections.Generic;
using Android.App;

namespace NorleVel.Core.MDroid
{
    public class ActivityBar : RelativeLayout
    {
        /// <summary>
        /// These values are in dp and pass through Dip() before use, so 40 becomes 60 pixels at
        /// density 1.5.
        /// </summary>
        public const int DefaultHeight = 40;
        public const int DefaultButtonHeight = 33;
        public const int DefaultMargin = 2;
        private RelativeLayout leftButtonContainer;
        private RelativeLayout rightButtonContainer;
        private LinearLayout centerContainer;
        /// <summary>
        /// Buttons and margins are kept in parallel lists: the margin at index i belongs to the
        /// button at index i on the same side.
        /// </summary>
        private List<View> rightButtons = new List<Android.Views.View>();
        private List<View> leftButtons = new List<Android.Views.View>();
        private List<int> rightMargins = new List<int>();
        private List<int> leftMargins = new List<int>();
        public ActivityBar(Context context) : base(context)
        {
            leftButtonContainer = new RelativeLayout(Context);
            leftButtonContainer.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
            this.CenterOnLeft(leftButtonContainer, 0);
            rightButtonContainer = new RelativeLayout(Context);
            rightButtonContainer.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
            this.CenterOnRight(rightButtonContainer, 0);
            centerContainer = new LinearLayout(Context);
            this.Center(centerContainer);
            // Must run after centerContainer is created, because AddTitleView adds the title into
            // it.
            AddTitleView();
            LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, DefaultHeight.Dip());
        }

        public TextView TitleView { get; private set; }

        public void AddRightButton(View button)
        {
            AddRightButton(button, DefaultMargin.Dip());
        }

        public void AddLeftButton(View button)
        {
            AddLeftButton(button, DefaultMargin.Dip());
        }

        /// <summary>
        /// Calls RemoveView on both containers, so the caller need not know which side the button
        /// was added to.
        /// </summary>
        public void RemoveButton(View button)
        {
            leftButtonContainer.RemoveView(button);
            rightButtonContainer.RemoveView(button);
        }

        public void AddRightButton(View button,int margin)
        {
            rightButtons.Add(button);
            rightMargins.Add(margin);

            // A LayoutParameters value set by the caller is kept; otherwise the button gets
            // wrap-content width and a 33 dp height.
            if (button.LayoutParameters == null)
            {
                button.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.WrapContent, DefaultButtonHeight.Dip());
            }

            // The first button is anchored to the container's right edge. Later ones are placed
            // against the last child, so buttons line up right to left in the order they were
            // added.
            if (rightButtonContainer.ChildCount == 0)
            {
                rightButtonContainer.CenterOnRight(button, margin);
            }
            else
            {
                var prevChild = rightButtonContainer.GetChildAt((rightButtonContainer.ChildCount - 1));
                rightButtonContainer.CenterLeftOf(button, prevChild, margin);
            }
        }

        public void AddLeftButton(View button, int margin)
        {
            leftButtons.Add(button);
            leftMargins.Add(margin);

            if (button.LayoutParameters == null)
            {
                button.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.WrapContent, DefaultButtonHeight.Dip());
            }

            if (leftButtonContainer.ChildCount == 0)
            {
                leftButtonContainer.CenterOnLeft(button, margin);
            }
            else
            {
                var prevChild = leftButtonContainer.GetChildAt((leftButtonContainer.ChildCount - 1));
                leftButtonContainer.CenterRightOf(button, prevChild, margin);
            }
        }

        private void AddTitleView()
        {
            TitleView = new TextView(Context);
            TitleView.LayoutParameters = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            TitleView.Gravity = GravityFlags.Center;
            centerContainer.AddView(TitleView);
        }

        /// <summary>
        /// Indexes at or beyond the number of left buttons return null; a negative index reaches
        /// the list indexer, which throws.
        /// </summary>
        public View GetLeftItemAt(int index)
        {
            if (leftButtons.Count > index)
            {
                return leftButtons[index];
            }

            return null;
        }
    }
}
