/*
 * Converts the SNTP settings of a device parameter model to and from a fixed 144-byte block in the
 * inherited Data buffer. The block holds, in order, a 2-byte control word, two 64-byte server
 * fields, a 2-byte time-zone offset, two 2-byte DST rule words and an 8-byte user-set time.
 * EncodeData reads each parameter's Value attribute, packs its low-order bits into these words
 * with BitArray and BitArrayToByteArray, reorders some bytes, copies the pieces into Data in that
 * order and then calls the base encoder. DecodeData calls the base decoder first, slices Data at
 * the same offsets and writes each unpacked field back into the model through ChangeFrom. A
 * missing configuration, parameter or attribute is skipped, so its bits keep their prior value on
 * encode and its parameter stays unchanged on decode.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace EtherNet.EtherNet
{
    /// <summary>
    /// Keeps no fields of its own: the encoders and decoders share only the inherited Data buffer
    /// and whatever configuration GetConfiguration returns on each call.
    /// </summary>
    public class SNTP : EtherNetSection
    {
        /// <summary>
        /// Adds no setup of its own; all three arguments go straight to EtherNetSection.
        /// </summary>
        public SNTP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        protected virtual IConfiguration GetConfiguration()
        {
            // Virtual, so a derived class can supply another configuration. EncodeData and
            // DecodeData each call it once per run and treat a null result as nothing to encode or
            // write back.
            return deviceParametersModel.GetConfiguration("SNTP");
        }

        /// <summary>
        /// Encodes the data.
        /// </summary>
        /// <param name="datatoEncode">The datato encode.</param>
        public override void EncodeData(ref Byte[] datatoEncode)
        {
            // Each buffer starts zeroed at its wire size. These sizes fix the offsets used when
            // copying into Data and must match the slices in DecodeData: 2 + 64 + 64 + 2 + 2 + 2 +
            // 8 = 144 bytes.
            Byte[] controlData = new Byte[2];
            Byte[] primaryServerData = new Byte[2 * 32];
            Byte[] secondaryServerData = new Byte[2 * 32];
            Byte[] timeDifferenceFromGMTData = new Byte[2];
            Byte[] startOfDSTData = new Byte[2];
            Byte[] endOfDSTData = new Byte[2];
            Byte[] userSetTimeData = new Byte[8];//3 parameters of 16 bits(2 bytes) and the current milli seconds of 16 bits.

            IConfiguration sntpConfiguration = GetConfiguration();
            // Without an SNTP configuration all seven buffers stay zero, but they are still copied
            // below, so Data receives 144 zero bytes.
            if (sntpConfiguration != null)
            {
                IParameter controlEnable = sntpConfiguration.GetParameter("ControlEnable");
                if (controlEnable != null)
                {
                    // The raw ControlEnable value seeds the control word, but only when its byte
                    // form is exactly two bytes; otherwise the zeroed buffer is kept.
                    // EncodeControlData then overwrites only the fields whose parameters exist, so
                    // other seed bits survive, such as bit 7 when EnableSNTP is missing.
                    Byte[] controlByte = controlEnable.GetAttribute("Value").AsBytes();

                    if (controlData.Length == controlByte.Length)
                    {
                        controlData = controlByte;
                    }
                }
                // The field encoders run first and fill their buffers; the SwapAlternateBytes
                // calls below operate only on the finished bytes. EncodeControlData,
                // EncodeStartOfDST and EncodeEndOfDST already reverse their two bytes before that
                // swap, while EncodeTimeDifferenceFromGMT does not.
                EncodeControlData(ref controlData, sntpConfiguration);
                // The server buffers are passed by ref. Whatever array comes back must still be 64
                // bytes, because the copy below advances dataIndex by each buffer's actual length
                // and every later field would shift.
                EncodeServerDetails(ref primaryServerData, sntpConfiguration, "SntpPrimaryServer");
                EncodeServerDetails(ref secondaryServerData, sntpConfiguration, "SntpSecondaryServer");
                EncodeTimeDifferenceFromGMT(ref timeDifferenceFromGMTData, sntpConfiguration);
                EncodeStartOfDST(ref startOfDSTData, sntpConfiguration);
                EncodeEndOfDST(ref endOfDSTData, sntpConfiguration);
                EncodeUserSetTime(ref userSetTimeData, sntpConfiguration);
                // Every buffer except userSetTimeData goes through SwapAlternateBytes here.
                // DecodeData applies that call only to the two server buffers and handles the
                // other words through Array.Reverse or direct bit reads.
                SwapAlternateBytes(controlData);
                SwapAlternateBytes(primaryServerData);
                SwapAlternateBytes(secondaryServerData);
                SwapAlternateBytes(timeDifferenceFromGMTData);
                SwapAlternateBytes(startOfDSTData);
                SwapAlternateBytes(endOfDSTData);
                //No need to call for UserSetTimeData as the second and third word is not under use, so that we can append
                //the current time stamp directly on the end of data as it is.
            }
            // Copies the buffers back to back, so the running dataIndex gives offsets 0, 2, 66,
            // 130, 132, 134 and 136. Data must hold at least 144 bytes, or Array.Copy throws.
            int dataIndex = 0;
            Array.Copy(controlData, 0, Data, 0, controlData.Length);
            dataIndex = controlData.Length;
            Array.Copy(primaryServerData, 0, Data, dataIndex, primaryServerData.Length);
            dataIndex = dataIndex + primaryServerData.Length;
            Array.Copy(secondaryServerData, 0, Data, dataIndex, secondaryServerData.Length);
            dataIndex = dataIndex + secondaryServerData.Length;
            Array.Copy(timeDifferenceFromGMTData, 0, Data, dataIndex, timeDifferenceFromGMTData.Length);
            dataIndex = dataIndex + timeDifferenceFromGMTData.Length;
            Array.Copy(startOfDSTData, 0, Data, dataIndex, startOfDSTData.Length);
            dataIndex = dataIndex + startOfDSTData.Length;
            Array.Copy(endOfDSTData, 0, Data, dataIndex, endOfDSTData.Length);
            dataIndex = dataIndex + endOfDSTData.Length;
            Array.Copy(userSetTimeData, 0, Data, dataIndex, userSetTimeData.Length);
            dataIndex = dataIndex + userSetTimeData.Length;
            // datatoEncode itself is not touched here. It is handed to the base encoder only after
            // Data has been fully refilled with this run's values.
            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Decodes the data.
        /// </summary>
        /// <param name="uploadedData">The uploaded data.</param>
        public override void DecodeData(ref Byte[] uploadedData)
        {
            // Called before any slicing, so the offsets below read Data as it stands after the
            // base decoder has run.
            base.DecodeData(ref uploadedData);

            // Same sizes and order as in EncodeData. Changing one here without the other shifts
            // every field that follows.
            Byte[] controlData = new Byte[2];
            Byte[] primaryServerData = new Byte[2 * 32];
            Byte[] secondaryServerData = new Byte[2 * 32];
            Byte[] timeDifferenceFromGMTData = new Byte[2];
            Byte[] startOfDSTData = new Byte[2];
            Byte[] endOfDSTData = new Byte[2];
            Byte[] userSetTimeData = new Byte[8];//3 parameters of 16 bits(2 bytes) and the current milli seconds of 16 bits.
            int dataIndex = 0;
            // The last slice reads bytes 136 to 143, so Data must be at least 144 bytes long.
            Array.Copy(Data, dataIndex, controlData, 0, controlData.Length);
            dataIndex = dataIndex + controlData.Length;
            Array.Copy(Data, dataIndex, primaryServerData, 0, primaryServerData.Length);
            dataIndex = dataIndex + primaryServerData.Length;
            Array.Copy(Data, dataIndex, secondaryServerData, 0, secondaryServerData.Length);
            dataIndex = dataIndex + secondaryServerData.Length;
            Array.Copy(Data, dataIndex, timeDifferenceFromGMTData, 0, timeDifferenceFromGMTData.Length);
            // Only the time-zone word is byte-reversed before decoding.
            // DecodeTimeDifferenceFromGMT therefore treats Data[131] as bits 0-7 (minutes) and
            // Data[130] as bits 8-15. The control and DST words are decoded in their stored order.
            Array.Reverse(timeDifferenceFromGMTData);
            dataIndex = dataIndex + timeDifferenceFromGMTData.Length;
            Array.Copy(Data, dataIndex, startOfDSTData, 0, startOfDSTData.Length);
            dataIndex = dataIndex + startOfDSTData.Length;
            Array.Copy(Data, dataIndex, endOfDSTData, 0, endOfDSTData.Length);
            dataIndex = dataIndex + endOfDSTData.Length;
            Array.Copy(Data, dataIndex, userSetTimeData, 0, userSetTimeData.Length);
            dataIndex = dataIndex + userSetTimeData.Length;

            IConfiguration sntpConfiguration = GetConfiguration();
            // Without a configuration nothing is written back to the model, although Data has
            // already been sliced.
            if (sntpConfiguration != null)
            {
                IParameter controlEnable = sntpConfiguration.GetParameter("ControlEnable");
                if (controlEnable != null)
                {
                    IExtendedAttribute controlEnableValue = controlEnable.GetAttribute("Value");
                    if (controlEnableValue != null)
                    {
                        // ControlEnable receives the whole control word read with BitConverter, so
                        // on a little-endian host Data[0] is its low byte; bytes 0x05, 0x4A give
                        // 0x4A05. DecodeControlData then sets the individual fields from the same
                        // two bytes.
                        controlEnableValue.ChangeFrom(this, BitConverter.ToUInt16(controlData, 0), true);
                    }
                }

                // The server buffers are swapped before DecodeServerDetails reads them. The
                // control, DST and user-time buffers are passed on unswapped.
                SwapAlternateBytes(primaryServerData);
                SwapAlternateBytes(secondaryServerData);
                DecodeControlData(ref controlData, sntpConfiguration);
                // Each call gets the parameter-name prefix that EncodeData used for the same
                // 64-byte field.
                DecodeServerDetails(ref primaryServerData, sntpConfiguration, "SntpPrimaryServer");
                DecodeServerDetails(ref secondaryServerData, sntpConfiguration, "SntpSecondaryServer");
                DecodeTimeDifferenceFromGMT(ref timeDifferenceFromGMTData, sntpConfiguration);
                DecodeStartOfDST(ref startOfDSTData, sntpConfiguration);
                DecodeEndOfDST(ref endOfDSTData, sntpConfiguration);
                DecodeUserSetTime(ref userSetTimeData, sntpConfiguration);
            }


        }

        /// <summary>
        /// Decodes the start of DST.
        /// </summary>
        /// <param name="startOfDST">The start of DST.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void DecodeStartOfDST(ref Byte[] startOfDST, IConfiguration sntpConfiguration)
        {
            // Unpacks a 16-bit DST rule whose byte 0 holds bits 0-7: hour in bits 1-5, day in 6-8,
            // week in 9-11 and month in 12-15; bit 0 is not read. Each field's bits are copied to
            // positions 0 upward of their own array, and ToInt's result is cast to Int16 and
            // written back with ChangeFrom. Example: bytes 0x44, 0x34 hand ToInt an hour array
            // with only bit 1 set, a day array with bit 0, a week array with bit 1 and a month
            // array with bits 0 and 1.
            if (sntpConfiguration != null)
            {
                UInt16 hourBitStart = 1;
                UInt16 hourBitEnd = 5;
                UInt16 dayBitStart = 6;
                UInt16 dayBitEnd = 8;
                UInt16 weekBitStart = 9;
                UInt16 weekBitEnd = 11;
                UInt16 monthBitStart = 12;
                UInt16 monthBitEnd = 15;
                IParameter startOfDSTHourParameter = sntpConfiguration.GetParameter("DSTStartDateHour");
                IParameter startOfDSTDayParameter = sntpConfiguration.GetParameter("DSTStartDateDay");
                IParameter startOfDSTWeekParameter = sntpConfiguration.GetParameter("DSTStartDateWeek");
                IParameter startOfDSTMonthParameter = sntpConfiguration.GetParameter("DSTStartDateMonth");
                BitArray startOfDSTBitArray = new BitArray(startOfDST);

                if (startOfDSTHourParameter != null)
                {
                    IExtendedAttribute startOfDSTHour = startOfDSTHourParameter.GetAttribute("Value");
                    if (startOfDSTHour != null)
                    {
                        // The array is sized from the attribute's current byte form, which must be
                        // at least one byte long or the indexer throws. The array is used only for
                        // its size.
                        BitArray hour = new BitArray(startOfDSTHour.AsBytes());
                        // Clearing discards the attribute's old value, so only the five extracted
                        // hour bits reach ToInt.
                        hour.SetAll(false);
                        for (int i = hourBitStart, j = 0; i <= hourBitEnd; i++, j++)
                        {
                            hour[j] = startOfDSTBitArray[i];
                        }
                        Int16 intHour = (Int16)ToInt(ref hour);
                        startOfDSTHour.ChangeFrom(this, intHour, true);
                    }
                }

                if (startOfDSTDayParameter != null)
                {
                    IExtendedAttribute startOfDSTDay = startOfDSTDayParameter.GetAttribute("Value");
                    if (startOfDSTDay != null)
                    {
                        // Day takes three bits (6-8), so it spans the byte boundary: bits 6 and 7
                        // come from byte 0 and bit 8 from the low bit of byte 1.
                        BitArray day = new BitArray(startOfDSTDay.AsBytes());
                        day.SetAll(false);
                        for (int i = dayBitStart, j = 0; i <= dayBitEnd; i++, j++)
                        {
                            day[j] = startOfDSTBitArray[i];
                        }
                        Int16 intDay = (Int16)ToInt(ref day);

                        startOfDSTDay.ChangeFrom(this, intDay, true);
                    }
                }
                if (startOfDSTWeekParameter != null)
                {
                    IExtendedAttribute startOfDSTWeek = startOfDSTWeekParameter.GetAttribute("Value");
                    if (startOfDSTWeek != null)
                    {
                        BitArray week = new BitArray(startOfDSTWeek.AsBytes());
                        week.SetAll(false);
                        for (int i = weekBitStart, j = 0; i <= weekBitEnd; i++, j++)
                        {
                            week[j] = startOfDSTBitArray[i];
                        }
                        Int16 intWeek = (Int16)ToInt(ref week);

                        startOfDSTWeek.ChangeFrom(this, intWeek, true);
                    }
                }

                if (startOfDSTMonthParameter != null)
                {
                    IExtendedAttribute startOfDSTMonth = startOfDSTMonthParameter.GetAttribute("Value");
                    if (startOfDSTMonth != null)
                    {
                        // Month is the top nibble of byte 1, bits 12-15, and is cleared and copied
                        // the same way.
                        BitArray month = new BitArray(startOfDSTMonth.AsBytes());
                        month.SetAll(false);
                        for (int i = monthBitStart, j = 0; i <= monthBitEnd; i++, j++)
                        {
                            month[j] = startOfDSTBitArray[i];
                        }
                        Int16 intMonth = (Int16)ToInt(ref month);

                        startOfDSTMonth.ChangeFrom(this, intMonth, true);
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the end of DST.
        /// </summary>
        /// <param name="endOfDST">The end of DST.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void DecodeEndOfDST(ref Byte[] endOfDST, IConfiguration sntpConfiguration)
        {
            // Same bit layout and steps as DecodeStartOfDST, applied to the DSTEnd parameters and
            // to the word taken from Data offset 134.
            if (sntpConfiguration != null)
            {
                UInt16 hourBitStart = 1;
                UInt16 hourBitEnd = 5;
                UInt16 dayBitStart = 6;
                UInt16 dayBitEnd = 8;
                UInt16 weekBitStart = 9;
                UInt16 weekBitEnd = 11;
                UInt16 monthBitStart = 12;
                UInt16 monthBitEnd = 15;
                IParameter endOfDSTHourParameter = sntpConfiguration.GetParameter("DSTEndDateHour");
                IParameter endOfDSTDayParameter = sntpConfiguration.GetParameter("DSTEndDateDay");
                IParameter endOfDSTWeekParameter = sntpConfiguration.GetParameter("DSTEndDateWeek");
                IParameter endOfDSTMonthParameter = sntpConfiguration.GetParameter("DSTEndDateMonth");
                BitArray endOfDSTBitArray = new BitArray(endOfDST);

                if (endOfDSTHourParameter != null)
                {
                    IExtendedAttribute endOfDSTHour = endOfDSTHourParameter.GetAttribute("Value");
                    if (endOfDSTHour != null)
                    {
                        // Cleared before filling, so the attribute's previous hour bits never mix
                        // with the decoded ones.
                        BitArray hour = new BitArray(endOfDSTHour.AsBytes());
                        hour.SetAll(false);
                        for (int i = hourBitStart, j = 0; i <= hourBitEnd; i++, j++)
                        {
                            hour[j] = endOfDSTBitArray[i];
                        }
                        Int16 intHour = (Int16)ToInt(ref hour);

                        endOfDSTHour.ChangeFrom(this, intHour, true);
                    }
                }

                if (endOfDSTDayParameter != null)
                {
                    IExtendedAttribute endOfDSTDay = endOfDSTDayParameter.GetAttribute("Value");
                    if (endOfDSTDay != null)
                    {
                        BitArray day = new BitArray(endOfDSTDay.AsBytes());
                        day.SetAll(false);
                        for (int i = dayBitStart, j = 0; i <= dayBitEnd; i++, j++)
                        {
                            day[j] = endOfDSTBitArray[i];
                        }
                        Int16 intDay = (Int16)ToInt(ref day);

                        endOfDSTDay.ChangeFrom(this, intDay, true);
                    }
                }
                if (endOfDSTWeekParameter != null)
                {
                    IExtendedAttribute endOfDSTWeek = endOfDSTWeekParameter.GetAttribute("Value");
                    if (endOfDSTWeek != null)
                    {
                        BitArray week = new BitArray(endOfDSTWeek.AsBytes());
                        week.SetAll(false);
                        for (int i = weekBitStart, j = 0; i <= weekBitEnd; i++, j++)
                        {
                            week[j] = endOfDSTBitArray[i];
                        }
                        Int16 intWeek = (Int16)ToInt(ref week);

                        endOfDSTWeek.ChangeFrom(this, intWeek, true);
                    }
                }

                if (endOfDSTMonthParameter != null)
                {
                    IExtendedAttribute endOfDSTMonth = endOfDSTMonthParameter.GetAttribute("Value");
                    if (endOfDSTMonth != null)
                    {
                        BitArray month = new BitArray(endOfDSTMonth.AsBytes());
                        month.SetAll(false);
                        for (int i = monthBitStart, j = 0; i <= monthBitEnd; i++, j++)
                        {
                            month[j] = endOfDSTBitArray[i];
                        }
                        Int16 intMonth = (Int16)ToInt(ref month);

                        endOfDSTMonth.ChangeFrom(this, intMonth, true);
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the user set time.
        /// </summary>
        /// <param name="userSetTime">The user set time.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void DecodeUserSetTime(ref Byte[] userSetTime, IConfiguration sntpConfiguration)
        {
            // Splits the 8-byte block into three 16-bit words and a millisecond word, each read
            // with its first byte as bits 0-7. Year comes from bits 0-6 of bytes 0-1, day from
            // bits 0-4 and month from bits 8-11 of bytes 2-3, and minutes from bits 0-5 and hour
            // from bits 8-12 of bytes 4-5. Bits outside these ranges are ignored.
            if (sntpConfiguration != null)
            {
                UInt16 yearBitStart = 0;
                UInt16 yearBitEnd = 6;
                UInt16 dayBitStart = 0;
                UInt16 dayBitEnd = 4;
                UInt16 monthBitStart = 8;
                UInt16 monthBitEnd = 11;
                UInt16 minutesBitStart = 0;
                UInt16 minutesBitEnd = 5;
                UInt16 hourBitStart = 8;
                UInt16 hourBitEnd = 12;
                IParameter yearParameter = sntpConfiguration.GetParameter("CurrentYYYY");
                IParameter monthParameter = sntpConfiguration.GetParameter("CurrentMM");
                IParameter dayParameter = sntpConfiguration.GetParameter("CurrentDD");
                IParameter hourParameter = sntpConfiguration.GetParameter("CurrentHour");
                IParameter minutesParameter = sntpConfiguration.GetParameter("CurrentMinutes");
                IParameter milliSecondsParameter = sntpConfiguration.GetParameter("CurrentMilliSeconds");
                // Slices the block at offsets 0, 2, 4 and 6, so userSetTime must be at least 8
                // bytes long.
                int dataIndex = 0;
                Byte[] yearData = new Byte[2];
                Byte[] dayMonthData = new Byte[2];
                Byte[] minutesHourData = new Byte[2];
                Byte[] milliSecondsData = new Byte[2];

                Array.Copy(userSetTime, dataIndex, yearData, 0, yearData.Length);
                dataIndex = dataIndex + yearData.Length;
                Array.Copy(userSetTime, dataIndex, dayMonthData, 0, dayMonthData.Length);
                dataIndex = dataIndex + dayMonthData.Length;
                Array.Copy(userSetTime, dataIndex, minutesHourData, 0, minutesHourData.Length);
                dataIndex = dataIndex + minutesHourData.Length;
                Array.Copy(userSetTime, dataIndex, milliSecondsData, 0, milliSecondsData.Length);

                BitArray yearBitArray = new BitArray(yearData);

                if (yearParameter != null)
                {
                    IExtendedAttribute year = yearParameter.GetAttribute("Value");
                    if (year != null)
                    {
                        // Only seven bits reach ToInt, so the year field carries 0 to 127. Bit 7
                        // of byte 0 and the whole of byte 1 are dropped.
                        BitArray yearBit = new BitArray(year.AsBytes());
                        yearBit.SetAll(false);
                        for (int i = yearBitStart, j = 0; i <= yearBitEnd; i++, j++)
                        {
                            yearBit[j] = yearBitArray[i];
                        }
                        Int16 intYear = (Int16)ToInt(ref yearBit);
                        year.ChangeFrom(this, intYear, true);
                    }
                }

                BitArray dayMonthBitArray = new BitArray(dayMonthData);

                if (dayParameter != null)
                {
                    IExtendedAttribute dayValue = dayParameter.GetAttribute("Value");
                    if (dayValue != null)
                    {
                        // Day and month share one word. Day comes from the low five bits of byte 2
                        // and month from the low four bits of byte 3. For example, bytes 0x0F,
                        // 0x06 give day bits 01111 and month bits 0110, that is 15 and 6 when read
                        // least significant first.
                        BitArray day = new BitArray(dayValue.AsBytes());
                        day.SetAll(false);
                        for (int i = dayBitStart, j = 0; i <= dayBitEnd; i++, j++)
                        {
                            day[j] = dayMonthBitArray[i];
                        }
                        Int16 intDay = (Int16)ToInt(ref day);
                        dayValue.ChangeFrom(this, intDay, true);
                    }
                }

                if (monthParameter != null)
                {
                    IExtendedAttribute monthValue = monthParameter.GetAttribute("Value");
                    if (monthValue != null)
                    {
                        BitArray month = new BitArray(monthValue.AsBytes());
                        month.SetAll(false);
                        for (int i = monthBitStart, j = 0; i <= monthBitEnd; i++, j++)
                        {
                            month[j] = dayMonthBitArray[i];
                        }
                        Int16 intMonth = (Int16)ToInt(ref month);
                        monthValue.ChangeFrom(this, intMonth, true);
                    }
                }

                BitArray minutesHourBitArray = new BitArray(minutesHourData);

                if (minutesParameter != null)
                {
                    IExtendedAttribute minutes = minutesParameter.GetAttribute("Value");
                    if (minutes != null)
                    {
                        // Minutes and hour share the third word. Bytes 0x1E, 0x0E give minute bits
                        // for 30 and hour bits for 14 under the same reading; bits 6-7 and 13-15
                        // are ignored.
                        BitArray minute = new BitArray(minutes.AsBytes());
                        minute.SetAll(false);
                        for (int i = minutesBitStart, j = 0; i <= minutesBitEnd; i++, j++)
                        {
                            minute[j] = minutesHourBitArray[i];
                        }
                        Int16 intMinute = (Int16)ToInt(ref minute);
                        minutes.ChangeFrom(this, intMinute, true);
                    }
                }

                if (hourParameter != null)
                {
                    IExtendedAttribute hour = hourParameter.GetAttribute("Value");
                    if (hour != null)
                    {
                        BitArray hourBit = new BitArray(hour.AsBytes());
                        hourBit.SetAll(false);
                        for (int i = hourBitStart, j = 0; i <= hourBitEnd; i++, j++)
                        {
                            hourBit[j] = minutesHourBitArray[i];
                        }
                        Int16 intHour = (Int16)ToInt(ref hourBit);
                        hour.ChangeFrom(this, intHour, true);
                    }
                }

                if (milliSecondsParameter != null)
                {
                    IExtendedAttribute milliSeconds = milliSecondsParameter.GetAttribute("Value");
                    if (milliSeconds != null)
                    {
                        // Milliseconds skip the bit handling: the last two bytes are read whole as
                        // a UInt16 in host byte order. On a little-endian host byte 6 is the low
                        // byte, so 0xE8, 0x03 gives 1000.
                        UInt16 intMilliseconds = 0;
                        intMilliseconds = BitConverter.ToUInt16(milliSecondsData, 0);
                        milliSeconds.ChangeFrom(this, intMilliseconds, true);
                    }
                }
            }
        }

        /// <summary>
        /// Encodes the end of DST.
        /// </summary>
        /// <param name="endOfDST">The end of DST.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void EncodeEndOfDST(ref Byte[] endOfDST, IConfiguration sntpConfiguration)
        {
            // Packs the DSTEnd hour, day, week and month into the 16-bit layout that
            // DecodeEndOfDST reads: hour in bits 1-5, day in 6-8, week in 9-11 and month in 12-15.
            // Each field takes the lowest bits of its attribute's byte form, so larger values are
            // cut; an hour of 33 (100001) keeps 00001, that is 1.
            if (sntpConfiguration != null)
            {
                UInt16 hourBitStart = 1;
                UInt16 hourBitEnd = 5;
                UInt16 dayBitStart = 6;
                UInt16 dayBitEnd = 8;
                UInt16 weekBitStart = 9;
                UInt16 weekBitEnd = 11;
                UInt16 monthBitStart = 12;
                UInt16 monthBitEnd = 15;
                IParameter endOfDSTHourParameter = sntpConfiguration.GetParameter("DSTEndDateHour");
                IParameter endOfDSTDayParameter = sntpConfiguration.GetParameter("DSTEndDateDay");
                IParameter endOfDSTWeekParameter = sntpConfiguration.GetParameter("DSTEndDateWeek");
                IParameter endOfDSTMonthParameter = sntpConfiguration.GetParameter("DSTEndDateMonth");
                // Starts from the incoming buffer, which EncodeData passes zeroed. Bit 0, and any
                // field whose parameter or attribute is missing, keep that prior value.
                BitArray endOfDSTBitArray = new BitArray(endOfDST);

                if (endOfDSTHourParameter != null)
                {
                    IExtendedAttribute endOfDSTHour = endOfDSTHourParameter.GetAttribute("Value");
                    if (endOfDSTHour != null)
                    {
                        // The attribute's byte form must be at least one byte long, because five
                        // bits are read from it.
                        BitArray hour = new BitArray(endOfDSTHour.AsBytes());
                        for (int i = hourBitStart, j = 0; i <= hourBitEnd; i++, j++)
                        {
                            endOfDSTBitArray[i] = hour[j];
                        }
                    }
                }

                if (endOfDSTDayParameter != null)
                {
                    IExtendedAttribute endOfDSTDay = endOfDSTDayParameter.GetAttribute("Value");
                    if (endOfDSTDay != null)
                    {
                        BitArray day = new BitArray(endOfDSTDay.AsBytes());
                        for (int i = dayBitStart, j = 0; i <= dayBitEnd; i++, j++)
                        {
                            endOfDSTBitArray[i] = day[j];
                        }
                    }
                }
                if (endOfDSTWeekParameter != null)
                {
                    IExtendedAttribute endOfDSTWeek = endOfDSTWeekParameter.GetAttribute("Value");
                    if (endOfDSTWeek != null)
                    {
                        BitArray week = new BitArray(endOfDSTWeek.AsBytes());
                        for (int i = weekBitStart, j = 0; i <= weekBitEnd; i++, j++)
                        {
                            endOfDSTBitArray[i] = week[j];
                        }
                    }
                }

                if (endOfDSTMonthParameter != null)
                {
                    IExtendedAttribute endOfDSTMonth = endOfDSTMonthParameter.GetAttribute("Value");
                    if (endOfDSTMonth != null)
                    {
                        BitArray month = new BitArray(endOfDSTMonth.AsBytes());
                        for (int i = monthBitStart, j = 0; i <= monthBitEnd; i++, j++)
                        {
                            endOfDSTBitArray[i] = month[j];
                        }
                    }
                }
                // Turns the 16 bits back into two bytes, with bits 0-7 in byte 0, then swaps the
                // pair; EncodeData later runs SwapAlternateBytes over the result too. Because
                // endOfDST is passed by ref, the caller's variable now refers to this new array.
                endOfDST = BitArrayToByteArray(endOfDSTBitArray, 0, endOfDSTBitArray.Length);
                Array.Reverse(endOfDST);
            }
        }

        /// <summary>
        /// Encodes the start of DST.
        /// </summary>
        /// <param name="startOfDST">The start of DST.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void EncodeStartOfDST(ref Byte[] startOfDST, IConfiguration sntpConfiguration)
        {
            // Mirror of EncodeEndOfDST for the DSTStart parameters. Example: hour 2, day 1, week 2
            // and month 3 set bits 2, 6, 10, 12 and 13, giving bytes 0x44, 0x34. The reverse at
            // the end turns these into 0x34, 0x44, which is the value 0x3444 read most significant
            // byte first.
            if (sntpConfiguration != null)
            {
                UInt16 hourBitStart = 1;
                UInt16 hourBitEnd = 5;
                UInt16 dayBitStart = 6;
                UInt16 dayBitEnd = 8;
                UInt16 weekBitStart = 9;
                UInt16 weekBitEnd = 11;
                UInt16 monthBitStart = 12;
                UInt16 monthBitEnd = 15;
                IParameter startOfDSTHourParameter = sntpConfiguration.GetParameter("DSTStartDateHour");
                IParameter startOfDSTDayParameter = sntpConfiguration.GetParameter("DSTStartDateDay");
                IParameter startOfDSTWeekParameter = sntpConfiguration.GetParameter("DSTStartDateWeek");
                IParameter startOfDSTMonthParameter = sntpConfiguration.GetParameter("DSTStartDateMonth");
                BitArray startOfDSTBitArray = new BitArray(startOfDST);

                if (startOfDSTHourParameter != null)
                {
                    IExtendedAttribute startOfDSTHour = startOfDSTHourParameter.GetAttribute("Value");
                    if (startOfDSTHour != null)
                    {
                        BitArray hour = new BitArray(startOfDSTHour.AsBytes());
                        for (int i = hourBitStart, j = 0; i <= hourBitEnd; i++, j++)
                        {
                            startOfDSTBitArray[i] = hour[j];
                        }
                    }
                }

                if (startOfDSTDayParameter != null)
                {
                    IExtendedAttribute startOfDSTDay = startOfDSTDayParameter.GetAttribute("Value");
                    if (startOfDSTDay != null)
                    {
                        BitArray day = new BitArray(startOfDSTDay.AsBytes());
                        for (int i = dayBitStart, j = 0; i <= dayBitEnd; i++, j++)
                        {
                            startOfDSTBitArray[i] = day[j];
                        }
                    }
                }
                if (startOfDSTWeekParameter != null)
                {
                    IExtendedAttribute startOfDSTWeek = startOfDSTWeekParameter.GetAttribute("Value");
                    if (startOfDSTWeek != null)
                    {
                        BitArray week = new BitArray(startOfDSTWeek.AsBytes());
                        for (int i = weekBitStart, j = 0; i <= weekBitEnd; i++, j++)
                        {
                            startOfDSTBitArray[i] = week[j];
                        }
                    }
                }

                if (startOfDSTMonthParameter != null)
                {
                    IExtendedAttribute startOfDSTMonth = startOfDSTMonthParameter.GetAttribute("Value");
                    if (startOfDSTMonth != null)
                    {
                        BitArray month = new BitArray(startOfDSTMonth.AsBytes());
                        for (int i = monthBitStart, j = 0; i <= monthBitEnd; i++, j++)
                        {
                            startOfDSTBitArray[i] = month[j];
                        }
                    }
                }
                // Replaces the caller's array through ref with the two packed bytes in reversed
                // order, before EncodeData swaps them.
                startOfDST = BitArrayToByteArray(startOfDSTBitArray, 0, startOfDSTBitArray.Length);
                Array.Reverse(startOfDST);
            }
        }

        /// <summary>
        /// Decodes the time difference from GMT.
        /// </summary>
        /// <param name="timeDifferenceFromGMT">The time difference from GMT.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void DecodeTimeDifferenceFromGMT(ref Byte[] timeDifferenceFromGMT, IConfiguration sntpConfiguration)
        {
            // Expects the word already byte-reversed by DecodeData. Bit 15 becomes the PM
            // attribute, bits 0-7 the Minutes attribute and bits 8-12 the Hour attribute of the
            // single TimeZone parameter. All three attributes must exist, otherwise nothing
            // changes.
            if (sntpConfiguration != null)
            {
                BitArray timeDifferenceBits = new BitArray(timeDifferenceFromGMT);
                IParameter timeZoneParameter = sntpConfiguration.GetParameter("TimeZone");
                if (timeZoneParameter != null)
                {
                    UInt16 minutes32BitStart = 0;//minutes + min/hour/pm
                    UInt16 minutes32BitEnd = 7;//minutes + min/hour/pm
                    UInt16 hours32BitStart = 8;
                    UInt16 hours32BitEnd = 12;//hours + min/hour/pm
                    UInt16 PM16BitStart = 15;
                    IExtendedAttribute pmAttribute = timeZoneParameter.GetAttribute("PM");
                    IExtendedAttribute hoursAttribute = timeZoneParameter.GetAttribute("Hour");
                    IExtendedAttribute minutesAttribute = timeZoneParameter.GetAttribute("Minutes");
                    BitArray timeDifferenceBitArray = new BitArray(0);
                    // The Length check guards against an empty buffer. With the 2-byte slice from
                    // DecodeData it is always 16.
                    if (pmAttribute != null && hoursAttribute != null && minutesAttribute != null && timeDifferenceBits.Length > 0)
                    {
                        pmAttribute.ChangeFrom(this, timeDifferenceBits[PM16BitStart], true);
                        Byte[] minuteBitData = minutesAttribute.AsBytes();
                        // Each target array is sized from the attribute's current byte form and
                        // then cleared. That form must be at least two bytes: eight minute bits
                        // are written into it, and BitConverter.ToUInt16 reads two bytes back.
                        BitArray minuteBitArray = new BitArray(minuteBitData);
                        minuteBitArray.SetAll(false);
                        Byte[] hourBitData = hoursAttribute.AsBytes();
                        BitArray hourBitArray = new BitArray(hourBitData);
                        hourBitArray.SetAll(false);
                        for (int i = minutes32BitStart, j = 0; i <= minutes32BitEnd; i++, j++)
                        {
                            minuteBitArray[j] = timeDifferenceBits[i];
                        }
                        for (int i = hours32BitStart, j = 0; i <= hours32BitEnd; i++, j++)
                        {
                            hourBitArray[j] = timeDifferenceBits[i];
                        }
                        // Example on a little-endian host: reversed bytes 0x1E, 0x85 give PM true,
                        // minutes 30 and hour 5. 0x85 is 1000 0101, so bit 15 is set and bits 8-12
                        // hold 5.
                        minuteBitData = BitArrayToByteArray(minuteBitArray, 0, minuteBitArray.Length);
                        hourBitData = BitArrayToByteArray(hourBitArray, 0, hourBitArray.Length);
                        minutesAttribute.ChangeFrom(this, BitConverter.ToUInt16(minuteBitData, 0), true);
                        hoursAttribute.ChangeFrom(this, BitConverter.ToUInt16(hourBitData, 0), true);
                    }
                }
            }

        }

        /// <summary>
        /// Encodes the time difference from GMT.
        /// </summary>
        /// <param name="timeDifferenceFromGMT">The time difference from GMT.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void EncodeTimeDifferenceFromGMT(ref Byte[] timeDifferenceFromGMT, IConfiguration sntpConfiguration)
        {
            // Builds the word that DecodeTimeDifferenceFromGMT reads. Minutes fill bits 0-7 from
            // the whole first byte of the Minutes value, hour fills bits 8-12 from the low five
            // bits of the Hour value, and PM sets bit 15; bits 13 and 14 stay as passed in. This
            // encoder does no Array.Reverse, so for hour 5, minutes 30 and PM true the result is
            // 0x1E, 0x85.
            if (sntpConfiguration != null)
            {
                BitArray timeDifferenceBits = new BitArray(timeDifferenceFromGMT);
                IParameter timeZoneParameter = sntpConfiguration.GetParameter("TimeZone");
                if (timeZoneParameter != null)
                {
                    UInt16 minutes32BitStart = 0;//minutes + min/hour/pm
                    UInt16 minutes32BitEnd = 7;//minutes + min/hour/pm
                    UInt16 hours32BitStart = 8;
                    UInt16 hours32BitEnd = 12;//hours + min/hour/pm
                    UInt16 PM16BitStart = 15;
                    IExtendedAttribute pmAttribute = timeZoneParameter.GetAttribute("PM");
                    IExtendedAttribute hoursAttribute = timeZoneParameter.GetAttribute("Hour");
                    IExtendedAttribute minutesAttribute = timeZoneParameter.GetAttribute("Minutes");
                    BitArray timeDifferenceBitArray = new BitArray(0);
                    if (pmAttribute != null && hoursAttribute != null && minutesAttribute != null && timeDifferenceBits.Length > 0)
                    {
                        // AsBoolean decides the PM bit. If any of the three attributes is missing,
                        // the whole word is left as passed in.
                        timeDifferenceBits[PM16BitStart] = pmAttribute.AsBoolean();
                        Byte[] minuteBitData = minutesAttribute.AsBytes();
                        // minuteBitArray is built before the Array.Reverse two lines down and
                        // holds its own copy of the bits. The minutes therefore come from the
                        // attribute's bytes in their original order.
                        BitArray minuteBitArray = new BitArray(minuteBitData);
                        Byte[] hourBitData = hoursAttribute.AsBytes();
                        Array.Reverse(minuteBitData);
                        BitArray hourBitArray = new BitArray(hourBitData);
                        for (int i = minutes32BitStart, j = 0; i <= minutes32BitEnd; i++, j++)
                        {
                            timeDifferenceBits[i] = minuteBitArray[j];
                        }
                        for (int i = hours32BitStart, j = 0; i <= hours32BitEnd; i++, j++)
                        {
                            timeDifferenceBits[i] = hourBitArray[j];
                        }
                    }
                }
                // Runs whenever a configuration exists, even without a TimeZone parameter, so the
                // caller always receives a fresh 2-byte array.
                timeDifferenceFromGMT = BitArrayToByteArray(timeDifferenceBits, 0, timeDifferenceBits.Length);
            }
        }

        /// <summary>
        /// Decodes the control data.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void DecodeControlData(ref Byte[] control, IConfiguration sntpConfiguration)
        {
            // Reads the control word with byte 0 as bits 0-7: time-zone selection in bits 0-6,
            // polling interval in bits 8-13, SNTP enable in bit 14 and daylight-saving enable in
            // bit 15; bit 7 is not read. The enable bits go to their attributes as bools, and the
            // two numbers are unpacked into cleared arrays and written as UInt16. On a
            // little-endian host, bytes 0x05, 0x4A give time zone 5, polling interval 10, SNTP on
            // and daylight saving off.
            UInt16 timezoneBitStart = 0;
            UInt16 timezoneBitEnd = 6;
            UInt16 pollingIntervalBitStart = 8;
            UInt16 pollingIntervalBitEnd = 13;
            UInt16 sntpEnableBit = 14;
            UInt16 daylightSavingEnableBit = 15;
            BitArray controlBits = new BitArray(control);

            if (sntpConfiguration != null)
            {
                IParameter sntpEnableParameter = sntpConfiguration.GetParameter("EnableSNTP");
                if (sntpEnableParameter != null)
                {
                    IExtendedAttribute sntpEnableAttribute = sntpEnableParameter.GetAttribute("Value");
                    if (sntpEnableAttribute != null)
                    {
                        sntpEnableAttribute.ChangeFrom(this, controlBits[sntpEnableBit], true);
                    }
                }
                IParameter daylightSavingEnableParameter = sntpConfiguration.GetParameter("EnableDayLightSaving");
                if (daylightSavingEnableParameter != null)
                {
                    IExtendedAttribute daylightSavingEnableAttribute = daylightSavingEnableParameter.GetAttribute("Value");
                    if (daylightSavingEnableAttribute != null)
                    {
                        daylightSavingEnableAttribute.ChangeFrom(this, controlBits[daylightSavingEnableBit], true);
                    }
                }
                IParameter pollingIntervalParameter = sntpConfiguration.GetParameter("PollingInterval");
                if (pollingIntervalParameter != null)
                {
                    IExtendedAttribute pollingIntervalAttribute = pollingIntervalParameter.GetAttribute("Value");
                    if (pollingIntervalAttribute != null)
                    {
                        // The attribute's byte form must be at least two bytes long, because
                        // BitConverter.ToUInt16 reads two bytes from the rebuilt array.
                        Byte[] pollingIntervalByte = pollingIntervalAttribute.AsBytes();
                        BitArray pollingInterval = new BitArray(pollingIntervalByte);
                        pollingInterval.SetAll(false);
                        for (int i = pollingIntervalBitStart, j = 0; i <= pollingIntervalBitEnd; i++, j++)
                        {
                            pollingInterval[j] = controlBits[i];
                        }
                        pollingIntervalByte = BitArrayToByteArray(pollingInterval, 0, pollingInterval.Length);
                        pollingIntervalAttribute.ChangeFrom(this, BitConverter.ToUInt16(pollingIntervalByte, 0), true);
                    }
                }

                IParameter timeZoneSelectionParameter = sntpConfiguration.GetParameter("TimezoneSelection");
                if (timeZoneSelectionParameter != null)
                {
                    IExtendedAttribute timeZoneSelectionAttribute = timeZoneSelectionParameter.GetAttribute("Value");
                    if (timeZoneSelectionAttribute != null)
                    {
                        // Same precondition for the time-zone value: it needs room for seven bits
                        // and two bytes for the ToUInt16 read.
                        Byte[] timeZoneBits = timeZoneSelectionAttribute.AsBytes();
                        BitArray timeZone = new BitArray(timeZoneBits);
                        timeZone.SetAll(false);
                        for (int i = timezoneBitStart, j = 0; i <= timezoneBitEnd; i++, j++)
                        {
                            timeZone[j] = controlBits[i];
                        }
                        timeZoneBits = BitArrayToByteArray(timeZone, 0, timeZone.Length);
                        timeZoneSelectionAttribute.ChangeFrom(this, BitConverter.ToUInt16(timeZoneBits, 0), true);
                    }
                }
            }
        }

        /// <summary>
        /// Encodes the control data.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void EncodeControlData(ref Byte[] control, IConfiguration sntpConfiguration)
        {
            // Writes into the seed bits handed in by EncodeData. Time-zone selection goes from the
            // low seven bits of its value into bits 0-6, polling interval from the low six bits
            // into bits 8-13, SNTP enable into bit 14 and daylight saving into bit 15. Bits whose
            // parameter or attribute is missing keep their seed value.
            UInt16 timezoneBitStart = 0;
            UInt16 timezoneBitEnd = 6;
            UInt16 timezoneBit7 = 7;
            UInt16 pollingIntervalBitStart = 8;
            UInt16 pollingIntervalBitEnd = 13;
            UInt16 sntpEnableBit = 14;
            UInt16 daylightSavingEnableBit = 15;
            BitArray controlBits = new BitArray(control);
            if (sntpConfiguration != null)
            {
                IParameter sntpEnableParameter = sntpConfiguration.GetParameter("EnableSNTP");
                if (sntpEnableParameter != null)
                {
                    IExtendedAttribute sntpEnableAttribute = sntpEnableParameter.GetAttribute("Value");
                    if (sntpEnableAttribute != null)
                    {
                        // Each enable flag compares the value's string form with "1", so only a
                        // value that prints as exactly 1 sets the bit; a boolean true would print
                        // as "True" and clear it. Bit 7 is forced to zero here only when the
                        // EnableSNTP attribute exists.
                        bool isSntpEnable = sntpEnableAttribute.AsObject().ToString() == "1";
                        controlBits[sntpEnableBit] = isSntpEnable;
                        controlBits[timezoneBit7] = false;
                    }
                }
                IParameter daylightSavingEnableParameter = sntpConfiguration.GetParameter("EnableDayLightSaving");
                if (daylightSavingEnableParameter != null)
                {
                    IExtendedAttribute daylightSavingEnableAttribute = daylightSavingEnableParameter.GetAttribute("Value");
                    if (daylightSavingEnableAttribute != null)
                    {
                        bool isDaylightSavingEnable = daylightSavingEnableAttribute.AsObject().ToString() == "1";
                        controlBits[daylightSavingEnableBit] = isDaylightSavingEnable;
                    }
                }
                IParameter pollingIntervalParameter = sntpConfiguration.GetParameter("PollingInterval");
                if (pollingIntervalParameter != null)
                {
                    IExtendedAttribute pollingIntervalAttribute = pollingIntervalParameter.GetAttribute("Value");
                    if (pollingIntervalAttribute != null)
                    {
                        Byte[] pollingIntervalBits = pollingIntervalAttribute.AsBytes();
                        BitArray pollingInterval = new BitArray(pollingIntervalBits);
                        // Values above 63 lose their upper bits; for example, 70 (1000110) is
                        // stored as 6.
                        for (int i = pollingIntervalBitStart, j = 0; i <= pollingIntervalBitEnd; i++, j++)
                        {
                            controlBits[i] = pollingInterval[j];
                        }
                    }
                }

                IParameter timeZoneSelectionParameter = sntpConfiguration.GetParameter("TimezoneSelection");
                if (timeZoneSelectionParameter != null)
                {
                    IExtendedAttribute timeZoneSelectionAttribute = timeZoneSelectionParameter.GetAttribute("Value");
                    if (timeZoneSelectionAttribute != null)
                    {
                        Byte[] timeZoneSelectionBits = timeZoneSelectionAttribute.AsBytes();
                        BitArray timeZone = new BitArray(timeZoneSelectionBits);
                        // Only seven bits fit, so time-zone selections above 127 wrap; 130 becomes
                        // 2.
                        for (int i = timezoneBitStart, j = 0; i <= timezoneBitEnd; i++, j++)
                        {
                            controlBits[i] = timeZone[j];
                        }
                    }
                }
                // Example: time zone 5, polling 10, SNTP on and daylight saving off give bytes
                // 0x05, 0x4A. The reverse turns these into 0x4A, 0x05 before EncodeData applies
                // SwapAlternateBytes, and the new array reaches the caller through ref.
                control = BitArrayToByteArray(controlBits, 0, controlBits.Length);
                Array.Reverse(control);
            }
        }

        /// <summary>
        /// Encodes the user set time.
        /// </summary>
        /// <param name="userSetTime">The user set time.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void EncodeUserSetTime(ref Byte[] userSetTime, IConfiguration sntpConfiguration)
        {
            // Packs the current date and time into the layout that DecodeUserSetTime reads,
            // starting from the block's existing bytes so that bits outside each field are kept.
            // This encoder reverses no word, and EncodeData does not swap this block, so byte 0 of
            // each word holds bits 0-7.
            Byte[] milliSeconds = new Byte[2];
            UInt16 yearBitStart = 0;
            UInt16 yearBitEnd = 6;
            UInt16 dayBitStart = 0;
            UInt16 dayBitEnd = 4;
            UInt16 monthBitStart = 8;
            UInt16 monthBitEnd = 11;
            UInt16 minutesBitStart = 0;
            UInt16 minutesBitEnd = 5;
            UInt16 hourBitStart = 8;
            UInt16 hourBitEnd = 12;
            // userSetTime must be at least 6 bytes long for these reads and 8 for the millisecond
            // copy at the end; EncodeData passes 8.
            BitArray yearBitArray = new BitArray(new Byte[] { userSetTime[0], userSetTime[1] });
            BitArray dayMonthBitArray = new BitArray(new Byte[] { userSetTime[2], userSetTime[3] });
            BitArray minutesHourBitArray = new BitArray(new Byte[] { userSetTime[4], userSetTime[5] });
            if (sntpConfiguration != null)
            {
                IParameter yearParameter = sntpConfiguration.GetParameter("CurrentYYYY");
                IParameter monthParameter = sntpConfiguration.GetParameter("CurrentMM");
                IParameter dayParameter = sntpConfiguration.GetParameter("CurrentDD");
                IParameter hourParameter = sntpConfiguration.GetParameter("CurrentHour");
                IParameter minutesParameter = sntpConfiguration.GetParameter("CurrentMinutes");
                IParameter milliSecondsParameter = sntpConfiguration.GetParameter("CurrentMilliSeconds");
                if (yearParameter != null)
                {
                    IExtendedAttribute yearValue = yearParameter.GetAttribute("Value");
                    if (yearValue != null)
                    {
                        // Only the low seven bits of the year are kept. A year value of 24 is
                        // stored as 0x18, while 200 would become 72.
                        BitArray year = new BitArray(yearValue.AsBytes());
                        for (int i = yearBitStart, j = 0; i <= yearBitEnd; i++, j++)
                        {
                            yearBitArray[i] = year[j];
                        }
                    }
                }
                if (dayParameter != null)
                {
                    IExtendedAttribute dayValue = dayParameter.GetAttribute("Value");
                    if (dayValue != null)
                    {
                        // Example: day 15 and month 6 give bytes 0x0F, 0x06 for the middle word,
                        // and hour 14 with minutes 30 gives 0x1E, 0x0E for the third word.
                        BitArray day = new BitArray(dayValue.AsBytes());
                        for (int i = dayBitStart, j = 0; i <= dayBitEnd; i++, j++)
                        {
                            dayMonthBitArray[i] = day[j];
                        }
                    }
                }
                if (monthParameter != null)
                {
                    IExtendedAttribute monthValue = monthParameter.GetAttribute("Value");
                    if (monthValue != null)
                    {
                        BitArray month = new BitArray(monthValue.AsBytes());
                        for (int i = monthBitStart, j = 0; i <= monthBitEnd; i++, j++)
                        {
                            dayMonthBitArray[i] = month[j];
                        }
                    }
                }
                if (minutesParameter != null)
                {
                    IExtendedAttribute minuteValue = minutesParameter.GetAttribute("Value");
                    if (minuteValue != null)
                    {
                        BitArray minute = new BitArray(minuteValue.AsBytes());
                        for (int i = minutesBitStart, j = 0; i <= minutesBitEnd; i++, j++)
                        {
                            minutesHourBitArray[i] = minute[j];
                        }
                    }
                }
                if (hourParameter != null)
                {
                    IExtendedAttribute hourValue = hourParameter.GetAttribute("Value");
                    if (hourValue != null)
                    {
                        BitArray hour = new BitArray(hourValue.AsBytes());
                        for (int i = hourBitStart, j = 0; i <= hourBitEnd; i++, j++)
                        {
                            minutesHourBitArray[i] = hour[j];
                        }
                    }
                }
                if (milliSecondsParameter != null)
                {
                    IExtendedAttribute milliSecondsValue = milliSecondsParameter.GetAttribute("Value");
                    if (milliSecondsValue != null)
                    {
                        // Milliseconds are copied as raw bytes in whatever order AsBytes returns
                        // them, and stay 0, 0 when the parameter is missing. The byte form must be
                        // at most two bytes, or the copy at offset 6 runs past the 8-byte block
                        // and Array.Copy throws.
                        milliSeconds = milliSecondsValue.AsBytes();
                    }
                }
            }
            // Each BitArray holds 16 bits, so each conversion yields exactly two bytes, written
            // back at offsets 0, 2 and 4. This method updates the caller's array in place rather
            // than replacing it.
            Byte[] year1 = BitArrayToByteArray(yearBitArray, 0, yearBitArray.Length);
            Array.Copy(year1, 0, userSetTime, 0, year1.Length);
            Byte[] dayMonth = BitArrayToByteArray(dayMonthBitArray, 0, dayMonthBitArray.Length);
            Array.Copy(dayMonth, 0, userSetTime, 2, dayMonth.Length);
            Byte[] minutesHour = BitArrayToByteArray(minutesHourBitArray, 0, minutesHourBitArray.Length);
            Array.Copy(minutesHour, 0, userSetTime, 4, minutesHour.Length);
            Array.Copy(milliSeconds, 0, userSetTime, 6, milliSeconds.Length);
        }

        /// <summary>
        /// Encodes the primary server details.
        /// </summary>
        /// <param name="primaryServer">The primary server.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void EncodePrimaryServerDetails(ref Byte[] primaryServer, IConfiguration sntpConfiguration)
        {
            // Writes the primary server address as NUL-terminated dotted-decimal ASCII at the
            // start of the 64-byte field. sntpConfiguration is used without a null check, so it
            // must not be null.
            IParameter primaryServerIP1Parameter = sntpConfiguration.GetParameter("PrimaryServerIP1");
            IParameter primaryServerIP2Parameter = sntpConfiguration.GetParameter("PrimaryServerIP2");
            IParameter primaryServerIP3Parameter = sntpConfiguration.GetParameter("PrimaryServerIP3");
            IParameter primaryServerIP4Parameter = sntpConfiguration.GetParameter("PrimaryServerIP4");

            if (primaryServerIP1Parameter != null && primaryServerIP2Parameter != null && primaryServerIP3Parameter != null && primaryServerIP4Parameter != null)
            {
                IExtendedAttribute primaryServerIP1Value = primaryServerIP1Parameter.GetAttribute("Value");
                IExtendedAttribute primaryServerIP2Value = primaryServerIP2Parameter.GetAttribute("Value");
                IExtendedAttribute primaryServerIP3Value = primaryServerIP3Parameter.GetAttribute("Value");
                IExtendedAttribute primaryServerIP4Value = primaryServerIP4Parameter.GetAttribute("Value");

                if (primaryServerIP1Value != null && primaryServerIP2Value != null && primaryServerIP3Value != null && primaryServerIP4Value != null)
                {
                    // Nothing is written when the first byte of all four parts is zero, so an
                    // all-zero address leaves the field as passed in.
                    if (primaryServerIP1Value.AsBytes()[0] != 0 || primaryServerIP2Value.AsBytes()[0] != 0 || primaryServerIP3Value.AsBytes()[0] != 0 || primaryServerIP4Value.AsBytes()[0] != 0)
                    {
                        Int32 baseValue = 0;
                        // On a big-endian host each octet is taken from byte 1 of its value
                        // instead of byte 0. Each value's byte form must then be at least two
                        // bytes long.
                        if (!BitConverter.IsLittleEndian)
                        {
                            baseValue = 1;
                        }

                        string primaryServerIPAddress = primaryServerIP1Value.AsBytes()[baseValue] + "." + primaryServerIP2Value.AsBytes()[baseValue] + "." + primaryServerIP3Value.AsBytes()[baseValue] + "." + primaryServerIP4Value.AsBytes()[baseValue] + "\0";
                        Byte[] bytePrimaryServerIPAddress = Encoding.ASCII.GetBytes(primaryServerIPAddress);
                        Array.Copy(bytePrimaryServerIPAddress, 0, primaryServer, 0, bytePrimaryServerIPAddress.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Encodes the secondary server details.
        /// </summary>
        /// <param name="secondaryServer">The secondary server.</param>
        /// <param name="sntpConfiguration">The SNTP configuration.</param>
        private void EncodeSecondaryServerDetails(ref Byte[] secondaryServer, IConfiguration sntpConfiguration)
        {
            // Same steps as EncodePrimaryServerDetails for the SecondaryServerIP1 to
            // SecondaryServerIP4 parameters, writing into the secondary 64-byte field.
            IParameter secondaryServerIP1Parameter = sntpConfiguration.GetParameter("SecondaryServerIP1");
            IParameter secondaryServerIP2Parameter = sntpConfiguration.GetParameter("SecondaryServerIP2");
            IParameter secondaryServerIP3Parameter = sntpConfiguration.GetParameter("SecondaryServerIP3");
            IParameter secondaryServerIP4Parameter = sntpConfiguration.GetParameter("SecondaryServerIP4");

            if (secondaryServerIP1Parameter != null && secondaryServerIP2Parameter != null && secondaryServerIP3Parameter != null && secondaryServerIP4Parameter != null)
            {
                IExtendedAttribute secondaryServerIP1Value = secondaryServerIP1Parameter.GetAttribute("Value");
                IExtendedAttribute secondaryServerIP2Value = secondaryServerIP2Parameter.GetAttribute("Value");
                IExtendedAttribute secondaryServerIP3Value = secondaryServerIP3Parameter.GetAttribute("Value");
                IExtendedAttribute secondaryServerIP4Value = secondaryServerIP4Parameter.GetAttribute("Value");

                if (secondaryServerIP1Value != null && secondaryServerIP2Value != null && secondaryServerIP3Value != null && secondaryServerIP4Value != null)
                {
                    if (secondaryServerIP1Value.AsBytes()[0] != 0 || secondaryServerIP2Value.AsBytes()[0] != 0 || secondaryServerIP3Value.AsBytes()[0] != 0 || secondaryServerIP4Value.AsBytes()[0] != 0)
                    {
                        int baseValue = 0;
                        if (!BitConverter.IsLittleEndian)
                        {
                            baseValue = 1;
                        }
                        string secondaryServerIPAddress = secondaryServerIP1Value.AsBytes()[baseValue] + "." + secondaryServerIP2Value.AsBytes()[baseValue] + "." + secondaryServerIP3Value.AsBytes()[baseValue] + "." + secondaryServerIP4Value.AsBytes()[baseValue] + "\0";
                        Byte[] byteSecondaryServerIPAddress = Encoding.ASCII.GetBytes(secondaryServerIPAddress);
                        Array.Copy(byteSecondaryServerIPAddress, 0, secondaryServer, 0, byteSecondaryServerIPAddress.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the given string as the Value of the parameter named by managerDomainNameId. It
        /// does nothing if that parameter or its Value attribute is missing, and sntpConfiguration
        /// must not be null.
        /// </summary>
        private void UpdateDomainName(IConfiguration sntpConfiguration, string managerDomainNameId, string manager1IpAddressAsString)
        {
            IParameter managerDomainNameParameter = sntpConfiguration.GetParameter(managerDomainNameId);
            if (managerDomainNameParameter != null)
            {
                IExtendedAttribute managerDomainNameValue = managerDomainNameParameter.GetAttribute("Value");
                if (managerDomainNameValue != null)
                {
                    managerDomainNameValue.ChangeFrom(this, manager1IpAddressAsString, true);
                }
            }
        }

        private void UpdateIpAddress(IConfiguration sntpConfiguration, string managerId, IPAddress ipAddress)
        {
            IParameter manager1IP1Parameter = sntpConfiguration.GetParameter(managerId + "1");
            IParameter manager1IP2Parameter = sntpConfiguration.GetParameter(managerId + "2");
            IParameter manager1IP3Parameter = sntpConfiguration.GetParameter(managerId + "3");
            IParameter manager1IP4Parameter = sntpConfiguration.GetParameter(managerId + "4");

            if (manager1IP1Parameter != null && manager1IP2Parameter != null && manager1IP3Parameter != null && manager1IP4Parameter != null)
            {
                IExtendedAttribute manager1IP1Value = manager1IP1Parameter.GetAttribute("Value");
                IExtendedAttribute manager1IP2Value = manager1IP2Parameter.GetAttribute("Value");
                IExtendedAttribute manager1IP3Value = manager1IP3Parameter.GetAttribute("Value");
                IExtendedAttribute manager1IP4Value = manager1IP4Parameter.GetAttribute("Value");
                if (manager1IP1Value != null && manager1IP2Value != null && manager1IP3Value != null && manager1IP4Value != null)
                {
                    Byte[] ipAddressAsBytes = ipAddress.GetAddressBytes();
                    manager1IP1Value.ChangeFrom(this, ipAddressAsBytes[0], true);
                    manager1IP2Value.ChangeFrom(this, ipAddressAsBytes[1], true);
                    manager1IP3Value.ChangeFrom(this, ipAddressAsBytes[2], true);
                    manager1IP4Value.ChangeFrom(this, ipAddressAsBytes[3], true);
                }
            }
        }

        /// <summary>
        /// Convert bit array to bytes array.
        /// </summary>
        /// <param name="bits">The data with bits.</param>
        /// <param name="startIndex">The index to start coping.</param>
        /// <param name="count">The bit count to copy from the starting index.</param>
        /// <returns>The byte value.</returns>
        public static byte[] BitArrayToByteArray(BitArray bits, int startIndex, int count)
        {
            // Rounds the bit count up to whole bytes: 16 bits give 2 bytes, and 12 bits also give
            // 2.
            int byteCount = count / 8;
            if (count % 8 > 0)
            {
                byteCount = byteCount + 1;
            }
            Byte[] data = new Byte[byteCount];
            // dataByte collects the current byte and current is the weight of the next bit (1, 2,
            // 4 up to 128). Bits are thus packed least significant first, as in the
            // BitArray(byte[]) constructor; bits 1,0,1,0,0,0,0,0 give 5.
            Byte dataByte = 0;
            Byte current = 1;
            int indexOfTheDataByte = 0;
            for (int index = startIndex; index - startIndex < count; )
            {
                if (bits[index])
                {
                    dataByte = (byte)(dataByte + current);
                }
                index++;
                // A byte is stored each time the absolute index reaches a multiple of 8. Every
                // call in this class passes start 0 and the length of a BitArray built on whole
                // bytes, so every byte of the result is filled.
                if (index % 8 == 0)
                {
                    data[indexOfTheDataByte] = dataByte;
                    indexOfTheDataByte++;
                    dataByte = 0;
                    current = 1;
                }
                else
                {
                    // The byte arithmetic cannot overflow: current peaks at 128 and dataByte at
                    // 255 before both are reset at the byte boundary.
                    current = (byte)(current * 2);
                }
            }
            return data;
        }
    }
}
