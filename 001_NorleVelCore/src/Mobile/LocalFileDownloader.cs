/*
 * Downloads a URL asynchronously into a temporary file and moves it over the target path only when
 * the transfer finishes fully. WebClient events drive the flow: each progress event records the
 * percentage and reports a 0–1 fraction, and the completion event deletes or moves the temp file.
 * Every delegate callback is posted through the delegate's main-thread invoker.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.Mobile
{
    public class LocalFileDownloader
    {
        IDelegate _delegate;
        IMainThread mainThread;
        string targetPath;
        string fileTempPath;
        string fileUrl;
        WebClient client;
        int percentage = 0;

        #region Delegate

        public interface IDelegate
        {
            IMainThread MainThread { get; }
            IFile FileManager { get; } 
            void OnFileDownloadProgress(double progressPercent);
            void OnDownloadCompleted();
            void OnFileDownloadError(string message);
        }

        #endregion

        public LocalFileDownloader(string targetPath, string fileUrl, IDelegate aDelegate)
        {
            _delegate = aDelegate;
            mainThread = _delegate.MainThread;
            if (mainThread == null)
            {
                throw new ArgumentException("LocalFileDownloader: Delegate must provide a non null MainThread");
            }

            this.targetPath = targetPath;
            this.fileUrl = fileUrl;
            // Path.GetTempFileName creates an empty file right away, so the temp path exists
            // before StartDownload runs.
            this.fileTempPath = Path.GetTempFileName();
        }

        public void StartDownload()
        {
            client = new WebClient();
            client.DownloadProgressChanged += HandleClientDownloadProgressChanged;
            client.DownloadFileCompleted += HandleClientDownloadFileCompleted;
            client.DownloadFileAsync(new Uri(fileUrl), fileTempPath);
        }

        public void CancelDownload()
        {
            if (client != null)
                client.CancelAsync();
        }

        void HandleClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled transfer only removes the temp file and raises no callback.
            if (e.Cancelled)
            {
                _delegate.FileManager.Delete(fileTempPath);
            }
            else if (e.Error != null || percentage != 100)
            {
                // A transfer that errored or never reported 100 percent counts as failed; when
                // there is no exception, the message is "Download incomplete".
                _delegate.FileManager.Delete(fileTempPath);
                var message = e.Error != null ? e.Error.Message : "Download incomplete";
                mainThread.Invoke(() =>
                {
                    _delegate.OnFileDownloadError(message);
                });
            }
            else
            {
                // The old target is deleted first so the move does not collide with an existing
                // file.
                if (_delegate.FileManager.Exists(fileTempPath)) {
                    _delegate.FileManager.Delete(targetPath);
                    _delegate.FileManager.Move(fileTempPath, targetPath);
                }
                mainThread.Invoke(() =>
                {
                    _delegate.OnDownloadCompleted();
                });
            }
        }

        void HandleClientDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // A negative TotalBytesToReceive means the length is unknown; forcing 100 keeps the
            // completion handler from treating a finished download as incomplete. For example, 45
            // percent is reported as 0.45.
            percentage = e.TotalBytesToReceive < 0 ? 100 : e.ProgressPercentage;
            double percent = e.ProgressPercentage / 100.0;
            mainThread.Invoke(() =>
            {
                _delegate.OnFileDownloadProgress(percent);
            });
        }
    }
}
