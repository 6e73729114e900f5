/*
 * Keeps three per-user strings, one for each window whose placement is remembered, all reached
 * through the one shared Default instance.
 */
using System.Configuration;

namespace DoorsEASync.Properties
{
    /// <summary>
    /// User settings: the placements of the windows that remember where they were left.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The indexer key must equal the property name or the lookup fails; the empty default
        /// stands until a value is saved, and changes stay in memory until Save is called.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ProfileManagerWindowPlacement
        {
            get { return (string)this["ProfileManagerWindowPlacement"]; }
            set { this["ProfileManagerWindowPlacement"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ManageModulesWindowPlacement
        {
            get { return (string)this["ManageModulesWindowPlacement"]; }
            set { this["ManageModulesWindowPlacement"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MappingWindowPlacement
        {
            get { return (string)this["MappingWindowPlacement"]; }
            set { this["MappingWindowPlacement"] = value; }
        }
    }
}
