/*
 * Progress display holding its progress as a double percentage value.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface IProgressView
	{
		double PercentValue { get; set; }
	}
}
