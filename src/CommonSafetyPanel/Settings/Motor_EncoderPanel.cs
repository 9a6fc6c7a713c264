/*
 * Motor and encoder settings panel built on CommonBaseSafetyPanel. CreateHMIPresenter builds a
 * MotorEncoderPanelHmiPresenter once and stores it in the base hmiPresenter field, where the other
 * calls here reach it. BuildLayout lets the base build the controls and then clears initialLoad;
 * after that, each SetControlValue call also asks the presenter to check mandatory parameters. The
 * import button fetches configurations, shows a dialog, and on OK sends the first entry back
 * through the presenter.
 */
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.UIPresenter;
using System;
using CommonDtmShared.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using CommonSafetyPanel.Common;
using System.Drawing;
using CommonDtmControls.CustomControls;
using static CommonDtmShared.CommonEnums;
using CommonDtmPanels.Common;
using CommonDtmPanels.Services;

namespace CommonSafetyPanel.Settings
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class Motor_EncoderPanel : CommonBaseSafetyPanel
    {
        #region properties

        public string IsMotorSelected { get; set; }

        public bool IsEncoderSelected { get; set; }

        #endregion

        #region private

        private string panelContext = string.Empty;
        /// <summary>
        /// Parameter list name sent with every "SafetyCheckMandatory" request.
        /// </summary>
        private string parameterList = "MotorSectionParamList";

        private CommonPanelData commonPanelData = new CommonPanelData();

        /// <summary>
        /// Stays true from construction until BuildLayout ends, so values the base sets while
        /// building the layout do not trigger mandatory checks.
        /// </summary>
        private bool initialLoad;

        private MotorEncoderPanelHmiPresenter mePanelPresenter;
        #endregion

        #region public

        public Motor_EncoderPanel()
        {
            InitializeComponent();
            this.initialLoad = true;
        }

        #endregion

        #region Override members

        /// <summary>
        /// To Set Modification Value
        /// </summary>
        public override void SetAllowModificationValue(bool allowModification)
        {
            base.SetAllowModificationValue(allowModification);
        }

        /// <summary>
        /// To get bitmap image from a given control
        /// </summary>
        /// <returns>return bitmap image</returns>
        private Bitmap GetBitmapFromPanel(UserControl panel)
        {
            // The bitmap matches the panel's current size; the caller owns it and must dispose it.
            Bitmap bmp = null;
            bmp = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bmp, new Rectangle(0, 0, panel.Width, panel.Height));
            return bmp;
        }

        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (this.InvokeRequired)
            {
                // Re-queues this same call on the UI thread. BeginInvoke does not wait, so the
                // caller returns before the value is applied.
                this.BeginInvoke(new MethodInvoker(() => SetControlValue(controlInfo)));
            }
            else
            {
                base.SetControlValue(controlInfo);
                if (!this.initialLoad)
                {
                    this.CheckForMandatoryParams();
                }
            }
        }

        /// <summary>
        /// To build controls based on selected panel.
        /// </summary>
        public override void BuildLayout(string context)
        {
            this.panelContext = context;
            base.BuildLayout(context);

            // Only in the "SafetyDirectLogicPM" context is mapping mode 1 requested. This happens
            // before initialLoad is cleared.
            if (context == "SafetyDirectLogicPM")
            {
                this.hmiPresenter.SendSetInfoRequest("SafetyIOMappingMode", 1);
            }

            this.initialLoad = false;
        }

        /// <summary>
        /// To create Hmi presenter.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is built only on the first call. Later calls return it unchanged,
            // whatever id they pass.
            if (this.mePanelPresenter == null)
            {
                this.mePanelPresenter = new MotorEncoderPanelHmiPresenter(id, this);
                // Sharing the instance through the base field lets base-class code and the
                // handlers here use the same presenter.
                this.hmiPresenter = this.mePanelPresenter;
            }
            return this.mePanelPresenter;
        }

        /// <summary>
        /// To get Hmi presenter
        /// </summary>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Returns null until CreateHMIPresenter has run, and ignores id.
            return this.mePanelPresenter;
        }

        #endregion

        #region private

        private void CheckForMandatoryParams()
        {
            // Sends nothing if no presenter exists yet.
            this.hmiPresenter?.SendSetInfoRequest("SafetyCheckMandatory", this.parameterList);
        }

        private string CheckForConfiguredPages(string paramCode)
        {
            return GetEnumValueOfAttribute(paramCode);
        }

        /// <summary>
        /// A collapsed group gets a bottom margin of 3 and an expanded one gets 0. Only the first
        /// group's SizeChanged calls this.
        /// </summary>
        public void SetMarginToPanel(CustomCollapseGroupContainer customCollapseGroupContainer)
        {
            //To set margin between collapse group
            if (customCollapseGroupContainer.Collapse)
            {
                customCollapseGroupContainer.Margin = new Padding(3, 0, 3, 3);
            }
            else
            {
                customCollapseGroupContainer.Margin = new Padding(3, 0, 3, 0);
            }
        }
        #endregion

        private void customCollapseGroupContainer1_SizeChanged(object sender, EventArgs e)
        {
            SetMarginToPanel(customCollapseGroupContainer1);
        }


        private void btnImportMototEncoderConfig_Click(object sender, EventArgs e)
        {
            List<List<string>> response;
            // If the result is not a List<List<string>>, the as cast yields null and the import
            // does nothing.
            response = this.hmiPresenter.GetInfo("SafetyImportMotorEncoderConfig") as List<List<string>>;
            if (response != null)
            {
                object dialogArgs = new object[] { "ImportMotorEncoderConfig", response, "ImportEncoderConfig" };
                object[] param = this.hmiPresenter.SendPerformActionRequest("ShowDialog", dialogArgs) as object[];

                // The dialog's reply array carries its modal result in element 0.
                if (param[0].Equals(ModalResult.OK))
                {
                    // Only the first list in the response is sent back, whichever entries the
                    // dialog showed.
                    this.hmiPresenter.SetInfo("UpdateSafetyEncoderConfig", response[0]);

                    string result = Properties.Resources.Motor_Encoder_Import_Success;
                    string title = Properties.Resources.ImportSuccessful;
                    object successDialogArgs = new object[] { "SavedSuccessfully", result, title };
                    this.hmiPresenter.SendPerformActionRequest("ShowDialog", successDialogArgs);
                }
            
            }
        }


        public void SetEncoderParameter(object value)
        {
            // A value that is not a Collection<string> becomes null, and null is then assigned to
            // the encoder-type items.
            Collection<string> values = value as Collection<string>; 
            this.SC05SketchViewUserControl.EnumItems = values;
        }
    }
}
