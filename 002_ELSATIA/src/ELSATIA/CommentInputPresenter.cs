/*
 * Collects a user comment for the place held by the summary presenter and posts it.
 * InitializeWithView stores the view, fills the localized labels and placeholders, and wires the
 * two buttons. Send validates every field, builds a Comment from the trimmed text and posts it
 * through ELSATIACommentPost, whose success and error callbacks come back here. Success records a
 * statistic, dismisses the modal and then fires OnInputCompleted, while cancel only dismisses.
 */
using System;
using TourismCore;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.DeviceAdapter;

namespace ELSATIA
{
	public class CommentInputPresenter
	{
		CommentSummaryPresenter m_rootPresenter;
		ICommentInputView View;

		public CommentInputPresenter (CommentSummaryPresenter rootPresenter)
		{
			m_rootPresenter = rootPresenter;
		}

		/// <summary>
		/// Optional callback raised after a successful post, once the modal has been dismissed; a
		/// null value is allowed and skipped.
		/// </summary>
		public Action OnInputCompleted { get; set;}

		/// <summary>
		/// Must run before any button press, because the handlers read View, which is only assigned
		/// here.
		/// </summary>
		public void InitializeWithView (ICommentInputView view)
		{
			View = view;
			view.ButtonCancel.Text = Services.GetText ("CancelComment");
			view.ButtonSend.Text = Services.GetText ("SendComment");
			view.InputName.PlaceHolder = Services.GetText ("CommentNamePlaceholder");
			view.InputTitle.PlaceHolder = Services.GetText ("CommentTitlePlaceholder");
			view.InputEmail.PlaceHolder = Services.GetText ("CommentEmailPlaceholder");
			view.InputText.PlaceHolder = Services.GetText ("CommentTextPlaceholder");
			view.InputCity.PlaceHolder = Services.GetText ("CommentCityPlaceholder");
			view.Instructions.Text = Services.GetText ("CommentInstructions");
			view.ButtonCancel.Pressed += OnCancelPressed;
			view.ButtonSend.Pressed += OnSendPressed;
		}

		void OnSendPressed (IButton button)
		{
			var post = new ELSATIACommentPost (OnSuccess, OnError);
			if(IsValid()){
				Comment com = new Comment ();
				com.Author = View.InputName.Text.Trim();
				com.AuthorEmail = View.InputEmail.Text.Trim();
				com.AuthorCity = View.InputCity.Text.Trim();
				com.Title = View.InputTitle.Text.Trim();
				com.Description = View.InputText.Text.Trim();
				// The picker value is sent plus one, so a value of 3 is posted as rating 4; -1
				// never reaches here because IsValid rejects it.
				com.Rating = View.RatingPicker.GetValue()+1;

				// The comment is keyed to the place's ExternalId, and the outcome arrives through
				// OnSuccess or OnError.
				post.SendComment (m_rootPresenter.Place.ExternalId, com);
			}
			else{
				var view = Services.Device.NewAlert ();
				view.Show (Services.GetText ("CommentFormNotValid"));
			}
		}

		/// <summary>
		/// Each text field must be non-empty after trimming, so whitespace-only input fails, and
		/// the rating picker must not return -1; the first failing check returns false.
		/// </summary>
		private bool IsValid(){
		
			if(String.IsNullOrEmpty(View.InputName.Text.Trim())){
				return false;
			}
			if(String.IsNullOrEmpty(View.InputEmail.Text.Trim())){
				return false;
			}
			if(String.IsNullOrEmpty(View.InputCity.Text.Trim())){
				return false;
			}
			if(String.IsNullOrEmpty(View.InputTitle.Text.Trim())){
				return false;
			}
			if(String.IsNullOrEmpty(View.InputText.Text.Trim())){
				return false;
			}
			if(View.RatingPicker.GetValue() == -1){
				return false;
			}
		
			return true;
		}

		void OnSuccess ()
		{
			ELSATIAStatistic.TrackAddComment(m_rootPresenter.Place.ExternalId, m_rootPresenter.Place.Title);
			Services.ViewFlow.DismissModal (true);
			if (OnInputCompleted != null) {
				OnInputCompleted.Invoke ();
			}
		}

		void OnError ()
		{
			var view = Services.Device.NewAlert ();
			view.Show (Services.GetText ("CommentPostErrorOccured"));
		}

		void OnCancelPressed (IButton button)
		{
			Services.ViewFlow.DismissModal (true);
		}
	}
}
