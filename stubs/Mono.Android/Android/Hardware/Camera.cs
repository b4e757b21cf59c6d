// Stand-in for Android.Hardware of Mono.Android: the stand-in device has no camera and no sensor events.
using System.Collections.Generic;
using Android.Views;

namespace Android.Hardware
{
    public enum CameraFacing { Back = 0, Front = 1 }
    public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }
    public enum SensorStatus { Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }
    public enum SensorType { Accelerometer = 1 }

    /// <summary>No camera: NumberOfCameras is 0 and Open gives null, as on a device without one.</summary>
    public class Camera : Java.Lang.Object
    {
        Camera() { }
        public static int NumberOfCameras => 0;
        public static Camera Open() => null;
        public static Camera Open(int cameraId) => null;
        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo) { throw new System.ArgumentException("Unknown camera " + cameraId); }

        public virtual Parameters GetParameters() => new Parameters();
        public virtual void SetParameters(Parameters parameters) { }
        public virtual void Release() { }
        public virtual void SetDisplayOrientation(int degrees) { }
        public virtual void SetPreviewDisplay(ISurfaceHolder holder) { }
        public virtual void StartPreview() { }
        public virtual void StopPreview() { }
        public virtual void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg) { }

        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }
        }

        public class Parameters : Java.Lang.Object
        {
            public IList<Size> SupportedPictureSizes { get; } = new List<Size>();
            public IList<Size> SupportedPreviewSizes { get; } = new List<Size>();
            public virtual void SetPictureSize(int width, int height) { }
            public virtual void SetPreviewSize(int width, int height) { }
        }

        public class Size : Java.Lang.Object
        {
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public interface IPictureCallback : Android.Runtime.IJavaObject
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }

        public interface IShutterCallback : Android.Runtime.IJavaObject
        {
            void OnShutter();
        }
    }

    public sealed class Sensor : Java.Lang.Object
    {
        internal Sensor(SensorType type) { Type = type; }
        public SensorType Type { get; }
    }

    public class SensorEvent : Java.Lang.Object
    {
        public IList<float> Values { get; } = new List<float>();
        public long Timestamp { get; set; }
    }

    public interface ISensorEventListener : Android.Runtime.IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    /// <summary>Keeps the registered listeners; the stand-in device produces no readings.</summary>
    public class SensorManager : Java.Lang.Object
    {
        public const float GravityEarth = 9.80665f;
        readonly List<ISensorEventListener> listeners = new List<ISensorEventListener>();
        internal SensorManager() { }
        /// <summary>
        /// Any type gives a sensor here, while Android returns null when the device has no sensor
        /// of that type; listeners registered with it get no events.
        /// </summary>
        public virtual Sensor GetDefaultSensor(SensorType type) => new Sensor(type);
        public virtual bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rate) { listeners.Add(listener); return true; }
        /// <summary>
        /// List.Remove drops one entry, so a listener registered twice stays registered once;
        /// Android's unregisterListener removes it from every sensor.
        /// </summary>
        public virtual void UnregisterListener(ISensorEventListener listener) { listeners.Remove(listener); }
    }
}
