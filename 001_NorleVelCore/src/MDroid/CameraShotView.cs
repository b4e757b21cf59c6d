/*
 * Shows a live camera preview inside a RelativeLayout and hands each captured JPEG to subscribers
 * of PictureTaken as a rotated Bitmap. Construction and both camera switches go through
 * LoadCamera, which releases any previous camera and surface, opens the chosen camera, picks 4:3
 * picture and preview sizes, and adds a new SurfaceView whose holder calls back into this view.
 * The preview starts only when SurfaceCreated fires, so a freshly opened camera waits for that
 * callback. TakePicture routes the JPEG to OnPictureTaken, which rotates the image through
 * PhotoEditor (and mirrors it for the front camera), raises the event and restarts the preview.
 */
using System;
using Android.Hardware;
using Android.Graphics;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Util;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Camera shot view.
    /// </summary>
    public class CameraShotView : RelativeLayout, ISurfaceHolderCallback, Camera.IShutterCallback, Camera.IPictureCallback
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NorleVel.Core.MDroid.CameraShotView"/> class.
        /// </summary>
        /// <param name="ctx">Ctx.</param>
        /// <param name="maximumPhotoWidth">Maximum photo width.</param>
        public CameraShotView(Context ctx, int maximumPhotoWidth) : base(ctx)
        {
            Initialize(maximumPhotoWidth);
        }


        /// <summary>
        /// Caps the chosen picture width at 1280 pixels.
        /// </summary>
        public CameraShotView(Context ctx)
            : this(ctx, 1280)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Raised from OnPictureTaken with the rotated photo, and only for a non-empty JPEG buffer.
        /// </summary>
        public event Action<Bitmap> PictureTaken;

        private void Initialize(int maximumPhotoWidth)
        {
            IsUsingBackCamera = true;
            MaximumPhotoWidth = maximumPhotoWidth;

            LoadCamera();
        }

        public void TakePicture()
        {
            // Passes this view as both shutter and JPEG callback; the raw callback is null. Does
            // nothing if the camera failed to open.
            if (camera == null)
            {
                return;
            }

            camera.TakePicture(this, null, this);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Chooses both which camera LoadCamera opens and which PhotoEditor transform
        /// OnPictureTaken applies.
        /// </summary>
        public bool IsUsingBackCamera { get; private set; }

        /// <summary>
        /// Read only by SetBestPictureSize; preview sizes are not capped by it.
        /// </summary>
        int MaximumPhotoWidth { get; set; }

        /// <summary>
        /// Uses the back camera.
        /// </summary>
        public void UseBackCamera()
        {
            IsUsingBackCamera = true;
            LoadCamera();
        }

        /// <summary>
        /// Uses the front camera.
        /// </summary>
        public void UseFrontCamera()
        {
            IsUsingBackCamera = false;
            LoadCamera();
        }

        #endregion

        #region Private logic

        private void LoadCamera()
        {
            // Releasing first means a camera switch never holds two cameras or two surface views
            // at once.
            ReleaseCurrentCamera();

            try
            {
                if (IsUsingBackCamera)
                {
                    camera = Camera.Open();
                }
                else
                {
                    // If the device has no front-facing camera, GetFrontCamera opens the default
                    // camera instead, but IsUsingBackCamera stays false, so photos still get the
                    // front-camera transform.
                    camera = GetFrontCamera();
                }

                SetBestPictureSize();
                SetBestPreviewSize();

                // Rotates only the on-screen preview to portrait; the JPEG bytes stay unrotated,
                // which is why OnPictureTaken rotates them itself.
                camera.SetDisplayOrientation(90);
            }
            catch (Exception ex)
            {
                // Errors are only logged. If the failure comes after the open succeeded, camera
                // stays assigned and TakePicture can still be called.
                Console.WriteLine("Unable to open the camera: {0}", ex.ToString());
            }

            // Runs even when opening failed, so a surface is always present; SurfaceCreated then
            // finds a null camera and starts nothing.
            CreateSurfaceView();
        }

        void SetBestPictureSize()
        {
            var parameters = camera.GetParameters();

            Camera.Size bestSize = null;
            foreach (var size in parameters.SupportedPictureSizes)
            {
                // 4:3
                var whRatio = decimal.Round((decimal)size.Width / (decimal)size.Height, 3);
                // Ratios are rounded to three places before comparing, so 1280x960 gives 1.333 and
                // matches, while 1920x1080 gives 1.778 and is skipped.
                if (whRatio == DECIMAL_4div3)
                {
                    if (bestSize == null || size.Width > bestSize.Width)
                    {
                        // Keeps the widest 4:3 size that fits the cap. With sizes 2048x1536,
                        // 1280x960 and 640x480 and a cap of 1280, the 2048 size is skipped and
                        // 1280x960 wins. If nothing matches, the camera keeps its default size.
                        if (size.Width <= MaximumPhotoWidth)
                        {
                            bestSize = size;
                        }
                    }
                }
            }

            if (bestSize != null)
            {
                parameters.SetPictureSize(bestSize.Width, bestSize.Height);

                camera.SetParameters(parameters);
            }
        }

        void SetBestPreviewSize()
        {
            var parameters = camera.GetParameters();

            Camera.Size bestSize = null;
            foreach (var size in parameters.SupportedPreviewSizes)
            {
                // 4:3
                var whRatio = decimal.Round((decimal)size.Width / (decimal)size.Height, 3);
                if (whRatio == DECIMAL_4div3)
                {
                    // Chooses the widest 4:3 preview with no upper limit, matching the 4:3 shape
                    // of the surface set by RequiredHeight.
                    if (bestSize == null || size.Width > bestSize.Width)
                    {
                        bestSize = size;
                    }
                }
            }

            if (bestSize != null)
            {
                parameters.SetPreviewSize(bestSize.Width, bestSize.Height);

                camera.SetParameters(parameters);
            }
        }

        /// <summary>
        /// Public so a host can free the camera, for example when paused. Getting it back needs
        /// UseBackCamera or UseFrontCamera, because LoadCamera is private.
        /// </summary>
        public void ReleaseCurrentCamera()
        {
            if (camera != null)
            {
                camera.StopPreview();
                camera.Release();
                camera.Dispose();
                camera = null;
            }

            if (surfaceView != null)
            {
                RemoveView(surfaceView);
                surfaceView.Dispose();
                ((IDisposable)surfaceHolder).Dispose();
                surfaceView = null;
                surfaceHolder = null;
            }
        }

        void CreateSurfaceView()
        {
            surfaceView = new SurfaceView(this.Context);
            // The surface is sized to full screen width and a 4:3 portrait height, so the preview
            // is not stretched.
            surfaceView.LayoutParameters = new ViewGroup.LayoutParams(RequiredWidth, RequiredHeight);

            AddView(surfaceView);
            surfaceHolder = surfaceView.Holder;
            surfaceHolder.AddCallback(this);
            // Push buffers is the surface type the camera preview required on older Android
            // versions.
            surfaceHolder.SetType(SurfaceType.PushBuffers);
        }

        #endregion

        #region ISurfaceHolderCallback Members

        public int RequiredWidth
        {
            get
            {
                return this.Context.GetScreenWidth();
            }
        }

        public int RequiredHeight
        {
            get
            {
                // Truncated to int. For a 720 pixel wide screen, 720 * 1.33333 = 959.9976, which
                // becomes 959.
                return (int)(RequiredWidth * 1.33333);
            }
        }

        public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
        {
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            if (camera != null)
            {
                // Uses the field holder rather than the parameter; both point to the current
                // surface view's holder.
                camera.SetPreviewDisplay(surfaceHolder);
                camera.StartPreview();
            }
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            if (camera != null)
            {
                camera.StopPreview();
            }
        }

        #endregion

        #region IShutterCallback and IPictureCallback implementation

        public void OnShutter()
        {

        }

        public void OnPictureTaken(byte[] data, Camera camera)
        {
            // An empty or null buffer skips the event and also skips restarting the preview.
            if (data != null && data.Length > 0)
            {
                Bitmap photo = null;

                if (IsUsingBackCamera)
                {
                    photo = PhotoEditor.FlipBackCameraPhoto(data);
                }
                else
                {
                    photo = PhotoEditor.FlipFrontCameraPhoto(data);
                }

                if (this.PictureTaken != null)
                {
                    PictureTaken(photo);
                }


                // Android stops the preview after a capture, so it is restarted here on the camera
                // passed to the callback.
                camera.StartPreview();

            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Compared against ratios rounded to three decimal places, so 4:3 sizes match exactly.
        /// </summary>
        private const decimal DECIMAL_4div3 = 1.333m;

        private Camera camera;
        private ISurfaceHolder surfaceHolder;
        private SurfaceView surfaceView;

        #endregion

        #region Private methods

        private Camera GetFrontCamera()
        {
            for (int i = 0; i < Camera.NumberOfCameras; i++)
            {
                Camera.CameraInfo info = new Camera.CameraInfo();
                Camera.GetCameraInfo(i, info);

                if (info.Facing == CameraFacing.Front)
                {
                    return Android.Hardware.Camera.Open(i);
                }
            }

            // Reached only when no camera reports front-facing.
            return Android.Hardware.Camera.Open();
        }

        #endregion
    }
}
