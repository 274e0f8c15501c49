/*
 * Finds the path of the LWI18NRES.mdb database using the COM server registered under a fixed
 * CLSID. It reads that server's executable path from the registry and looks for the database three
 * folders above it. Failing that, it reads a folder from LWMainExePath.txt beside the executable.
 * Returns null when the key is absent or any step throws (logged), and an empty string when
 * neither route yields a path.
 */
using System.Data.OleDb;
using Microsoft.Win32;
using System.IO;
using System;

namespace LWPlatform
{
    static class ConnI18
    {
       
       
        internal static string Read()
        {

            RegistryKey classesRoot = Registry.ClassesRoot;
            string path = @"CLSID\{0923C1E1-BBFD-4945-BEF3-AE6E17592902}\LocalServer32";
            RegistryKey key = classesRoot;
            RegistryKey rkSubKey = key.OpenSubKey(path);
            if (rkSubKey == null)
            {
                return null;
            }

            try
            {

                string strPath = "";
                string AddInServer = (string)rkSubKey.GetValue("");
                string candidatePath = AddInServer;
                int i = 0;
                // Each pass drops the last backslash and what follows, so "C:\A\B\C\srv.exe"
                // becomes "C:\A". With fewer than three backslashes, LastIndexOf gives -1 and
                // Substring throws, which ends in the null return.
                for (i = 0; i < 3; i++)
                {
                    int lastSeparator = candidatePath.LastIndexOf("\\");
                    candidatePath = candidatePath.Substring(0, lastSeparator);
                }
                candidatePath = candidatePath + @"\" + "LWI18NRES.mdb";
                if (File.Exists(candidatePath) == true)
                {
                    strPath = candidatePath;
                }
                else
                {
                    candidatePath = AddInServer;
                    int lastSeparator = candidatePath.LastIndexOf("\\");
                    candidatePath = candidatePath.Substring(0, lastSeparator);
                    candidatePath = candidatePath + @"\" + "LWMainExePath.txt";
                    if (File.Exists(candidatePath) == true)
                    {
                        StreamReader streamReader = File.OpenText(candidatePath);
                        while (!streamReader.EndOfStream)
                        {
                            string itemString = streamReader.ReadLine();
                            // The folder is the line right after this marker; that file's
                            // existence is not checked here.
                            if (itemString.Equals("User Rights: Admin"))
                            {
                                strPath = streamReader.ReadLine();
                                strPath = strPath + @"\" + "LWI18NRES.mdb";
                                break ;
                            }
                        }
                    }
                }
                // Still empty when neither route found a path.
                return strPath;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Instrument.ToString(), Error.LOG_TYPE.ALL.ToString());
                return null;
            }
         }        
    }
}
