/*
 * Tab bar item with write-only text and an image from file.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface ITabItem
	{
		string Text{ set; }
		void SetFileImage(string filename);
	}
}
