using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA
{
    /// <summary>
    /// <para>Presenter that contains the code of the About Info page</para>
    /// </summary>
    public class AboutInfoPresenter
    {
        #region Constructors
        /// <summary>
        /// <para>Creates a new presenter.</para>
        /// </summary>
        public AboutInfoPresenter()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// <para>Link this presenter to a specific view</para>
        /// <para>This is the method that initializes this presenter</para>
        /// </summary>
        /// <param name="view">Reference to an instance of view that can be initialized through the presenter</param>
        public void InitializeWithView(IAboutInfoView view)
        {
        }
        #endregion
    }
}
