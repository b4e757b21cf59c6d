/*
 * A variant of the list with CanAddComment false and its own proxy. LoadData goes through
 * CallDbAsync and GetComments instead, so rows keep the proxy's order and a failure leaves an
 * empty list.
 */
using TourismCore;

namespace ELSATIA
{
	public class CommentTripAdvisorListPresenter : CommentELSATIAListPresenter
	{
		public CommentTripAdvisorListPresenter (CommentSummaryPresenter rootPresenter)
			:base(rootPresenter, false, new TripAdvisorCommentWebServiceProxy())
		{
		}

		public override string ProviderName
		{
			get 
			{
				return Services.GetText("CommentProviderNameTripAdvisor");
			}
		}

		public override bool HasFooter
		{
			get { return false; }
		}

		protected override void LoadData()
		{
			Notification.StartLoading(Services.GetText("Loading"));

            Services.CallDbAsync(() => CommentsGetMethod(), OnCommentsReceived, OnErrorReceived);
		}

        protected override string TypeForStats 
        {
            get 
            {
                return "Trip Advisor";
            }
        }
	}
}
