/*
 * Drives a modal screen that imports the favorites tied to an email address. Setup fills the
 * labels, restores the last email from device settings and wires the buttons. Pressing Import or
 * finishing the email field starts a download through a new favorite web service proxy. Received
 * favorites go to a lazily created FavoriteManager, whose OnImportDone reports the count, records
 * statistics and calls back the owner. The modal closes when the result alert is dismissed, except
 * after an error or an empty list.
 */
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.UIAdapter;
using System;
using System.Collections.Generic;
using TourismCore;
namespace ELSATIA
{
	public class FavoriteImportPresenter
	{
		private IFavoriteImportView view;
        private Action OnFavoriteImported;
        
        private const string EmailSettingKey = "LastImportEmailUsed";

        private FavoriteManager favoriteManager = null; 
        /// <summary>
        /// Created on first use, and OnImportDone is hooked only then, so every later import
        /// reports through the same handler.
        /// </summary>
        private FavoriteManager FavoriteManager
        { 
            get
            {
                if (favoriteManager == null)
                {
                    favoriteManager = new FavoriteManager();
                    FavoriteManager.OnImportDone = OnImportDone;
                }
                return favoriteManager;
            }
        }


        public FavoriteImportPresenter(Action onFavoriteImportedCallback)
        {
            OnFavoriteImported = onFavoriteImportedCallback;
        }

		public void InitializeWithView(IFavoriteImportView view)
		{
			this.view = view;

            view.TitleText.Text = Services.GetText("FavoriteImportTitle");
			view.SubtitleText.Text = Services.GetText("FavoriteImportSubtitle");
            view.MailInput.PlaceHolder = Services.GetText("FavoriteImportMailPlaceholder");
            view.CancelButton.Text = Services.GetText("FavoriteImportCancel");
            view.ImportButton.Text = Services.GetText("FavoriteImportButton");

            view.MailInput.ValueEditDone += OnEmailInputDone;

            // Restore Default Email
            string lastEmailUsed = Services.Device.GetStringSettingForKey(EmailSettingKey);
            // Only a non-empty saved address replaces the field's text.
            if (!string.IsNullOrEmpty(lastEmailUsed))
            {
                view.MailInput.Text = lastEmailUsed;
            }
            view.CancelButton.Pressed += (obj) => { Close(); };
            view.ImportButton.Pressed += (obj) => { StartImport(); };
        }

        private void OnEmailInputDone(NorleVel.Core.UIAdapter.IInputBox obj)
        {
            StartImport();
        }

        public void StartImport()
        {
            // A new proxy is made for each attempt. Without a connection nothing is sent and only
            // an alert is shown.
            if (Services.Device.Network.IsInternetAvailable)
            {
                view.LoadingView.Start(Services.GetText("FavoriteImportAction"));
                ELSATIAFavoriteWebServiceProxy ws = new ELSATIAFavoriteWebServiceProxy();
                ws.OnFavoritesReceived = DidReceivedFavorites;
                ws.OnError = OnError;
                ws.DownloadFavorites(view.MailInput.Text);
            }
            else
            {
                NorleVel.Core.DeviceAdapter.IAlertView alert = Services.Device.NewAlert();
                alert.Show(Services.GetText("SysNoConnectionBody"));
            }
        }

        /// <summary>
        /// On failure the email is not saved and the modal stays open, so the user can press Import
        /// again.
        /// </summary>
        private void OnError(NorleVel.Core.DeviceAdapter.HttpError error)
        {
            view.LoadingView.Stop();

            NorleVel.Core.DeviceAdapter.IAlertView alert = Services.Device.NewAlert();
            alert.Show(Services.GetText("FavoriteImportFailedTryLater"));
        }

        private void DidReceivedFavorites(object data)
        {
            // The address is saved as soon as any reply arrives, even one with no favorites.
            Services.Device.SetSettingForKey(view.MailInput.Text, EmailSettingKey);
            Services.Device.ApplySettingChanges();

            if (data != null)
            {
                if (data is List<ImportedELSATIAFavorite>)
                {
                    List<ImportedELSATIAFavorite> favorites = data as List<ImportedELSATIAFavorite>;
                    // With favorites, the loading view keeps running until OnImportDone stops it
                    // after FavoriteManager finishes. An empty list shows an alert and keeps the
                    // modal open, while a null reply shows an alert and closes the modal when it
                    // is dismissed.
                    if (favorites.Count > 0)
                    {
                        // Saving favorites
                        FavoriteManager.ImportPlaces(favorites);
                    }
                    else
                    {
                        view.LoadingView.Stop();

                        NorleVel.Core.DeviceAdapter.IAlertView alert = Services.Device.NewAlert();
                        alert.Show(Services.GetText("FavoriteImportedNothing"));
                        view.LoadingView.Stop();
                    }
                }
            }
            else
            {
                // Do not import
                view.LoadingView.Stop();

                NorleVel.Core.DeviceAdapter.IAlertView alert = Services.Device.NewAlert();
                alert.Dismissed += (IAlertView arg1, AlertChoice arg2) => { Close();};
                alert.Show(Services.GetText("FavoriteImportedNothing"));
            }
        }

        private void OnImportDone(int importedCount)
        {
            view.LoadingView.Stop();

            NorleVel.Core.DeviceAdapter.IAlertView alert = Services.Device.NewAlert();
            alert.Dismissed += (IAlertView arg1, AlertChoice arg2) => { Close();};
            // A count of exactly 1 uses the singular text. Any other count, 0 included, is
            // formatted into the plural text.
            if (importedCount == 1)
            {
                alert.Show(Services.GetText("FavoriteImportedOne"));
            }
            else
            {
                alert.Show(string.Format(Services.GetText("FavoriteImportedMany"), importedCount));
            }
            ELSATIAStatistic.TrackImportedFavorite(importedCount);
            ELSATIAStatistic.TrackTotalFavorite(FavoriteManager.TotalFavorites);

            if (OnFavoriteImported != null)
            {
                OnFavoriteImported();
            }
            
        }

		private void Close()
		{
            // The email handler is detached before dismissing, so finishing the field can no
            // longer start an import.
            view.MailInput.ValueEditDone -= OnEmailInputDone;
			Services.ViewFlow.DismissModal(true);
		}
	}
}
