/*
 * Keeps two static lists of 16-byte arrays, filled once by the static constructor before either
 * property is first read: PossibleGHashKeys gets nine arrays and PossibleWHashKeys gets one.
 */
using System.Collections.Generic;

namespace FortisInterpreter
{
    class ChecksumManager
    {
        static public List<byte[]> PossibleGHashKeys { get; }
        static public List<byte[]> PossibleWHashKeys { get; }

        // Static constructor
        static ChecksumManager()
        {
            // The getters hand out these List instances themselves, so every caller shares the
            // same lists and any change to them lasts for the rest of the process.
            PossibleGHashKeys = new List<byte[]>
            {
                new byte[16] /* KEY_PLACEHOLDER_1 */,
                new byte[16] /* KEY_PLACEHOLDER_2 */,
                new byte[16] /* KEY_PLACEHOLDER_3 */,
                new byte[16] /* KEY_PLACEHOLDER_4 */,
                new byte[16] /* KEY_PLACEHOLDER_5 */,
                new byte[16] /* KEY_PLACEHOLDER_6 */,
                new byte[16] /* KEY_PLACEHOLDER_7 */,
                new byte[16] /* KEY_PLACEHOLDER_8 */,
                new byte[16] /* KEY_PLACEHOLDER_9 */
            };

            PossibleWHashKeys = new List<byte[]>
            {
                new byte[16] /* KEY_PLACEHOLDER_W */
            };
        }
    }
}
