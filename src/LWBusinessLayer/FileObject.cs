using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LWBusinessLayer
{
    /// <summary>
    /// Files stored in FILEOBJMGMT.
    /// </summary>
    public static class FileObject
    {
        /// <summary>
        /// SHA-1 of the file's bytes as upper-case hex digits.
        /// </summary>
        public static string ComputeSHA1Checksum(string filePath)
        {
            using (FileStream file = File.OpenRead(filePath))
            using (SHA1 sha1 = SHA1.Create())
            {
                StringBuilder checksum = new StringBuilder();
                foreach (byte value in sha1.ComputeHash(file))
                {
                    checksum.Append(value.ToString("X2"));
                }
                return checksum.ToString();
            }
        }
    }
}
