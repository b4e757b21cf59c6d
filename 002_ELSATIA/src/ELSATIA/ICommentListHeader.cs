/*
 * Comment list header: review count, average label, rating image, add and link buttons, and a
 * no-comment style.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface ICommentListHeader
	{		
		void UpdateLayout ();
		void SetNoCommentStyle (bool noComment, string text);
		int RatingValue { set; }
		ILabel ReviewCountLabel { get; }
		ILabel AverageLabel { get; }
		IImage RatingImage { get; }
		IButton AddButton { get; }
		IButton UrlButton { get; }
	}
}
