using System;
using NorleVel.Core.Mobile;

namespace NorleVel.Core.DeviceAdapter
{
    /// <summary>
    /// A straightforward audio streamer to load an audio content from an Uri
    /// </summary>
    public interface IAudioStreamer
    {
        /// <summary>
        /// Starts streaming from a url. Failures are reported through ErrorOccured, and the end of
        /// playback through Finished.
        /// </summary>
        void StartPlaying(string url);

        void Play();

        void Pause();

        void Stop();

        event Action Finished;

        event Action<Exception> ErrorOccured;
    }
}
