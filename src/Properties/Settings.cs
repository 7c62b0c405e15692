/*
 * Holds one process-wide settings object whose user-scoped highscore string collection starts
 * empty and is written back when Save is called.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace DrareNix.Bubbles.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that calls through Default lock the settings object.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scope lets the value change and be saved at run time, and the default XML gives an
        /// empty collection.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<ArrayOfString />")]
        public StringCollection highscore
        {
            get { return (StringCollection)this["highscore"]; }
            set { this["highscore"] = value; }
        }

        public override void Save()
        {
            // Mono writes a default collection changed in place as empty unless it is set again
            this.highscore = this.highscore;
            base.Save();
        }
    }
}
