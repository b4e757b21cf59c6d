/*
 * Wraps Android views in the platform-neutral UI adapter interfaces and caches one adapter per
 * view object, so repeated lookups of the same widget return the same adapter and its event
 * subscriptions. Each Get method passes a factory to GetAdapter, which builds the adapter only on
 * the first request for that view. A static name-to-resource-id map, filled through SetImageIdMap,
 * is shared by every collection and read by the image-setting adapters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.Webkit;
using Android.Graphics;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    public class DroidAdapterCollection : ICleanable
    {
        private Dictionary<object, object> adapters;
        /// <summary>
        /// Static, so ids registered once are visible to all collections and adapters for the life
        /// of the process.
        /// </summary>
        private static Dictionary<string, int> imageIdMap = new Dictionary<string, int>();

        public DroidAdapterCollection()
        {
            adapters = new Dictionary<object, object>();
        }

        /// <summary>
        /// Only drops the cached adapters; it does not call Clean on them.
        /// </summary>
        public void Clear()
        {
            adapters.Clear();
        }

        /// <summary>
        /// An unknown name is logged and gives 0 rather than throwing.
        /// </summary>
        public static int GetImageIdFromName(string filename)
        {
            if (!imageIdMap.ContainsKey(filename))
            {
                System.Console.WriteLine("DroidAdapterCollection: No id map found for {0} file", filename);
                return 0;
            }

            return imageIdMap[filename];
        }

        /// <summary>
        /// The first id registered for a name wins; later calls with the same name are ignored, not
        /// overwritten.
        /// </summary>
        public static void SetImageIdMap(string filename, int id)
        {
            if (!imageIdMap.ContainsKey(filename))
            {
                imageIdMap.Add(filename, id);
            }
        }

        #region View Retrieval

        public IButton GetButton(Android.Widget.Button aButton)
        {
            return GetAdapter<IButton>(aButton, (x) => new DroidButton(x));
        }

        public IButton GetButton(Android.Widget.ImageButton aButton)
        {
            return GetAdapter<IButton>(aButton, (x) => new DroidImageButton(x));
        }

        public ISlider GetSlider(SeekBar aSlider)
        {
            return GetAdapter<ISlider>(aSlider, (x) => new DroidSlider(x));
        }

        public ILabel GetLabel(TextView aLabel)
        {
            return GetAdapter<ILabel>(aLabel, (x) => new DroidLabel(x));
        }

        public IInputBox GetInput(TextView aLabel)
        {
            return GetAdapter<IInputBox>(aLabel, (x) => new DroidInputText(x));
        }

        public ITextBox GetTextBox(TextView aLabel)
        {
            return GetAdapter<ITextBox>(aLabel, (x) => new DroidInputText(x));
        }

        public IImage GetImage(ImageView anImage)
        {
            return GetAdapter<IImage>(anImage, (x) => new DroidImage(x));
        }

        public ITextBox GetText(TextView aText)
        {
            return GetAdapter<ITextBox>(aText, (x) => new DroidTextBox(x));
        }

        public ISwitch GetSwitch(CheckBox aCheckBox)
        {
            return GetAdapter<ISwitch>(aCheckBox, (x) => new DroidCheckAdapter(x));
        }

        public IProgressView GetProgressView(ProgressBar aProgress)
        {
            return GetAdapter<IProgressView>(aProgress, (x) => new DroidProgress(x));
        }

        /// <summary>
        /// A null view gives null. The cache is keyed by the view alone, not by T, so a view
        /// already wrapped through another method returns that earlier adapter cast to T, which
        /// throws if it does not implement T; for example GetLabel and then GetText on one
        /// TextView.
        /// </summary>
        private T GetAdapter<T>(object adaptee, Func<object, T> ctor) where T : class
        {
            if (adaptee == null)
                return null;

            if (!adapters.ContainsKey(adaptee))
                adapters.Add(adaptee, ctor(adaptee));

            return (T)adapters[adaptee];
        }

        #endregion

        #region ICLEANABLE

        /// <summary>
        /// Calls Clean on each cached adapter that implements ICleanable, but leaves them all in
        /// the cache.
        /// </summary>
        public void Clean()
        {
            IEnumerable<ICleanable> cleanables = adapters.Values.OfType<ICleanable>();

            foreach (ICleanable cleanable in cleanables)
                cleanable.Clean();
        }

        #endregion
    }
}
