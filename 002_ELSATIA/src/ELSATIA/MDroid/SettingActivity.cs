/*
 * Portrait activity for the main settings screen, driven by a SettingListPresenter.
 * CreateUIControls builds the top bar and a container holding a header, a rounded list, a footer
 * label and an orange button. It then hands itself to the presenter and subscribes to ViewAppears,
 * so the presenter reloads its data every time the screen is shown. UpdateLayout fills each cell
 * from the presenter and stacks header, list, footer and button inside the container under the top
 * bar. The footer and button reach the presenter through adapters, as ForceUpdateLabel and
 * DownloadMapButton.
 */
using System;
using Android.App;
using NorleVel.Core.MDroid;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Mobile;
using Android.Graphics;
using Android.Content.PM;
using Android.Text;
using Android.Views;

namespace ELSATIA.MDroid
{
    [Activity (Label = "SettingActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingActivity : ActivityBase, ISettingView
	{
        private SettingListPresenter m_presenter;
        ActivityBar topBar;
        StandardTableHeader mv_header;
        CustomRoundedList roundedList;

        RelativeLayout generalLayout;
		Button mapButton;
		TextView footerLabel;

        public SettingActivity ()  
        {
        }

		public override void CreateUIControls()
		{
            // The presenter must be fetched first: CreateRoundedList calls it to reload data and
            // count items.
            m_presenter = this.GetPresenter<SettingListPresenter> ();

            ViewStyle.SetDefaultBackground (this.BaseLayout);

            topBar = ViewStyle.NewActivityBar (this, "");

			//General Layout
			generalLayout = new RelativeLayout(this); 
			generalLayout.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.MatchParent);

            // Wiew Header
            CreateListHeader(); 

            // View List
            CreateRoundedList();

			// The button and footer are created before InitializeWithView, so DownloadMapButton
			// and ForceUpdateLabel already exist when the presenter receives this view.
			mapButton = NewButton ();

			footerLabel = new TextView (this);
			ViewStyle.NewTextStyle (13, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf").ApplyTo (footerLabel);
			footerLabel.Gravity = GravityFlags.Center;

            this.m_presenter.InitializeWithView (this);
            this.ViewAppears += ViewDidAppears;
		}

		private Button NewButton()
		{
			Button b = new Button (this);
			ViewStyle.OrangeButton (b);
			b.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.WrapContent, 40.Dip ());
			ViewStyle.NewTextStyle (14, Color.White, "fonts/ProximaNova-Light.otf").ApplyTo (b);
			b.SetPadding (3.Dip (),0, 3.Dip (),0);
			// The text color follows the enabled state: white when enabled and gray when disabled.
			// Disabling the button through its adapter therefore also greys its text.
			StateResourceMap stateResource = new StateResourceMap ();
			stateResource.Enabled = (int)Color.White;
			stateResource.Disabled = (int)Color.Gray;
			b.SetTextColor (stateResource.ToColorStateList ());
			return b;
		}

        private void CreateListHeader()
        {
            mv_header = new StandardTableHeader (this);
            mv_header.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, StandardTableHeader.DefaultHeight.Dip ());
        }

        private void CreateRoundedList()
        {
            roundedList = new CustomRoundedList (this);
            this.roundedList.CellSelected += HandleCellSelected;

            roundedList.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            //Construction des cellules
            m_presenter.ReloadData ();
            // Data is reloaded just before counting, so the number of cells matches current data.
            // Cells are created only here and never re-created.
            roundedList.CreateCells (m_presenter.GetTotalItemCount ());
        }

        private void HandleCellSelected (int arg1, IListCell arg2)
        {
            this.m_presenter.OnRowSelected (arg1, arg2);
        }

        private void ViewDidAppears()
        {
            // Runs on each appearance, so changes made on other screens show up when the user
            // returns.
            this.m_presenter.ReloadData ();
        }


        public override void UpdateLayout()
        {
            UpdateCells ();

            this.BaseLayout.MoveToTopLeft (topBar, 0, 0);

            this.BaseLayout.CenterUnder (generalLayout, topBar);

            generalLayout.MoveToTopLeft (mv_header, 0, 0);
			generalLayout.CenterUnder (roundedList, mv_header, 10);
			generalLayout.CenterUnder (footerLabel, roundedList, 10);
			// Vertical order in the container is header, list, footer, then button, each 10 units
			// below the previous one.
			generalLayout.CenterUnder (mapButton, footerLabel, 10);


        }
			
        private void UpdateCells()
        {
            // This loop relies on the item count staying within the number of cells created in
            // CreateRoundedList.
            for (int i = 0; i < this.m_presenter.GetTotalItemCount (); i++) 
            {
                RoundedListCell cell = this.roundedList.GetCellAt (i);

                this.m_presenter.UpdateCell (cell, i);
            }
        }
  
        #region ISettingView implementation

        public IListCell GetCell (IndexPath indexPath)
        {
            return null;
        }

        public IListCell GetVisibleCell (Func<IListCell, bool> predicate)
        {
            return null;
        }

        public event Action<int, IListCell> RowSelected;
        public event Action<int, IListCell> SearchRowSelected;

        public void ReloadData ()
        {
        }

        public void ShowItemAtIndexPath (IndexPath position)
        {
        }

        public void DismissView ()
        {
        }

        public ILabel ForceUpdateLabel {
            get {
				// The footer label is exposed under this name so the presenter can set its text.
				return this.Adapters.GetLabel (footerLabel);
			}
        }

		public IButton DownloadMapButton {
			get {
				return this.Adapters.GetButton (mapButton);
			}
		}
           
        public ILabel HeaderLabel {
            get {
                return this.Adapters.GetLabel (mv_header.TitleLabel);
            }
        }

        public IImage HeaderIcon {
            get {
                return this.Adapters.GetImage (mv_header.Icon);
            }
        }

        #endregion

        /// <summary>
        /// Lays out the whole screen again, which also refills the cells, and then lays out the
        /// header's own children.
        /// </summary>
        public void RecalculateLayout ()
        {
            this.UpdateLayout ();
            this.mv_header.UpdateLayout ();
        }

        #region IListView implementation

        /// <summary>
        /// Explicit interface implementation: setting the list title through IListView sets the
        /// activity's title.
        /// </summary>
        string IListView.Title {
            set {
                base.Title = value;
            }
        }

        #endregion
    }
}
