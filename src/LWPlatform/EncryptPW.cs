using System;
using System.Security.Cryptography;
using System.Text;

namespace LWPlatform
{
    /// <summary>
    /// Password hashing (USERHEAD.ENCRYPT_PWD) and the reversible encryption of stored service and
    /// mail passwords.
    /// </summary>
    public static class EncryptPW
    {
        private const string PasswordKey = "PRILETOR";

        /// <summary>
        /// Lowercase hexadecimal MD5 of the UTF-8 bytes, as USERHEAD.ENCRYPT_PWD holds it.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            return ChecksumGeneratorHelper.GetMd5Hash(input);
        }

        /// <summary>
        /// Triple DES (ECB, PKCS7) of the UTF-8 text, as Base64. The key is the MD5 hash of the
        /// password key when useHashing is set, else the key text in upper and lower case; the same
        /// flag must be passed to DecryptPassword.
        /// </summary>
        public static string EncryptPassword(string text, bool useHashing)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (TripleDESCryptoServiceProvider cipher = CreateCipher(useHashing))
            using (ICryptoTransform transform = cipher.CreateEncryptor())
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Reverses EncryptPassword with the same useHashing flag.
        /// </summary>
        public static string DecryptPassword(string text, bool useHashing)
        {
            byte[] data = Convert.FromBase64String(text ?? string.Empty);
            using (TripleDESCryptoServiceProvider cipher = CreateCipher(useHashing))
            using (ICryptoTransform transform = cipher.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static TripleDESCryptoServiceProvider CreateCipher(bool useHashing)
        {
            byte[] key;
            if (useHashing)
            {
                using (MD5 md5 = MD5.Create())
                {
                    key = md5.ComputeHash(Encoding.UTF8.GetBytes(PasswordKey));
                }
            }
            else
            {
                key = Encoding.UTF8.GetBytes(PasswordKey + PasswordKey.ToLowerInvariant());
            }

            return new TripleDESCryptoServiceProvider { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };
        }
    }
}
