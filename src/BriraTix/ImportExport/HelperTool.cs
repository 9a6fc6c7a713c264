/*
 * Turns raw identification data from a device response into 16-bit values and writes them into the
 * device's temporary drive-identification attributes, and also formats version words and hex
 * strings as text. A caller would typically run ParseCompatData on the response bytes and pass the
 * resulting array to UpdateToplogyData. That method writes one attribute per compatibility name
 * and then calls UpdateFamilyInfo with the word at index 14. Every attribute path is built from
 * the same Model and IdentificationPath prefixes, joined with an attribute name, against the
 * device brick given to the constructor.
 */
using System;
using System.Linq;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using MiviRia.TopologyPanel;
using System.Collections.Generic;

namespace BriraTix.ImportExport
{
    public class HelperTool
    {
        /// <summary>
		/// Mappable Parameter values from .assets
        /// </summary>
        public enum CompatibilityEnum
        {
            /// <summary>
            /// Members number upward from 0 in declaration order, so PN0 is 0, PWT is 14 and OCCT
            /// is 24.
            /// </summary>
            PN0 = 0,
            PN1,
            SPN,
            SFE1,
            SFE2,
            SFE3,
            SFE4,
            VGP,
            VFDC,
            C1CT,
            CTVU,
            NCV,
            VCAL,
            PWVU,
            PWT,
            O1CT,
            O1CG,
            O2CT,
            O2CG,
            O3CT,
            O3CG,
            CODA,
            CODB,
            CODC,
            OCCT
        } ;
        

        /// <summary>
        /// Compatibility attributes.
        /// </summary>
        private static readonly string[] CompatAttributes=
            {
                "PN0",        //0
                "PN1",			
                "SPN",		//2
                "SFE1",	
                "SFE2", 	//4
                "SFE3", 
                "SFE4", 	//6
                "VGP", 
                "VFDC", 	//8
                "C1CT", 
                "CTVU", 	//10
                "NCV", 
                "VCAL", 	//12
                "PWVU", 
                "PWT" ,	    //14
                "O1CT", 
                "O1CG", 	//16
                "O2CT", 
                "O2CG", 	//18
                "CODA",
                "CODB", 	//20
                "CODC",
                "OCCT", 	//22
                "CRC1",
                "CRC2", 	//24
                "O3CT",
                "O3CG"  	//26
        };

        #region private variables
        /// <summary>
        /// Device brick whose ParametersManager resolves every attribute path; it may be null, and
        /// the get and set helpers then do nothing.
        /// </summary>
        private IDeviceBrick _systemDevice;
        /// <summary>
        /// Joined with IdentificationPath and an attribute name, this gives paths such as
        /// MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PWT.
        /// </summary>
        private const string Model = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp";
        private const string IdentificationPath = "|PRM#Drive_Identification|ATB#Drive_";
        #endregion


        #region constructors

        public HelperTool(IDeviceBrick deviceBrick)
        {
            this._systemDevice = deviceBrick;
        }

        /// <summary>
        /// This function will parse RDP response to Readonly parameters from .assets
        /// </summary>
        /// <param name="compatData"></param>
        /// <returns></returns>
        public ushort[] ParseCompatData(byte[] compatData)
        {
            //Copy the data bytes
            var dataBytes = new byte[compatData.Length - 12];
            // Skips the first 8 bytes and leaves out the last 4, so a 20-byte response yields 8
            // data bytes; input shorter than 12 bytes makes the array size negative and throws.
            Array.Copy(compatData, 8, dataBytes, 0, dataBytes.Length);
            // Holds 32 words but the loop fills at most the first 31, so index 31 and any words
            // past the data stay 0.
            var retVal = new ushort[32];
            var image = new byte[2] { 0, 0 };
            // An odd trailing data byte is ignored because only whole pairs are converted.
            for (var i = 0; i < dataBytes.Length / 2; i++)
            {
                if (i == 31)
                {
                    break;
                }

                // The pair is swapped before BitConverter reads it, so on a little-endian host the
                // bytes 0x12, 0x34 become 0x1234, the first byte being the high one.
                image[0] = dataBytes[i * 2 + 1];
                image[1] = dataBytes[i * 2];
                retVal[i] = BitConverter.ToUInt16(image, 0);
            }
            return retVal;
        }

        /// <summary>
        /// This function will convert hex string to String
        /// </summary>
        /// <param name="hexStr"></param>
        /// <returns></returns>

        public string ConvertHexStringToString(string hexStr)
        {
            var returnvalue = "";
            // Each pass reads two hex digits and drops them, so "4142" gives "AB"; an odd-length
            // string throws once a single digit is left.
            for (; hexStr.Length > 0; hexStr = hexStr.Substring(2, hexStr.Length - 2))
            {
                // Each digit pair becomes one char with that code, so values above 0x7F give chars
                // outside ASCII.
                returnvalue += Convert.ToChar(Convert.ToUInt32(hexStr.Substring(0, 2), 16)).ToString();
            }
            return returnvalue;
        }

        /// <summary>
        /// This function will get firmware version formatted to string
        /// </summary>
        /// <param name="productVersionCoupled"></param>
        /// <returns></returns>
        public string FormatFirmwareVersionToString(ushort productVersionCoupled)
        {
            var msb = GetMostSignificantByte(productVersionCoupled);
            var lsb = GetLeastSignificantByte(productVersionCoupled);
            // Only the high byte is formatted, one hex digit per nibble: 0x2345 gives "V2.3IEXX".
            var majMsb = (byte)((msb >> 4) & 0x0F);
            var majLsb = (byte)(msb & 0x0F);
            return "V" + majMsb.ToString("X") + "." + majLsb.ToString("X") + "IEXX";
        }

        /// <summary>
        /// This function will get version formatted to string
        /// </summary>
        /// <param name="productVersionCoupled"></param>
        /// <returns></returns>
        public string FormatVersionToString(ushort productVersionCoupled)
        {
            var msb = GetMostSignificantByte(productVersionCoupled);
            var lsb = GetLeastSignificantByte(productVersionCoupled);
            // The high byte's nibbles form the major part and the low byte's nibbles the minor
            // part: 0x2345 gives "V2.3IE45" and 0xAB01 gives "VA.BIE01".
            var majMsb = (byte)((msb >> 4) & 0x0F);
            var majLsb = (byte)(msb & 0x0F);
            var minMsb = (byte)((lsb >> 4) & 0x0F);
            var minLsb = (byte)(lsb & 0x0F);
            return "V" + majMsb.ToString("X") + "." + majLsb.ToString("X") + "IE" + minMsb.ToString("X") + minLsb.ToString("X");
        }

        /// <summary>
        /// This function will return the least significant byte
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public byte GetLeastSignificantByte(ushort code)
        {
            return (byte)(code & 0xFF);
        }
        /// <summary>
        /// This function will return the most significant byte
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public byte GetMostSignificantByte(ushort code)
        {
            return (byte)((code >> 8) & 0xFF);
        }

        /// <summary>
        /// This function convert byte to short
        /// </summary>
        /// <param name="bytesArray"></param>
        /// <returns></returns>
        public ushort[] ByteToShort(byte[] bytesArray)
        {
            ushort[] result = null;
            // Empty or odd-length input returns null rather than an array, so callers must check
            // the result.
            if (bytesArray.Length != 0 && bytesArray.Length % 2 == 0)
            {
                var size = bytesArray.Length / 2;
                result = new ushort[size];
                for (var i = 0; i < size; i++)
                {
                    // Pairs are read big-endian through GetWord: {0x01, 0x02} becomes 0x0102, that
                    // is 258.
                    result[i] = GetWord(bytesArray[i * 2], bytesArray[i * 2 + 1]);
                }
            }
            return result;
        }

        /// <summary>
        /// Converts two bytes to WORD value.
        /// </summary>
        /// <param name="firstByte"> the first byte being the MSB </param>
        /// <param name="secondByte"> the second byte </param>
        /// <returns> a 16 bit word </returns>
        protected static ushort GetWord(byte firstByte, byte secondByte)
        {
            // The shift runs on an int, so firstByte lands in bits 8 to 15 with no loss before the
            // cast back to ushort.
            return (ushort)((firstByte << 8) | secondByte);

        }

        /// <summary>
        /// This method will give attribute value for the attributeid
        /// </summary>
		/// <param name="attributeId">attributeid</param>
        /// <returns></returns>
        internal string GetAttributeValue(string attributeId)
        {
            // Returns an empty string both when no device was given and when the path resolves to
            // no attribute, so callers cannot tell these cases from an empty value.
            var returnValue = string.Empty;
            if (_systemDevice != null)
            {
                var iattrib = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + attributeId);
                if (iattrib != null)
                {
                    returnValue = iattrib.AsString();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method is to set attribute value for the multiple reference selected
        /// </summary>
        /// <param name="value">attribute value</param>
        /// <param name="persistValue">attribute persist</param>
        internal void SetAttributeValue( Object value,Boolean persistValue)
		{
			if (_systemDevice != null)
 			{
			 	// Any value that is not an IDictionary of ReferenceInfo is ignored without error.
			 	var  sampleDictionary = value as IDictionary<string,ReferenceInfo>;
                if (null != sampleDictionary)
                {
					// The values are copied to a list before the loop; every entry writes the same
					// six attributes, so with several entries the last one's values are the ones
					// left.
					foreach (var referenceInfo in sampleDictionary.Values.ToList())
					{
						var refAttribute = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + "Reference");
						if (refAttribute != null)
						{
							refAttribute.ChangeFrom(this, referenceInfo.Reference, persistValue);
						}
						var drvFamilyAttribute = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + "HardwareType");
						if (drvFamilyAttribute != null)
						{
							drvFamilyAttribute.ChangeFrom(this, referenceInfo.Family, persistValue);
						}
						var hpAttribute = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + "HP");
						if (hpAttribute != null)
						{
							hpAttribute.ChangeFrom(this, referenceInfo.HP, persistValue);
						}
                        var npAttribute = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + "Nominal Power");
                        if (npAttribute != null)
                        {
                            // Nominal Power is written as one string of power and HP joined by a
                            // slash, set through ChangeFromString rather than ChangeFrom.
                            npAttribute.ChangeFromString(this, referenceInfo.Power+"/"+referenceInfo.HP, persistValue);
                        }
						var npcAttribute = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + "Nominal Current");
						if (npcAttribute != null)
						{
							npcAttribute.ChangeFrom(this, referenceInfo.Current, persistValue);
						}
						var spAttribute = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + "Supply Voltage");
						if (spAttribute !=null)
						{
							// Supply Voltage is written as the three-phase value followed by
							// "/Three Phase".
							spAttribute.ChangeFromString(this, referenceInfo.ThreePhase + "/Three Phase", persistValue);
						}
                    }
				}
				
			}
        }

        /// <summary>
        /// This method is to set attribute value for the attribute id.
        /// </summary>
        /// <param name="attributeId">attribute id</param>
        /// <param name="value">attribute value</param>
        /// <param name="persistValue">attribute persist</param>
        internal void SetAttributeValue(string attributeId, Object value, Boolean persistValue)
        {
            if (_systemDevice != null)
            {
                var iattrib = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + attributeId);
                if (iattrib != null)
                {
                    iattrib.ChangeFrom(this, value, persistValue);
                }
            }
	     }
        /// <summary>
        /// This method will update the compatibility related tokens.
        /// </summary>
        /// <param name="identificationValues">identification values</param>
        internal void UpdateToplogyData(ushort[] identificationValues)
        {
            // Reads identificationValues by the same index as CompatAttributes, so the array needs
            // at least 27 entries; the 32-word array from ParseCompatData meets this, while a
            // shorter one throws partway after some attributes are already changed.
            for (int index = 0;index < CompatAttributes.Length ; index++)
            {
                var iattrib = _systemDevice.ParametersManager.GetAttribute(Model + IdentificationPath + CompatAttributes[index]);
                if (iattrib != null)
                {
                    // Each word is written as its decimal text and persisted, for example 136
                    // becomes "136".
                    iattrib.ChangeFromString(this, identificationValues[index].ToString(), true);
                }
            }

            //get product family to update Drive_Family
            UpdateFamilyInfo(identificationValues[14]);
        }

        /// <summary>
        /// This method will update the drive family token based on Pwt value.
        /// </summary>
        /// <param name="pwtValue">Pwt value</param>
        public void UpdateFamilyInfo(ushort pwtValue)
        {
            var driveFamilyParam = Model + IdentificationPath + "Family";
            var driveStandardModeAttribute = Model + IdentificationPath + "IsStandardMode";
            // The MCE name is read from the MCE_Temp configuration, outside the Model prefix used
            // for the drive attributes.
            var mceNameParam = "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name";
            var driveFamily =string.Empty;
            var mceName = _systemDevice.ParametersManager.GetAttribute(mceNameParam);
            // Each listed value picks a family name and, except 10, also rewrites the MCE name: 11
            // gives "MCECompact" and "MCE Compact Drive". Any other value leaves driveFamily empty
            // and the MCE name unchanged.
            switch (pwtValue)
            {
                case 10:
                    driveFamily = "Standard";
                    break;
                case 11:
                     driveFamily = "MCECompact";
                    if(mceName!=null)
                        mceName.ChangeFromString(this, "MCE Compact Drive", true);
                    break;
                case 13:
                    driveFamily = "MCELHD";
                   if(mceName!=null)
                        mceName.ChangeFromString(this, "MCE Low harmonic drive", true);
                    break;
                case 27:
                    driveFamily = "APMStandard";
                    if(mceName!=null)
                        mceName.ChangeFromString(this, "APM Standard Module", true);
                    break;
                case 28:
                    driveFamily = "APMLowHarmonic";
                    if(mceName!=null)
                        mceName.ChangeFromString(this, "APM Low Harmonic", true);
                    break;
                case 19:
                    driveFamily = "FSP";
                    if(mceName!=null)
                        mceName.ChangeFromString(this, "Floor Standing Drive", true);
                   break;
                case 20:
                    driveFamily = "MultiDrive";
                    if(mceName!=null)
                        mceName.ChangeFromString(this, "MCE Multi Drive", true);
                  break;
            }
            // The family attribute is written even when no case matched, so an unlisted value
            // stores an empty string.
            var driveFamilyAttribute = _systemDevice.ParametersManager.GetAttribute(driveFamilyParam);
            if (driveFamilyAttribute != null)
            {
                driveFamilyAttribute.ChangeFromString(this, driveFamily, true);
            }

           var driveStandardMode = _systemDevice.ParametersManager.GetAttribute(driveStandardModeAttribute);
            if (driveStandardMode != null)
            {
                // IsStandardMode is set to "NO" for every value, including 10, whose family is
                // "Standard".
                driveStandardMode.ChangeFromString(this, "NO", true);
            }
        }
        #endregion
    }
}
