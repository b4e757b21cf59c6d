/*
 * Declares the communication contract (calls, web pages, mail, map navigation, mail setup) and the
 * text-lookup interface it takes through SetDictionary.
 */
using System;
using System.Xml.XPath;

namespace NorleVel.Core.DeviceAdapter
{
    public interface ICommunicator
    {
        void SetDictionary(ITextDictionary newDico);

        void Call(string phoneNumber);

        void OpenWebPage(string url, object controller, Func<object> viewCreator);

        void Mail(string address, string subject, string body);

        /// <summary>
        /// Every coordinate is nullable, so a missing source or target position can be passed as
        /// null.
        /// </summary>
        void NavigateTo(double? sourceLatitude, double? sourceLongitude, string name, double? targetLatitude, double? targetLongitude);

        void SetupMail(string mailUrl);
    }
}

namespace NorleVel.Core
{
    public interface ITextDictionary
    {
        string GetText(string key);
    }
}
