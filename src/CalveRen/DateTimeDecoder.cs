using System;
namespace CalveRen
{
    /// <summary>
    /// Date and Time Decoder container class.
    /// </summary>
    public class DateTimeDecoder
    {
        #region "Public Methods"
        /// <summary>
        /// Get Date.
        /// </summary>
        /// <param name="dateBytes">Array of bytes.</param>
        /// <returns>String value in "MM/DD/YY".</returns>
        public string GetDate(Byte[] dateBytes)
        {
            // Reads the first two bytes in machine byte order, which is little-endian on the usual
            // Windows targets; the array must hold at least two bytes.
            UInt16 dateValue = BitConverter.ToUInt16(dateBytes, 0);
            return GetDate(dateValue);
        }

        /// <summary>
        /// Get Date.
        /// </summary>
        /// <param name="dateValue">Day Value.</param>
        /// <returns>String value in "MM/DD/YY".</returns>
        public string GetDate(UInt16 dateValue)
        {
            string decodedValue = "00/00/0000";

            // A zero value means no date stored, so the placeholder is returned as is; its
            // four-digit year does not match the two-digit year format below.
            if (dateValue != 0)
            {
                //Decode the date. Date (DD): 1 - 31
                UInt16 decodedDay = (UInt16)(dateValue & 0x1F);
                //Decode the month. Month (MM): 1 - 12
                UInt16 decodedMonth = (UInt16)((dateValue >> 5) & 0x0F);
                //Decode the year. Year (YYYY): 0 - 127 ; 1980 - 2107
                UInt16 decodedYear = (UInt16)((dateValue >> 9) & 0x7F);
                // Bits 0-4 are the day, 5-8 the month and 9-15 the year offset, which is printed
                // raw rather than added to a base year. Example: 0x2C35 gives day 21, month 1,
                // year 22, so "01/21/22".
                decodedValue = string.Format("{0:00}/{1:00}/{2:00}", decodedMonth, decodedDay, decodedYear);
            }

            return decodedValue;
        }

        /// <summary>
        /// Get Time in Bytes.
        /// </summary>
        /// <param name="timeBytes">Array of bytes representing time.</param>
        /// <returns>String value in "HH:MM".</returns>
        public string GetTime(Byte[] timeBytes)
        {
            // Returned for null input or any length other than two.
            string decodedValue = "00:00";

            if (timeBytes != null && timeBytes.Length == 2)
            {
                //Decode the time. Hour (HH): 0 - 23, Minute (MM): 0 - 59
                UInt16 decodedMinutes = Convert.ToUInt16(timeBytes[0].ToString(), 10);
                // Byte 0 holds the minutes and byte 1 the hour; the values are not range-checked,
                // so 75 minutes prints as "75".
                UInt16 decodedHour = Convert.ToUInt16(timeBytes[1].ToString(), 10);
                decodedValue = string.Format("{0:00}:{1:00}", decodedHour, decodedMinutes);
            }

            return decodedValue;
        }
        #endregion "Public Methods"
    }
}
