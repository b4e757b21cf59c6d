using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using NorleVel.Core;
using NorleVel.Core.Mobile;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
	/// <summary>
	/// Drives the one-time offer to download the offline map database and reports progress back to
	/// the view.
	/// </summary>
	public class MapDownloadPresenter : LocalFileDownloader.IDelegate
	{
		const string FirstPromptDone = "FirstPromptDone";
		/// <summary>
		/// The view.
		/// </summary>
		private IDataDownloadView view;

		/// <summary>
		/// The db info.
		/// </summary>
		private PackageDescription dbInfo;

		private Action onDownloadDone;

		public MapDownloadPresenter (Action onDownloadDone, IFile fileManager)
		{
			this.onDownloadDone = onDownloadDone;
			this.FileManager = fileManager;
		}

		public IFile FileManager { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance must show.
		/// </summary>
		/// <value><c>true</c> if this instance must show; otherwise, <c>false</c>.</value>
		public static bool MustShow
		{
			get {
				// Never offered while offline, and the offline check does not use up the one-time
				// prompt.
				if (!Services.Device.Network.IsInternetAvailable) {
					return false;
				}
				// Reading this property has a side effect: the first time it returns true the flag
				// is saved, so the prompt shows at most once per install.
				if (!Services.Device.GetBoolSettingForKey(FirstPromptDone) && !File.Exists (Services.MapDatabasePath)) {
					Services.Device.SetSettingForKey(true, FirstPromptDone);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Raises the package list received event.
		/// </summary>
		/// <param name="packages">Packages.</param>
		private void OnPackageListReceived (List<PackageDescription> packages)
		{
			// Only the Database package is used; without one dbInfo stays null and the
			// download button does nothing.
			this.dbInfo = packages.FirstOrDefault (x => x.Type == PackageDescription.TypeEnum.Database);
			if (this.dbInfo != null) {
				// Size is shown in kilobytes, for example 5242880 bytes gives 5120.
				this.view.DownloadDetail.Text = string.Format (Services.GetText ("UpdateNewMap"), this.dbInfo.SizeInByte / 1024);
			}
		}

		/// <summary>
		/// Initializes the with view.
		/// </summary>
		/// <param name="view">View.</param>
		public void InitializeWithView (IDataDownloadView view)
		{
			this.view = view;
			this.view.DownloadButton.Pressed += HandleViewDownloadButtonPressed;
			this.view.CancelButton.Pressed += HandleViewCancelButtonPressed;       
			// Buttons are wired before the lookup starts, so a press before the package list
			// arrives is ignored by the null dbInfo check.
			this.LookForMapDatabase ();
		}

		/// <summary>
		/// Handles the view cancel button pressed.
		/// </summary>
		/// <param name="obj">Object.</param>
		private void HandleViewCancelButtonPressed (IButton obj)
		{
			this.OnDone ();
		}

		/// <summary>
		/// Looks for map database.
		/// </summary>
		private void LookForMapDatabase ()
		{
			string url = Services.WebServiceUrl + "v1/GetPackageUrls";
			string query = "Data Source=atlas_elsatia.v0.db;Version=3";

			WebPackage packageDownloader = 
				new WebPackage (Services.Device, query, url);
			
			// The error callback is null so a server failure shows no message to the user.
			packageDownloader.LookupNewPackages (
				OnPackageListReceived, null); // Null Because we don't want a Server Error message
		}

		/// <summary>
		/// Handles the view download button pressed.
		/// </summary>
		/// <param name="obj">Object.</param>
		private void HandleViewDownloadButtonPressed (IButton obj)
		{
			if (this.dbInfo == null) {
				return;
			}
			
			if (!Services.Network.IsInternetAvailable) {
				var alertView = Services.Device.NewAlert ();
				alertView.Show (Services.GetText ("SysNoConnectionBody"));
				return;
			}

			var downloader = new LocalFileDownloader (
				                 Services.MapDatabasePath,
				                 dbInfo.Url,
				                 this
			                 );
			downloader.StartDownload ();
			// Both buttons are disabled during the download; the view is only closed by the
			// completed or error callback.
			obj.Enabled = false;
			this.view.CancelButton.Enabled = false;
		}

		/// <summary>
		/// Runs the caller's callback before the modal is dismissed.
		/// </summary>
		private void OnDone ()
		{
			if (this.onDownloadDone != null) {
				this.onDownloadDone ();
			}
			Services.ViewFlow.DismissModal ();
		}

		#region IDelegate implementation

		public IMainThread MainThread {
			get {
				return Services.Device.MainThread;
			}
		}


		public void OnFileDownloadProgress (double progressPercent)
		{
			// Download callbacks may arrive off the UI thread, so view updates are marshalled to
			// the main thread.
			Services.Device.MainThread.Invoke (delegate {
				this.view.Progress.PercentValue = progressPercent;
			});
		}

		public void OnDownloadCompleted ()
		{
			ELSATIAStatistic.TrackMapDownload ();
			Services.Device.MainThread.Invoke (delegate {
				this.OnDone ();
			});
		}


		/// <summary>
		/// A failed download closes the view like a completed one and does not record a map
		/// download.
		/// </summary>
		public void OnFileDownloadError (string message)
		{
			Console.WriteLine ("OnFileDownloadError - {0}", message);
			Services.Device.MainThread.Invoke (delegate {
				this.OnDone ();
			});
		}


		#endregion
	}
}
