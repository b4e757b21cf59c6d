/*
 * Fills an ImageTarget with image data from a byte array, a background byte producer, or a URL
 * downloaded with WebClient. A default image is shown while loading, and an error image when a
 * download or setting the data fails. Successful async loads raise ImageLoaded. Downloaded bytes
 * are kept in the optional DataCache under their URL. MainThread must be set for any async result
 * to reach the target.
 */
using System;
using System.Net;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.Mobile
{
	public class ImageLoader
	{
		private AsyncCall imageLoaderCall;
		private WebClient webClient;

		public ImageLoader(string defaultImage, ImageTarget target)
			: this(defaultImage, null, target)
		{
		}

		public ImageLoader(string defaultImage, string errorImage, ImageTarget target)
		{
			this.DefaultImageFile = defaultImage;
			this.ErrorImageFile = errorImage;
			this.Target = target;
		}

		/// <summary>
		/// Leaves both image file names null, so the default and error images are skipped.
		/// </summary>
		public ImageLoader(IImage image)
		{
			this.Target = new ImageTarget(image);
		}

		public ImageTarget Target { get; private set; }

		public string DefaultImageFile { get; set; }

		public string ErrorImageFile { get; set; }

		public IMainThread MainThread { get; set; }

		public Data.DataCache Cache { get; set; }

		public event Action<ImageTarget> ImageLoaded;

		public void LoadImage(byte[] imageData)
		{
			if (imageData == null)
			{
				LoadDefaultImage();
				return;
			}

			this.Target.CurrentImage.SetDataImage(imageData);
		}

		public void LoadImageAsync(Func<byte[]> imageLoader)
		{
			// cancel last loading
			if (imageLoaderCall != null)
			{
				// Marks the earlier call cancelled, so its late result is dropped instead of
				// overwriting this one.
				imageLoaderCall.IsCanceled = true;
			}

			imageLoaderCall = new AsyncCall(MainThread, () => imageLoader());
			imageLoaderCall.ResultHandler = OnImageLoaded;

			LoadDefaultImage();
			imageLoaderCall.Invoke();
		}

		private void OnImageLoaded(object data)
		{
			// A null result keeps the default image already shown.
			if (data != null)
			{
				SetTargetDataFromAsync((byte[])data);
			}

			imageLoaderCall = null;
		}

		public void LoadImageFromURL(string url)
		{
			LoadImageFromURL(url, true);
		}

		public void LoadImageFromURL(string url, bool alwaysShowDefaultImage)
		{
			if (string.IsNullOrEmpty(url))
			{
				LoadDefaultImage();
				return;
			}

			// ContainsKey is false for invalidated entries, so they are downloaded again; a hit is
			// applied synchronously through CurrentImage.
			if (this.Cache != null && this.Cache.ContainsKey(url))
			{
				Target.CurrentImage.SetDataImage((byte[])this.Cache.GetItem(url));
				if (this.ImageLoaded != null)
				{
					this.ImageLoaded(Target);
				}
				return;
			}

			// Passing false keeps the current image visible until the download finishes.
			if (alwaysShowDefaultImage)
			{
				LoadDefaultImage();
			}

			PerformHttpRequest(url);
		}

		public void Cancel()
		{
			if (webClient != null)
			{
				System.Console.WriteLine("async canceled");
				// Clearing the event removes every subscriber, so callers must subscribe again
				// after a cancel.
				this.ImageLoaded = null;
				webClient.CancelAsync();
			}
		}

		private void PerformHttpRequest(string url)
		{
			webClient = new WebClient();
			webClient.DownloadDataCompleted += OnImageDownloaded;
			// The URL is passed as user state so the completion handler can cache under it; a
			// malformed URL throws from new Uri here.
			webClient.DownloadDataAsync(new Uri(url), url);
		}

		private void OnImageDownloaded(object sender, System.Net.DownloadDataCompletedEventArgs e)
		{
			var originUrl = e.UserState as string;

			if (e.Error != null)
			{
				// should invoke on mainthread to call Load
				InvokeOnMainThread(() => LoadErrorImage());
                System.Console.Out.WriteLine("Http image load failed. {0} - {1}", originUrl,  e.Error.Message);
				return;
			}

			// Result is read only when Error is null, since reading it after a failed download
			// throws.
			InvokeOnMainThread(() => LoadImageFromAsyncRequest(originUrl, e.Result));
		}

		private void LoadImageFromAsyncRequest(string originUrl, byte[] data)
		{
			// Bytes are cached before SetTargetDataFromAsync checks them, so data that then fails
			// to set is still stored.
			if (this.Cache != null && !this.Cache.ContainsKey(originUrl))
				this.Cache.SetItem(originUrl, data);

			SetTargetDataFromAsync(data);
		}

		private void SetTargetDataFromAsync(byte[] data)
		{
			var currentImage = this.Target.GetImageFromAsync();
			// A null from GetImageFromAsync drops the data without raising the event.
			if (currentImage == null)
			{
				return;
			}

			if (!currentImage.SetDataImage((byte[])data))
			{
				LoadErrorImage();
				return;
			}

			if (this.ImageLoaded != null)
			{
				this.ImageLoaded(this.Target);
			}
		}

		private void LoadDefaultImage()
		{
			if (string.IsNullOrEmpty(DefaultImageFile))
			{
				return;
			}

			this.Target.CurrentImage.SetFileImage(DefaultImageFile);
		}

		private void LoadErrorImage()
		{
			if (string.IsNullOrEmpty(ErrorImageFile))
			{
				return;
			}

			this.Target.CurrentImage.SetFileImage(ErrorImageFile);
		}

		private void InvokeOnMainThread(Action action)
		{
			if (this.MainThread != null)
			{
				this.MainThread.Invoke(() => action());
			}
		}
	}
}
