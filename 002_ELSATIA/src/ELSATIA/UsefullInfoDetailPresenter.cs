/*
 * Shows a post's title and HTML detail, and supports restoration from the post id. The id
 * constructor loads the post directly. Otherwise the parameterless constructor is followed by
 * RestoreFromState, which reads the id under PostIdKey. Both routes go through Initialize, which
 * also stores the id in a new RestoreState. InitializeWithView needs the post already loaded; it
 * fills the view and records a display statistic.
 */
using TourismCore;
using NorleVel.Core.Mobile;
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;
using NorleVel.Core;

namespace ELSATIA
{
	public class UsefullInfoDetailPresenter : IStateRestorable, IOTQStatisticTrackedView
	{
		public static readonly string PostIdKey = "PostIdKey";

		PostEx m_post;
		IUsefullInfoDetailView m_view;

		public UsefullInfoDetailPresenter (int postId)
		{
			Initialize (postId);
		}

		public UsefullInfoDetailPresenter ()
		{
		}

		void Initialize(int id)
		{
			// The 'as' cast leaves m_post null if the post is not a PostEx.
			m_post = TourismCore.Services.ModelQuery.Post.GetPostById (id) as PostEx;
			RestoreState = new RestoreState ();
			RestoreState.SetState (PostIdKey, id);
		}

		public void InitializeWithView(IUsefullInfoDetailView view)
		{
			m_view = view;

			m_view.TitleLabel.Text = m_post.Title;
			m_view.SetHtmlContent(m_post.Detail);

			ELSATIAStatistic.TrackViewAction (this, ELSATIAStatisticAction.Display);
		}

		public bool ShouldLoadUrl(string scheme, string url)
		{
			return ResourceString.ShouldLoadUrl (scheme, url);
		}

		/// <summary>
		/// Derives the scheme from the url, then applies the same check as the two-argument form.
		/// </summary>
		public bool ShouldLoadUrl(string url)
		{
			return ResourceString.ShouldLoadUrl (ResourceString.GetStringUrlScheme(url), url);
		}

		#region MDroid state restoration

		public void RestoreFromState (RestoreState state)
		{
			Initialize (state.ReadInt (PostIdKey));
		}

		public RestoreState RestoreState { get; private set; }

		public List<string> RestoreKeys 
		{ 
			// A new list is built on every read.
			get { return new List<string> { PostIdKey }; } 
		}

		#endregion


		#region IOTQStatisticTrackedView implementation

		public string StatisticCategory { get { return ELSATIAStatistic.FaqCategory; } }
		/// <summary>
		/// Statistics identify the post by its external id and title.
		/// </summary>
		public string StatisticEntityId { get { return m_post.ExternalId; } }
		public string StatisticEntityName { get { return m_post.Title; } }

		#endregion
	}
}
