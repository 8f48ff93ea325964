/*
 * Exposes one application-scoped connection string through a single synchronized settings
 * instance. When no configuration supplies the value, the default given in its attribute is used.
 */
namespace MiriLio.Properties
{
    /// <summary>
    /// Application settings; the report context's default connection names the database on this machine.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access to its values is locked across threads.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.SpecialSetting(System.Configuration.SpecialSetting.ConnectionString)]
        [System.Configuration.DefaultSettingValue("Data Source=localhost;Initial Catalog=IxveliaRetail_Main;Integrated Security=True")]
        public string IxveliaRetail_MainConnectionString1
        {
            // Application scope gives the setting no setter, so only configuration can change it.
            get { return (string)this["IxveliaRetail_MainConnectionString1"]; }
        }
    }
}
