/*
 * Toggles an option control's visibility from the O1CT parameter's Value attribute.
 * InitializePresenter subscribes to that attribute's changes, and ReleasePresenter must later
 * detach the same handler. Each change passes a flag to UpdateOptionControl. The export path and
 * option presence are fixed overrides, and a private check looks at both O1CT and O2CT for "ADV".
 */
using System;
using CommonDtmPresenter.Services.ParameterExport;
using ParametersManager.Valorizations.Attributes;

namespace EvlaFen.Services
{
	public class DriveScriptGeneratorPresenter : ParameterExportControlPresenter
	{

        /// <summary>
        /// Kept so ReleasePresenter can detach the handler; stays null if ramConfiguration, the
        /// O1CT parameter or its Value attribute is missing.
        /// </summary>
        private IAttribute o1ctAttribute;

        public override bool InitializePresenter(string id)
        {
            base.InitializePresenter(id);

            if (ramConfiguration != null)
            {
                //Register to Value Change of the option card type parameter
                o1ctAttribute = ramConfiguration.GetParameter("O1CT")?.GetAttribute("Value");
                if (o1ctAttribute != null)
                {
                    o1ctAttribute.ValueChanged += new IAttributeValueChangedHandler(O1ctAttribute_ValueChanged);
                }
            }

            return true;
        }

        public override bool ReleasePresenter()
        {
            //Unregister OptionCardTypeParameter event AttributeValueChanged
            if (o1ctAttribute != null)
            {
                // A new delegate instance still removes the earlier subscription, since delegates
                // compare equal by target and method.
                o1ctAttribute.ValueChanged -= new IAttributeValueChangedHandler(O1ctAttribute_ValueChanged);
            }

            return base.ReleasePresenter();
        }

        private void O1ctAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            bool isVisible = false;

            // Visibility is true only for an exact, case-sensitive "ADV"; a null attribute or any
            // other value hides the control.
            if (attribute != null && attribute.AsString().Equals("ADV"))
            {
                isVisible = true;
            }

            UpdateOptionControl(isVisible);
        }

        public override string GetModifiedNode()
        {
            //will only export manually edited parameters
            return "MDL#ExtraDataPM|GRP#ParametersList|GRP#ParametersList.TVMenu|GRP#ParametersList.TVMenu.FortisNode|GRP#ParametersList.TVMenu.ModifiedNode";
        }

		public override bool IsOptionPresent()
		{
			return false;
		}

        private bool IsEthernetOptionCardPresent()
        {
             bool isPresent = false;

            if (ramConfiguration != null)
            {
                IAttribute firstOptionCardParam = ramConfiguration.GetParameter("O1CT")?.GetAttribute("Value");
                IAttribute secondOptionCardParam = ramConfiguration.GetParameter("O2CT")?.GetAttribute("Value");

                // A card in either slot counts; a null ramConfiguration or missing attributes
                // leave the result false.
                if ((firstOptionCardParam != null && firstOptionCardParam.AsString().Equals("ADV"))
                    || (secondOptionCardParam != null && secondOptionCardParam.AsString().Equals("ADV")))
                {
                    isPresent = true;
                }
            }

            return isPresent;
        }
    }
}
