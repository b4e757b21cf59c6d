/*
 * Implements IFile on Android by forwarding each operation to System.IO.File.
 */
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.App;
using Android.Views;
using Android.Text;
using Android.Media;
using Android.Net;
using Android.Telephony;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using Android.Graphics;
using Java.Text;
using Android.Locations;
using Android.Provider;
using System.Xml.XPath;

namespace NorleVel.Core.MDroid
{
    public class DroidFile : IFile
    {
        public DroidFile()
        {
        }
        #region IFile implementation

        public void Create(string path)
        {
            // Creates only when absent, because File.Create would truncate an existing file to
            // zero bytes.
            if (!System.IO.File.Exists(path))
            {
                // File.Create returns an open FileStream; disposing it at once leaves an empty
                // file that is not held open.
                using (System.IO.File.Create(path))
                {
                }
            }
        }

        public void Delete(string path)
        {
            // File.Delete does nothing when the file does not exist, so no existence check is
            // needed.
            System.IO.File.Delete(path);
        }

        public bool Exists(string path)
        {
            return System.IO.File.Exists(path);
        }

        public void Move(string source, string target)
        {
            // File.Move throws if the target already exists or the source is missing.
            System.IO.File.Move(source, target);
        }
        #endregion
    }
}
