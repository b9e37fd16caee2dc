using System.Configuration;

namespace ADO_in_Code_to_Modify_DB.My
{
    internal sealed partial class MySettings : ApplicationSettingsBase
    {
        private static MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        // Points at the SQL Server stand-in in stubs/ on this machine's loopback.
        [ApplicationScopedSetting()]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        [DefaultSettingValue("Data Source=127.0.0.1,1433;Initial Catalog=customers_05;User ID=shop;Password=shop")]
        public string customers_05ConnectionString1
        {
            get
            {
                return ((string)(this["customers_05ConnectionString1"]));
            }
        }
    }

    [Microsoft.VisualBasic.HideModuleName()]
    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
