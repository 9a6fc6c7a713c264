/*
 * A hoisting encoder settings page built on the shared sketch-view panel. It binds its
 * designer-built controls once and shows a localized "not present" notice. It then uses the
 * encoder type picked in the O2CT control to show or hide the advanced-settings panel and button
 * and that notice. SetControlValue records the type's enumeration code, and ShowAdvancedEncoder
 * applies it when Page5 is active or whenever the page is activated.
 */
using CommonDtm = CommonDtmPanels.Common.SketchViewCommonPanel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using CommonDtmShared.Common;

namespace DalvoNo.Hoisting
{
    public partial class Encoder  : CommonDtm
    {
        /// <summary>
        /// Set by the first BuildLayout so binding and the base layout run once; DestroyLayout and
        /// Unload clear it so the next BuildLayout does them again.
        /// </summary>
        private bool _layoutBuilt = false;
        /// <summary>
        /// Enumeration code of the O2CT value; while still empty, ShowAdvancedEncoder hides the
        /// advanced controls and shows the no-encoder label.
        /// </summary>
        private string encoderType = "";

        public Encoder()
        {
            InitializeComponent();
            labelNoEncoder.Text = Properties.Resources.HOISTING_Encoder_NotPresent;
        }

        public override void BuildLayout(string context)
        {
            if(!_layoutBuilt)
            {
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
            }
            // Runs on every BuildLayout call, unlike the binding and base layout steps around it.
            PopulateSketchViewControlsList(Controls);
            if(!_layoutBuilt)
            {
                base.BuildLayout(context);
                isTooltipNeeded = true;
                _layoutBuilt = true;
            }
        }

        public override void DestroyLayout()
        {
            _layoutBuilt = false;
            base.DestroyLayout();
        }

        /// <summary>
        /// Unload routine
        /// </summary>
        public override void Unload()
        {
            _layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// This call back routine is called when ever value set in the o2ctSketchViewUserControl is changed.
        /// This routine determines we need to make the Advanced settings page enable or disable.
        /// </summary>
        /// <param name="controlInfo"></param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (this.InvokeRequired)
            {
                // Re-posts the call to the UI thread and returns, so the code below only touches
                // controls from that thread.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    SetControlValue(controlInfo);
                });
                return;
            }
            base.SetControlValue(controlInfo);
            if (controlInfo != null && controlInfo.Value != null)
            {
                if (string.Equals(controlInfo.Id, o2ctSketchViewUserControl.Name))
                {
                    encoderType = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                    // On other pages only the code is stored; OnSetActive applies it when the page
                    // is shown.
                    if(GetActivePageId().Equals("Page5"))
                    {
                        ShowAdvancedEncoder();
                    }
                }
            }
        }

        /// <summary>
        /// This method will be called when encoder O2C settings changed it's value.
        /// </summary>
        private void ShowAdvancedEncoder()
        {
            if (string.Equals(encoderType, "ENCDIG"))
            {
                AdvancedButtonVisible = true;
                panelAdvancedSettings.Visible = true;
                AdvancedButtonEnable = true;
            }
            else
            {
                AdvancedButtonVisible = false;
                panelAdvancedSettings.Visible = false;
            }

            // Any code other than these three, including an empty one, shows the no-encoder label.
            if (string.Equals(encoderType, "ENCDIG") || string.Equals(encoderType, "ENCANA") || string.Equals(encoderType, "ENCRES"))
            {
                labelNoEncoder.Visible = false;
            }
            else
            {
                labelNoEncoder.Visible = true;
            }
        }

        public override void OnSetActive(CancelEventArgs e)
        {
            base.OnSetActive(e);
            // Runs after the base activation so visibility reflects the latest stored encoder
            // type.
            ShowAdvancedEncoder();
        }

        public override void OnSetContext(string context)
        {
            base.OnSetContext(context);
            Title = Properties.Resources.HoistingSettings_Header;
            Description = Properties.Resources.Hoisting_EncoderDesc;
            Image = Properties.Resources.Hoisting_Enabled;
        }
    }
}
