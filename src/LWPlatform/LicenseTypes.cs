using System;

namespace LWPlatform
{
    /// <summary>
    /// A licensed session type: its name in SITECONFIG, the option code that licenses it and the
    /// text shown for it.
    /// </summary>
    public class SessionTypesClass
    {
        public string Name { get; set; }

        public string OptionCode { get; set; }

        public string DisplayText { get; set; }
    }

    /// <summary>
    /// One USERHEAD row as edited in LWLicenseSetupUserControl.
    /// </summary>
    public class UserHeadClass
    {
        public string UNUMBER { get; set; }

        public string TITLE { get; set; }

        public string FIRSTNAME { get; set; }

        public string LASTNAME { get; set; }

        public string UGROUP { get; set; }

        public string USER_SITE { get; set; }

        public string USER_CLASS { get; set; }
    }

    /// <summary>
    /// The option code LWLicense read last from the control file.
    /// </summary>
    public static class ObjOptioncodeInfo
    {
        public static string OptionCodename { get; set; }

        public static string Expdate { get; set; }

        public static bool HasLiccount { get; set; }

        public static int NoLicUsers { get; set; }
    }

    /// <summary>
    /// Which button closed LWLicenseSetupUserControl, and whether the changes were saved.
    /// </summary>
    public class LWLicenseSetupUserControlEventArgs : EventArgs
    {
        public bool IsCancelPressed { get; set; }

        public bool IsRecordSaved { get; set; }
    }
}
