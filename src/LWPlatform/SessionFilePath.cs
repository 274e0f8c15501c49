/*
 * Reads the default value of a COM class's LocalServer32 key under HKEY_CLASSES_ROOT and derives a
 * path from it. It first tries the registered path with three trailing segments removed, and
 * otherwise looks for LWMainExePath.txt beside the registered file. Returns null if the key is
 * missing or anything throws.
 */
namespace LWPlatform
{
	using System;
	using Microsoft.Win32;
	using System.IO;


	/// <summary>
	/// Class is used to get the EXE path
	/// </summary>
	static class SessionFilePath
	{
		public static string Read()
		{
			try {
				RegistryKey rk = Registry.ClassesRoot;
				string subKey = "CLSID\\{0923C1E1-BBFD-4945-BEF3-AE6E17592902}\\LocalServer32";
				RegistryKey registryKeyObj = rk;
				RegistryKey PathOfExe = registryKeyObj.OpenSubKey(subKey);
				if (PathOfExe == null)
					return null;
				string textPathToReturn = "";
				string exePath = (string)PathOfExe.GetValue("");
				string str = exePath;
				int indx; int cnt;
				// Each pass cuts at the last backslash, e.g. "C:\a\b\c\d.exe" becomes "C:\a";
				// fewer than three backslashes make Substring throw, which returns null.
				for (cnt = 0; cnt < 3; ++cnt) {
					indx = str.LastIndexOf("\\");
					str = str.Substring(0, indx);
				}
				textPathToReturn = str;
				if (File.Exists(str)) {
					textPathToReturn = str;
				} else {
					str = exePath;
					indx = str.LastIndexOf("\\");
					str = str.Substring(0, indx);
					str = str + "\\LWMainExePath.txt";
					if (File.Exists(str)) {
						StreamReader sr = File.OpenText(str);
						string textLine;
						while (!sr.EndOfStream) {
							textLine = sr.ReadLine();
							// The line right after this marker is taken as the path; without the
							// marker, the trimmed path stands.
							if (textLine.Equals("User Rights: Admin")) {
								textPathToReturn = sr.ReadLine();
								break;
							}
						}
					}
				}
				return textPathToReturn;
			} catch (Exception ex) {
				LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.INFORMATION.ToString());
				return null;
			}
		}
	}
}
