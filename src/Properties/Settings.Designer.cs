namespace SolvaTo.Properties
{
    /// <summary>
    /// The user settings kept between runs: time format of the graphs, fluid density for kg/s and
    /// whether the status window opens when logging starts.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TimeFormat
        {
            get { return ((int)(this["TimeFormat"])); }
            set { this["TimeFormat"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public float Density
        {
            get { return ((float)(this["Density"])); }
            set { this["Density"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool showFormStatus
        {
            get { return ((bool)(this["showFormStatus"])); }
            set { this["showFormStatus"] = value; }
        }
    }
}
