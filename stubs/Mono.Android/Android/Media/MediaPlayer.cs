// Stand-in for Android.Media.MediaPlayer of Mono.Android: keeps the player's state; the stand-in device has no audio output.
namespace Android.Media
{
    public enum MediaError { Unknown = 1, ServerDied = 100 }

    public class MediaPlayer : Java.Lang.Object
    {
        IOnErrorListener errorListener;
        string source;

        public MediaPlayer() { }
        public bool IsPlaying { get; private set; }

        public virtual void SetOnCompletionListener(IOnCompletionListener listener) { }
        public virtual void SetOnErrorListener(IOnErrorListener listener) { errorListener = listener; }
        public virtual void SetDataSource(string path) { source = path; }
        public virtual void Prepare() { if (source == null) throw new System.InvalidOperationException("No data source"); }
        public virtual void Start() { IsPlaying = true; }
        public virtual void Pause() { IsPlaying = false; }
        public virtual void Stop() { IsPlaying = false; }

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
