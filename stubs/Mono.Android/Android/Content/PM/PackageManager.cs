// Stand-in for Android.Content.PM of Mono.Android: package facts read from the app's AndroidManifest.xml.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum PackageInfoFlags { None = 0 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int VersionCode { get; set; }
        public string VersionName { get; set; }
    }

    public abstract class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureTelephony = "android.hardware.telephony";

        internal static readonly PackageManager Shared = new AppPackageManager();
        PackageInfo info;

        /// <summary>The manifest's package, versionCode and versionName; the app's assembly name and 1 without a manifest.</summary>
        PackageInfo Manifest
        {
            get
            {
                if (info != null) return info;
                var dir = Android.App.ActivityHost.AppDirectory;
                var file = new[] { Path.Combine(dir, "AndroidManifest.xml"), Path.Combine(dir, "Properties", "AndroidManifest.xml") }.FirstOrDefault(File.Exists);
                XNamespace android = "http://schemas.android.com/apk/res/android";
                var root = file == null ? null : XDocument.Load(file).Root;
                return info = new PackageInfo
                {
                    PackageName = (string)root?.Attribute("package") ?? Android.App.Application.Context?.GetType().Assembly.GetName().Name,
                    VersionCode = (int?)root?.Attribute(android + "versionCode") ?? 1,
                    VersionName = (string)root?.Attribute(android + "versionName") ?? "1.0",
                };
            }
        }

        internal string ManifestPackage => Manifest.PackageName;

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var m = Manifest;
            // Any package name, even one that is not installed, gets this app's version numbers,
            // unlike Android, which throws PackageManager.NameNotFoundException for a package it
            // doesn't know.
            return new PackageInfo { PackageName = packageName, VersionCode = m.VersionCode, VersionName = m.VersionName };
        }

        /// <summary>The stand-in device is a phone without a camera.</summary>
        public virtual bool HasSystemFeature(string name) => name == FeatureTelephony;

        sealed class AppPackageManager : PackageManager { }
    }
}
