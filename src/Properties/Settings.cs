using System.Configuration;

namespace DorreNex.Properties
{
    /// <summary>
    /// Tank fill percentages, whole numbers where 100 is a full tank, from App.config's applicationSettings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("100")]
        public int tankFullPerc => (int)this["tankFullPerc"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("50")]
        public int tankHalfPerc => (int)this["tankHalfPerc"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("10")]
        public int tankEmptyPerc => (int)this["tankEmptyPerc"];
    }
}
