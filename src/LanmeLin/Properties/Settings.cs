using System.Configuration;

namespace LanmeLin.Properties
{
    /// <summary>
    /// 使用者設定: the last ID, password and certificate that connected, restored at the next start.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserID
        {
            get { return (string)this["UserID"]; }
            set { this["UserID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserPassword
        {
            get { return (string)this["UserPassword"]; }
            set { this["UserPassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CertFile
        {
            get { return (string)this["CertFile"]; }
            set { this["CertFile"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CertPassword
        {
            get { return (string)this["CertPassword"]; }
            set { this["CertPassword"] = value; }
        }
    }
}
