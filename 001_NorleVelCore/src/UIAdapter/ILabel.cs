/*
 * Text label contract with readable and writable text and visibility.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface ILabel
	{
		string Text { get; set; }
		bool Visible { get; set; }
	}
}
