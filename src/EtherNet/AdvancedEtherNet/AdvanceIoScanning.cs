/*
 * Adapts the base I/O scanning section to the advanced board. It supplies a 130-byte section
 * buffer and header and data offsets taken from the shared constants. For an Option board it sends
 * group lookup, the start parameter numbers and the profile change to Option-specific entries in
 * the device model. For any other board type each override falls back to the base behaviour, and
 * decode validation goes straight to the base class.
 */
using System;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using System.Globalization;
using KernelInterfaces.Techno;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvanceIoScanning : global::EtherNet.EtherNet.IoScanning
    {
        public AdvanceIoScanning(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        /// <summary>
        /// Allocated on first access and then reused, so every caller works on the same 130-byte
        /// buffer for this section's payload.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[130];
                }

                return data;
            }
        }


        /// <summary>
        /// Offsets come from the advanced-layout entries of the constants object given to the
        /// constructor, not from fixed numbers.
        /// </summary>
        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.IoScanParam_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.IoScanParam_Advanced_DataIndex; }
        }

        protected override IGroup GetGroup(string groupName)
        {
            // string.Equals here is case-sensitive and ordinal, and groupName must not be null. On
            // an Option board "Input" selects the input group, and any other name selects the
            // output group, not only "Output".
            if (groupName.Equals("Input"))
            {
                if (this.AdvancedBoardType == AdvancedBoardType.Option)
                {
                    return deviceParametersModel.GetGroup("InPutAdvanceScanningParameters");
                }
                return base.GetGroup(groupName);
            }
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetGroup("OutPutAdvanceScanningParameters");
            }
      
            return base.GetGroup(groupName);
        }

        public override void GetCorrectInputAndOutputAddress()
        {
            // On an Option board the numbering starts at fixed values, input at 101 and output at
            // 151, and the base calculation is skipped entirely.
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {

                StartInputParamNumber = 101;
                StartOutputParamNumber = 151;
                return;
            }
            base.GetCorrectInputAndOutputAddress();
        }

        public override void ChangeIoScanProfile()
        {
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                // Each lookup in this chain is dereferenced at once, so the configuration, the
                // parameter and its Value attribute must all exist in the model for Option boards.
                deviceParametersModel.GetConfiguration("IOScanningConfiguration").
                    GetParameter("ModbusTCPIOAdvanceProfile").GetAttribute("Value").ChangeFrom(this, "Custom", true);
                return;
            }
            base.ChangeIoScanProfile();
        }

        public override TypeOfDatasetChange ValidateDecodeData(ref byte[] uploadedData)
        {
            return base.ValidateDecodeData(ref uploadedData);
        }

        /// <summary>
        /// Returns true only when the parameter and its attribute exist and the first two bytes,
        /// read as an unsigned 16-bit value in host byte order, differ from the attribute's text.
        /// For example, bytes 0x0A 0x00 on a little-endian host give 10, which is compared as "10".
        /// The array needs at least two bytes whenever parameter is not null.
        /// </summary>
        private bool ValidateDecodeIoScanParamValue(IParameter parameter, byte[] ioScanInputParamValue)
        {
            bool changed = false;
            if (parameter != null)
            {
                IExtendedAttribute paramValueAttribute = parameter.GetAttribute("105/106UnitySolutionAssemblyProfile");

                ushort paramValue = BitConverter.ToUInt16(ioScanInputParamValue, 0);

                if (paramValueAttribute != null)
                {
                    changed = !(paramValueAttribute.AsString().Equals(paramValue.ToString(CultureInfo.InvariantCulture)));
                }
            }

            return changed;
        }

    }
}
