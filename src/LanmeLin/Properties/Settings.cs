using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace LanmeLin.Properties
{
    /// <summary>
    /// 使用者設定: the last ID, password and certificate that connected, restored at the next start.
    /// The two passwords are stored encrypted for the current user.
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
            get { return Unprotect((string)this["UserPassword"]); }
            set { this["UserPassword"] = Protect(value); }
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
            get { return Unprotect((string)this["CertPassword"]); }
            set { this["CertPassword"] = Protect(value); }
        }

        private static string Protect(string text)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>A value that does not decrypt, such as one saved in plain text before, is returned as it is.</summary>
        private static string Unprotect(string text)
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return text;
            }
        }
    }
}
