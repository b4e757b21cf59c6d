/*
 * Flags an activity supplies through GetConfig to choose back-key, scroll-wrapping and
 * layout-loading behaviour.
 */
namespace NorleVel.Core.MDroid
{
	public class ActivityConfig
	{
		#region Initialization

		public ActivityConfig ()
		{

		}

		#endregion

		public bool ForceCloseOnBack { get; set; }
		public bool CreateScrollView { get; set; }
		public bool LoadedFromAxml { get; set; }
		public bool SupportLandscape { get; set; }

	}
}
