using System;

namespace LWPlatform
{
    /// <summary>
    /// Session types. The values are the USERHEAD.USER_CLASS numbers LWLicenseSetupUserControl
    /// writes (2 Read Only, 4 Login, 8 Full, 16 Automation); an application's allowed modes combine
    /// as flags. The names the desktop sign-on, the web sign-on and the web menu use for the same
    /// classes stand for the same values; EXPLORER is the read-only mode, which also covers READONLY.
    /// </summary>
    [Flags]
    public enum SessionType
    {
        READONLY = 2,
        ReadOnly = READONLY,
        READ_ONLY = READONLY,
        REGULAR = READONLY,

        EXPLORER = READONLY | 1,

        LOGIN = 4,
        TESTER = LOGIN,
        Floating = LOGIN,
        WEBSESSION = LOGIN,

        FULL = 8,
        DESKTOP = FULL,
        SamplingUser = FULL,
        Named = FULL,
        SUPER_WEBSESSION = FULL,

        AUTOMATION = 16,
        ADMIN = AUTOMATION,
        Integral = AUTOMATION,
        APP_SESSION = AUTOMATION,

        /// <summary>
        /// A web session that counts against the floating pool.
        /// </summary>
        FLOATING_WEBSESSION = 32
    }

    /// <summary>
    /// Results of LWLicense.CheckApplicationLicense that refuse a sign-on.
    /// </summary>
    public enum LoginStatus
    {
        LicenseNotAvailable = 0,
        LicenseExpired = 1,
        LicenseUsageExceeded = 2,
        LicenseNotAvailableForOption = 3,
        LicenseExpiredForOption = 4,
        LicenseUsageExceededForOption = 5
    }

    /// <summary>
    /// Why ReAuthenticationForm asks for the password again.
    /// </summary>
    public enum AuthenticationMode
    {
        SYSTEMTIMEOUT
    }
}
