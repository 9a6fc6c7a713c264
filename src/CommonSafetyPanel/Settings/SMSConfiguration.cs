/*
 * Shows a safety settings panel and picks its diagram image from the SC56 enum value. BuildLayout
 * stores the context, reads the image folder from the presenter, lays out the base panel and then
 * sets the image; OnHandleCreated sets it again, because nothing is drawn until the window handle
 * exists. SetControlValue applies incoming values on the UI thread and, once the first layout is
 * done, asks the presenter to run the mandatory-parameter check for this section.
 */
using CommonDtmPanels.Common;
using CommonDtmShared.SafetyModule;
using GUILibraryInterfaces.UIPresenter;
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace CommonSafetyPanel.Settings
{
    public partial class SMSConfiguration : Common.CommonBaseSafetyPanel
    {
        private string _panelContext = string.Empty;
        private string SC56Value { get; set; }
        public string GlobalImagePath { get; set; }
        /// <summary>
        /// True from construction until BuildLayout ends; while it is true, SetControlValue skips
        /// the SafetyCheckMandatory request.
        /// </summary>
        private bool initialLoad;
        private Common.CommonPanelData commonPanelData = new Common.CommonPanelData();

        /// <summary>
        /// Sent as the payload of the SafetyCheckMandatory request in CheckForMandatoryParams.
        /// </summary>
        private string parameterList = "SMSSectionParamList";
        public SMSConfiguration()
        {
            InitializeComponent();
            initialLoad = true;
        }

        public override void BuildLayout(string context)
        {
            _panelContext = context;
            // Null when the presenter is null or returns null.
            GlobalImagePath = hmiPresenter?.GetInfo("GetGlobalPathFromResource")?.ToString();
            base.BuildLayout(context);
            // Read after base.BuildLayout; when it is null the image is left for OnHandleCreated.
            SC56Value = GetEnumValueOfAttribute("SC56");
            if (SC56Value != null)
            {
                SetSmsTypeBasedControls();
            }
            initialLoad = false;

        }

        public override void SetControlValue(CommonDtmShared.Common.SketchviewControlInfo controlInfo)
        {
            if (controlInfo == null)
            {
                return;
            }
            try
            {
                if (InvokeRequired)
                {
                    // Only queues the update, so the mandatory check below runs on the calling
                    // thread straight away.
                    BeginInvoke(setControlValueDelegate, controlInfo);
                }
                else
                {
                    base.SetControlValue(controlInfo);
                }
                if (!initialLoad)
                {
                    CheckForMandatoryParams();
                }
            }
            catch (Exception)
            {

            }
        }

        private void CheckForMandatoryParams()
        {
            hmiPresenter?.SendSetInfoRequest("SafetyCheckMandatory", parameterList);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Before the handle exists SetSmsTypeBasedControls does nothing, so this call sets the
            // image once the handle is there.
            SetSmsTypeBasedControls();
        }

        private void SetSmsTypeBasedControls()
        {
            if (IsHandleCreated)
            {
                SMSMainPanel.Image = null;
                string imagePath = null;
                // "1", "2" and "3" each map to one image file; any other value, null included,
                // leaves imagePath null, File.Exists(null) returns false, and the picture stays
                // empty.
                switch (SC56Value)
                {
                    case "1":
                        imagePath = Path.Combine(GlobalImagePath, "SM_SMS_Type1_DTM.png");
                        break;
                    case "2":
                        imagePath = Path.Combine(GlobalImagePath, "SM_SMS_Type2_DTM.png");
                        break;
                    case "3":
                        imagePath = Path.Combine(GlobalImagePath, "SM_SMS_Type3_DTM.png");
                        break;
                    default:
                        SMSMainPanel.Image = null;
                        break;
                }
                if (File.Exists(imagePath))
                {
                    SMSMainPanel.Image = new System.Drawing.Bitmap(imagePath);
                }
            }
        }
        private void SendInfoToBasePresenter(bool mandatoryField)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                // Posts the same call to the UI thread and returns so the body runs once, there.
                BeginInvoke((MethodInvoker)(() => SendInfoToBasePresenter(mandatoryField)));
                return;
            }
            if (hmiPresenter != null)
            {
                // List order is context, panel id, the "PageMandateUpdated" key, then the flag.
                hmiPresenter.SetInfo("PageStatus", new ArrayList {
                    _panelContext,panelIdPositions.SafetyConfigPanel,"PageMandateUpdated",mandatoryField});
            }
        }

        private bool MandatoryValuesSet
        {
            get
            {
                // Example: if SC57 is in SmsMandatoryParamList, visible and has MandatoryValue
                // true, this turns false and the result is just the IsParameterModified answer.
                bool parameterNotSet = true;
                bool parameterModified = false;
                foreach (object control in this.flowLayoutPanel1.Controls)
                {
                    if (control != null && control is SketchviewUserControl)
                    {
                        SketchviewUserControl control1 = control as SketchviewUserControl;
                        if (commonPanelData.SmsMandatoryParamList.Contains(control1.LinkedParameterName) && control1.ControlVisible == true && control1.MandatoryValue)
                        {
                            parameterNotSet = false;
                            break;
                        }
                    }
                }
                parameterModified = (bool)hmiPresenter?.GetInfo("IsParameterModified");
                return parameterNotSet || parameterModified;
            }
        }
    }
}
