/*
 * Checks a file against a set of accepted MD5 digests. ValidateChecksum hashes the file once, then
 * walks the supplied keys and returns true as soon as one matches the digest byte for byte through
 * the private SequenceEqual helper. A missing path or nonexistent file gives false without
 * hashing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace CommonDtmShared.Common
{
    /// <summary>
    /// Checksum validator for DLL files
    /// </summary>
    public class ChecksumValidator
    {
        /// <summary>
        /// Validates the checksum for the specified DLL file path
        /// </summary>
        /// <param name="dllPath">DLL file path</param>
        /// <param name="dKeys">Checksum value</param>
        /// <returns>If checksum success return true otherwise false</returns>
        public static bool ValidateChecksum(string dllPath, IEnumerable<byte[]> dKeys)
        {
            bool status = false;
            // Null, empty or nonexistent paths skip hashing, so status stays false.
            if (!string.IsNullOrEmpty(dllPath) && File.Exists(dllPath))
            {
                using (var md5 = MD5.Create())
                {
                    using (var stream = File.OpenRead(dllPath))
                    {
                        var fileHash = md5.ComputeHash(stream);
                        // dKeys is only enumerated when the file exists; an empty key set leaves
                        // status false, and a null one throws here.
                        foreach (var cKey in dKeys)
                        {
                            if (SequenceEqual(cKey, fileHash, null))
                            {
                                status = true;
                                break;
                            }
                        }
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// A null comparer falls back to the default byte comparer, and a null sequence on either
        /// side counts as unequal.
        /// </summary>
        private static bool SequenceEqual(
        IEnumerable<byte> first, IEnumerable<byte> second,
        IEqualityComparer<byte> comparer)
        {
            if (comparer == null)
                comparer = EqualityComparer<byte>.Default;

            if (first == null)
                return false;
            if (second == null)
                return false;

            using (IEnumerator<byte>
                e1 = first.GetEnumerator(),
                e2 = second.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!(e2.MoveNext() && comparer.Equals(e1.Current, e2.Current)))
                        return false;
                }

                // Elements left in second mean the lengths differ, e.g. a 16-byte digest against a
                // 17-byte key fails here.
                if (e2.MoveNext())
                    return false;
            }

            return true;
        }
    }
}
