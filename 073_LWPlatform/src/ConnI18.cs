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

            RegistryKey localmacine = Registry.ClassesRoot;
            string path = @"CLSID\{0923C1E1-BBFD-4945-BEF3-AE6E17592902}\LocalServer32";
            RegistryKey key = localmacine;
            RegistryKey rkSubKey = key.OpenSubKey(path);
            if (rkSubKey == null)
            {
                return null;
            }

            try
            {

                string strPath = "";
                string AddInServer = (string)rkSubKey.GetValue("");
                string strPath1 = AddInServer;
                int i = 0;
                for (i = 0; i < 3; i++)
                {
                    int pos1 = strPath1.LastIndexOf("\\");
                    strPath1 = strPath1.Substring(0, pos1);
                }
                strPath1 = strPath1 + @"\" + "LWI18NRES.mdb";
                if (File.Exists(strPath1) == true)
                {
                    strPath = strPath1;
                }
                else
                {
                    strPath1 = AddInServer;
                    int pos1 = strPath1.LastIndexOf("\\");
                    strPath1 = strPath1.Substring(0, pos1);
                    strPath1 = strPath1 + @"\" + "LWMainExePath.txt";
                    if (File.Exists(strPath1) == true)
                    {
                        StreamReader streamReader = File.OpenText(strPath1);
                        while (!streamReader.EndOfStream)
                        {
                            string itemString = streamReader.ReadLine();
                            if (itemString.Equals("User Rights: Admin"))
                            {
                                strPath = streamReader.ReadLine();
                                strPath = strPath + @"\" + "LWI18NRES.mdb";
                                break ;
                            }
                        }
                    }
                }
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
