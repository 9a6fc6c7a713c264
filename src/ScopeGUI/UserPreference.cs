namespace ScopeGUI
{
    /// <summary>
    /// This class contains user preferecne information.
    /// </summary>
    public class UserPreference
    {
        public UserPreference()
        {
            // By default the settting panel size is 100.
            this.SettingPanelWidth = 100;

            // By default Channel, Trigger and Settings will be visible, Capture hidden.
            this.ChannelVisible = true;
            this.TriggerVisible = true;
            this.SettingsVisible = true;
            this.CaptureVisible = false;
        }

        /// <summary>
        /// No range is checked, so zero or negative widths are stored as given.
        /// </summary>
        public int SettingPanelWidth { get; set; }

        public bool ChannelVisible { get; set; }

        public bool TriggerVisible { get; set; }

        public bool SettingsVisible { get; set; }

        public bool CaptureVisible { get; set; }
    }
}
