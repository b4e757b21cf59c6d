/*
 * Portrait activity that shows a nested settings list driven by an InnerSettingListPresenter.
 * CreateUIControls fetches the presenter and builds the top bar and a container layout. It then
 * builds a header and a rounded list with one cell per presenter item, and finally hands itself to
 * the presenter. UpdateLayout has the presenter fill each cell, then places the container under
 * the top bar and the header and list inside the container. Taps on cells go straight to the
 * presenter. ReloadData only refills the existing cells.
 */
using System;
using NorleVel.Core.MDroid;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;

namespace ELSATIA.MDroid
{
    [Activity (Label = "InnerSettingListActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InnerSettingListActivity : ActivityBase, ISettingListView
    {
        InnerSettingListPresenter presenter;
        ActivityBar topBar;
        StandardTableHeader mv_header;
        RelativeLayout generalLayout;
        SettingRoundedList roundedList;

        public InnerSettingListActivity ()
		{
		}

        public override void CreateUIControls()
        {
            // The presenter must be fetched first, because CreateRoundedList below sizes the list
            // from its item count.
            presenter = GetPresenter<InnerSettingListPresenter> ();

            ViewStyle.SetDefaultBackground (this.BaseLayout);

            topBar = ViewStyle.NewActivityBar (this, "");

            //GeneralLayout
            this.generalLayout = new RelativeLayout(this); 
			this.generalLayout.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
           
            CreateListHeader(); 
            CreateRoundedList();
            // This runs last, so that the header and list behind HeaderLabel and HeaderIcon
            // already exist when the presenter gets this view.
            presenter.InitializeWithView (this);
        }

        private void CreateListHeader()
        {
            mv_header = new StandardTableHeader (this);
            mv_header.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, StandardTableHeader.DefaultHeight.Dip ());
        }

        private void CreateRoundedList()
        {
            roundedList = new SettingRoundedList (this);

            // Selections are forwarded directly to the presenter's OnRowSelected rather than
            // through the RowSelected event.
            this.roundedList.CellSelected += HandleCellSelected;

            this.roundedList.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            //Construction des cellules
            this.roundedList.CreateCells (presenter.GetTotalItemCount ());
        }

        private void HandleCellSelected (int arg1, IListCell arg2)
        {
            this.presenter.OnRowSelected (arg1, arg2);
        }

        public override void UpdateLayout()
        {
            UpdateCells ();

            this.BaseLayout.MoveToTopLeft (topBar, 0, 0);
            this.BaseLayout.CenterUnder (generalLayout, topBar);
            this.generalLayout.MoveToTopLeft (mv_header, 0, 0);
            // The list sits 10 units below the header inside the container.
            this.generalLayout.CenterUnder (roundedList, mv_header, 10);
        }

        private void UpdateCells()
        {
            // Cells are created only once, in CreateRoundedList. This loop therefore relies on the
            // presenter's item count not having grown since then, because GetCellAt would be asked
            // for cells that were never created.
            for (int i = 0; i < this.presenter.GetTotalItemCount (); i++) 
            {
                RoundedListCell cell = this.roundedList.GetCellAt (i);

                this.presenter.UpdateCell (cell, i);
            }
        }

        #region ISettingListView implementation

        public void Back ()
        {
            this.Finish ();
        }

        /// <summary>
        /// No lookup by index path is offered here; callers always get null.
        /// </summary>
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
            // This refreshes the contents of the cells only; the number of cells stays as it was
            // created.
            UpdateCells ();
        }

        public void ShowItemAtIndexPath (IndexPath position)
        {
        }

        public void DismissView ()
        {
        }

        public ILabel HeaderLabel {
            get {
                // Header controls are wrapped by the activity's adapters, so the presenter drives
                // them through ILabel and IImage rather than Android widgets.
                return this.Adapters.GetLabel (mv_header.TitleLabel);
            }
        }

        public IImage HeaderIcon {
            get {
                return this.Adapters.GetImage (mv_header.Icon);
            }
        }

        #endregion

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
