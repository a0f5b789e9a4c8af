/*
 * Keeps the main window's maximized state, location and size as user-scoped settings, reached
 * through the single Default instance.
 */
using System.Configuration;
using System.Drawing;

namespace MelroVio.Properties
{
    /// <summary>
    /// The main window's state, kept per user between starts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so its values can be read and set from more than one
        /// thread.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default string is converted to the property's type when no stored value exists, and
        /// changes persist only when Save is called.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Maximized
        {
            get { return (bool)this["Maximized"]; }
            set { this["Maximized"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("50, 50")]
        public Point Location
        {
            // The cast relies on the settings provider having converted the value to a Point.
            get { return (Point)this["Location"]; }
            set { this["Location"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1167, 630")]
        public Size Size
        {
            get { return (Size)this["Size"]; }
            set { this["Size"] = value; }
        }
    }
}
