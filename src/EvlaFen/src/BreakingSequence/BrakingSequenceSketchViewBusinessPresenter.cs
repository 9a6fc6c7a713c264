/*
 * Keeps sketch-view controls bound to the braking-sequence parameters BRH0–BRH6 in step with their
 * Value attributes. After base initialization, each control whose parameter code is in that list
 * has its attribute mapped to the control key, is subscribed, and gets its current value pushed
 * once. Release runs the base first and then unsubscribes. Each change is forwarded as a
 * linked-data notification and sets the control's ModifiedFs flag when the value string is True.
 */
using System;
using System.Collections.Generic;
using CommonDtmPresenter.Common;
using CommonDtmShared.Common;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace EvlaFen.src.BreakingSequence
{
    public class BrakingSequenceSketchViewBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        /// <summary>
        /// Only controls whose ParameterCode is one of these codes are registered.
        /// </summary>
        private List<string> brhBitParams = new List<string>() { "BRH0", "BRH1", "BRH2", "BRH3", "BRH4", "BRH5", "BRH6" };
        private Dictionary<string, string> attributeIdCtrlDictionary;

        public override bool Initialize(Dictionary<string, SketchviewControlInfo> controlsInfo)
        {
            bool ret = base.Initialize(controlsInfo);
            RegisterBreakingSequenceParameters();
            return ret;
        }

        public override bool ReleasePresenter()
        {
            bool ret = base.ReleasePresenter();
            UnRegisterBreakingSequenceParameters();
            return ret;
        }

        private void RegisterBreakingSequenceParameters()
        {
            // Recreated on every registration, keyed by attribute key with the control key as the
            // value.
            attributeIdCtrlDictionary = new Dictionary<string, string>();

            foreach (var sketchviewControlInfo in SketchviewControlsInfo)
            {
                string paramCode = sketchviewControlInfo.Value.ParameterCode;
                if (!string.IsNullOrEmpty(paramCode) && brhBitParams.Contains(paramCode))
                {
                    IParameter parameter = this.LinkedConfiguration.GetParameter(paramCode);
                    IAttribute attribute = GetAttributeOfParameterFromLinkedConf(paramCode, "Value");

                    if (attribute != null)
                    {
                        // Maps an attribute path to a control key; if two controls share a
                        // parameter, Add throws on the duplicate path.
                        attributeIdCtrlDictionary.Add(attribute.Key, sketchviewControlInfo.Key);
                        attribute.ValueChanged += ValueAttribute_ValueChanged;

                        // Invoked directly so the control shows the current value before any
                        // change happens.
                        ValueAttribute_ValueChanged(this, attribute);
                    }
                }
            }
        }

        private void UnRegisterBreakingSequenceParameters()
        {
            foreach (var sketchviewControlInfo in SketchviewControlsInfo)
            {
                string paramCode = sketchviewControlInfo.Value.ParameterCode;
                if (!string.IsNullOrEmpty(paramCode) && brhBitParams.Contains(paramCode))
                {
                    IParameter parameter = this.LinkedConfiguration.GetParameter(paramCode);
                    IAttribute attribute = GetAttributeOfParameterFromLinkedConf(paramCode, "Value");

                    if (attribute != null)
                    {
                        attribute.ValueChanged -= ValueAttribute_ValueChanged;
                    }
                }
            }

        }

        private void ValueAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // Attributes not registered by this presenter are ignored.
            if (attributeIdCtrlDictionary != null && attributeIdCtrlDictionary.ContainsKey(attribute.Key))
            {
                string value = attribute.AsString();                
                string parameterId = attributeIdCtrlDictionary[attribute.Key];
                OnNotificationLinkedDataHasChanged(parameterId, value);

                UpdateModifiedFsState(parameterId, value);
            }
        }

        private void UpdateModifiedFsState(string controlId, string attributeValue)
        {
            if (SketchviewControlsInfo.TryGetValue(controlId, out SketchviewControlInfo sketchviewControlInfo) && sketchviewControlInfo != null)
            {
                // Compares with Boolean.TrueString using a case-sensitive match, so only the exact
                // string "True" sets the flag, while "true" or "1" clear it.
                sketchviewControlInfo.ModifiedFs = attributeValue.Equals(Boolean.TrueString);
            }
        }
    }
}
