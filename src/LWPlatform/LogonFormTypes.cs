using System;
using System.Runtime.InteropServices;

namespace LWPlatform
{
    /// <summary>
    /// Raised with true when the session locks after the system time-out and with false once the
    /// user has signed in again.
    /// </summary>
    public delegate void SystemTimeOutForClient(bool value);

    /// <summary>
    /// The user32 LASTINPUTINFO structure GetLastInputInfo fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LASTINPUTINFO
    {
        public int cbSize;

        /// <summary>
        /// Tick count of the last input.
        /// </summary>
        public int dwTime;
    }

    /// <summary>
    /// The userenv PROFILEINFO structure LoadUserProfile takes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ProfileInfo
    {
        public int dwSize;
        public int dwFlags;
        public string lpUserName;
        public string lpProfilePath;
        public string lpDefaultPath;
        public string lpServerName;
        public string lpPolicyPath;
        public IntPtr hProfile;
    }
}
