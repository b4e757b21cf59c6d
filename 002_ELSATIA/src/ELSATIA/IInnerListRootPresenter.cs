namespace ELSATIA
{
	public interface IInnerListRootPresenter
	{
		IInnerListPresenter View { get; }

		/// <summary>
		/// The region in context.
		/// </summary>
		int? RegionId { get; }
	}
}
