/*
 * Image view filled from a file or bytes, with color.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface IImage
	{
		void SetFileImage (string filename);
		bool SetDataImage(byte[] imageData);

		bool Visible { set; }

		void SetBackgroundColor(string hexColor);
	}
}
