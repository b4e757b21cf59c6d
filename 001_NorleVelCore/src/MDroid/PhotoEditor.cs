/*
 * Turns raw camera JPEG bytes into upright Bitmaps for CameraShotView and draws a resource image
 * across a whole bitmap. Each transform decodes the bytes, builds a rotated copy and recycles the
 * decoded original, so only the returned bitmap remains usable.
 */
using Android.Graphics;
using Android.App;

namespace NorleVel.Core.MDroid
{
    public class PhotoEditor
    {
        public PhotoEditor()
        {

        }

        public static Bitmap FlipBackCameraPhoto(byte[] data)
        {
            var photo = BitmapFactory.DecodeByteArray(data, 0, data.Length);

            Matrix matrix = new Matrix();
            // A 90 degree clockwise turn matches the 90 degree preview rotation set on the camera.
            matrix.PostRotate(90);
            // Filtering is on for a smoother result. Android shifts the rotated output into
            // positive coordinates, so the width and height are swapped.
            var resizedBitmap = Bitmap.CreateBitmap(photo, 0, 0, photo.Width, photo.Height, matrix, true);

            photo.Recycle();

            return resizedBitmap;
        }

        public static Bitmap FlipFrontCameraPhoto(byte[] data)
        {
            var photo = BitmapFactory.DecodeByteArray(data, 0, data.Length);

            Matrix matrix = new Matrix();
            matrix.PostRotate(-90);

            // This matrix negates x, which mirrors the image left to right after the -90 degree
            // turn.
            float[] mirrorY = { -1, 0, 0, 0, 1, 0, 0, 0, 1};
            Matrix matrixMirrorY = new Matrix();
            matrixMirrorY.SetValues(mirrorY);

            matrix.PostConcat(matrixMirrorY);

            var resizedBitmap = Bitmap.CreateBitmap(photo, 0, 0, photo.Width, photo.Height, matrix, true);

            photo.Recycle();

            return resizedBitmap;
        }

        public static void WriteFullImageOverlay(Bitmap mutableBitmap, int overlayResource)
        {
            Bitmap overlay = BitmapFactory.DecodeResource(Application.Context.Resources, overlayResource);

            // The canvas needs a mutable bitmap, or Android throws.
            Android.Graphics.Canvas canvas = new Android.Graphics.Canvas(mutableBitmap);
            // A null source rectangle takes the whole overlay, which is then stretched to fill the
            // target bitmap.
            canvas.DrawBitmap(overlay, null, new Android.Graphics.RectF(0, 0, mutableBitmap.Width, mutableBitmap.Height), null);
            overlay.Recycle();
        }
    }
}
