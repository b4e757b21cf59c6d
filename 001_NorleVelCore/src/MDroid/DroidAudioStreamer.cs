/*
 * Plays one audio stream from a URL at a time through an Android MediaPlayer. Completion is
 * reported through Finished, and failures through ErrorOccured, whether they are thrown while
 * starting or reported later by the player.
 */
using System;
using NorleVel.Core.DeviceAdapter;
using Android.Media;

namespace NorleVel.Core.MDroid
{
	/// <summary>
	/// Derives from Java.Lang.Object so the instance can be registered as the player's Java error
	/// and completion listener.
	/// </summary>
	public class DroidAudioStreamer : Java.Lang.Object, IAudioStreamer, MediaPlayer.IOnErrorListener, MediaPlayer.IOnCompletionListener
	{
		MediaPlayer player;

		public DroidAudioStreamer ()
		{
		}

		public event Action Finished;
		public event Action<Exception> ErrorOccured;

		public void StartPlaying (string url)
		{
			// Releases the previous player before creating a new one, so only one stream exists at
			// a time.
			if (player != null) {
				player.Release ();
			}
			player = new MediaPlayer ();
			player.SetOnErrorListener (this);
			player.SetOnCompletionListener (this);

			try
			{
				player.SetDataSource (url);
				// Prepare is synchronous and blocks the caller until the source is ready; an
				// exception here goes to ErrorOccured through the catch, not through OnError.
				player.Prepare ();
				player.Start ();
			}
			catch (Exception ex)
			{
				if (ErrorOccured != null) {
					ErrorOccured (ex);
				}
			}
		}

		public void Play ()
		{
			// Play, Pause and Stop need StartPlaying to have run first, because player is null
			// until then.
			player.Start ();
		}

		public void Pause ()
		{
			player.Pause ();
		}

		public void Stop ()
		{
			player.Stop ();
		}

		public bool OnError (MediaPlayer mp, MediaError what, int extra)
		{
			if (ErrorOccured != null) {
				ErrorOccured (new ApplicationException (what.ToString ()));
			}

			// Returning true marks the error as handled, so the player does not go on to call
			// OnCompletion for it.
			return true;
		}

		public void OnCompletion (MediaPlayer mp)
		{
			if (Finished != null) {
				Finished ();
			}
		}
	}
}
