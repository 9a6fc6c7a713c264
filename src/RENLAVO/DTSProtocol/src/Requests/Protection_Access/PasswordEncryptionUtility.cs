/*
 * Masks passwords of up to six characters by padding them with '0' characters and XOR-ing each
 * character with the session id.
 */
using System.Collections.Generic;

namespace RENLAVO.DTSProtocol.src.Requests.Protection_Access
{
    public class PasswordEncryptionUtility
    {
        public static byte[] GetEncryptedPwd(string newPwd, string oldPwd, byte sessionId)
        {
            List<byte> pass = new List<byte>();

            // If either password is longer than six characters, the result is an empty array.
            // Otherwise it is 12 bytes: the new password first, then the old one.
            if (newPwd.Length <= 6 && oldPwd.Length <= 6)
            {
                pass.AddRange(EncryptPassword(newPwd, sessionId));
                pass.AddRange(EncryptPassword(oldPwd, sessionId));
            }

            return pass.ToArray();
        }

        public static byte[] EncryptPassword(string password, byte sessionId)
        {
            byte[] mdpSignature = new byte[6];

            while (password.Length < 6)
            {
                password = password.Insert(password.Length, "0");   //Fill remaining spaces in password with '0's
            }

            for (int i = 0; i < 6; i++)
            {
                if ((i % 2) != 0)
                {
                    // Odd positions use the complement of the session id. For example, with
                    // sessionId 0x05 and '2' (0x32), the result is 0x32 ^ ~0x05 = 0x32 ^ 0xFA,
                    // which is 0xC8 after the byte cast. At an even position, '1' (0x31) gives
                    // 0x31 ^ 0x05 = 0x34.
                    mdpSignature[i] = (byte)(password[i] ^ ~sessionId);
                }
                else
                {
                    mdpSignature[i] = (byte)(password[i] ^ sessionId);
                }
            }

            return mdpSignature;
        }
    }
}
