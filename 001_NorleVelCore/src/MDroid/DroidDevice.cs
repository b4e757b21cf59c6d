/*
 * Gives shared code access to Android device facts, persisted settings and platform services
 * through one IDevice object. Settings live in the app's default SharedPreferences, and each write
 * is committed at once. Reads fall back to 0, false or an empty string when the key is absent. The
 * location manager and the network object are created lazily and reused, and the main thread comes
 * from its own shared instance. Phones, alerts, HTTP connections, files and audio streamers are
 * new objects on every call. Several answers depend on the Android API level or the default
 * locale.
 */
using System;
using NorleVel.Core.DeviceAdapter;
using Android.Content;
using Android.Provider;
using Android.Net;
using Android.Support.V4.App;
using Android.Preferences;
using Mono.Data.Sqlite;
using Android.Graphics;
using Android.Locations;
using Android.Telephony;
using Android.Hardware;
using NorleVel.Core.Mobile;

namespace NorleVel.Core.MDroid
{
	public class DroidDevice : IDevice
	{
		/// <summary>
		/// Backs SharedInstance and is created on its first read.
		/// </summary>
		private static DroidDevice sharedInstance;

		public DroidDevice ()
		{
			// Creates the main-thread helper up front, so background work such as HTTP callbacks
			// can reach the UI thread through MainThread.
			DroidMainThread.LoadSharedInstance ();
			pref = PreferenceManager.GetDefaultSharedPreferences (Android.App.Application.Context);
		}

		#region IDevice implementation
		public static DroidDevice SharedInstance {
			get {
				if(sharedInstance == null){
					sharedInstance = new DroidDevice();
				}
				return sharedInstance;
			}
		}

		public void Navigate (double sourceLatitude, double sourceLongitude, string targetDescription, double targetLatitude, double targetLongitude)
		{
			throw new NotImplementedException ();
		}

		public void OpenWebPage (string url)
		{
			throw new NotImplementedException ();
		}

		public void CreateEmail (string recipient)
		{
			throw new NotImplementedException ();
		}

		public void RemoveSetting (string key)
		{
			pref.Edit().Remove (key).Commit ();
		}

		public bool IsSettingExists (string key)
		{
			return pref.Contains (key);
		}

		public int GetIntSettingForKey (string key)
		{
			// A missing key reads as 0. IsSettingExists tells a stored 0 apart from an absent key.
			return pref.GetInt (key, 0);
		}

		public long GetLongSettingForKey (string key)
		{
			return pref.GetLong (key, 0);
		}

		public bool GetBoolSettingForKey (string key)
		{
			return pref.GetBoolean (key, false);
		}

		public string GetStringSettingForKey (string key)
		{
			return pref.GetString (key, string.Empty);
		}

		public float GetFloatSettingForKey (string key)
		{
			return pref.GetFloat (key, 0);
		}

		public void SetSettingForKey(int? setting, string key)
		{
			// A null setting throws from .Value before anything is written.
			pref.Edit().PutInt (key, setting.Value).Commit ();
		}

		public void SetSettingForKey (string setting, string key)
		{
			pref.Edit ().PutString (key, setting).Commit ();
		}

		public void SetSettingForKey (bool setting, string key)
		{
			pref.Edit ().PutBoolean (key, setting).Commit ();
			Console.WriteLine (pref.GetBoolean (key, false).ToString ());
			Console.WriteLine (pref.GetBoolean (key, true).ToString ());
		}

		public void SetSettingForKey (float setting, string key)
		{
			pref.Edit ().PutFloat (key, setting).Commit ();
		}

		public void SetSettingForKey (long setting, string key)
		{
			pref.Edit ().PutLong (key, setting).Commit ();
		}

		public IHttpConnection NewHttpConnection ()
		{
			return new DroidHttpConnection ();
		}

		public IAlertView NewAlert ()
		{
			return new DroidAlert ();
		}

		public string DeviceUID {
			get {
				// The ID is a GUID made on the first request and saved under UniqueIdForApp. It
				// stays the same until that setting is removed.
				string uniqueId = GetStringSettingForKey("UniqueIdForApp");
				if(string.IsNullOrEmpty(uniqueId)){
					uniqueId = System.Guid.NewGuid().ToString();
					SetSettingForKey(uniqueId, "UniqueIdForApp");
				}
				return uniqueId;
			}
		}

		public string DeviceType {
			get {
				return Android.OS.Build.Device;
			}
		}

		public string HardwareType {
			get {
				return Android.OS.Build.Model;
			}
		}

		public string ScreenSize {
			get {
				return System.ContextExtension.GetDeviceScreenSize(Android.App.Application.Context);
			}
		}

		public string ScreenDensity {
			get {
				// Density is the scale factor against a 160 dpi baseline, e.g. 2 on an xhdpi
				// screen, turned into text with the current culture.
				return Android.App.Application.Context.Resources.DisplayMetrics.Density.ToString();
			}
		}

		public string Manufacturer {
			get {
				return Android.OS.Build.Manufacturer;
			}
		}

		public string SystemVersionString {
			get {
				return Android.OS.Build.VERSION.Release;
			}
		}

		public string OSFamily {
			get {
				return "Android";
			}
		}

		public OSFamilyEnum OSFamilyEnum {
			get {
				return OSFamilyEnum.Android;
			}
		}

		public string ShortTimeFormat {
			get {
				// A twelve-hour .NET format, so 14:05 shows as 02:05 PM.
				return "hh:mm tt";
			}
		}

		public bool UseMiles {
			get {
				// Only a default locale equal to US or UK English gives miles. Other English
				// locales, such as Canada, get false.
				return (Java.Util.Locale.Default.Equals(Java.Util.Locale.Us) || Java.Util.Locale.Default.Equals(Java.Util.Locale.Uk));
			}
		}

		public bool CanEmail {
			get {
				return true;
			}
		}

		public bool CanAccessCalendar {
			get {
				return true;
			}
		}

		public IPhone Phone {
			get {
				return new DroidPhone ();
			}
		}

		public ILocationManager LocationManager {
			get {
				if(droidLocationManager == null){
					// Created with the values 5000 and 2 on first use and reused after that, so
					// every caller shares the same LocationChanged subscribers.
					droidLocationManager = new DroidLocationManager(5*1000, 2);
				}
				return droidLocationManager;
			}
		}

		public IMainThread MainThread {
			get {
				return DroidMainThread.SharedInstance;
			}
		}

		private DroidLocationManager droidLocationManager;
		private DroidNetwork droidNetwork;
		private ISharedPreferences pref;

		public INetwork Network {
			get {
				if(droidNetwork == null) {
					droidNetwork = new DroidNetwork ();
				}
				return droidNetwork;
			}
		}

		public LanguageEnum CurrentLanguage {
			get {
				// Any language other than English maps to French.
				if(Java.Util.Locale.Default.Language.Equals("en",StringComparison.OrdinalIgnoreCase)) {
					return LanguageEnum.English;
				}
				return LanguageEnum.French;
			}
		}

		public void OpenExternalUrl (string url)
		{
			Intent intent = new Intent(Intent.ActionView);
			intent.SetData(Android.Net.Uri.Parse(url));
			intent.AddFlags(ActivityFlags.NewTask);
			// Nothing is opened if no installed app handles the link.
			try {
				Android.App.Application.Context.StartActivity(intent);
			} catch (ActivityNotFoundException) {
			}
		}

		public void ApplySettingChanges ()
		{
		}

		public IAudioStreamer NewAudioStreamer ()
		{
			return new DroidAudioStreamer ();
		}

		public bool CanPhone {
			get {
				// True when the device declares the telephony feature, so a tablet without a radio
				// reports false.
				return Android.App.Application.Context.PackageManager.HasSystemFeature(Android.Content.PM.PackageManager.FeatureTelephony);
			}
		}

		public DateTime Now {
			get {
				// On API level 7 and below, the local time is computed from UTC and the zone
				// looked up by the local zone's ID, instead of DateTime.Now.
				if((int)Android.OS.Build.VERSION.SdkInt <= 7){
					return GetFixedDateTimeNow();
				}
				return DateTime.Now;
			}
		}

		private DateTime GetFixedDateTimeNow(){
			var utcNow = DateTime.UtcNow;
			if(TimeZoneInfo.Local != null){
				return TimeZoneInfo.ConvertTime(utcNow,TimeZoneInfo.Utc, TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfo.Local.Id));
			}
			return utcNow;
		}

		public static void StartIntentFromUrl(string action,string url){
			Intent intent = new Intent(action);
			intent.SetData (Android.Net.Uri.Parse (url));
			intent.AddFlags (ActivityFlags.NewTask);
			// Nothing is opened if no installed app handles the link.
			try {
				Android.App.Application.Context.StartActivity (intent);
			} catch (ActivityNotFoundException) {
			}
		}

		public bool HasCamera {
			get {
				// API level 7 and below report no camera without asking the package manager.
				if((int)Android.OS.Build.VERSION.SdkInt <= 7){
					return false;
				}
				return Android.App.Application.Context.PackageManager.HasSystemFeature(Android.Content.PM.PackageManager.FeatureCamera);
			}
		}

		public bool HasFrontCamera {
			get {
				//front camera is added in Android 2.3 (API level 9)
				if ((int)Android.OS.Build.VERSION.SdkInt <= 9) {
					return false;
				}

				// Later API levels scan every camera and stop at the first front-facing one; with
				// no cameras the loop is skipped and the result is false.
				int numberOfCameras = Android.Hardware.Camera.NumberOfCameras;
				for (int i = 0; i < numberOfCameras; i++) {
					Android.Hardware.Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo ();
					Android.Hardware.Camera.GetCameraInfo(i, info);
					if(info.Facing == Android.Hardware.CameraFacing.Front){
						return true;
					}
				}
				return false;
			}
		}

		public IFile NewFileManager ()
		{
			return new DroidFile ();
		}

		public string ApplicationVersion {
			get {
				// Returns the integer version code as text, not the version name.
				// ApplicationBuildVersion returns the same value.
				return Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionCode.ToString();
			}
		}

		public string Carrier {
			get {
				return null;
			}
		}

		public string ApplicationBuildVersion {
			get {
				return Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionCode.ToString();
			}
		}
		#endregion
	}
}
