/*
 * Map pin view contract identified by an integer id, showing title, subtitle, image and pin color.
 */
namespace NorleVel.Core.UIAdapter
{
	/// <summary>
	/// Explicit values start at 1, so zero matches no color.
	/// </summary>
	public enum MapAnnotationPinColorEnum
	{
		Green = 1,
		Red = 2,
		Purple = 3
	}

	public interface IMapAnnotationView
	{
		int GetId();
		void SetTitle(string title);
		void SetSubtitle (string subTitle);
		void SetImage (byte[] imageData);
		void SetImage (string imageName);
		void SetDisclosureButtonImage(string imageName);
		void SetPinColor(MapAnnotationPinColorEnum color);
		void UpdateLayout ();
		IImage GetImage ();
	}
}
