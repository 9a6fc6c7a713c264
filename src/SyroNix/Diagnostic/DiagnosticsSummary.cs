/*
 * Displays twelve labelled summary values for the drive. BuildLayout maps string ids to the value
 * controls and fills them from the presenter's "GetDiagnosticsSummary" answer. Later updates
 * arrive through UpdateUiControls. All values go through SetControlValue, which switches to the UI
 * thread and drops ids it doesn't know. DestroyLayout empties the map so the next BuildLayout can
 * register the controls again.
 */
using SyroNix.Properties;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using System.Collections.Generic;
using System.Windows.Forms;
using UIMessagesLibrary.UISpecificMessages;
using SyroNix.Diagnostic;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.Common;
using LanratraDriveCommon;

namespace SyroNix.Diagnostic
{
    public partial class DiagnosticsSummary : SketchViewBase
    {
        private DiagnosticSummaryPresenter _hmiPresenter;

        /// <summary>
        /// Maps message ids to value controls. It is filled in InitializePanel and emptied in
        /// DestroyLayout.
        /// </summary>
        private readonly Dictionary<string, object> _controls;

        /// <summary>
        /// Stops InitializePanel from running twice, since Dictionary.Add throws on repeated keys.
        /// </summary>
        private bool layoutBuilt;

        public DiagnosticsSummary()
        {
            InitializeComponent();
            ucLastFault.LabelText = Resources.LAST_ERROR;
            ucLastAlarm.LabelText = Resources.LAST_WARNING;
            ucAlarmGroup1.LabelText = Resources.WARNING_GROUP1;
            ucAlarmGroup2.LabelText = Resources.WARNING_GROUP2;
            ucAlarmGroup3.LabelText = Resources.WARNING_GROUP3;
            ucAlarmGroup4.LabelText = Resources.WARNING_GROUP4;
            ucAlarmGroup5.LabelText = Resources.WARNING_GROUP5;
            ucDriveState.LabelText = Resources.DRIVE_STATE;
            ucDriveRunTime.LabelText = Resources.DRIVE_RUNNING_TIME;
            ucMotorRunTime.LabelText = Resources.MOTOR_RUNNING_TIME;
            ucNumberOfMotorStarts.LabelText = Resources.NO_OF_MOTOR_STARTS;
            // Captions are set once at construction, and DestroyLayout doesn't change them.
            ucActiveEleOpPowerEstimation.LabelText = Resources.ACITVE_ELECTRIC_OUTPUT_POWER;

            _controls = new Dictionary<string, object>();
        }

        public override void BuildLayout(string context)
        {
            if (layoutBuilt)
            {
                return;
            }
            layoutBuilt = true;
            InitializePanel();
            base.BuildLayout(context);
        }

        public override void DestroyLayout()
        {
            // Clearing lets the next BuildLayout add the same keys again without throwing.
            _controls.Clear();
            layoutBuilt = false;
            base.DestroyLayout();
        }


        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (SketchViewPresenter == null)
            {
                SketchViewPresenter = new DiagnosticSummaryPresenter(id, this);
                // InitializePanel uses this field, so CreateHMIPresenter must run before
                // BuildLayout.
                _hmiPresenter = SketchViewPresenter as DiagnosticSummaryPresenter;
            }
            return SketchViewPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }

        private void InitializePanel()
        {
            // Incoming ids must match these keys exactly; for example, "DriveRunningTime" maps to
            // ucDriveRunTime.
            _controls.Add("LastFault", ucLastFault);
            _controls.Add("LastAlarm", ucLastAlarm);
            _controls.Add("AlarmGroup1", ucAlarmGroup1);
            _controls.Add("AlarmGroup2", ucAlarmGroup2);
            _controls.Add("AlarmGroup3", ucAlarmGroup3);
            _controls.Add("AlarmGroup4", ucAlarmGroup4);
            _controls.Add("AlarmGroup5", ucAlarmGroup5);
            _controls.Add("DriveState", ucDriveState);
            _controls.Add("DriveRunningTime", ucDriveRunTime);
            _controls.Add("NumberOfMotorStarts", ucNumberOfMotorStarts);
            _controls.Add("MotorRunTime", ucMotorRunTime);
            _controls.Add("ActiveElectricalOpPowerEstmation", ucActiveEleOpPowerEstimation);

            // A missing answer, or one that isn't a string dictionary, leaves every value
            // unchanged.
            var parameters = _hmiPresenter.SendGetInfoRequest("GetDiagnosticsSummary") as Dictionary<string, string>;

            if (parameters != null)
                foreach (var diagnosticInformation in parameters)
                {
                    SetControlValue(diagnosticInformation.Key, diagnosticInformation.Value);
                }

        }

        private void SetControlValue(string uiControlId, string uiControlValue)
        {
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread without waiting for it to finish.
                BeginInvoke(new MethodInvoker(() =>
                {
                    SetControlValue(uiControlId, uiControlValue);
                }));
                return;
            }
            // Null, empty or unknown ids are ignored. For example, ("DriveState", "x") sets
            // ucDriveState.LabelValue to "x".
            if (!string.IsNullOrEmpty(uiControlId) && _controls.ContainsKey(uiControlId))
            {
                var summaryControl = _controls[uiControlId] as SummaryLabelValueControl;
                if (summaryControl != null)
                {
                    summaryControl.LabelValue = uiControlValue;
                }
            }
        }

        public void UpdateUiControls(List<DiagonsticInfo> diagnosticSummary)
        {
            if (diagnosticSummary != null && diagnosticSummary.Count > 0)
            {
                // Items are applied in list order, so a repeated id ends up with its last value.
                for (int i = 0; i < diagnosticSummary.Count; i++)
                {
                    var diagonsticInfo = diagnosticSummary[i];
                    SetControlValue(diagonsticInfo.ID, diagonsticInfo.Value);
                }
            }
        }
    }
}
