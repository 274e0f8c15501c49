/*
 * Finds the path of SYSCFG.DAT from the default value of a COM class's LocalServer32 registry key.
 * It returns null if the key is missing or any step throws, an empty string if neither lookup
 * finds a path, and otherwise the path.
 */
using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;

namespace LWPlatform
{
    internal static class SYSCFG
    {       
        internal static string Read()
        {
            Microsoft.Win32.RegistryKey theClasses = Microsoft.Win32.Registry.ClassesRoot;
            string strCLSID = "CLSID\\{0923C1E1-BBFD-4945-BEF3-AE6E17592902}\\LocalServer32";
            Microsoft.Win32.RegistryKey theCLISID;
            theCLISID = theClasses;
            Microsoft.Win32.RegistryKey theLWLocalserver = theCLISID.OpenSubKey(strCLSID);
            if (theLWLocalserver == null)
            {
                return null;
            }
            try
            {
                string strSYSCFG = "";
                // The default value is taken as the full path of the server executable; if it is
                // null, LastIndexOf below throws and the catch returns null.
                string strWinPath = (string)theLWLocalserver.GetValue("");
                string strTempPath = strWinPath;
                // Note:
                //      Platform(exe) and SysCfg.dat are not in the same path.
                //      Platform(exe) is in WinServer/Bin/
                //      SYSCFG.dat is in WinServer/System/SYSCFG/
                for (int i = 0; i < 2; i++)
                {
                    // Run twice, this strips the file name and then its folder, so X:\A\Bin\P.exe
                    // becomes X:\A. A path with fewer than two backslashes passes -1 to Substring,
                    // which throws.
                    int lastSeparator = strTempPath.LastIndexOf("\\");
                    strTempPath = strTempPath.Substring(0, lastSeparator);
                }
                strTempPath += "\\System\\SYSCFG\\SYSCFG.DAT";
                if (File.Exists(strTempPath))
                {
                    strSYSCFG = strTempPath;
                }
                else
                {
                    strTempPath = strWinPath;
                    // Only the file name is stripped here, so the text file is looked for beside
                    // the executable.
                    int lastSeparator = strTempPath.LastIndexOf("\\");
                    strTempPath = strTempPath.Substring(0, lastSeparator);
                    strTempPath += "\\LWMainExePath.txt";
                    if (File.Exists(strTempPath))
                    {
                        StreamReader theLWMainExePath = File.OpenText(strTempPath);
                        while (!theLWMainExePath.EndOfStream)
                        {
                            string line = theLWMainExePath.ReadLine();
                            if (line.Equals("User Rights: Admin"))
                            {
                                // The line after the marker is used as the root folder, and the
                                // suffix is added with no separator, so that line must end in a
                                // backslash. This path is not checked for existence.
                                strSYSCFG = theLWMainExePath.ReadLine();
                                strSYSCFG += "System\\SYSCFG\\SYSCFG.DAT";
                                break;
                            }
                        }
                    }
                }
                // Empty when SYSCFG.DAT is absent and the text file or its marker line is missing.
                return strSYSCFG;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
                return null;
            }
        }
    }
}
