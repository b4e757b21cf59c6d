/*
 * Presents the comments for the root presenter's place, downloaded through a comment web service
 * proxy whose delegate fills the list newest first. Each row shows the title, the author, city and
 * date, the summary and an optional rating image. Tapping a row whose comment can expand switches
 * between the summary and the full description, with that state and the row heights cached in an
 * ExpandableListHelper. The last downloaded Comments object feeds the header, and image loaders
 * for rows and header are collected so CancelAsyncLoading can stop them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
    public class CommentELSATIAListPresenter : CommentBaseListPresenter
    {
        ICommentWebServiceProxy commentWeb;
        ExpandableListHelper expandableHelper;
        /// <summary>
        /// Every loader started by UpdateCommentCell and UpdateHeader is kept here until
        /// CancelAsyncLoading cancels and clears them, so the list grows with each cell update.
        /// </summary>
        List<NorleVel.Core.Mobile.ImageLoader> imageLoaderList = new List<NorleVel.Core.Mobile.ImageLoader>();

        public CommentELSATIAListPresenter(CommentSummaryPresenter rootPresenter)
            : this(rootPresenter, true, new ELSATIACommentWebServiceProxy())
        {
        }

        protected CommentELSATIAListPresenter(CommentSummaryPresenter rootPresenter, bool canAddComment, ICommentWebServiceProxy webServiceProxy)
        {
            commentWeb = webServiceProxy;
            // This binds the Comments overload of OnCommentsReceived, not the base's object
            // overload, so results from this proxy arrive date-sorted.
            commentWeb.OnCommentsReceived = new Action<Comments>(OnCommentsReceived);
            this.CanAddComment = canAddComment;
			m_rootPresenter = rootPresenter;
			expandableHelper = new ExpandableListHelper ();
		}

        protected CommentSummaryPresenter m_rootPresenter;

        public virtual bool HasFooter
        {
            get { return false; }
        }

        public bool CanAddComment { get; protected set; }

        public override string ProviderName
        {
            get 
            {
                return Services.GetText("CommentProviderNameQuebecRegion");
            }
        }

        private void OnCommentsReceived(Comments comments)
        {
            this.Comments = comments;

            // Sorted by Date, newest first: comments from days 3, 1 and 2 are listed as 3, 2, 1.
            base.ModelList = new NorleVel.Core.Mobile.ModelList<Comment>(comments.CommentList.OrderByDescending(x => x.Date).ToList());
            this.ReloadListView();
            Notification.StopLoading();
        }

        protected override void LoadData()
        {
            Notification.StartLoading(Services.GetText("Loading"));
            // The returned value is unused here, and CommentsGetMethod is not called on this path.
            // The rows are filled by the handler assigned to the proxy in the constructor.
            commentWeb.DownloadComments(m_rootPresenter.Place.ExternalId, m_rootPresenter.MenuType);
        }

        ICommentListHeader headerView;

        public override void InitializeWithView(ICommentListView view)
        {
            base.InitializeWithView(view);

            headerView = view.HeaderView;
            if (headerView != null)
            {
                headerView.UpdateLayout();

                // The add button is optional, but the URL button is used without a null check, so
                // any header must supply it.
                if (headerView.AddButton != null)
                {
                    headerView.AddButton.Text = Services.GetText("CommentAddButton");
                    headerView.AddButton.Pressed += OnAddButtonPressed;
                }

                headerView.UrlButton.Pressed += OnUrlButtonPressed;
            }

            // TypeForStats is passed here, but TrackCommentView leaves it out of the event it
            // sends.
            ELSATIAStatistic.TrackCommentView(m_rootPresenter.Place.ExternalId, m_rootPresenter.Place.Title, TypeForStats);
        }

        protected virtual void OnUrlButtonPressed(NorleVel.Core.UIAdapter.IButton obj)
        {
            // Comments stays null until a download has finished, so a press before the first
            // result does nothing.
            if (Comments != null && !string.IsNullOrEmpty(Comments.Header.ProviderReviewListUrl))
            {
                NorleVel.Core.Mobile.WebViewPresenter webPresenter = new NorleVel.Core.Mobile.WebViewPresenter(Comments.Header.ProviderReviewListUrl, "");
                Services.ViewFlow.NavigateTo(webPresenter);
            }
        }

        private void OnAddButtonPressed(NorleVel.Core.UIAdapter.IButton obj)
        {
            this.AddNewComment();
        }

        public void UpdateCommentCell(NorleVel.Core.UIAdapter.IListCell cell, Comment comment)
        {
            cell.Title.Text = comment.Title;
            cell.ModelId = comment.Id;
            cell.Subtitle1.Text = GetConcatenatedInfo(comment);
            cell.Subtitle2.Text = comment.Summary;
            cell.Distance.Text = string.Empty;

            if (!string.IsNullOrEmpty(comment.RatingImageName))
            {
                // The image is cleared before the load starts, so the cell shows no earlier image
                // until the rating image arrives.
                cell.Image.SetDataImage(null);

                NorleVel.Core.Mobile.ImageLoader loader = Services.NewImageLoader(null, new NorleVel.Core.Mobile.ImageTarget(cell.Image));
                loader.LoadImageFromURL(comment.RatingImageName);
                loader.ImageLoaded += (obj) => { HandleImageLoaded(cell); };
                this.imageLoaderList.Add(loader);
            }

            if (cell is IRatingListCell)
            {
                ((IRatingListCell)cell).SetRating(comment.Rating);
            }
        }

        private static string GetConcatenatedInfo(Comment comment)
        {
            // Author, city and formatted date are joined one per line, skipping empty ones. An
            // empty city gives "author\nformatted date".
            return string.Join("\n", new[] { comment.Author, comment.AuthorCity, NorleVel.Core.Mobile.StandardFormat.FormatDateTime(comment.Date, Services.GetText("CommentDateFormat"), Services.PreferedLanguage) }.Where(x => !string.IsNullOrEmpty(x)).ToArray());
        }

        private static void HandleImageLoaded(NorleVel.Core.UIAdapter.IListCell cell)
        {
            cell.AdjustLayout();
        }

        public void CancelAsyncLoading()
        {
            foreach (NorleVel.Core.Mobile.ImageLoader loader in this.imageLoaderList)
            {
                loader.Cancel();
            }
            this.imageLoaderList.Clear();
        }

        public void UpdateCellTextOnly(IExpandableCell cell, Comment comment)
        {
            // There are three cases. An expanded comment and one that cannot expand both show the
            // full Description with the close label. A collapsed expandable comment shows the
            // Summary with the display label and re-lays the cell out.
            cell.ExpandLabel.Visible = expandableHelper.CanExpand(comment);

            if (expandableHelper.IsItemExpanded(comment.Id) || !expandableHelper.CanExpand(comment))
            {
                cell.Subtitle2.Text = comment.Description;
                cell.ExpandLabel.Text = Services.GetText("CloseExpandableText");
            }
            else
            {
                cell.Subtitle2.Text = comment.Summary;
                cell.ExpandLabel.Text = Services.GetText("DisplayExpandableText");
                cell.AdjustLayout();
            }

        }

        public override void UpdateCell(NorleVel.Core.UIAdapter.IListCell cell, int index)
        {
            Comment comment = this.GetItemAt(index);

            this.UpdateCommentCell(cell, comment);
            // Every cell handed to this list must implement IExpandableCell, or this cast throws.
            this.UpdateCellTextOnly((IExpandableCell)cell, comment);
        }

        protected override Func<CommentList> CommentsGetMethod
        {
            get { return GetComments; }
        }

        protected override void OnCommentSelected(NorleVel.Core.UIAdapter.IListCell cell, Comment comment)
        {
            // Taps on comments that cannot expand are ignored. The refresh casts the stored
            // view.List to ICommentListView, so that object must implement it too.
            if (expandableHelper.CanExpand(comment))
            {
                expandableHelper.ToggleCellState(comment.Id);
                int index = base.ModelList.GetIndexOf(comment);
                UpdateCellTextOnly((IExpandableCell)cell, comment);
                ((ICommentListView)listView).RefreshRow(index);
            }
        }

        public void AddNewComment()
        {
            if( Services.Network.IsInternetAvailable)
            {
                CommentInputPresenter inputPresenter = new CommentInputPresenter(m_rootPresenter);
                // When input completes, LoadData runs again so a new comment can show up.
                inputPresenter.OnInputCompleted = LoadData;
                Services.ViewFlow.DisplayModal(inputPresenter);
            }
            else
            {
                NorleVel.Core.DeviceAdapter.IAlertView alert = Services.Device.NewAlert();
                alert.Show(Services.GetText("MsgConnectionRequiredForComments"));
            }
		}

        /// <summary>
        /// Null until a download finishes. It is set by the proxy callback or by GetComments, and
        /// read by UpdateHeader and the URL button.
        /// </summary>
        protected Comments Comments { get; set; }

        public CommentList GetComments()
        {
            // This is a blocking download used on the CallDbAsync path. The whole Comments object
            // is kept for the header, and only its list is returned, without the date sort.
            Comments = commentWeb.DownloadComments(m_rootPresenter.Place.ExternalId, 
                m_rootPresenter.MenuType);

            return new CommentList(Comments.CommentList);
        }

        public void UpdateHeader()
        {
            // With rows present, Comments and headerView are read without null checks, so this
            // must run only after a download and with a header attached.
            if (this.GetTotalItemCount() > 0)
            {
				headerView.SetNoCommentStyle(false, string.Empty);
				headerView.AverageLabel.Text = Services.GetText("CommentHeaderAverage");

				if (Comments.Header.TotalReviewsCount == 1)
					headerView.UrlButton.Text = string.Format(Services.GetText("CommentHeaderReviewNumberOne"), Comments.Header.TotalReviewsCount);
                else
					headerView.UrlButton.Text = string.Format(Services.GetText("CommentHeaderReviewNumberMany"), Comments.Header.TotalReviewsCount);

				// The stored rating is one less than the average: an average of 4 sets RatingValue
				// to 3. An average of 0 or less leaves RatingValue untouched.
				if (Comments.Header.AverageRating > 0)
					headerView.RatingValue = Comments.Header.AverageRating - 1;

				if (!string.IsNullOrEmpty(Comments.Header.RatingImageName))
				{
					NorleVel.Core.Mobile.ImageLoader ratingLoader = Services.NewImageLoader(null, new NorleVel.Core.Mobile.ImageTarget(headerView.RatingImage));
					ratingLoader.LoadImageFromURL(Comments.Header.RatingImageName);
					// The header loader is tracked with the row loaders so CancelAsyncLoading
					// stops it as well. The layout refreshes when the image arrives, or at once
					// when there is no image.
					ratingLoader.ImageLoaded += (obj) => { headerView.UpdateLayout(); };
					this.imageLoaderList.Add(ratingLoader);
				}
				else
				{
					headerView.UpdateLayout();
				}
            }
            else
            {
                // With no rows, the header shows either the no-comments text or, when offline, a
                // connection-required message.
                if( Services.Network.IsInternetAvailable)
                {
                    headerView.SetNoCommentStyle(true, Services.GetText("NoComments"));
                }
                else
                {
                    headerView.SetNoCommentStyle(true, Services.GetText("MsgConnectionRequiredForComments"));
                }
            }
        }

        public float GetHeightForItem(Comment item, int id, Func<Comment, string, string, float> CalculateDefaultRowHeight) 
        {
            float height = expandableHelper.GetHeightForItem(id);
            // -1 means no height is cached for this id. Both the expanded (Description) and
            // collapsed (Summary) heights are then computed with the author, city and date text
            // and stored. The cache is then read again, so a first call returns through the same
            // lookup as a cached one.
            if (height == -1)
            {
                // When returning calculated height for comments, we need to include the height of the subtitle1 that contains the information (date, author name and others).
                expandableHelper.SetHeightForItem(id, true, CalculateDefaultRowHeight(item, GetConcatenatedInfo(item), item.Description));
                expandableHelper.SetHeightForItem(id, false, CalculateDefaultRowHeight(item, GetConcatenatedInfo(item), item.Summary));

                height = expandableHelper.GetHeightForItem(id);
            }
            return height;
        }

        protected virtual string TypeForStats 
        {
            get 
            {
                return "ELSATIA";
            }
        }
    }
}
