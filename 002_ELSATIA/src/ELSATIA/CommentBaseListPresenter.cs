/*
 * Base presenter for a comment list. Once a view is attached, it hooks row selection, starts a
 * loading indicator and runs the subclass's CommentsGetMethod through Services.CallDbAsync. On
 * success the model list becomes the returned CommentList; on error it becomes an empty one. Both
 * callbacks refresh the list view before the indicator ends, and subclasses react to row taps
 * through OnCommentSelected.
 */
using System;
using TourismCore;


namespace ELSATIA
{
    public abstract class CommentBaseListPresenter : NorleVel.Core.Mobile.ListPresenterBase<Comment>
    {
        protected NorleVel.Core.UIAdapter.IListView listView;

		public CommentBaseListPresenter ()
		{
			Notification = new NorleVel.Core.Mobile.UserNotification();
		}

		public virtual string ProviderName 
		{
			get { return string.Empty; }
		}

		public virtual void InitializeWithView(ICommentListView view)
		{
            Console.WriteLine("CommentBaseListPresenter InitializeWithView");
            // The list must be stored before LoadData runs, because ReloadListView in both load
            // callbacks calls ReloadData on it.
            this.listView = view.List;
            this.listView.RowSelected += OnRowSelected;

			Notification.ActivityView = view.ActivityView;
			LoadData ();
		}

        protected override void ReloadListView()
        {
            Console.WriteLine("CommentBaseListPresenter ReloadListView");
            base.ReloadListView();
            this.listView.ReloadData();
        }

        public NorleVel.Core.Mobile.UserNotification Notification { get; private set; }

		protected virtual void LoadData()
		{
			Notification.StartLoading(Services.GetText("Loading"));
            Services.CallDbAsync(() => CommentsGetMethod(), OnCommentsReceived, OnErrorReceived);
		}

        private void OnRowSelected(int index, NorleVel.Core.UIAdapter.IListCell cell)
        {
            Comment comment = this.GetItemAt(index);
            OnCommentSelected(cell, comment);
        }


        public override void UpdateCell(NorleVel.Core.UIAdapter.IListCell cell, int index)
        {
            Comment comment = this.GetItemAt(index);
            
            cell.Title.Text = comment.Title;
            cell.Subtitle1.Text = comment.Summary;
        }
        
        protected void OnCommentsReceived(object data)
        {
            // The data must be a CommentList, or this cast throws.
            base.ModelList = (CommentList)data;
            
            this.ReloadListView();
            Notification.StopLoading();
        }

        protected void OnErrorReceived(Exception ex)
        {
            // On failure the rows are cleared instead of kept, so the list shows empty.
            base.ModelList = new CommentList(new System.Collections.Generic.List<Comment>());

            this.ReloadListView();
            Notification.OnLoadingError(ex);
        }

        #region Binding 

        protected abstract Func<CommentList> CommentsGetMethod { get; }

        protected virtual void OnCommentSelected(NorleVel.Core.UIAdapter.IListCell cell, Comment comment)
        {
        }

        #endregion
    }
}
