/*
 * Holds the parameter-model paths and device addresses for the three password words and for ULR
 * and DLR. Also provides helpers that turn a password of up to six characters into six bytes and
 * back, plus the padding used when comparing passwords. ProtectionManager splits the six bytes
 * into the CODA, CODB and CODC words and joins them again when reading.
 */
using System;

namespace CommonDtmShared.Protection
{
    /// <summary>
    /// All protection utilties. 
    /// </summary>
    public class ProtectionUtilities
    {
        #region Constants

        public const string CODAPath = "MDL#DeviceParameters|CFG#RAM|PRM#CODA|ATB#Value";
        /// <summary>
        /// ReadPasswordOnline reads these three addresses in CODA, CODB, CODC order.
        /// </summary>
        public const ushort CODAAdress = 8051;
        public const string CODBPath = "MDL#DeviceParameters|CFG#RAM|PRM#CODB|ATB#Value";
        public const ushort CODBAdress = 8052;
        public const string CODCPath = "MDL#DeviceParameters|CFG#RAM|PRM#CODC|ATB#Value";
        public const ushort CODCAdress = 8053;

        public const string UlrPath = "MDL#DeviceParameters|CFG#RAM|PRM#ULR|ATB#Value";
        /// <summary>
        /// These paths point to the mbAddress attribute, not the value attribute.
        /// </summary>
        public const string UlrPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#ULR|ATB#mbAddress";
        public const string DlrPath = "MDL#DeviceParameters|CFG#RAM|PRM#DLR|ATB#Value";
        public const string DlrPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#DLR|ATB#mbAddress";

        /// <summary>
        /// A format string with two placeholders, for use with string.Format.
        /// </summary>
        public const string ErrorMsgCanNotReadToDevice = "{0}-{1} : can not read to the device";

        #endregion

        #region public methods

        /// <summary>
        /// Encrypt the 6 bytes into 3 byte password.
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static byte[] GetEncrypetedPassword(string password)
        {
            //Set the secret keys below        
            byte[] secretKeys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            byte[] password1 = new byte[6];

            // Pads on the right with '0' up to six characters, so "ab" becomes "ab0000". Only the
            // first six characters of a longer password are encoded. A null password throws.
            while (password.Length < 6)
            {
                password = password.Insert(password.Length, "0");
            }

            //do the encryption 
            for (int messageIndex = 0; messageIndex < password1.Length; messageIndex++)
            {
                // Convert.ToByte throws OverflowException for any character above 255.
                byte ch = Convert.ToByte(password[messageIndex]);
                // Each byte is XORed with the key byte at the same index. The result always has
                // six bytes.
                password1[messageIndex] = (byte)(ch ^ secretKeys[messageIndex]);
            }

            return password1;
        }

        /// <summary>
        /// Decrypt and Get the password from 3-WordPassword
        /// </summary>
        /// <param name="encryptedPassword"></param>
        /// <returns>Returns the decrypted password 6 character length</returns>
        public static string GetDecrypetedPassword(byte[] encryptedPassword)
        {
            //Sets the secret keys below
            byte[] secretKeys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            string password = string.Empty;
            //do the decryption
            for (int messageIndex = 0; messageIndex < encryptedPassword.Length; messageIndex++)
            {
                char ch = Convert.ToChar((byte)(encryptedPassword[messageIndex] ^ secretKeys[messageIndex]));
                password += ch;
            }
            return password;
        }


        /// <summary>
        /// Padds the entered string with  0 for full character length.
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string GetFullLengthPassword(string password)
        {
            // Uses the same padding as GetEncrypetedPassword, so an entry like "7" becomes
            // "700000" and lines up with the decoded six-character form.
            while (password.Length < 6)
            {
                password = password.Insert(password.Length, "0");
            }
            return password;
        }

        #endregion

    }
}
