/*
 * Backs the about page that shows the app version and offers a website link and a support-mail
 * contact. InitializeWithView stores the view and wires both buttons, so it must run before either
 * button is pressed. The website button opens a web view only when a connection exists; otherwise
 * it shows an alert. The contact button opens the in-app mail composer when the device can send
 * mail. Otherwise it asks the user to create a mail account and, unless they cancel, hands a
 * mailto URL to the platform communicator.
 */
using System;
using System.Reflection;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
    /// <summary>
    /// <para>Presenter that contains the code of the AboutGardanex page</para>
    /// </summary>
    public class AboutGardanexPresenter
    {
        #region Fields
        /// <summary>
        /// <para>Reference to the view that is linked to this presenter.</para>
        /// </summary>
        private IAboutGardanexView m_view;
        #endregion

        #region Constructors
        public AboutGardanexPresenter()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// <para>Link this presenter to a specific view</para>
        /// <para>This is the method that initializes this presenter</para>
        /// </summary>
        /// <param name="view">Reference to an instance of view that can be initialized through the presenter</param>
        public void InitializeWithView(IAboutGardanexView view)
        {
            m_view = view;
            // Each call adds another handler, so calling this twice on the same view makes every
            // press run the handler twice.
            m_view.GardanexBtn.Pressed += OnGardanexBtn_clicked;
            m_view.ContactBtn.Pressed += OnContactBtn_clicked;
        }

        public string Version
        {
            get
            {
                return string.Format(
                    "v{0} build {1} ({2})",
                    Services.Device.ApplicationVersion,
                    Services.Device.ApplicationBuildVersion,
                    Assembly.GetExecutingAssembly().GetName().Version.ToString()
                );
            }
        }

        public void OnGardanexBtn_clicked(IButton sender)
        {
            if (Services.Network.IsInternetAvailable)
            {
                var presenter = new WebViewPresenter(Services.GetText("GardanexWebsite"), "");
                Services.ViewFlow.NavigateTo(presenter);
            }
            else
            {
                var alert = Services.Device.NewAlert();
                alert.Show(Services.GetText("UrlNotConnected"));
            }
        }

        private void OnContactBtn_clicked(IButton sender)
        {
            // The composer branch reaches m_view.SendMail, so InitializeWithView must have run
            // first.
            if (Services.Device.CanEmail)
            {
                var presenter = new MailViewPresenter();
                presenter.Title = Services.GetText("GardanexEmailSubject");
                presenter.AddRecipient(Services.GetText("SupportEmailRecipient"));
                presenter.AddCcRecipient(Services.GetText("SupportEmailCc"));
                m_view.SendMail(presenter);
            }
            else
            {
                var alert = Services.Device.NewAlert();
                // The handler is attached to this alert only; the mailto fallback runs when it is
                // dismissed.
                alert.Dismissed += OnMailAlertDismissed;
                alert.ShowWithChoices(
                    Services.GetText("SysEmailCreateAccount"),
                    Services.GetText("SysCancel"),
                    Services.GetText("SysOK")
                );
            }
        }

        private void OnMailAlertDismissed(IAlertView arg1, AlertChoice choice)
        {
            // Any choice not flagged as cancel, here the OK choice, counts as consent.
            if(!choice.IsCancel) CreateAccountAndMail();
        }

        private void CreateAccountAndMail()
        {
            var url = string.Format("mailto:{0}", Services.GetText("SupportEmailRecipient"));
            var cc = Services.GetText("SupportEmailCc");
            var title = Services.GetText("GardanexEmailSubject");

            // A query string starts with "?" for the first parameter and "&" after it; for
            // recipient R, empty cc and subject S this yields "mailto:R?subject=S", and with cc C
            // it yields "mailto:R?cc=C&subject=S".
            if (!string.IsNullOrEmpty(cc))
                url += string.Format("?cc={0}", cc);

            if (!string.IsNullOrEmpty(title))
                url += string.Format("{0}subject={1}", string.IsNullOrEmpty(cc) ? "?" : "&", title);

            Services.Communicator.SetupMail(url);
        }
        #endregion
    }
}
