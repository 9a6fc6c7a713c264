/*
 * Reads a stored set of fault records from the parent device through its protocols manager and
 * spreads each record's fields across device parameters whose paths end in a one-character slot
 * string. DoExecute reads slots 1 to F, two at a time through UpdateFaults and the last one
 * through UpdateFault, and then handles slot 0 according to its two string arguments. Both readers
 * pass every returned byte array to UpdateFaultData. UpdateFaultData slices fixed byte positions
 * into a time, a date, two enum codes and a series of 16-bit values, and writes each one through
 * the owner's parameters manager. No read is attempted while the protocols manager is absent or in
 * timeout, and the reader then reports false.
 */
using System;
using System.Collections;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using ValriZo.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using System.Threading;

namespace ValriZo.Fault
{
    /// <summary>
    /// Runs synchronously under the service id "FaultContextData". Each call reads every slot
    /// again, so the parameters show the latest device contents and not an accumulated history.
    /// </summary>
    public class FortisFaultInformation : SynchronousService
    {
        /// <summary>
        /// Owning device. Its ParametersManager is the target of every attribute lookup and write
        /// in this class.
        /// </summary>
        private IDeviceBrick _deviceBrick;
        /// <summary>
        /// Parent of the owner. Its ProtocolsManager performs every ReadObjects request, and
        /// UpdateFault and UpdateFaults dereference it without a null check.
        /// </summary>
        private IDeviceBrick _systemDeviceBrick;
        /// <summary>
        /// Taken from the owner once in the constructor and used for every GetElement lookup.
        /// </summary>
        IParametersManagerPort devicePm = null;

        /// <summary>
        /// Communication service name passed with a list of object ids. The reply is expected as
        /// {success flag, ReadObjectResult[]}, with one result per requested id in request order.
        /// </summary>
        private const string ReadObjectsActionID = "ReadObjects";
        private const string SERVICE_ID = "FaultContextData";
        #region Fault Information bytes
        /// <summary>
        /// Offsets into one fault record byte array. Each two-byte field has a Higher and a Lower
        /// position, and the code always treats the Higher byte as most significant. The largest
        /// offset used is 83, which is why UpdateFaultData requires at least 84 bytes.
        /// </summary>
        private const ushort FaultCodeBytePositon = 0;

        private const ushort TimeHigherBytePosition = 8;
        private const ushort TimeLowerBytePosition = 9;

        private const ushort DateHigherBytePosition = 3;
        private const ushort DateLowerBytePosition = 4;

        private const ushort HMISStatusBytePosition = 14;

        private const ushort EtaHigherBytePosition = 16;
        private const ushort EtaLowerBytePosition = 17;

        private const ushort EtiHigherBytePosition = 19;
        private const ushort EtiLowerBytePosition = 20;

        private const ushort CmdHigherBytePosition = 22;
        private const ushort CmdLowerBytePosition = 23;

        private const ushort InstCurrentHigherBytePosition = 25;
        private const ushort InstCurrentLowerBytePosition = 26;

        private const ushort DCBusVoltageHigherBytePosition = 31;
        private const ushort DCBusVoltageLowerBytePosition = 32;

        private const ushort InstSpeedHigherBytePosition = 37;
        private const ushort InstSpeedLowerBytePosition = 38;

        private const ushort InstTorqueHigherBytePosition = 44;
        private const ushort InstTorqueLowerBytePosition = 45;

        private const ushort DriveThermalHigherBytePosition = 50;
        private const ushort DriveThermalLowerBytePosition = 51;

        private const ushort TJPHigherBytePosition = 56;
        private const ushort TJPLowerBytePosition = 57;

        private const ushort SwitchFreqHigherBytePosition = 63;
        private const ushort SwitchFreqLowerBytePosition = 64;

        private const ushort RunElapsedTimeHigherBytePosition = 70;
        private const ushort RunElapsedTimeLowerBytePosition = 71;

        private const ushort MotorThermalHigherBytePosition = 76;
        private const ushort MotorThermalLowerBytePosition = 77;

        private const ushort CmdRefHigherBytePosition = 82;
        private const ushort CmdRefLowerBytePosition = 83;

        #endregion

        #region Fault Context Id's

        /// <summary>
        /// Object id that is read into slot "0", and only in the "PS30" branch of DoExecute.
        /// </summary>
        private const ushort Fault0 = 4608;

        #endregion
        /// <summary>
        /// The owner must be non-null, because its ParametersManager and ParentDevice are read
        /// immediately.
        /// </summary>
        public FortisFaultInformation(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            _deviceBrick = serviceOwner;
            devicePm = this._deviceBrick.ParametersManager;
            _systemDeviceBrick = _deviceBrick.ParentDevice;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = new object[1] { true };
            bool retVal = true;

            // A call that does not carry exactly two arguments returns {true} without reading
            // anything.
            if (arguments != null && arguments.Length == 2)
            {

                // A second argument of "TUN" delays all reads by three seconds and blocks the
                // executing thread for that time.
                if (arguments[1] != null && arguments[1].ToString() == "TUN")
                {
                    Thread.Sleep(3000);
                }

                // Each pair of ids is read in one request and mapped to the slot strings by
                // position, so the reply for 4612 lands in slot "2". The &= keeps retVal false
                // once any read fails, and the remaining reads still run because &= does not
                // short-circuit.
                retVal &= UpdateFaults(new object[] { (short)4610, (short)4612 }, new string[] { "1", "2" });
                retVal &= UpdateFaults(new object[] { (short)4614, (short)4616 }, new string[] { "3", "4" });
                retVal &= UpdateFaults(new object[] { (short)4618, (short)4620 }, new string[] { "5", "6" });
                retVal &= UpdateFaults(new object[] { (short)4622, (short)4624 }, new string[] { "7", "8" });
                retVal &= UpdateFaults(new object[] { (short)4626, (short)4628 }, new string[] { "9", "A" });
                retVal &= UpdateFaults(new object[] { (short)4630, (short)4632 }, new string[] { "B", "C" });
                retVal &= UpdateFaults(new object[] { (short)4634, (short)4636 }, new string[] { "D", "E" });
                // The last slot has no partner, so it goes through the single-object reader.
                retVal &= UpdateFault(4638, "F");

                // The casts require both arguments to be strings or null, and a null first
                // argument matches neither branch. In this branch the slot 0 result replaces,
                // rather than combines with, the outcome of slots 1 to F.
                if (((string)arguments[0] == "PS30") && ((string)arguments[1] != "RDY"))
                {
                    retVal = UpdateFault(Fault0, "0");
                }
                else if (((string)arguments[0] == "HMIS") && ((string)arguments[1] == "RDY"))
                {
                    // In the "HMIS"/"RDY" case slot 0 is not read from the device. DP0 is set to 0
                    // here, and UpdateFaultData then writes DP0 again with the enum value 0.
                    IAttribute currentFaultAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#DP0|ATB#Value") as IAttribute;
                    if (currentFaultAttribute != null)
                    {
                        currentFaultAttribute.ChangeFrom(this, 0, true);
                    }

                    // The 90 zero bytes pass the 84-byte length check, so every slot 0 field is
                    // written: time "00:00", date "00/00/00", both enum codes as 0 and every
                    // numeric field as 0.
                    byte[] noError = new byte[90];
                    UpdateFaultData(noError, "0");
                }
                // Stays true unless some read got no reply at all, or the "PS30" read of slot 0
                // failed.
                result[0] = retVal;
            }

            return result;
        }

        /// <summary>
        /// Returns false only when no reply was obtained: no protocols manager, a timeout, or a
        /// null reply. A reply whose success flag is false, or whose shape is wrong, still returns
        /// true and writes nothing. faultObjectIndex must not have more entries than the two
        /// results, or indexing runs past faultResults.
        /// </summary>
        private bool UpdateFaults(object[] faultObjectIds, string[] faultObjectIndex)
        {
            object[] result = null;
            int index = 0;
            bool retVal = true;

            if (_systemDeviceBrick.ProtocolsManager != null && !_systemDeviceBrick.ProtocolsManager.IsInTimeout())
            {
                result = _systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, faultObjectIds);
            }

            if (result == null)
            {
                retVal = false;
            }
            // The reply is accepted only with exactly two elements: the success flag and a
            // ReadObjectResult[] aligned with the requested ids.
            if (result != null && result.Length == 2 && (bool)result[0])
            {
                ReadObjectResult[] faultResults = (ReadObjectResult[])result[1];
                if (faultResults != null && faultResults.Length == 2)
                {
                    foreach (string param in faultObjectIndex)
                    {
                        // A null value skips that slot, but index still advances, so the later
                        // results stay aligned with their slot strings.
                        byte[] faultBytes = faultResults[index].value;

                        if (faultBytes != null)
                        {
                            UpdateFaultData(faultBytes, param);
                        }
                        ++index;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Single-object form of UpdateFaults with the same return rule. The reply must carry
        /// exactly one result.
        /// </summary>
        private bool UpdateFault(ushort FaultId, string parameterIndex)
        {
            object[] result = null;
            bool retVal = true;
            object[] argument = new object[] { FaultId };

            if (_systemDeviceBrick.ProtocolsManager != null && !_systemDeviceBrick.ProtocolsManager.IsInTimeout())
            {
                result = _systemDeviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, argument);
            }

            if (result == null)
            {
                retVal = false;
            }
            if (result != null && result.Length == 2 && (bool)result[0])
            {
                ReadObjectResult[] faultResult = (ReadObjectResult[])result[1];
                if (faultResult != null && faultResult.Length == 1)
                {
                    byte[] faultBytes = faultResult[0].value;
                    if (faultBytes != null)
                    {

                        UpdateFaultData(faultBytes, parameterIndex);
                    }
                }
            }
            return retVal;
        }

        private void UpdateFaultData(byte[] faultBytes, string index)
        {
            // A record shorter than 84 bytes is ignored entirely, which leaves every parameter of
            // that slot unchanged, and the caller gets no sign of it.
            if (faultBytes.Length >= 84)
            {
                // The bytes are passed lower first, so GetFaultTime prints byte 8 before byte 9:
                // byte 8 = 14 and byte 9 = 5 give "14:05", which combines with the date into
                // "14:05 15/03/21".
                string tempTime = GetFaultTime(new byte[2] { faultBytes[TimeLowerBytePosition], faultBytes[TimeHigherBytePosition] });
                // Each path is the fixed prefix plus the slot string, so slot "A" reaches
                // PRM#FaultTimeA. A missing parameter yields null and its write is skipped.
                IAttribute timestampAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#FaultTimestamp|PRM#FaultTime" + index + "|ATB#Value") as IAttribute;
                string tempDate = GetFaultDate(new byte[2] { faultBytes[DateLowerBytePosition], faultBytes[DateHigherBytePosition] });
                string datetime = tempTime + " " + tempDate;
                if (timestampAttribute != null)
                {
                    timestampAttribute.ChangeFrom(this, datetime, true);
                }

                // The raw byte is cast without a range check, so a value with no named enum member
                // is stored as it is.
                FortisParameterEnums.LFT_PARAMETER_VALUES status = GetCurrentFaultValue(faultBytes[FaultCodeBytePositon]);
                IAttribute statusAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#DP" + index + "|ATB#Value") as IAttribute;
                if (statusAttribute != null)
                {
                    statusAttribute.ChangeFrom(this, status, true);
                }

                FortisParameterEnums.HMIS_PARAMETER_VALUES hmisStatus = GetHMISCode(faultBytes[HMISStatusBytePosition]);
                IAttribute hmisStatusAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#HS" + index + "|ATB#Value") as IAttribute;
                if (hmisStatusAttribute != null)
                {
                    hmisStatusAttribute.ChangeFrom(this, hmisStatus, true);
                }

                // On a little-endian host the array {low, high} decodes as high*256+low, read as
                // signed. Byte 16 = 0x01 and byte 17 = 0x2C give 300, while 0xFF and 0xFE give -2.
                Int16 eta = BitConverter.ToInt16(new byte[2] { faultBytes[EtaLowerBytePosition], faultBytes[EtaHigherBytePosition] }, 0);
                IAttribute etaAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#EP" + index + "|ATB#Value") as IAttribute;
                if (etaAttribute != null)
                {
                    etaAttribute.ChangeFrom(this, eta, true);
                }

                Int16 eti = BitConverter.ToInt16(new byte[2] { faultBytes[EtiLowerBytePosition], faultBytes[EtiHigherBytePosition] }, 0);
                IAttribute etiAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#IP" + index + "|ATB#Value") as IAttribute;
                if (etiAttribute != null)
                {
                    etiAttribute.ChangeFrom(this, eti, true);
                }

                Int16 cmp = BitConverter.ToInt16(new byte[2] { faultBytes[CmdLowerBytePosition], faultBytes[CmdHigherBytePosition] }, 0);
                IAttribute cmpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#CMP" + index + "|ATB#Value") as IAttribute;
                if (cmpAttribute != null)
                {
                    cmpAttribute.ChangeFrom(this, cmp, true);
                }

                Int16 lcp = BitConverter.ToInt16(new byte[2] { faultBytes[InstCurrentLowerBytePosition], faultBytes[InstCurrentHigherBytePosition] }, 0);
                IAttribute lcpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#LCP" + index + "|ATB#Value") as IAttribute;
                if (lcpAttribute != null)
                {
                    lcpAttribute.ChangeFrom(this, lcp, true);
                }

                Int16 ulp = BitConverter.ToInt16(new byte[2] { faultBytes[DCBusVoltageLowerBytePosition], faultBytes[DCBusVoltageHigherBytePosition] }, 0);
                // Only this field is clamped. A negative reading such as 0xFFFE (-2) is stored as
                // 0.
                if (ulp < 0)
                {
                    ulp = 0;
                }

                IAttribute ulpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#ULP" + index + "|ATB#Value") as IAttribute;
                if (ulpAttribute != null)
                {
                    ulpAttribute.ChangeFrom(this, ulp, true);
                }

                Int16 rfp = BitConverter.ToInt16(new byte[2] { faultBytes[InstSpeedLowerBytePosition], faultBytes[InstSpeedHigherBytePosition] }, 0);
                IAttribute rfpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#RFP" + index + "|ATB#Value") as IAttribute;
                if (rfpAttribute != null)
                {
                    rfpAttribute.ChangeFrom(this, rfp, true);
                }

                Int16 otp = BitConverter.ToInt16(new byte[2] { faultBytes[InstTorqueLowerBytePosition], faultBytes[InstTorqueHigherBytePosition] }, 0);
                IAttribute otpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#OTP" + index + "|ATB#Value") as IAttribute;
                if (otpAttribute != null)
                {
                    otpAttribute.ChangeFrom(this, otp, true);
                }

                Int16 tdp = BitConverter.ToInt16(new byte[2] { faultBytes[DriveThermalLowerBytePosition], faultBytes[DriveThermalHigherBytePosition] }, 0);
                IAttribute tdpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#TDP" + index + "|ATB#Value") as IAttribute;
                if (tdpAttribute != null)
                {
                    tdpAttribute.ChangeFrom(this, tdp, true);
                }

                Int16 tjp = BitConverter.ToInt16(new byte[2] { faultBytes[TJPLowerBytePosition], faultBytes[TJPHigherBytePosition] }, 0);
                IAttribute tjpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#TJP" + index + "|ATB#Value") as IAttribute;
                if (tjpAttribute != null)
                {
                    tjpAttribute.ChangeFrom(this, tjp, true);
                }

                Int16 sfp = BitConverter.ToInt16(new byte[2] { faultBytes[SwitchFreqLowerBytePosition], faultBytes[SwitchFreqHigherBytePosition] }, 0);
                IAttribute sfpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#SFP" + index + "|ATB#Value") as IAttribute;
                if (sfpAttribute != null)
                {
                    sfpAttribute.ChangeFrom(this, sfp, true);
                }

                Int16 rtp = BitConverter.ToInt16(new byte[2] { faultBytes[RunElapsedTimeLowerBytePosition], faultBytes[RunElapsedTimeHigherBytePosition] }, 0);
                IAttribute rtpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#RTP" + index + "|ATB#Value") as IAttribute;
                if (rtpAttribute != null)
                {
                    rtpAttribute.ChangeFrom(this, rtp, true);
                }

                Int16 thp = BitConverter.ToInt16(new byte[2] { faultBytes[MotorThermalLowerBytePosition], faultBytes[MotorThermalHigherBytePosition] }, 0);
                IAttribute thpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#THP" + index + "|ATB#Value") as IAttribute;
                if (thpAttribute != null)
                {
                    thpAttribute.ChangeFrom(this, thp, true);
                }

                Int16 crp = BitConverter.ToInt16(new byte[2] { faultBytes[CmdRefLowerBytePosition], faultBytes[CmdRefHigherBytePosition] }, 0);
                IAttribute crpAttribute = devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#CRP" + index + "|ATB#Value") as IAttribute;
                if (crpAttribute != null)
                {
                    crpAttribute.ChangeFrom(this, crp, true);
                }
            }
        }

        /// <summary>
        /// Bytes 3 and 4 form a 16-bit word with byte 3 high. BitArray numbers its bits from the
        /// least significant bit of its first byte (byte 4), so bits 0-4 hold the day, 5-8 the
        /// month and 9-15 the year. Byte 3 = 0x2A and byte 4 = 0x6F make 10863, which gives day 15,
        /// month 3, year 21 and "15/03/21".
        /// </summary>
        private string GetFaultDate(byte[] dateBytes)
        {
            ushort dayFirstBit = 0, dayLastBit = 4;
            ushort monthFirstBit = 5, monthLastBit = 8;
            int yearFirstBit = 9, yearLastBit = 15;

            BitArray dateBits = new BitArray(dateBytes);

            // Each field is copied into a zeroed 16-bit array starting at bit 0, so ToInt sees
            // only that field's bits, right-aligned.
            BitArray yearBits = new BitArray(new byte[2]);
            yearBits.SetAll(false);
            for (int i = yearFirstBit, j = 0; i <= yearLastBit; i++, j++)
            {
                yearBits[j] = dateBits[i];
            }
            Int16 year = (Int16)ToInt(ref yearBits);

            BitArray monthBits = new BitArray(new byte[2]);
            monthBits.SetAll(false);
            for (int i = monthFirstBit, j = 0; i <= monthLastBit; i++, j++)
            {
                monthBits[j] = dateBits[i];
            }
            Int16 month = (Int16)ToInt(ref monthBits);

            BitArray dayBits = new BitArray(new byte[2]);
            dayBits.SetAll(false);
            for (int i = dayFirstBit, j = 0; i <= dayLastBit; i++, j++)
            {
                dayBits[j] = dateBits[i];
            }
            Int16 day = (Int16)ToInt(ref dayBits);

            return string.Format("{0:00}/{1:00}/{2:00}", day, month, year);
        }

        /// <summary>
        /// BitArray.CopyTo into an int[] packs bit 0 as the least significant bit. A single int
        /// holds at most 32 bits, hence the length check.
        /// </summary>
        public static int ToInt(ref BitArray binary)
        {
            if (binary == null)
            {
                throw new ArgumentNullException("binary");
            }

            if (binary.Length > 32)
            {
                throw new ArgumentException("must be at most 32 bits long");
            }

            var result = new int[1];
            binary.CopyTo(result, 0);
            return result[0];
        }

        /// <summary>
        /// Returns an empty string unless it gets exactly two bytes. Each byte prints as its
        /// decimal value 0-255, padded to at least two digits.
        /// </summary>
        private string GetFaultTime(byte[] timeBytes)
        {
            string tempTime = string.Empty;

            if (timeBytes != null && timeBytes.Length == 2)
            {
                UInt16 lowerByte = Convert.ToUInt16(timeBytes[0].ToString(), 10);
                UInt16 higherByte = Convert.ToUInt16(timeBytes[1].ToString(), 10);
                tempTime = string.Format("{0:00}:{1:00}", higherByte, lowerByte);
            }
            return tempTime;
        }

        private FortisParameterEnums.LFT_PARAMETER_VALUES GetCurrentFaultValue(byte currentFault)
        {
            return (FortisParameterEnums.LFT_PARAMETER_VALUES)currentFault;
        }

        private FortisParameterEnums.HMIS_PARAMETER_VALUES GetHMISCode(byte hmisStatus)
        {
            return (FortisParameterEnums.HMIS_PARAMETER_VALUES)hmisStatus;
        }
    }
}
