/*
 * Translates the IP address assignment mode between a mode parameter in the RAM configuration and
 * the first two bytes of this section's Data. EncodeData maps the parameter value through
 * ipModeInDriveAndIPCL into bits 2–3 of that 16-bit word and always sets bits 0–1. It then runs
 * the base encode. DecodeData runs the base decode first, reads bits 2–3 back, and maps them
 * through ipModeInIPCLAndDrive. The two tables are inverses, so a mode that is encoded and then
 * decoded comes back unchanged.
 */
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections;
using System.Collections.Generic;

namespace EtherNet.EtherNet
{
    public class IPAM : EtherNetSection
    {
        /// <summary>
        /// Maps the frame value (0–3) to the parameter value as 0→2, 1→0, 2→1 and 3→3; DecodeData
        /// uses it.
        /// </summary>
        private Dictionary<short, short> ipModeInIPCLAndDrive;

        /// <summary>
        /// Maps the parameter value to the frame value as 2→0, 0→1, 1→2 and 3→3, the inverse of
        /// ipModeInIPCLAndDrive; EncodeData uses it. A parameter value outside 0–3 has no entry, so
        /// bits 2–3 keep their earlier contents.
        /// </summary>
        private Dictionary<short, short> ipModeInDriveAndIPCL;

        public IPAM(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
            ipModeInIPCLAndDrive = new Dictionary<short, short>();
            ipModeInIPCLAndDrive.Add(0, 2);
            ipModeInIPCLAndDrive.Add(1, 0);
            ipModeInIPCLAndDrive.Add(2, 1);
            ipModeInIPCLAndDrive.Add(3, 3);

            ipModeInDriveAndIPCL = new Dictionary<short, short>();
            ipModeInDriveAndIPCL.Add(2, 0);
            ipModeInDriveAndIPCL.Add(0, 1);
            ipModeInDriveAndIPCL.Add(1, 2);
            ipModeInDriveAndIPCL.Add(3, 3);
        }

        protected virtual IConfiguration GetConfiguration()
        {
            return deviceParametersModel.GetConfiguration("RAM");
        }

        public override void EncodeData(ref byte[] datatoEncode)
        {
            IConfiguration etherNetConfiguration = GetConfiguration();

            int DataFrameIndex = 0;

            byte[] ParameterBytes = new byte[2];

            ParameterBytes[0] = Data[DataFrameIndex];
			ParameterBytes[1] = Data[DataFrameIndex + 1];

			BitArray bitArray = new BitArray(ParameterBytes);
			DataFrameIndex = 2;

            //Read IP Mode
			string parameterId = GetIPAddressAssignmentModeParameterId();
			IParameter operationModeParam = etherNetConfiguration.GetParameter(parameterId);

            if (operationModeParam != null)
			{
				IExtendedAttribute operationModeValue = operationModeParam.GetAttribute("Value");
				if (operationModeValue != null)
				{
                    short operationModeValueShort;
                    // A Value whose text does not parse as a short leaves 0 here, and the table
                    // maps 0 to frame value 1.
                    short.TryParse(operationModeValue.AsObject().ToString(), out operationModeValueShort);

                    short ipMode;
                    if (ipModeInDriveAndIPCL.TryGetValue(operationModeValueShort, out ipMode))
                    {
                        // Only the two lowest bits of the mapped mode are copied. For example,
                        // parameter value 1 maps to 2 (binary 10), which gives bit 2 = 0 and bit 3
                        // = 1.
                        BitArray ipModeMapping = new BitArray(new int[] { ipMode });

						int j = 0x02;
						int k = 0x00;						

						while (j <= 0x03)
						{
							bitArray[j] = ipModeMapping[k];
							j++;
							k++;
						}
					}
				}
			}

			// Bits 0 and 1 are set on every encode, even when the mode parameter or its Value is
			// missing.
			bitArray[0x00] = true;
			bitArray[0x01] = true;
			bitArray.CopyTo(ParameterBytes, 0x00);

            Array.Copy(ParameterBytes, 0, Data, 0, ParameterBytes.Length);

			DataFrameIndex = ParameterBytes.Length;

            base.EncodeData(ref datatoEncode);
        }
        
        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);

            IConfiguration etherNetConfiguration = GetConfiguration();

            byte[] ByteArray = new byte[32];

            int DataFrameIndex = 0;

            BitArray bitArray = new BitArray(new byte[2] { Data[DataFrameIndex], Data[DataFrameIndex + 1] });
            DataFrameIndex = 2;
                        
            Array.Copy(Data, DataFrameIndex, ByteArray, 0, ByteArray.Length);
            DataFrameIndex += ByteArray.Length;
            
            string parameterId = GetIPAddressAssignmentModeParameterId();
            IParameter operationModeParam = etherNetConfiguration.GetParameter(parameterId);

            if (operationModeParam != null)
            {
                IExtendedAttribute operationModeValue = operationModeParam.GetAttribute("Value");
                if (operationModeValue != null)
                {
                    BitArray IPModeMapping = new BitArray(operationModeValue.AsBytes());

                    // Clearing every bit first means the value passed to ToInt carries only frame
                    // bits 2 and 3, placed at positions 0 and 1.
                    IPModeMapping.SetAll(false);
                    
                    short j = 0x02;
                    short k = 0x00;

                    while (j <= 0x03)
                    {
                        IPModeMapping[k] = bitArray[j];
                        j++;
                        k++;
                    }                    

                    short ipMode = (short)ToInt(ref IPModeMapping);

                    short ipAddressAssignmentMode;
                    // A mode with no table entry leaves the parameter unchanged.
                    if (ipModeInIPCLAndDrive.TryGetValue(ipMode, out ipAddressAssignmentMode))
                    {
                        operationModeValue.ChangeFrom(this, ipAddressAssignmentMode, true);
                    }
                }
            }
        }

        /// <summary>
        /// Override point for the mode parameter ID; GetConfiguration can be overridden in the same
        /// way to read another configuration.
        /// </summary>
        protected virtual string GetIPAddressAssignmentModeParameterId()
        {
            return "IM00";
        }
    }
}
