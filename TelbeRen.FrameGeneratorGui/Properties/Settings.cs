using System.Configuration;
using System.Drawing;

namespace TelbeRen.FrameGeneratorGui.Properties
{
    /// <summary>
    /// The user's settings, kept between program starts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings m_Default = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The settings of this user.
        /// </summary>
        public static Settings Default
        {
            get { return m_Default; }
        }

        /// <summary>
        /// Tooltips are shown.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowTooltips
        {
            get { return (bool)this["ShowTooltips"]; }
            set { this["ShowTooltips"] = value; }
        }

        /// <summary>
        /// Where the main window was last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point MainFormLocation
        {
            get { return (Point)this["MainFormLocation"]; }
            set { this["MainFormLocation"] = value; }
        }

        /// <summary>
        /// Where the timing dialog was last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point TimingDialogLocation
        {
            get { return (Point)this["TimingDialogLocation"]; }
            set { this["TimingDialogLocation"] = value; }
        }

        /// <summary>
        /// Where the interference dialog was last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point InterferenceDialogLocation
        {
            get { return (Point)this["InterferenceDialogLocation"]; }
            set { this["InterferenceDialogLocation"] = value; }
        }

        /// <summary>
        /// Where the jitter dialog was last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point JitterDialogLocation
        {
            get { return (Point)this["JitterDialogLocation"]; }
            set { this["JitterDialogLocation"] = value; }
        }
    }
}
