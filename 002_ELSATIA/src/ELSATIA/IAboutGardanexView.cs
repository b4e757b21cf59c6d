/*
 * About view with two buttons plus mail setup and sending via MailViewPresenter.
 */
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
	public interface IAboutGardanexView
	{
		IButton GardanexBtn { get; }
		IButton ContactBtn { get; }

		void SetupMail ();
		void SendMail (MailViewPresenter mailPresenter);
	}
}
