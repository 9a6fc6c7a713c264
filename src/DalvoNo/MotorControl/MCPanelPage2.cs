/*
 * Keeps two enumerated parameters, held by ofiSketchViewUserControl and nrdSketchViewUserControl,
 * in step with pairs of Yes/No radio buttons in both directions. Incoming values arrive through
 * SetControlValue, which moves to the UI thread and lets the base panel apply the value. It then
 * turns the displayed value into a code and checks the radio button whose Tag ("YES" or "NO")
 * matches. When the user checks a button, its handler writes the matching displayed value into the
 * sketch view control and runs validation on it. The pencil and modified-flag pictures are set by
 * the Load handler first, and after that by SetControlValue.
 */
using System;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using GUILibraryInterfaces;

namespace DalvoNo.MotorControl
{
    public partial class MCPanelPage2 : SketchViewCommonPanel
    {
        /// <summary>
        /// True once BuildLayout has bound handlers and run the base layout. DestroyLayout and
        /// Unload clear it, so the next BuildLayout repeats those one-time steps.
        /// </summary>
        private bool _layoutBuilt = false;
        /// <summary>
        /// Set by the Load handler. Until then SetControlValue leaves the modification pictures
        /// alone, and the Load handler sets them from controlsInfo instead.
        /// </summary>
        private bool isloaded;

        public MCPanelPage2()
        {
            InitializeComponent();
            Load += MotorCtrlPage2_Load;
        }

        #region Public Methods

        public override void BuildLayout(string context)
        {
            if (_layoutBuilt == false)
            {
                // Handlers are bound only on the first build after construction, or after
                // DestroyLayout or Unload has reset the flag.
                BindEventHanders(Controls);
            }
            // The sketch view control list is refilled on every call, and before base.BuildLayout
            // on a first build.
            PopulateSketchViewControlsList(Controls);
            if (_layoutBuilt == false)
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

        public override void Unload()
        {
            _layoutBuilt = false;
            base.Unload();
        }

        #endregion
        
        #region Overridden Methods

        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues this same call on the UI thread and returns at once. The
                // queued call then takes the else branch.
                BeginInvoke(new MethodInvoker(() => SetControlValue(controlInfo)));
            }
            else
            {
                // The base panel applies the value first. The radio buttons are only synced when
                // both the info and its Value are non-null.
                base.SetControlValue(controlInfo);
                if (controlInfo != null && controlInfo.Value != null)
                {
                    if (string.Equals(controlInfo.Id, ofiSketchViewUserControl.Name))
                    {
                        // The displayed value is mapped to its code. For example, a code equal to
                        // rdoBtnOfiNo.Tag, "NO", checks the No button. A code that matches neither
                        // tag leaves both buttons as they are.
                        string ofiControlValueInCode = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                       
                        if (string.Equals(ofiControlValueInCode, rdoBtnOfiNo.Tag.ToString()))
                        {
                            UpdateControlChecked(rdoBtnOfiNo, true);
                        }
                        else if (string.Equals(ofiControlValueInCode, rdoBtnOfiYes.Tag.ToString()))
                        {
                            UpdateControlChecked(rdoBtnOfiYes, true);
                        }
                        // Both buttons take the control's enabled state whenever either one
                        // differs from it, so the pair always ends up enabled or disabled
                        // together.
                        if (rdoBtnOfiNo.Enabled != controlInfo.ValueControlEnabled || rdoBtnOfiYes.Enabled != controlInfo.ValueControlEnabled)
                        {
                            UpdateControlEnabled(rdoBtnOfiNo, controlInfo.ValueControlEnabled);
                            UpdateControlEnabled(rdoBtnOfiYes, controlInfo.ValueControlEnabled);
                        }

                        // The pictures wait for a created handle and a finished Load. Before that,
                        // the Load handler shows them from the stored controlsInfo.
                        if (IsHandleCreated && isloaded)
                        {
                            ofiPicPencil.Visible = controlInfo.ModifiedCv;
                            ofiModifiedFs.Visible = controlInfo.ModifiedFs;
                        }
                    }

                    else if (string.Equals(controlInfo.Id, nrdSketchViewUserControl.Name))
                    {
                        // Same mapping as for OFI: the code is matched against the NRD buttons'
                        // "NO" and "YES" tags.
                        string nrdControlValueInCode = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                        if (string.Equals(nrdControlValueInCode, rdoBtnNrdNo.Tag.ToString()))
                        {
                            UpdateControlChecked(rdoBtnNrdNo, true);
                        }
                        else if (string.Equals(nrdControlValueInCode, rdoBtnNrdYes.Tag.ToString()))
                        {
                            UpdateControlChecked(rdoBtnNrdYes, true);
                        }
                        if (rdoBtnNrdNo.Enabled != controlInfo.ValueControlEnabled || rdoBtnNrdYes.Enabled != controlInfo.ValueControlEnabled)
                        {
                            UpdateControlEnabled(rdoBtnNrdNo, controlInfo.ValueControlEnabled);
                            UpdateControlEnabled(rdoBtnNrdYes, controlInfo.ValueControlEnabled);
                        }
                        if (IsHandleCreated && isloaded)
                        {
                            nrdPicPencil.Visible = controlInfo.ModifiedCv;
                            nrdModifiedFs.Visible = controlInfo.ModifiedFs;
                        }
                    }
                }
            }
        }
        #endregion

        private void MotorCtrlPage2_Load(object sender, EventArgs e)
        {
            // Each control's stored info is looked up by its Name, and a missing entry or a null
            // controlsInfo leaves its pictures unchanged. isloaded is set even when no handle
            // exists yet.
            if (IsHandleCreated)
            {
                SketchviewControlInfo control;
                if (controlsInfo != null && controlsInfo.TryGetValue(ofiSketchViewUserControl.Name, out control))
                {
                    ofiPicPencil.Visible = control.ModifiedCv;
                    ofiModifiedFs.Visible = control.ModifiedFs;
                }

                if (controlsInfo != null && controlsInfo.TryGetValue(nrdSketchViewUserControl.Name, out control))
                {
                    nrdPicPencil.Visible = control.ModifiedCv;
                    nrdModifiedFs.Visible = control.ModifiedFs;
                }
                
            }
            isloaded = true;
        }

        #region OnRadioControlChanged

        private void OnRdoBtnOfiNoRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdoBtn = sender as RadioButton;
            // CheckedChanged fires both for the button being cleared and for the one being
            // checked, so only the checked one acts. Nothing is written or validated when the
            // control's current code already equals this button's tag, as after SetControlValue
            // has checked the button for that same value.
            if (rdoBtn != null && rdoBtn.Checked && !string.Equals(GetCodeOfEnumeration(ofiSketchViewUserControl.LinkedParameterName, ofiSketchViewUserControl.Value.ToString()), rdoBtnOfiNo.Tag.ToString()))
            {
                // The tag code is turned back into the displayed value, and validation is run as
                // if the sketch view control had been edited directly.
                ofiSketchViewUserControl.Value = GetDisplayedValueOfCode(ofiSketchViewUserControl.LinkedParameterName, rdoBtnOfiNo.Tag.ToString());
                OnSketchviewControl_Validated(ofiSketchViewUserControl, e);
            }
        }

        private void OnRdoBtnOfiYesRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdoBtn = sender as RadioButton;
            // Same as the No handler, using the "YES" tag.
            if (rdoBtn != null && rdoBtn.Checked && !string.Equals(GetCodeOfEnumeration(ofiSketchViewUserControl.LinkedParameterName, ofiSketchViewUserControl.Value.ToString()), rdoBtnOfiYes.Tag.ToString()))
            {
                ofiSketchViewUserControl.Value = GetDisplayedValueOfCode(ofiSketchViewUserControl.LinkedParameterName, rdoBtnOfiYes.Tag.ToString());
                OnSketchviewControl_Validated(ofiSketchViewUserControl, e);
            }
        }

        private void OnRdoBtnNrdNoRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdoBtn = sender as RadioButton;
            // Same pattern for NRD, selecting the "NO" code.
            if (rdoBtn != null && rdoBtn.Checked && !string.Equals(GetCodeOfEnumeration(nrdSketchViewUserControl.LinkedParameterName, nrdSketchViewUserControl.Value.ToString()), rdoBtnNrdNo.Tag.ToString()))
            {
                nrdSketchViewUserControl.Value = GetDisplayedValueOfCode(nrdSketchViewUserControl.LinkedParameterName, rdoBtnNrdNo.Tag.ToString());
                OnSketchviewControl_Validated(nrdSketchViewUserControl, e);
            }
        }

        private void OnRdoBtnNrdYesRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdoBtn = sender as RadioButton;
            // Same pattern for NRD, selecting the "YES" code.
            if (rdoBtn != null && rdoBtn.Checked && !string.Equals(GetCodeOfEnumeration(nrdSketchViewUserControl.LinkedParameterName, nrdSketchViewUserControl.Value.ToString()), rdoBtnNrdYes.Tag.ToString()))
            {
                nrdSketchViewUserControl.Value = GetDisplayedValueOfCode(nrdSketchViewUserControl.LinkedParameterName, rdoBtnNrdYes.Tag.ToString());
                OnSketchviewControl_Validated(nrdSketchViewUserControl, e);
            }
        }
        #endregion
    }
}
