/*
 * An empty class whose only member is a parameterless constructor that does nothing.
 */
using NorleVel.Core.Mobile;

namespace TourismCore
{
	public class ELSATIACommentWebServiceProxy {
        public ELSATIACommentWebServiceProxy ()
		{
		}
    }
}
