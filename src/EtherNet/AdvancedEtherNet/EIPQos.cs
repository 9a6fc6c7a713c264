/*
 * Maps a 24-byte QoS section of the device's EtherNet configuration to and from parameters of a
 * model configuration chosen by board type. Encoding starts from the section already in the
 * caller's buffer at DataIndex and keeps its flag word except for the QoS enable bit. It then
 * fills the five priority words from parameter values and passes the result to the base encoder.
 * Decoding lets the base class run first, then sets the enable parameter from the flag bit and
 * each priority parameter from the second byte of its word. Both directions use the same six-word
 * layout at the start of the buffer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
namespace EtherNet.AdvancedEtherNet
{
    public class EIPQos : EtherNetSection
    {
        /// <summary>
        /// Bit position of the QoS enable flag inside the first two-byte word. The field is private
        /// and nothing in this class assigns it, so it stays 0, which is the least significant bit
        /// of the first byte.
        /// </summary>
        int qosEnableDisableBitLocation;

        public EIPQos(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        /// <summary>
        /// Allocated on first use. Only the first 12 bytes are interpreted here: six two-byte words
        /// at offsets 0, 2, 4, 6, 8 and 10, holding the flags and then the urgent, schedule, high,
        /// low and explicit-message priorities.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[24];
                }

                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.EIPQos_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.EIPQos_Advanced_DataIndex; }
        }

        /// <summary>
        /// The copy below throws if datatoEncode holds fewer than DataIndex + 24 bytes. The flag
        /// word is taken from that copy so that every bit except the QoS enable bit keeps its
        /// current value.
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            //Copying data from the present memory buffer to local data;
            Array.Copy(datatoEncode, DataIndex, Data, 0, Data.Length);

            byte[] enableDisableTemp = new byte[2];
            byte[] urgentPriorityTemp = new byte[2];
            byte[] schedulePriorityTemp = new byte[2];
            byte[] highPriorityTemp = new byte[2];
            byte[] lowPriorityTemp = new byte[2];
            byte[] ExplicitMessagePriorityTemp = new byte[2];
            // Starts as all zeros. Bytes 12 to 23 are never filled, so they are encoded as zeros
            // whatever the buffer held. If no configuration is found, all 24 bytes stay zero.
            byte[] decodedBytes = new byte[24];

            int count = 0;

            //EnableDisable
            Array.Copy(Data, count, enableDisableTemp, 0, enableDisableTemp.Length);

            // BitArray maps byte 0 to indices 0 to 7 and byte 1 to indices 8 to 15, least
            // significant bit first.
            BitArray enableDisableFlags = new BitArray(enableDisableTemp);

            //UrgentPriority
            count = count + 2;
            Array.Copy(Data, count, urgentPriorityTemp, 0, urgentPriorityTemp.Length);

            //SchedulePriority
            count = count + 2;
            Array.Copy(Data, count, schedulePriorityTemp, 0, schedulePriorityTemp.Length);

            //HighPriority
            count = count + 2;
            Array.Copy(Data, count, highPriorityTemp, 0, highPriorityTemp.Length);

            //LowPriority
            count = count + 2;
            Array.Copy(Data, count, lowPriorityTemp, 0, lowPriorityTemp.Length);

            //ExplicitMessagePriority
            count = count + 2;
            Array.Copy(Data, count, ExplicitMessagePriorityTemp, 0, ExplicitMessagePriorityTemp.Length);

            IConfiguration configuration = GetConfiguration();
            if (configuration != null)
            {
                IParameter enableDisable = configuration.GetParameter("EnableQOS");
                if (enableDisable != null)
                {
                    IExtendedAttribute enableDisableAttribute = enableDisable.GetAttribute("Value");
                    if (enableDisableAttribute != null)
                    {
                        // Only the exact text "Enable" sets the bit. Any other value, including a
                        // different letter case, clears it.
                        bool enableTCPService = enableDisableAttribute.AsString().Equals("Enable");
                        enableDisableFlags[qosEnableDisableBitLocation] = enableTCPService;
                    }
                }

                // Writing the bits back into the same array keeps the other fifteen flag bits as
                // they were read. For example, flag word 0x06 0x00 with QoS enabled becomes 0x07
                // 0x00.
                enableDisableFlags.CopyTo(enableDisableTemp, 0);

                count = 0;

                //Copying Enable Disable flag Byte to decoded bytes.
                Array.Copy(enableDisableTemp, 0, decodedBytes, count, enableDisableTemp.Length);

                // One array is shared by all five priorities. GetValueFromModel replaces it only
                // when the parameter and its Value attribute exist. A missing one therefore
                // repeats the previous priority's bytes, or zeros for the urgent slot. Each copy
                // uses the length AsBytes returned.
                byte[] tempValue = new byte[2];

                IParameter urgentPriority = configuration.GetParameter("UrgentPriority");
                GetValueFromModel(urgentPriority, ref tempValue);
                count = count + 2;

                //Copying Urgent Priority Byte to decoded bytes.
                Array.Copy(tempValue, 0, decodedBytes, count, tempValue.Length);

                IParameter schedulePriority = configuration.GetParameter("SchedulePriority");
                GetValueFromModel(schedulePriority, ref tempValue);
                count = count + 2;

                //Copying Schedule Priority Byte to decoded bytes.
                Array.Copy(tempValue, 0, decodedBytes, count, tempValue.Length);

                IParameter highPriority = configuration.GetParameter("HighPriority");
                GetValueFromModel(highPriority, ref tempValue);
                count = count + 2;

                //Copying High Priority Byte to decoded bytes.
                Array.Copy(tempValue, 0, decodedBytes, count, tempValue.Length);

                IParameter lowPriority = configuration.GetParameter("LowPriority");
                GetValueFromModel(lowPriority, ref tempValue);
                count = count + 2;

                //Copying Low Priority Byte to decoded bytes.
                Array.Copy(tempValue, 0, decodedBytes, count, tempValue.Length);

                IParameter explicitMessage = configuration.GetParameter("ExplicitMessage");
                GetValueFromModel(explicitMessage, ref tempValue);
                count = count + 2;

                //Copying Explicit Message Priority Byte to decoded bytes.
                Array.Copy(tempValue, 0, decodedBytes, count, tempValue.Length);


            }
            // The rebuilt bytes go into Data before base.EncodeData runs, so the base encoder sees
            // the new section rather than the copy read at the start.
            Data = decodedBytes;
            Array.Copy(decodedBytes, Data, 24);
            base.EncodeData(ref datatoEncode);

        }

        /// <summary>
        /// Replaces the caller's array with the attribute's byte form. When the parameter or
        /// attribute is null, the caller's array is left as it was.
        /// </summary>
        private void GetValueFromModel(IParameter param, ref byte[] tempValue)
        {
            if (param != null)
            {
                IExtendedAttribute paramValueAttribute = param.GetAttribute("Value");
                if (paramValueAttribute != null)
                {
                    tempValue = paramValueAttribute.AsBytes();
                }
            }
        }

        public override void DecodeData(ref byte[] uploadedData)
        {
            // Base decoding runs first; every slot below is read from Data afterwards.
            base.DecodeData(ref uploadedData);

            byte[] enableDisableTemp = new byte[2];
            byte[] urgentPriorityTemp = new byte[2];
            byte[] schedulePriorityTemp = new byte[2];
            byte[] highPriorityTemp = new byte[2];
            byte[] lowPriorityTemp = new byte[2];
            byte[] ExplicitMessagePriorityTemp = new byte[2];

            int count = 0;

            //EnableDisable
            Array.Copy(Data, count, enableDisableTemp, 0, enableDisableTemp.Length);

            //UrgentPriority
            count = count + 2;
            Array.Copy(Data, count, urgentPriorityTemp, 0, urgentPriorityTemp.Length);

            //SchedulePriority
            count = count + 2;
            Array.Copy(Data, count, schedulePriorityTemp, 0, schedulePriorityTemp.Length);

            //HighPriority
            count = count + 2;
            Array.Copy(Data, count, highPriorityTemp, 0, highPriorityTemp.Length);

            //LowPriority
            count = count + 2;
            Array.Copy(Data, count, lowPriorityTemp, 0, lowPriorityTemp.Length);

            //ExplicitMessagePriority
            count = count + 2;
            Array.Copy(Data, count, ExplicitMessagePriorityTemp, 0, ExplicitMessagePriorityTemp.Length);
            BitArray enableDisableFlags = new BitArray(enableDisableTemp);

            IConfiguration configuration = GetConfiguration();
            if (configuration != null)
            {
                IParameter enableDisable = configuration.GetParameter("EnableQOS");
                if (enableDisable != null)
                {
                    IExtendedAttribute enableDisableAttribute = enableDisable.GetAttribute("Value");
                    if (enableDisableAttribute != null)
                    {
                        // The same bit that EncodeData sets decides between "Enable" and
                        // "Disable".
                        enableDisableAttribute.ChangeFromString(this, enableDisableFlags[qosEnableDisableBitLocation] == true ? "Enable" : "Disable", true);
                    }
                }

                IParameter urgentPriority = configuration.GetParameter("UrgentPriority");
                // Zeroing the first byte and reversing leaves [second byte, 0], which BitConverter
                // reads on a little-endian host as the second byte alone. For example, slot bytes
                // 0x01 0x2E become 0x00 0x2E, then 0x2E 0x00, giving 46, so each priority lands in
                // the range 0 to 255.
                urgentPriorityTemp[0] = 0;
                Array.Reverse(urgentPriorityTemp);
                ushort value = BitConverter.ToUInt16(urgentPriorityTemp, 0);
                UpdateNumericParamToModel(urgentPriority, value);

                IParameter schedulePriority = configuration.GetParameter("SchedulePriority");
                schedulePriorityTemp[0] = 0;
                Array.Reverse(schedulePriorityTemp);
                value = BitConverter.ToUInt16(schedulePriorityTemp, 0);
                UpdateNumericParamToModel(schedulePriority, value);


                IParameter highPriority = configuration.GetParameter("HighPriority");
                highPriorityTemp[0] = 0;
                Array.Reverse(highPriorityTemp);
                value = BitConverter.ToUInt16(highPriorityTemp, 0);
                UpdateNumericParamToModel(highPriority, value);

                IParameter lowPriority = configuration.GetParameter("LowPriority");
                lowPriorityTemp[0] = 0;
                Array.Reverse(lowPriorityTemp);
                value = BitConverter.ToUInt16(lowPriorityTemp,0);
                UpdateNumericParamToModel(lowPriority, value);

                IParameter explicitMessage = configuration.GetParameter("ExplicitMessage");
                ExplicitMessagePriorityTemp[0] = 0;
                Array.Reverse(ExplicitMessagePriorityTemp);
                value = BitConverter.ToUInt16(ExplicitMessagePriorityTemp,0);
                UpdateNumericParamToModel(explicitMessage, value);
            }
        }

        /// <summary>
        /// Stores the number in the parameter's Value attribute. A null parameter or a missing
        /// attribute is ignored without error.
        /// </summary>
        private void UpdateNumericParamToModel(IParameter parameter, ushort paramValue)
        {
            if (parameter != null)
            {
                IExtendedAttribute attribute = parameter.GetAttribute("Value");
                if (attribute != null)
                {
                    attribute.ChangeFrom(this, paramValue, true);
                    return;
                }
            }
        }

        /// <summary>
        /// Option boards use "QOSOption"; Embedded and any other board type use "QOS". EncodeData
        /// and DecodeData both skip their model work when this returns null.
        /// </summary>
        protected virtual IConfiguration GetConfiguration()
        {
            if(this.AdvancedBoardType==AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("QOSOption");
            }
            return deviceParametersModel.GetConfiguration("QOS");
        }

    }
}
