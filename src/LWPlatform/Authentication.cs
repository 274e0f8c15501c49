/*
 * Checks a Windows user name and password against the local machine through the advapi32 LogonUser
 * call. AuthenticateWorkstationUser opens a logon token and closes it right away, so no handle
 * outlives the check. LogError logs failures to the database, tagged with the assembly version cut
 * out of the assembly's full name.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LWPlatform
{
   /// <summary>
	/// Summary description for Authentication
    /// </summary> 
	public class Authentication : IDisposable
	{

		/// <summary>
		/// Value 2 selects an interactive logon and 0 the system's default logon provider; these
		/// are the arguments passed to LogonUser below.
		/// </summary>
		public const int LOGON32_LOGON_INTERACTIVE = 2;
		public const int LOGON32_PROVIDER_DEFAULT = 0;

		/// <summary>
		/// Returns nonzero on success and fills phToken with a token handle that the caller must
		/// close.
		/// </summary>
		[DllImport("advapi32.dll")]
		public static extern int LogonUser(string lpszUserName, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

		[DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern int DuplicateToken(IntPtr hToken, int impersonationLevel, ref IntPtr hNewToken);

		[DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern bool RevertToSelf();

		[DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern bool CloseHandle(IntPtr handle);

		[DllImport("userenv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern bool LoadUserProfile(IntPtr hToken, ref ProfileInfo lpProfileInfo);

		[DllImport("Userenv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern bool UnloadUserProfile(IntPtr hToken, IntPtr lpProfileInfo);
     
		#region Function to Check for the authentication of the user
		/// <summary>
		/// Function to authenticate the workstation user.
		/// </summary>
		/// <param name="userName">username of the user.</param>
		/// <param name="password">password of the user.</param>
		/// <returns>returns a bool value</returns>
		public bool AuthenticateWorkstationUser(string userName, string password)
		{
			bool blnStatus = false;

			try
			{
				IntPtr tokenHandle = new IntPtr(0);

				// The machine name is passed as the domain, so only accounts on this workstation
				// are checked. A failed logon leaves the status false and is not logged.
				if (LogonUser(userName, System.Environment.MachineName, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref tokenHandle) != 0)
				{
					blnStatus = true;
					// The token only proves that the credentials worked, so it is closed at once
					// and no handle is held.
					CloseHandle(tokenHandle);
				}
			}
			catch (Exception err)
			{
				LWErrorHandler.LogErrorToFile(err, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.ERR.ToString());

			}

			return blnStatus;
		}
		#endregion

		#region Function to Error Logging 
		/// <summary>
		/// Function to log the exception occurred in the application.
		/// </summary>
		/// <param name="ex">caught exception.</param>
		/// <param name="security_Level">Severity of the class file.</param>
		/// <param name="log_Type">type of exception.</param>
		/// <param name="className">class name in which the exception has occurred.</param>
		/// <param name="methodName">method name in which the exception has occurred.</param>
		internal static void LogError(Exception ex, string security_Level, string log_Type, string className, string methodName)
		{
			string fullAssemblyName = "";
			int startPos = 0;
			int endPos = 0;

			try
			{
				fullAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
				startPos = fullAssemblyName.IndexOf("Version");
				fullAssemblyName = fullAssemblyName.Substring(startPos + "Version=".Length, fullAssemblyName.Length - startPos - "Version=".Length);
				endPos = fullAssemblyName.IndexOf(",");
				// If no comma follows the version, IndexOf returns -1 and Substring throws. The
				// catch then logs that exception instead of the original one.
				fullAssemblyName = fullAssemblyName.Substring(0, endPos);
				// The entry goes to the database rather than a file, with ERROR severity, FAT type
				// and the fixed module name LWAuthenticate.
				LWErrorHandler.LogErrorToDB(ex.Message, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FAT.ToString(), Application.ProductName, "LWAuthenticate", fullAssemblyName, className, methodName);
			}
			catch (Exception err)
			{
				LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FAT.ToString());
			}
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Does nothing. It is virtual so a derived class can release its own resources while
		/// Dispose still suppresses finalization.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
		#endregion

	}	
}
