using System;
using System.Linq;

namespace ScopeCommon
{
    /// <summary>
    /// Scope control info
    /// </summary>
    [Serializable]
    public class ScopeControlInfo
    {
        /// <summary>
        /// Selected scope type
        /// </summary>
        public ScopeType SelectedScopeType { get; set; }

        /// <summary>
        /// By default, when first activated, ScopeControl needs to
        /// set AcquisitionType = Slow.
        /// </summary>
        public bool FastScopeSupported { get; set; }

        /// <summary>
        /// By default, when first activated, ScopeControl needs to
        /// set AcquisitionType = Slow.
        /// </summary>
        public bool SlowScopeSupported { get; set; }

        /// <summary>
        /// [R][O] Indicate whether the Capture button should be displayed in the toolbar.
        /// </summary>
        public bool CaptureSupported { get; set; }

        /// <summary>
        /// [R][O] Indicate that we need to show 'Force Trigger' instead of 'Trigger'
        /// which  means we need to enable the capability  of forigng trigger on demand.
        /// This would be used to change the text of 'Start' Button of Scope Module and
        /// Capture Module.
        /// </summary>
        public bool ForceTriggerSupported { get; set; }

        /// <summary>
        /// [R][O] Indicate that we need to show remaining recording time
        /// This would be used to change the text of 'Start' Button of Scope Module and
        /// Capture Module.
        /// </summary>
        public bool SupportedRemainingRecordingTime { get; set; }

        /// <summary>
        /// Once the user has checked 'Show Channel' then this one should be True.
        /// This might be changed if back from user preference change
        /// </summary>
        public bool ChannelVisible { get; set; }

        /// <summary>
        /// Once the user has checked 'Show Trigger' then this one should be True.
        /// This might be changed if back from user preference change
        /// </summary>
        public bool TriggerVisible { get; set; }

        /// <summary>
        /// Once the user has checked 'Show Scope Settings' then this one should be True.
        /// This might be changed if back from user preference change
        /// </summary>
        public bool SettingsVisible { get; set; }

        /// <summary>
        /// Once the user has checked 'Show Capture Data' then this one should be True.
        /// This might be changed if back from user preferene change
        /// </summary>
        public bool CaptureDataVisible { get; set; }

        /// <summary>
        /// If True, the scope module will switch to direct mode. That means the scope module will show
        /// itself in a plain panel
        /// </summary>
        public bool IsDirectMode { get; set; }

        /// <summary>
        /// The four counts below are plain values with no check or default beyond 0.
        /// </summary>
        public int MaxSettingParameter { get; set; }

        public int MaxCaptureParameter { get; set; }

        public int MaxTriggerParameter { get; set; }

        public int MaxChannelParameter { get; set; }

        public bool PerformanceCursorSupported { get; set; }
    }
}
