using System.Linq;
using NorleVel.Core.DeviceAdapter;

namespace TourismCore
{
    /// <summary>This business object contains the clientside of every setting the user has set himself.</summary>
    public class UserPref
    {
        #region Constructor
        /// <summary>Creates a new instance of the UserPref class.</summary>
        public UserPref()
        {
            // The first load does not raise LanguageChanged, since no language was set before.
            LoadPref(true);
        }
        #endregion

        public void LoadPref()
        {
            LoadPref(false);
        }

        void LoadPref(bool initial)
        {            
            var iPreferedLanguageId = Services.Device.GetIntSettingForKey(SettingKeyEnumLanguage);
            LanguageEnum language = LanguageEnum.Automatic;
            if (iPreferedLanguageId == (int)LanguageEnum.French)
                language = LanguageEnum.French;
            else
                if (iPreferedLanguageId == (int)LanguageEnum.English)
                    language = LanguageEnum.English;

            // LanguageChanged fires only when a reload finds a different stored language.
            if (language != preferedLanguage)
            {
                // preferedLanguage is written on every load; only a reload raises the event.
                preferedLanguage = language;
                if (initial == false)
                    Services.LanguageChanged();
            }

            var metricInt = Services.Device.GetIntSettingForKey(SettingKeyEnumMetric);
            // Any stored value other than Km or Miles becomes Automatic, which defers to the device
            // default.
            if (metricInt == (int)MetricUnitEnum.Km)
                currentMetric = MetricUnitEnum.Km;
            else if (metricInt == (int)MetricUnitEnum.Miles)
                currentMetric = MetricUnitEnum.Miles;
            else
                currentMetric = MetricUnitEnum.Automatic;
        }

        MetricUnitEnum currentMetric = MetricUnitEnum.Automatic;
        /// <summary>The user specified metric unit</summary>
        public MetricUnitEnum MetricUnit
        {
            get
            {
                // Automatic means unset: the device's mile setting decides, and Km is the fallback.
                if (currentMetric != MetricUnitEnum.Automatic)
                    return currentMetric;
                else if (Services.Device.UseMiles)
                    return MetricUnitEnum.Miles;
                return MetricUnitEnum.Km;
            }
        }

        LanguageEnum preferedLanguage = LanguageEnum.Automatic;
        /// <summary>The selected language of the user from the settings, or the phone's language is the user has not specified another one.</summary>
        public LanguageEnum PreferedLanguage
        {
            get
            {
                // Automatic means unset, and the phone's language is used instead.
                if (preferedLanguage != LanguageEnum.Automatic)
                    return preferedLanguage;
                return Services.Device.CurrentLanguage;
            }
        }

        public const string SettingKeyEnumLanguage = "language";
        public const string SettingKeyEnumMetric = "metric";
    }
}
