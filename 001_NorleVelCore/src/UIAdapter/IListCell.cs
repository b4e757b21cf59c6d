/*
 * List row contract: a model id plus image, title, subtitle, distance and state parts.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface IListCell
	{
		int ModelId { get; set; }

		IImage Image { get;}

		ILabel Title { get; }

		ILabel Subtitle1 { get;}

		ILabel Subtitle2 { get; }

		ILabel Distance { get; }

		IImage StateImage1 { get; }

		void SetBackgroundColor(string hexString);

		void AdjustLayout();
	}
}
