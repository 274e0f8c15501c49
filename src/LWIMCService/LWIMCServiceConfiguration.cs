/*
 * Supplies one shared, lazily created object that reads the service's XML config file from the
 * assembly folder into a ServiceConnectionInfo. Instance() creates that object with double-checked
 * locking on a volatile field. The private constructor derives a Rijndael key and IV with
 * Rfc2898DeriveBytes. Reading rejects files with EncryptedData elements and rethrows every failure
 * to the caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace LWIMCService
{
    public sealed class LWIMCServiceConfiguration
    {
        #region Data Members

        /// <summary>
        /// volatile so that a thread reading a non-null reference outside the lock sees a fully
        /// constructed object.
        /// </summary>
        private static volatile LWIMCServiceConfiguration lwimcServiceConfiguration;
        private static object syncObject = new Object();

        const String encryptionKey = "_CSPW_";

        private System.Security.Cryptography.RijndaelManaged xmlFileEncryptionkey;
        #endregion

        #region Constructor

        private LWIMCServiceConfiguration()
        {
            // The key and IV come from one Rfc2898DeriveBytes stream. The first BlockSize/8 bytes,
            // 16 for the default 128-bit block, become the IV. The next KeySize/8 bytes, 32 for
            // the default 256-bit key, become the key.
            xmlFileEncryptionkey = new System.Security.Cryptography.RijndaelManaged();
            string password = "Password1234";
            byte[] salt = System.Text.Encoding.UTF8.GetBytes("Salt1234");
            using (System.Security.Cryptography.Rfc2898DeriveBytes db = new System.Security.Cryptography.Rfc2898DeriveBytes(password, salt))
            {
                xmlFileEncryptionkey.IV = db.GetBytes(xmlFileEncryptionkey.BlockSize / 8);
                xmlFileEncryptionkey.Key = db.GetBytes(xmlFileEncryptionkey.KeySize / 8);
            }
        }
        #endregion

        #region Methods

        public static LWIMCServiceConfiguration Instance()
        {
            // The outer check avoids the lock once the object exists. The inner check, inside the
            // lock, stops two threads that both passed the outer check from each constructing one.
            if (lwimcServiceConfiguration == null)
            {
                lock (syncObject)
                {
                    if (lwimcServiceConfiguration == null)
                    {
                        lwimcServiceConfiguration = new LWIMCServiceConfiguration();
                    }
                }
            }

            return lwimcServiceConfiguration;
        }

        public ServiceConnectionInfo ReadServiceConnectionConfiguration()
        {
            ServiceConnectionInfo serviceConnectionInfo = new ServiceConnectionInfo();
            try
            {
                string configFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\LWServiceConfig.xml";
                // A missing file is not an error; the result then has all four properties null.
                if (File.Exists(configFilePath))
                {
                    XmlDocument xmlDoc;
                    xmlDoc = new XmlDocument();
                    // A null XmlResolver keeps Load from fetching external resources such as DTDs.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(configFilePath);
                    // EncryptedData elements mark a format this reader does not accept. The
                    // message goes to the local log file before the exception is thrown.
                    if (xmlDoc.GetElementsByTagName("EncryptedData") != null && xmlDoc.GetElementsByTagName("EncryptedData").Count > 0)
                    {
                        LWPlatform.LWErrorHandler.LogErrorToFile(LWBusinessLayer.I18N.GetLocalText(0, "Configuration file 'LWServiceConfig.xml' is in invalid format. Regenerate new file."), LWPlatform.Error.SECURITY_LEVEL.Medium.ToString(), LWPlatform.Error.LOG_TYPE.Display_Message.ToString(), "LWDataService", "LWIMCServices", "6.8","LWIMCServiceConfiguration", "ReadServiceConnectionConfiguration");
                        throw new Exception(LWBusinessLayer.I18N.GetLocalText(0, "Configuration file 'LWServiceConfig.xml' is in invalid format. Regenerate new file."));
                    }

                    XElement xe;
                    // Each element read below must exist; a missing one makes .Value throw, and
                    // that exception is rethrown.
                    xe = XElement.Parse(xmlDoc.InnerXml, LoadOptions.PreserveWhitespace);
                    serviceConnectionInfo.UserName = xe.Element("UserName").Value;
                    // The stored password is decrypted by the platform helper before it is
                    // returned.
                    serviceConnectionInfo.Password = LWPlatform.EncryptPW.DecryptPassword(xe.Element("Password").Value, true); 
                    serviceConnectionInfo.Database = xe.Element("DatabaseName").Value;
                    
                    serviceConnectionInfo.Platform_Server_Path = xe.Element("Platform_Server_Path").Value;
                }
            }
            catch
            {
                // Every failure is rethrown, so the LWIMCService constructor's catch writes it to
                // the local log file.
                throw;
            }
            return serviceConnectionInfo;
        }
        #endregion
    }
}
