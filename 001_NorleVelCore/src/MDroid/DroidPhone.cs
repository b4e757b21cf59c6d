/*
 * Places a phone call by wrapping the number in a tel: URL and starting a VIEW intent, and always
 * reports itself as available.
 */
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.MDroid
{
    public class DroidPhone : IPhone
    {
        public DroidPhone ()
        {
        }
        
        #region IPhone implementation
        public void Call (string phoneNumber)
        {
            var url = string.Format("tel:{0}", phoneNumber);
            DroidDevice.StartIntentFromUrl(@"android.intent.action.VIEW", url);
        }
        #endregion
        
        #region ICommunicator implementation
        public bool IsAvailable {
            get { return true; }
        }
        #endregion
    }

}
