/*
 * Abstracts the running device. It offers read-only identity and capability properties, typed
 * key/value settings, locale and unit preferences, the current time, access to phone, location,
 * main-thread and network services, and methods that return a file manager, an HTTP connection, an
 * audio streamer or an alert.
 */
using System;
using System.Xml.XPath;

using NorleVel.Core.Mobile;

namespace NorleVel.Core.DeviceAdapter
{
    /// <summary>
    /// abstraction of the device where the program is currently running.
    /// </summary>
    public interface IDevice
    {
        string DeviceUID { get; }

        string DeviceType { get; }

        string HardwareType { get; }

        string ScreenSize { get; }

        string ScreenDensity { get; }

        string Manufacturer { get; }

        string OSFamily { get; }

        string SystemVersionString { get; }

        string ApplicationVersion { get; }

        string ApplicationBuildVersion { get; }

        string Carrier { get; }

        /// <summary>
        /// Typed counterpart of the string OSFamily; OSFamilyEnum has no member for 0, so a default
        /// value is unnamed.
        /// </summary>
        OSFamilyEnum OSFamilyEnum { get; }

        void Navigate(double sourceLatitude, double sourceLongitude, string targetDescription, double targetLatitude, double targetLongitude);

        void OpenWebPage(string url);

        void OpenExternalUrl(string url);

        void CreateEmail(string recipient);

        bool CanEmail { get; }

        bool CanPhone { get; }

        bool CanAccessCalendar { get; }

        // Camera Features of the device
        bool HasCamera { get; }

        bool HasFrontCamera { get; }

        void RemoveSetting(string key);

        bool IsSettingExists(string key);

        /// <summary>
        /// Reads return plain int, bool or string, while the int setter takes int?, so what a
        /// stored null reads back as rests with the implementation.
        /// </summary>
        int GetIntSettingForKey(string key);

        bool GetBoolSettingForKey(string key);

        string GetStringSettingForKey(string key);

        void SetSettingForKey(int? setting, string key);

        void SetSettingForKey(string setting, string key);

        void SetSettingForKey(bool setting, string key);

        /// <summary>
        /// Kept apart from the SetSettingForKey overloads; the contract does not say whether a set
        /// value is visible before this is called.
        /// </summary>
        void ApplySettingChanges();

        IPhone Phone { get; }

        ILocationManager LocationManager { get; }

        IMainThread MainThread { get; }

        INetwork Network { get; }

        /// <summary>
        /// A method, not a property, so each caller asks for its own IFile; DroidFile is one
        /// implementation.
        /// </summary>
        IFile NewFileManager();

        /// <summary>
        /// LanguageEnum has Automatic = 0 besides the named languages, so the result can be
        /// Automatic.
        /// </summary>
        LanguageEnum CurrentLanguage { get; }

        string ShortTimeFormat { get; }

        bool UseMiles { get; }

        DateTime Now { get; }

        IHttpConnection NewHttpConnection();

        IAudioStreamer NewAudioStreamer();

        IAlertView NewAlert();
    }
}
