using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace LWPlatform
{
    /// <summary>
    /// Date literals per database type, the text cipher of stored credentials and control-file
    /// fields, and path helpers.
    /// </summary>
    public static class LWAuthenticateUtility
    {
        /// <summary>
        /// Key of the credentials kept in LWREGISTRY and handed on by the session server.
        /// </summary>
        private const string CredentialKey = "PRILETOR";

        /// <summary>
        /// The SQL literal of a date and time for the database type (MSACCESS, SQLSERVER or ORACLE,
        /// any case); an empty string for any other type.
        /// </summary>
        public static string QueryDateTime(DateTime dateTime, string databaseType)
        {
            string text = dateTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            switch ((databaseType ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "MSACCESS":
                    return "#" + text + "#";
                case "SQLSERVER":
                    return "'" + text + "'";
                case "ORACLE":
                    return "TO_DATE('" + text + "','mm/dd/yyyy hh24:mi:ss')";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Handler of the UserInfo decrypt events: replaces the stored credential in e.Value by its
        /// plain text.
        /// </summary>
        public static void Decryption(object sender, DecryptEventArgs e)
        {
            if (e != null && !string.IsNullOrEmpty(e.Value))
            {
                e.Value = DecryptNew(e.Value, CredentialKey);
            }
        }

        /// <summary>
        /// Enciphers text character by character with the repeated key: each printable ASCII
        /// character is shifted within the 95 printable characters by the key character at the same
        /// position, so the result has the same length and a prefix enciphers to a prefix. Other
        /// characters are kept.
        /// </summary>
        public static string EncryptNew(string text, string key)
        {
            return Shift(text, key, 1);
        }

        /// <summary>
        /// Reverses EncryptNew with the same key.
        /// </summary>
        public static string DecryptNew(string text, string key)
        {
            return Shift(text, key, -1);
        }

        /// <summary>
        /// The four characters of the bytes of a 32-bit number, lowest byte first.
        /// </summary>
        public static string MKL(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return Encoding.GetEncoding(28591).GetString(bytes);
        }

        /// <summary>
        /// The folder path with a trailing separator, so that a file name can be appended.
        /// </summary>
        public static string FixPath(string path)
        {
            path = (path ?? string.Empty).Trim();
            if (path.Length > 0 && !path.EndsWith("\\", StringComparison.Ordinal) && !path.EndsWith("/", StringComparison.Ordinal))
            {
                path += Path.DirectorySeparatorChar;
            }

            return path;
        }

        private static string Shift(string text, string key, int direction)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(key))
            {
                return text;
            }

            StringBuilder result = new StringBuilder(text.Length);
            for (int index = 0; index < text.Length; index++)
            {
                char character = text[index];
                if (character < ' ' || character > '~')
                {
                    result.Append(character);
                    continue;
                }

                int offset = (key[index % key.Length] - ' ') % 95;
                result.Append((char)(' ' + (((character - ' ') + (direction * offset) + 95) % 95)));
            }

            return result.ToString();
        }
    }
}
