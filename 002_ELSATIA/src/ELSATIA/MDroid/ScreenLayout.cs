namespace ELSATIA.MDroid
{
	/// <summary>
	/// Layout sizes under the names the views use, with the values of ViewGroup.LayoutParams.
	/// </summary>
	public static class ScreenLayout
	{
		public const int MATCH_PARENT = -1;
		public const int WRAP_CONTENT = -2;
	}
}
