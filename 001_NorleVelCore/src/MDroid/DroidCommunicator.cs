/*
 * Turns phone calls, web pages, navigation and mail setup into Android intents. Calls and
 * navigation first show a DroidAlert built from dictionary texts and only act when the chosen
 * answer is not a cancel. SetDictionary must be called before Call or NavigateTo, because both
 * read Dictionary to build the alert.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Net;

using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.MDroid
{
    public class DroidCommunicator : ICommunicator
    {
        private ITextDictionary Dictionary { get; set; }
        
        public void SetDictionary(ITextDictionary newDico)
        {
            Dictionary = newDico;
        }
        
        #region ICommunicator implementation
        public void Call (string phoneNumber)
        {
            // A null or empty number shows nothing and does nothing.
            if(!string.IsNullOrEmpty(phoneNumber))
            {
                var alert = new DroidAlert();
                alert.ShowWithChoices(String.Format("{0} : {1}", Dictionary.GetText("SysCloseAndCall"), phoneNumber), Dictionary.GetText("SysCancel"), Dictionary.GetText("SysCall"));
                // The number is captured in the handler so the dismissal knows what to dial.
                alert.Dismissed += (sender, choice) => HandlePhoneAlertDismissed(choice, phoneNumber);
            }
        }
        private void HandlePhoneAlertDismissed(AlertChoice choice, string phoneNumber)
        {
            if(!choice.IsCancel)
            {
                var phone = new DroidPhone();
                phone.Call(phoneNumber);
            }
        }
        
        public void OpenWebPage (string url, object context, Func<object> viewCreator)
        {
            // The context argument must be an Android Context, since the intent is started from
            // it.
            var webIntent = new Intent(Intent.ActionView);
            webIntent.SetData(Android.Net.Uri.Parse(url));
            
            (context as Context).StartActivity(webIntent);
        }

        public void Mail (string address, string subject, string body)
        {
            throw new NotImplementedException ();
        }

        public void NavigateTo (double? sourceLatitude, double? sourceLongitude, string name, double? targetLatitude, double? targetLongitude)
        {
            // Navigation needs all four coordinates. If any is missing, no alert is shown.
            if(sourceLatitude != null && sourceLongitude != null && targetLatitude != null && targetLongitude != null)
            {
                // InvariantCulture keeps a dot as the decimal separator on any device locale.
                // Example: source 1.5, 2.5 and target 3.5, 4.5 give saddr=1.5,2.5&daddr=@3.5,4.5,
                // since the {2} slot is always empty.
                var navigationUrl = String.Format(System.Globalization.CultureInfo.InvariantCulture, "http://maps.google.com/maps?f=d&source=s_d&saddr={0},{1}&daddr={2}@{3},{4}", sourceLatitude.Value, sourceLongitude.Value, string.Empty, targetLatitude.Value, targetLongitude.Value);
                var alert = new DroidAlert();
                alert.ShowWithChoices(String.Format("{0} {1}", Dictionary.GetText("SysCloseAndNavigate"), name), Dictionary.GetText("SysCancel"), Dictionary.GetText("SysNavigate"));
                alert.Dismissed += (sender, choice) => HandleNavigationAlertDismissed(choice, navigationUrl);
            }
        }
        private void HandleNavigationAlertDismissed(AlertChoice choice, string navigationUrl)
        {
            if(!choice.IsCancel)
            {
                DroidDevice.StartIntentFromUrl(@"android.intent.action.VIEW", navigationUrl);
            }
        }
        
        public void SetupMail (string mailUrl)
        {
            DroidDevice.StartIntentFromUrl (@"android.intent.action.VIEW", mailUrl);
        }
        #endregion
    }
}
