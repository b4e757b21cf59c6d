using System.Web;
using System.Xml.XPath;

#if MONOTOUCH
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.Security;
using MonoTouch.AddressBook;
using MonoTouch.AddressBookUI;
using MonoTouch.SystemConfiguration;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreLocation;
using MonoTouch.MessageUI;
using MonoTouch.EventKit;
using MonoTouch.EventKitUI;
using MonoTouch.Social;
using MonoTouch.CoreGraphics;
using MonoTouch.Twitter;
using MonoTouch.StoreKit;
#endif

using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.MTouch
{
    public interface IMultiLayerImageView
    {
        int Margin { get; set; }

        void SetFileImage(string filename);

        void SetDataImage(byte[] imageData);

        void SetBorderImage (string filename);
        void SetImageFromColor(string hexColor);
    }
}
