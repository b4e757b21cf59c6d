// Stand-in for java.util of Mono.Android: Locale (the default follows the process culture) and TimeZone.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        static readonly Dictionary<string, Locale> known = new Dictionary<string, Locale>();

        Locale(string language, string country) { Language = language; Country = country; }

        public string Language { get; }
        public string Country { get; }
        public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;

        /// <summary>One instance per language and country, as Java's constants are shared.</summary>
        static Locale Get(string language, string country)
        {
            lock (known)
            {
                var key = language + "_" + country;
                if (!known.TryGetValue(key, out var l)) known[key] = l = new Locale(language, country);
                return l;
            }
        }

        public static Locale Us => Get("en", "US");
        public static Locale Uk => Get("en", "GB");

        /// <summary>From CultureInfo.CurrentCulture (LANG); the invariant culture counts as en_US.</summary>
        public static Locale Default
        {
            get
            {
                var c = CultureInfo.CurrentCulture;
                if (c.Name.Length == 0) return Us;
                var parts = c.Name.Split('-');
                return Get(c.TwoLetterISOLanguageName, parts.Length > 1 ? parts[parts.Length - 1].ToUpperInvariant() : "");
            }
        }
    }

    public abstract class TimeZone : Java.Lang.Object
    {
        readonly TimeZoneInfo zone;
        TimeZone(TimeZoneInfo zone) { this.zone = zone; }

        /// <summary>An unknown id gives GMT, as in Java.</summary>
        public static TimeZone GetTimeZone(string id)
        {
            TimeZoneInfo z;
            try { z = TimeZoneInfo.FindSystemTimeZoneById(id); }
            catch (Exception) { z = TimeZoneInfo.Utc; }
            return new Zone(z);
        }

        /// <summary>Offset from UTC in milliseconds at the given instant (ms since 1970 UTC).</summary>
        public virtual int GetOffset(long date)
            => (int)zone.GetUtcOffset(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(date)).TotalMilliseconds;

        sealed class Zone : TimeZone { public Zone(TimeZoneInfo z) : base(z) { } }
    }
}
