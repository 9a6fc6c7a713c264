/*
 * Shows the SLS safety settings and a diagram for the selected SLS type. Presenter responses come
 * in through SetControlValue, which updates the controls through the base class. When the response
 * for the SC39 type control matches that control's current value, the type is stored in
 * _slsSelection and the matching image is loaded into SlsMainPanel. The image can only load once
 * the window handle exists, so OnHandleCreated repeats that step for a selection that arrived
 * earlier. After the first BuildLayout, each response also asks the presenter to re-check the
 * mandatory SLS parameters.
 */
using CommonSafetyPanel.Common;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using CommonDtmShared.SafetyModule;
using GUILibraryInterfaces.UIPresenter;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CommonSafetyPanel.Settings
{
    public partial class SlsSafetyPanel : CommonBaseSafetyPanel
    {

        /// <summary>
        /// Holds the SC39 enum value as text. The empty default matches no case in
        /// SetSlsTypeBasedControls, so no image is shown until a type arrives.
        /// </summary>
        private string _slsSelection = "";
        CommonPanelData commonPanelData = new CommonPanelData();
        public string GlobalImagePath { get; set; }
        private string panelContext;
        /// <summary>
        /// Stays true from construction until BuildLayout finishes, so responses during the first
        /// layout send no mandatory check.
        /// </summary>
        bool initialLoad;

        private string parameterList = "SLSSectionParamList";

        /// <summary>
        /// True when no visible control in the SLS mandatory list is flagged by MandatoryValue, or
        /// when the presenter reports parameters as modified. For example, SC48 flagged with
        /// nothing modified gives false | false = false.
        /// </summary>
        private bool MandatoryValuesSet
        {
            get
            {
                //Controls modified by the user
                bool userModified = true;
                //Parameters modified by the user
                bool parametersModified = false;

                foreach (var control in flowLayoutPanel1.Controls)
                {
                    if (control != null && control is SketchviewUserControl)
                    {
                        SketchviewUserControl skrtCtrl = control as SketchviewUserControl;
                        //If the paramter is mandatory and its value is not entered by the user
                        if (commonPanelData.SlSMandatoryFieldList.Contains(skrtCtrl?.LinkedParameterName) &&
                            skrtCtrl.ControlVisible && skrtCtrl.MandatoryValue)
                        {
                            userModified = false;
                            // One flagged control is enough to decide, so the scan stops here.
                            break;
                        }
                    }
                }

                //Here modified information is send from basewrapper independent of mandatory parameter's value are entered or not.
                parametersModified = (bool)((HMIPresenter)hmiPresenter)?.GetInfo("IsParameterModified");

                // Non-short-circuit OR: both flags are already computed, and either one being true
                // makes the result true.
                return userModified | parametersModified;
            }
        }

        public SlsSafetyPanel()
        {
            InitializeComponent();
            initialLoad = true;
        }

        /// <summary>
        /// Build panel layout with property bind values
        /// </summary>
        /// <param name="context">Context information</param>
        public override void BuildLayout(string context)
        {
            panelContext = context;
            // Must be set before SetSlsTypeBasedControls combines it with an image file name.
            GlobalImagePath = ((HMIPresenter)hmiPresenter)?.GetInfo("GetGlobalPathFromResource")?.ToString();
            base.BuildLayout(context);
            initialLoad = false;
        }
        /// <summary>
        /// Handles response from the presenter
        /// </summary>
        /// <param name="controlInfo">control details from device</param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (controlInfo == null)
                return;
            if (InvokeRequired)
            {
                // Re-posts the call to the UI thread and returns, so control updates only happen
                // on the thread that owns the controls.
                BeginInvoke(setControlValueDelegate, controlInfo);
                return;
            }
            base.SetControlValue(controlInfo);

            //Update the image only if the SLS type has a value
            //and the received value is the same as the control's value
            if (string.Equals(controlInfo.Id, SC39SketchViewUserControl.Name)
                && !string.IsNullOrEmpty(SC39SketchViewUserControl.Value.ToString())
                && controlInfo.Value.Equals(SC39SketchViewUserControl.Value))
            {
                // The parameter code is converted to its enum value string. For example, "2" later
                // selects SM_SLS_Type2_DTM.png.
                _slsSelection = GetEnumValueOfAttribute(controlInfo.ParameterCode);
                SetSlsTypeBasedControls();
            }

            if (!initialLoad)
            {
                CheckForMandatoryParams();
            }
        }

        private void CheckForMandatoryParams()
        {
            //BaseWrapper should hear an update occured - (Not Pagestatus updated)
            hmiPresenter?.SendSetInfoRequest( "SafetyCheckMandatory", parameterList);
        }

        private void ChecknSetMandatorySetInfo(string controlInfoParamCode)
        {
            if (commonPanelData.SlSMandatoryFieldList.Contains(controlInfoParamCode))
            {
                //Only modified if there is a change to the mandatory parameter
                bool isModified = MandatoryValuesSet;

                SendInfoToBasePresenter(isModified);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetSlsTypeBasedControls();
        }

        private void SetSlsTypeBasedControls()
        {
            //Only initialized when the handle is created
            if (IsHandleCreated)
            {
                // The old image is cleared first. For "0" or any unlisted value, imgPath stays
                // empty, File.Exists returns false, and the picture stays blank.
                SlsMainPanel.Image = null;
                string imgPath = string.Empty;
                switch (_slsSelection)
                {
                    case "0":
                        SlsMainPanel.Image = null;
                        break;
                    case "1":
                        imgPath = Path.Combine(GlobalImagePath, "SM_SLS_Type1_DTM.png");
                        break;
                    case "2":
                        imgPath = Path.Combine(GlobalImagePath, "SM_SLS_Type2_DTM.png");
                        break;
                    case "3":
                        imgPath = Path.Combine(GlobalImagePath, "SM_SLS_Type3_DTM.png");
                        break;
                    case "4":
                        imgPath = Path.Combine(GlobalImagePath, "SM_SLS_Type4_DTM.png");
                        break;
                    case "5":
                        imgPath = Path.Combine(GlobalImagePath, "SM_SLS_Type5_DTM.png");
                        break;
                    case "6":
                        imgPath = Path.Combine(GlobalImagePath, "SM_SLS_Type6_DTM.png");
                        break;
                }
                if (File.Exists(imgPath))
                {
                    SlsMainPanel.Image = new Bitmap(imgPath);
                }
            }
        }

        // method to send info for base Wrapper.
        private void SendInfoToBasePresenter(bool mandatoryField)
        {
            // BeginInvoke needs a handle, so without one the method runs on the calling thread.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    SendInfoToBasePresenter(mandatoryField);
                }));
                return;
            }

            if (hmiPresenter != null)
            {
                ((HMIPresenter)hmiPresenter).SetInfo("PageStatus",
                    new System.Collections.ArrayList { panelContext, panelIdPositions.SLSSection,
                        "PageMandateUpdated", mandatoryField});
            }
        }

        private void SlsMainPanel_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the settings group 10 px right of the picture and top-aligned with it. For
            // example, a picture at X=5 that is 300 wide places the group at X=315.
            customCollapseGroupContainer1.Location = new Point(SlsMainPanel.Width + SlsMainPanel.Location.X + 10, SlsMainPanel.Location.Y);
        }
    }
}
