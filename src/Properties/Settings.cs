/*
 * Keeps five user-scoped settings, each property reading and writing its value through the base
 * indexer under its own name. Defaults come from the attribute strings, and one synchronized
 * instance is shared by all callers.
 */
using System;
using System.Configuration;

namespace NLarge.Properties
{
    /// <summary>
    /// The user's settings. Save() keeps them between runs; each change raises PropertyChanged, so
    /// the two-way bound sliders of the options dialog follow it.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so access from several threads is serialized; the cast
        /// is needed because it returns SettingsBase.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        [UserScopedSetting]
        [DefaultSettingValue("0.65")]
        public double ZoomSpeed
        {
            // The key must match the property name, because the indexer looks the setting up by
            // that string.
            get { return (double)this["ZoomSpeed"]; }
            set { this["ZoomSpeed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public double ZoomDepth
        {
            get { return (double)this["ZoomDepth"]; }
            set { this["ZoomDepth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public double PenWidth
        {
            get { return (double)this["PenWidth"]; }
            set { this["PenWidth"] = value; }
        }

        /// <summary>
        /// "00:10:00" parses as a ten-minute TimeSpan, the break length.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("00:10:00")]
        public TimeSpan BreakTimeSpan
        {
            get { return (TimeSpan)this["BreakTimeSpan"]; }
            set { this["BreakTimeSpan"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0.6")]
        public double BreakTimerOpacity
        {
            get { return (double)this["BreakTimerOpacity"]; }
            set { this["BreakTimerOpacity"] = value; }
        }
    }
}
