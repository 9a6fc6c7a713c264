/*
 * Holds the nested types, enums and constant attribute names of the brick, along with the handlers
 * and helpers that keep drive-related attributes up to date. Value-change handlers pass work on to
 * ActivateParameterSet and/or CmdAndRefRelatedParamsUpdate. UpdateFdrStatus looks up the FDS0 and
 * FDR0 Value attributes in the "RAM" configuration, subscribes one handler to both, and then calls
 * UpdateFdrStatusMessage to publish them as one "FDS : FDR" string. The fields fdrStatusAttribute,
 * fds1ValueAttribute and fdr0ValueAttribute are shared by these two methods and are set by
 * UpdateFdrStatus. UpdateBrickParameters reads the drive family and size code from the topology
 * and writes PWIC, PWRC and BAFC into the RAM configuration.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using ArchitectureLayer.Services;
using FortisInterpreter;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace FortisParametersManager
{
    public partial class FortisParametersManagerBrick : ParametersManagerBrick, IAsynchronousServiceLauncher
    {
        #region Attributes and DataModel Material
        public partial class struct_GP
        {
            public IFortisInterpreter ps3Interpreter = null;  // currently selected interpreter
            public Dictionary<IAttribute, string> dicoParamMnemoByAttValue = null; // dictionary Attribute - Mnemo
            public Dictionary<string, IParameter> dicoParamByMnemo = null; // parameter dictionary Mnemo
          
        }

        #region Attributes and DataModel Material

        /// <summary>
        /// RAM is the only member, with value 0.
        /// </summary>
        public enum eConfId
        {
            
            RAM = 0
        }

        /// <summary>
        /// The members after Conf0 take implicit values, so Conf0 to Conf3 map to 0, 1, 2 and 3.
        /// </summary>
        public enum eMultiConfId
        {
            Conf0 = 0,
            Conf1,
            Conf2,
            Conf3
        }

        /// <summary>
        /// UpdateFdrStatus uses Value as the identifier for a parameter's value attribute.
        /// </summary>
        private static class AttributeNames
        {
            public const string Value = "Value";
            public const string Editing = "editing";
            public const string ModbusAddress = "mbAddress";
        }

        /// <summary>
        /// Each member has an explicit value and the numbers skip ranges (3 jumps to 10, 13 to 19),
        /// so a cast from an integer that falls in a gap gives no named member.
        /// </summary>
        public enum ParamType { Motor = 0,      
                                User = 1,       // "Common_Backup" default parameters
                                Common = 2,
                                NotClassified= 3,     // "Common_Backup" other parameters
                                Standard = 10, MCECompact = 11, MCELHD = 13, FORFSP = 19, MultiDrive = 20, APM = 27, LCAPM = 28 }

        /// <summary>
        /// None is 0 and Set1 to Set3 match their numbers.
        /// </summary>
        private enum ParameterSet
        {
            None = 0,
            Set1 = 1,
            Set2 = 2,
            Set3 = 3
        }

        #endregion

        #endregion

        // reg bit active.
        private static bool IsLIRegisterBitActive(string name, string currentValue)
        {
            // The result stays false unless the name is "LI" followed by an integer; the prefix
            // check ignores case, so "li2" also qualifies.
            bool liRgBitState = false;
            int liRgBitNum;
            if (name.StartsWith("LI", StringComparison.OrdinalIgnoreCase))
            {
                if (int.TryParse(name.Substring("LI".Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out liRgBitNum))
                {
                    // LI numbers start at 1 and bit indexes at 0. For example, "LI3" with
                    // currentValue "5" reads index 2; 5 is 0b101, so bit 2 is set and the method
                    // returns true.
                    int bitIndex = liRgBitNum - 1;
                    liRgBitState = GetBits(currentValue)[bitIndex];
                }
            }
            return liRgBitState;
        }

        // get BitArray
        private static System.Collections.BitArray GetBits(string value)
        {
            ushort modbusValue;
            // The text must parse as an unsigned 16-bit integer in invariant culture, otherwise
            // the result is null. On success the two bytes give a 16-bit array, low byte first on
            // little-endian platforms, so index 0 is the least significant bit.
            if (ushort.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out modbusValue)) return new System.Collections.BitArray(BitConverter.GetBytes(modbusValue));
            return null;
        }

        #region - Events

        private void frhAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            ActivateParameterSet();
        }

        private void chaxAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            ActivateParameterSet();
        }

        private void motorRunningAtt_ValueChanged(object sender, IAttribute attribute)
        {
            ActivateParameterSet();
        }

        /// <summary>
        /// A register bit change affects both the active parameter set and the command/reference
        /// parameters, while an rcb change affects only the latter.
        /// </summary>
        private void registerBitAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            ActivateParameterSet();
            CmdAndRefRelatedParamsUpdate();
        }

        private void rcbAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            CmdAndRefRelatedParamsUpdate();
        }

        #endregion

        private void UpdateFdrStatus()
        {
            // The status attribute is looked up again on every call, not cached from an earlier
            // one.
            fdrStatusAttribute = systExtraPMPort.GetAttribute("MDL#Environment|CFG#ApplicativeStates|ATB#FdrStatus");

            
            IParameter fds0Parameter = deviceModel.GetConfiguration("RAM").GetParameter("FDS0");
            IParameter fdr0Parameter = deviceModel.GetConfiguration("RAM").GetParameter("FDR0");

            // The value attributes are wired only when FDS0, FDR0 and the status attribute all
            // exist; otherwise the shared fields keep whatever values they had before.
            if ( fds0Parameter != null && fdrStatusAttribute != null && fdr0Parameter !=null)
            {
                fds1ValueAttribute = fds0Parameter.GetAttribute(AttributeNames.Value);
                fdr0ValueAttribute = fdr0Parameter.GetAttribute(AttributeNames.Value);

                if (fds1ValueAttribute != null)
                {
                    // Both value attributes use the same handler, so a change to either one can
                    // refresh the combined text. C# events keep duplicate subscriptions, so each
                    // call adds another one.
                    fds1ValueAttribute.ValueChanged += Fds1ValueAttributeOnValueChanged;
                }
                if (fdr0ValueAttribute != null)
                {
                    fdr0ValueAttribute.ValueChanged += Fds1ValueAttributeOnValueChanged;
                }

                UpdateFdrStatusMessage();

            }
        }

        private void UpdateFdrStatusMessage()
        {
            // Text is shown only when the synchronization attribute's string equals
            // SynchronizedYes; in every other case the status is set to an empty string.
            if (synchronizationAtt != null && string.Equals(synchronizationAtt.AsString(), SynchronizedYes))
            {
                if (fds1ValueAttribute != null && fdrStatusAttribute != null && fdr0ValueAttribute != null)
                {
                    // The two displayed values are joined with " : ", so "A" and "B" give "A : B".
                    string fdrValue = fds1ValueAttribute.AsDisplayedValue() + " : " + fdr0ValueAttribute.AsDisplayedValue();
                    fdrStatusAttribute.ChangeFrom(this, fdrValue);
                }
            }
            else
            {
                fdrStatusAttribute.ChangeFrom(this, string.Empty);
            }
        }

        private void UpdateValueAttribute(string parameterId, ushort value)
        {
            // The method does nothing if the RAM configuration, the parameter or its value
            // attribute is missing, so callers get no sign that a write was skipped.
            if (ramConfiguration != null)
            {
                IParameter param = ramConfiguration.GetParameter(parameterId); // value attribute of parameter

                if (param != null)
                {
                    IExtendedAttribute attribute = param.GetAttribute(AttributeValue);
                    if (attribute != null)
                    {
                        attribute.ChangeFrom(this, value, true);
                    }
                }
            }
        }

        private void UpdateBrickParameters(bool modifyTopology)
        {
            // The Environment.ProductArchitecture CFG and _Drive_Family and Drive_SIZE PRM are used for the communcaition of the version of the Topology Editor with the Commissioning Tool. 
            if (systDevicePMPort != null)
            {
                const string driveFamilyAttributeId = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Family";
                IAttribute driveFamilyAttribute = systDevicePMPort.GetAttribute(driveFamilyAttributeId);

                if (driveFamilyAttribute != null)
                {
                    String driveFamily = driveFamilyAttribute.AsString();

                    //// For PW5 products
                    if (driveFamily.Equals("Standard") == false)
                    {
                        const string driveSizeAttributeId = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_SIZE";
                        IAttribute driveSizeAttribute = systDevicePMPort.GetAttribute(driveSizeAttributeId);
                        if (driveSizeAttribute != null)
                        {
                            ushort pwic = 0;
                            ushort pwrc = 0;
                            ushort bafc = 0;

                            // Size codes "65" to "72" map to 1 to 8 for all three values (for
                            // example "67" gives 3). Any other code leaves all three at 0.
                            switch (driveSizeAttribute.AsString()) // The display has the size code
                            {
                                case "65": pwic = 1; pwrc = 1; bafc = 1; break; //NCA Size N1 PW3//NVE-E size N1
                                case "66": pwic = 2; pwrc = 2; bafc = 2; break; //NCA Size N2 PW3
                                case "67": pwic = 3; pwrc = 3; bafc = 3; break; //NCA Size N3 PW3/ Size 1 PW5
                                case "68": pwic = 4; pwrc = 4; bafc = 4; break; //NCA Size N4 PW3/ Size 2 PW5
                                case "69": pwic = 5; pwrc = 5; bafc = 5; break; //NCA Size N5 PW3/ Size 3 PW5
                                case "70": pwic = 6; pwrc = 6; bafc = 6; break; //NCA Size N6 PW3/ Size 4 PW5
                                case "71": pwic = 7; pwrc = 7; bafc = 7; break; //NCA Size N7 PW3/ Size 5 PW5
                                case "72": pwic = 8; pwrc = 8; bafc = 8; break; //NCA Size N8 PW3/ Size 6 PW5
                            }

                            // PWIC is written for every non-Standard family that has a size
                            // attribute, whichever branch follows.
                            UpdateValueAttribute("PWIC", pwic);

                            // These families get BAFC from the size code and leave PWRC unchanged.
                            if (driveFamily.Equals("MCELHD") || driveFamily.Equals("APMLowHarmonic"))
                            {
                                UpdateValueAttribute("BAFC", bafc);
                            }
                            else if (driveFamily.Equals("MultiDrive"))
                            {
                                // MultiDrive sets both PWRC and BAFC to 0, whatever the size code.
                                UpdateValueAttribute("PWRC", 0);
                                UpdateValueAttribute("BAFC", 0);
                            }
                            else if (ramConfiguration != null && !modifyTopology)
                            {
                                ushort unfilteredBafc = 0;

                                IParameter unfilteredBafcParameter = ramConfiguration.GetParameter("PWRC");
                                if (unfilteredBafcParameter != null)
                                {
                                    IExtendedAttribute unfilteredBafcAttribute = unfilteredBafcParameter.GetAttribute(AttributeValue);
                                    if (unfilteredBafcAttribute != null)
                                    {
                                        // If the displayed value does not parse, unfilteredBafc
                                        // stays 0, so the size-derived value is used.
                                        ushort.TryParse(unfilteredBafcAttribute.AsDisplayedValue(), out unfilteredBafc);
                                    }
                                }

                                // The larger value is kept, so a current PWRC of 5 with size code
                                // "67" (pwrc 3) writes 5 again, while a current value of 2 would
                                // be raised to 3.
                                UpdateValueAttribute("PWRC", (unfilteredBafc > pwrc) ? unfilteredBafc : pwrc);
                            }
                            else
                            {
                                // This branch is reached when modifyTopology is true or
                                // ramConfiguration is null; in the null case UpdateValueAttribute
                                // writes nothing.
                                UpdateValueAttribute("PWRC", pwrc);
                            }

                        } //END else if (driveSizeAttribute != null)

                    } // END if (driveFamily.Equals("Standard") == false)
                } //END if (driveFamilyAttribute != null)
            } // END if ( systDevicePMPort != null ) {
          
        }
    }
}
