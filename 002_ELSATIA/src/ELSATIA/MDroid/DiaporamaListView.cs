/*
 * Shows the diaporama list with a DiaporamaCell for each row and a header created on first
 * request. The header's title, subtitle and icon are exposed to callers as ILabel and IImage
 * adapters, and the loading view passed in by the activity is returned as the activity indicator.
 */
namespace ELSATIA.MDroid
{
    using System;


    using Android.Content;
    using Android.Views;
    using Android.Widget;

    using NorleVel.Core.MDroid;
    using NorleVel.Core.Mobile;
    using NorleVel.Core.UIAdapter;

    using Object = Java.Lang.Object;

    public class DiaporamaListView : ListViewBase, IOTQListViewWithHeader, IListView
    {
        /// <summary>
        /// Created by GetListHeaderView; the header properties below read it, so that method must
        /// have run first.
        /// </summary>
        private StandardTableHeader mv_header;
        private LoadingView loadingView;
        private DroidAdapterCollection Adapters;

        public DiaporamaListView(Context context, IListDataSource dataSource, LoadingView activityLoadingView)
            : base(context, dataSource)
        {
            this.HideDefaultCellSeparator();
            this.loadingView = activityLoadingView;
            this.Adapters = new DroidAdapterCollection();
        }

        // METHODS

        public override ListCellBase CreateCellView(int position)
        {
            // Position is ignored: each call builds a new cell.
            return new DiaporamaCell(this.Context);
        }

        public override View GetListHeaderView()
        {
            // Built once and reused on later calls.
            if (this.mv_header == null)
            {
                this.mv_header = new StandardTableHeader(this.Context);
                // The header spans the full list width at a fixed 60 dip height.
                this.mv_header.LayoutParameters = new AbsListView.LayoutParams(ScreenLayout.MATCH_PARENT, StandardTableHeader.DefaultHeight.Dip());
            }

            return this.mv_header;
        }

        /// <summary>
        /// Both SetIcon overloads write to the header icon through the Icon adapter, one from raw
        /// image bytes and one from an image name.
        /// </summary>
        public void SetIcon(byte[] iconData)
        {
            this.Icon.SetDataImage(iconData);
        }

        public void SetIcon(string imageName)
        {
            this.Icon.SetFileImage(imageName);
        }

        // PROPERTIES

        public ILabel TitleLabel
        {
            get
            {
                return this.Adapters.GetLabel(this.mv_header.TitleLabel);
            }
        }

        public ILabel SubTitleLabel
        {
            get
            {
                return this.Adapters.GetLabel(this.mv_header.SubTitleLabel);
            }
        }

        public IImage Icon
        {
            get
            {
                return this.Adapters.GetImage(this.mv_header.Icon);
            }
        }

        /// <summary>
        /// Has no effect in this list; ChangeTableViewRowHeightFactor below is likewise empty.
        /// </summary>
        public void AdjustLayout()
        {
            
        }

        public IActivityView ActivityView
        {
            get
            {
                // Returns the loading view given to the constructor, not one owned by this list.
                return this.loadingView;
            }
        }

        public void ChangeTableViewRowHeightFactor(int factor)
        {
            
        }
    }
}
