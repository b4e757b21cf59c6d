using System.Xml.Serialization;

namespace NorleVel.Core.DataProvider
{
    /// <summary>
    /// Values start at 1, so the default 0 is not a defined option.
    /// </summary>
    public enum CacheOption
    {
        Enabled = 1,
        Disabled,
        Cached,
        InCache,
        InMemory,
        /// <summary>
        /// Read through the cache under a lock; an empty result is not kept.
        /// </summary>
        CacheWithSync,
        /// <summary>
        /// Neither reads nor writes the cache.
        /// </summary>
        Direct,
        NoCacheMemory
    }
}

namespace NorleVel.Core
{
    public enum QueryCacheReadType
    {
        Model = 1,
        SimpleData
    }
}

namespace NorleVel.Core.DeviceAdapter
{
    /// <summary>
    /// Automatic is 0, so it is the default value of the enum.
    /// </summary>
    public enum LanguageEnum
    {
        Automatic = 0,

        French = 1,

        English,

        Spanish,
    }

    /// <summary>
    /// Automatic is 0, so it is the default value of the enum.
    /// </summary>
    public enum MetricUnitEnum
    {
        Automatic = 0,

        Km = 1,

        Miles,
    }

    /// <summary>
    /// Values start at 1, so the default 0 is not a defined family.
    /// </summary>
    public enum OSFamilyEnum
    {
        iOS = 1,
        Android
    }
}
