/*
 * Holds the folder named by the LICENSE_SERVER element of ApplicationSpec.xml and builds
 * configuration file paths from it. ReadAppSpec must run first: it records the startup folder and
 * loads the value that SysConfigFilePath, I18NFilePath and ControlFilePath prefix. WriteToAppSpec
 * then rewrites that value in the same file and in memory. Both methods log any exception through
 * LWErrorHandler and return false instead of throwing.
 */
using System;
using System.Xml;
using LWPlatform;
using System.IO;

namespace LWNextGenerationIISO
{
    static class AppSpec
    {
        /// <summary>
        /// Base folder taken from the LICENSE_SERVER attribute; it stays empty until a read or
        /// write succeeds, so until then the paths below start with a backslash, e.g.
        /// \Sysconfig\SYSCONFIG.DAT.
        /// </summary>
        private static string strSysConfigFilePath = "";
        private static string strStartupFolder = "";

        public static string SysConfigFilePath
        {
            get { 
                // For example, a stored value of C:\Lab yields C:\Lab\Sysconfig\SYSCONFIG.DAT.
                return strSysConfigFilePath + "\\Sysconfig\\SYSCONFIG.DAT";
            }
        }
        public static string I18NFilePath
        {
            get { return strSysConfigFilePath + "\\LWI18NRES.mdb"; }

        }
        public static string ControlFilePath
        {
            get { return  strSysConfigFilePath; }
        }

        public static bool ReadAppSpec(string Startupfile)
        {
            string FilePath = "";
            
            try
            {
                FilePath =Startupfile;
                FilePath += "\\ApplicationSpec.xml";
                
                if (File.Exists(FilePath))
                {
                    // The folder is saved as soon as the file exists and before parsing, so
                    // WriteToAppSpec can find the file even if this read then fails.
                    strStartupFolder = Startupfile;
                    string server = "";
                    XmlDocument doc = new XmlDocument();
                    doc.Load(FilePath);                    
                    // Reads the first attribute of the first LICENSE_SERVER element; a missing
                    // element throws a NullReferenceException, which the catch turns into false.
                    server = doc.SelectSingleNode("//LICENSE_SERVER").Attributes.Item(0).FirstChild.Value;
                    if (string.IsNullOrEmpty(server))
                    {
                        return false;
                    }
                  strSysConfigFilePath = server;

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CONFIDENTIAL.ToString(), Error.LOG_TYPE.INFORMATIONAL.ToString());
                return false;
            }

        }

        public static bool WriteToAppSpec(string FilePath)
        {
            string Path = strStartupFolder;
            try
            {
                // Path starts from the folder ReadAppSpec loaded the spec from, so the same
                // "ApplicationSpec.xml" is looked up and saved.
                Path += "\\ApplicationSpec.xml";
                if (File.Exists(Path))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Path);                    
                    XmlAttributeCollection fileInfo = doc.SelectSingleNode("//LICENSE_SERVER").Attributes;
                    fileInfo.Item(0).FirstChild.Value = FilePath;                   
                    doc.Save(Path);
                    strSysConfigFilePath = fileInfo.Item(0).FirstChild.Value;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CONFIDENTIAL.ToString(), Error.LOG_TYPE.INFORMATIONAL.ToString());
                return false;
            }
        }


    }
}
