// Stand-in for Android.Media.MediaPlayer of Mono.Android: the stand-in device has no audio output, so a prepared source plays silently.
namespace Android.Media
{
    public enum MediaError { Unknown = 1, ServerDied = 100 }

    public class MediaPlayer : Java.Lang.Object
    {
        string source;

        public MediaPlayer() { }

        public virtual void SetOnCompletionListener(IOnCompletionListener listener) { }
        public virtual void SetOnErrorListener(IOnErrorListener listener) { }
        public virtual void SetDataSource(string path) { source = path; }
        /// <summary>
        /// Only a missing source is checked here; Android also throws an IOException when the
        /// source cannot be opened.
        /// </summary>
        public virtual void Prepare() { if (source == null) throw new System.InvalidOperationException("No data source"); }
        public virtual void Start() { }
        public virtual void Pause() { }
        public virtual void Stop() { }
        public virtual void Release() { }

        public interface IOnCompletionListener : Android.Runtime.IJavaObject
        {
            void OnCompletion(MediaPlayer mp);
        }

        public interface IOnErrorListener : Android.Runtime.IJavaObject
        {
            bool OnError(MediaPlayer mp, MediaError what, int extra);
        }
    }
}
