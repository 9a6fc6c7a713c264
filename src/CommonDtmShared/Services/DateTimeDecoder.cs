/*
 * Turns packed 16-bit date values and two-byte time values into display strings. The byte-array
 * GetDate reads a ushort and passes it to the ushort overload, while GetTime reads its two bytes
 * directly.
 */
using System;
using System.Linq;

namespace CommonDtmShared.Services
{
    public class DateTimeDecoder
    {
        /// <summary>
        /// Method to get Date from 2 bytes
        /// </summary>
        /// <param name="dateBytes">Input array for getting the date</param>
        /// <returns>decoded date</returns>
        public string GetDate(byte[] dateBytes)
        {
            // Getting ushort value from 2 bytes
            ushort dateNumber = BitConverter.ToUInt16(dateBytes, 0);

            // BitConverter uses the machine's byte order and throws when dateBytes is null or
            // shorter than two bytes; any extra bytes are ignored.
            return GetDate(dateNumber);
        }

        /// <summary>
        /// Method to get Date from ushort value
        /// </summary>
        /// <param name="dateValue">value for getting date</param>
        /// <returns>formatted date</returns>
        public string GetDate(ushort dateValue)
        {
            string date = "00/00/0000";

            // Zero is the only value that yields the fixed placeholder; any other value is split
            // into fields, and none of them is range-checked.
            if (dateValue != 0)
            {
                ushort day = (ushort)(dateValue & 0x1F);                // day  5 bits (1-31)
                ushort month = (ushort)((dateValue >> 0x5) & 0xF);      // month 4 bits (1-12)
                ushort year = (ushort)((dateValue >> 0x9) & 0x7F);      // year  7 bits (0-127)

                // Example: 10351 is 20<<9 + 3<<5 + 15, which gives year 20, month 3, day 15 and
                // the text 03/15/20.
                date = string.Format("{0:00}/{1:00}/{2:00}", month, day, year); // mm/dd/yy format
            }

            return date;
        }

        /// <summary>
        /// Method to get Time from 2 bytes
        /// </summary>
        /// <param name="timeBytes">Input byte array for getting time</param>
        /// <returns>decoded time</returns>
        public string GetTime(byte[] timeBytes)
        {
            string time = "00:00";
            // A null array or any length other than two keeps 00:00. Example: bytes {45, 15} give
            // 15:45, and values above 59 or 23 are printed unchanged.
            if (timeBytes != null && timeBytes.Length == 2)
            {

                // First byte holds the minutes, second byte holds the hour
                ushort minutes = Convert.ToUInt16(timeBytes[0].ToString(), 10);
                ushort hour = Convert.ToUInt16(timeBytes[1].ToString(), 10);
                time = string.Format("{0:00}:{1:00}", hour, minutes); // 15:45
            }

            return time;
        }
    }
}
