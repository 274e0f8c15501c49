/*
 * Reads a control file named LE*.CTL from a folder and turns it into licence data. It builds a
 * character key from three fixed integers and the file name, then decrypts fixed-offset fields of
 * the file's header: owner, serial number, licensed user count, option count, expiry date and a
 * list of option-code entries. The results are published to LogonInfo. Everything parsed is kept
 * in static fields, so LWSerialInfoEx must succeed before the properties,
 * GetInterfaceComponentList or getOptCodeInforamtion return anything meaningful.
 * CheckApplicationLicense and OptionCodeHasLicense combine that cached data with allocation and
 * running counts from the session service proxy, and try again after a successful reconnect when a
 * WCF call fails. GenerateSiteConfig builds an XML site description from the static session list,
 * and LogError writes exceptions to the database log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using LWPlatform;
using LWServiceConnector;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Linq;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;
using System.Text.RegularExpressions;

namespace LWPlatform
{
    /// <summary>
    /// Static holder for the licence data read from the control file. All state is process-wide and
    /// is overwritten each time LWSerialInfoEx runs.
    /// </summary>
    public class LWLicense
    {

        #region Fields

        /// <summary>
        /// Every path in the licence folder that matches LE*.CTL. Only the first entry is used.
        /// </summary>
        private static string[] CTLFILES;

        /// <summary>
        /// Characters of the seed S. These are combined position by position with XSTRchar to build
        /// XKEY.
        /// </summary>
        private static char[] Schar;

        /// <summary>
        /// Characters of the upper-cased control file name, as used in the key loop.
        /// </summary>
        private static char[] XSTRchar;

        /// <summary>
        /// Full path of the control file, made by appending the upper-cased file name to CTLPATH.
        /// </summary>
        private static string CTLFILE;

        private static string SepChar;

        /// <summary>
        /// Path of the first matching control file, exactly as Directory.GetFiles returned it.
        /// </summary>
        private static string CTLSPEC;

        /// <summary>
        /// Upper-cased file name padded with spaces to 11 characters.
        /// </summary>
        private static string CTLNUM;

        /// <summary>
        /// Licence folder after LWAuthenticateUtility.FixPath has been applied to the caller's
        /// argument.
        /// </summary>
        private static string CTLPATH;

        /// <summary>
        /// Static loop counter shared by both loops in LWSerialInfoEx, so those loops run strictly
        /// one after the other.
        /// </summary>
        private static int i;

        /// <summary>
        /// Z1, Z2 and Z3 hold fixed integers that MKL turns into text for the seed S.
        /// </summary>
        private static int Z1;

        private static int Z2;

        private static int Z3;

        /// <summary>
        /// Sum of the six digits after "LE" in the file name. For LE123456.CTL, 1+2+3+4+5+6 = 21.
        /// The same value is added to every key character.
        /// </summary>
        private static int D;

        /// <summary>
        /// Working value for one key character before it is folded into the printable range.
        /// </summary>
        private static int b;

        /// <summary>
        /// Seed text. Its first 11 characters feed the key loop.
        /// </summary>
        private static object S;

        /// <summary>
        /// Key used by every DecryptNew and EncryptNew call in this class. It stays null until
        /// LWSerialInfoEx reaches key derivation.
        /// </summary>
        private static object XKEY;

        /// <summary>
        /// Scratch value reused in turn for the upper-cased file name and then for each decrypted
        /// header field.
        /// </summary>
        private static object XSTR;

        /// <summary>
        /// Integer form of the header byte at offset 123, compared against the minimum of 60 and
        /// used in the switch.
        /// </summary>
        private static object DBBYTE;

        /// <summary>
        /// Decimal text of the header byte at offset 123, compared with the software version.
        /// </summary>
        private static string DBCHAR;

        /// <summary>
        /// Control-file expiry date. It is DateTime.MinValue when the decrypted date field is
        /// blank.
        /// </summary>
        private static DateTime dtTB;

        private static int day;

        private static int month;

        private static int year;

        /// <summary>
        /// Raw bytes of the whole control file.
        /// </summary>
        private static byte[] data = null;

        private static long numBytes = 0;

        /// <summary>
        /// Whole file decoded as ASCII, one character per byte, so character offsets line up with
        /// byte offsets.
        /// </summary>
        private static string CTLHEADER = "";

        /// <summary>
        /// HasDT and HasEnt gate parsing of the licensed-user field. Both start true.
        /// </summary>
        private static bool HasDT = true;

        private static bool HasEnt = true;

        /// <summary>
        /// Decrypted and trimmed owner name, also published as LogonInfo.CompanyName.
        /// </summary>
        private static string O = "";

        /// <summary>
        /// Decrypted and trimmed serial number.
        /// </summary>
        private static string SE = "";

        /// <summary>
        /// Number of 32-character option entries that follow the header.
        /// </summary>
        private static int OPTS = 0;

        /// <summary>
        /// Option-code table. It is rebuilt when GetInterfaceComponentList is called with an empty
        /// prefix, and is keyed on "Option Code".
        /// </summary>
        private static DataTable dtOptCodeInfo = null;

        /// <summary>
        /// Licensed user count parsed from header offset 52.
        /// </summary>
        private static int LicUsers = 0;

        /// <summary>
        /// Expiry date formatted as month/day/year text.
        /// </summary>
        private static string TB = "";

        /// <summary>
        /// Exposes the static session list. Replacing it changes the output of GenerateSiteConfig.
        /// </summary>
        public static List<SessionTypesClass> SessionList
        {
            get { return LWLicense.theSessionList; }
            set { LWLicense.theSessionList = value; }
        }
        /// <summary>
        /// Default session types, each tying a session name to an option code and display text.
        /// GenerateSiteConfig emits one SESSIONTYPE and one USERCLASS per entry.
        /// </summary>
        private static List<SessionTypesClass> theSessionList = new List<SessionTypesClass>
                                                                {
                                                                    new SessionTypesClass{Name ="EXPLORER", OptionCode ="LWEXPLORER", DisplayText ="Read Only"},
                                                                    new SessionTypesClass{Name ="DESKTOP", OptionCode ="WIN_ENTERPRISE", DisplayText ="Full"},
                                                                    new SessionTypesClass{Name ="AUTOMATION", OptionCode ="AUTOMATION", DisplayText = "Automation"},
                                                                    new SessionTypesClass{Name ="LOGIN", OptionCode ="SAMPLELOGIN", DisplayText ="Login"},

                                                                };

        #endregion


        #region Validation wit Control File
        /// <summary>
        /// Added for validating the license file name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static bool CheckLicenseFileNameValidation(string fileName)
        {
            // Stays true unless at least one message is collected below, or an exception is
            // caught, which only logs.
            bool isValid = true;
            // All problems found are collected into one message so that a single log entry lists
            // every reason the name fails.
            StringBuilder errMsg = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    int intVal;
                    // Removes every "LE" and ".CTL" occurrence, leaving the part expected to be
                    // six digits, so "LE123456.CTL" becomes "123456". The caller upper-cases the
                    // name, which lets these case-sensitive replacements match.
                    string tmpLicenseFileName = fileName.Replace("LE", "");
                    tmpLicenseFileName = tmpLicenseFileName.Replace(".CTL", "");
                    // Matches any character that is not an ASCII letter or digit. The test runs on
                    // the name without ".CTL", so the dot of the extension is not counted.
                    Regex rgx = new Regex("[^A-Za-z0-9]");
                    bool isValidLength = false;

                    if (!fileName.StartsWith("LE"))
                    {
                        errMsg.Append("Control file does not start with 'LE'. ");
                    }

                    if (rgx.IsMatch(fileName.Replace(".CTL", "")))
                    {
                        errMsg.AppendLine("Control file name contains special character(s). ");
                    }

                    // The name without its extension must be exactly 8 characters: "LE" plus six
                    // more.
                    if (fileName.Replace(".CTL", "").Length < 8 || fileName.Replace(".CTL", "").Length > 8)
                    {
                        errMsg.AppendLine("Control file name is not in 'LEXXXXXX.CTL' format. The length of control file name without '.CTL' extension is other than '8' characters. ");
                        // Set here when the length is wrong. It only chooses the wording of the
                        // digit message below.
                        isValidLength = true;
                    }

                    // Also fails when the stripped part is empty, for example for a name that is
                    // only "LE.CTL".
                    if (!int.TryParse(tmpLicenseFileName, out intVal))
                    {
                        if (isValidLength)
                        {
                            errMsg.AppendLine("The 'XXXXXX' contains characters other than digits. ");
                        }
                        else
                        {
                            errMsg.AppendLine("Control file name is not in 'LEXXXXXX.CTL' format. The 'XXXXXX' contains characters other than digits. ");

                        }
                    }

                    // Any collected message makes the name invalid, and all reasons are logged
                    // together.
                    if (errMsg.Length > 0)
                    {
                        isValid = false;
                        LWErrorHandler.LogErrorToFile(errMsg.ToString(), Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.PATH.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWLicense.cs", "CheckLicenseFileNameValidation");
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception is logged and isValid keeps its current value.
                LWErrorHandler.LogErrorToFile(exc, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString());
            }
            return isValid;
        }

        #endregion

        //Control File Processing
        public static bool LWSerialInfoEx(string FileName, bool showMessageBox = true)
        {
            // Any exception, such as a missing folder, a short file or a non-numeric decrypted
            // field, ends in the catch below with a false return.
            try
            {
                CTLPATH = FileName;
                // CTLFILE is later built by plain string concatenation with this path, so the file
                // name is appended directly to whatever FixPath returns.
                CTLPATH = LWAuthenticateUtility.FixPath(CTLPATH.ToString());
                // Only the first match is used when several control files exist. GetFiles does not
                // guarantee any order.
                CTLFILES = Directory.GetFiles(CTLPATH, "LE*.CTL");

                if (CTLFILES.Length > 0)
                {
                    // The first match becomes the control file for the rest of the processing.
                    CTLSPEC = CTLFILES[0];
                }
                else
                {
                    LWErrorHandler.LogErrorToFile("Control file was not found", Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.PATH.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWLicense.cs", "LWSeralInfoEx");
                    
                    // When showMessageBox is false, failures are only logged and reported through
                    // the false return.
                    if (showMessageBox)
                    {
                        MessageBox.Show("Control file was not found", "PRILETOR - License", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    return false;
                }
                // Re-checks the path, because the file could have been removed between the
                // directory listing and this point.
                if (!File.Exists(Convert.ToString(CTLSPEC)))
                {
                    LWErrorHandler.LogErrorToFile("Control file '" + CTLSPEC + "' starting with 'LE' was not found", Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.PATH.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWLicense.cs", "LWSeralInfoEx");
                    
                    if (showMessageBox)
                    {
                        MessageBox.Show("Control file '" + CTLSPEC + "' starting with 'LE' was not found", "PRILETOR - License", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    return false;
                }

                //Added for control file name validation
                FileInfo ctlFileObj = new FileInfo(CTLSPEC.ToString());
                // The upper-cased name is used both for validation and as key material, so letter
                // case in the file name on disk does not change the key.
                XSTR = ctlFileObj.Name.ToUpper();
                if (!CheckLicenseFileNameValidation(ctlFileObj.Name.ToUpper()))
                {
                    if (showMessageBox)
                    {
                        MessageBox.Show("Control file '" + CTLSPEC + "' is not valid. Check error log file for details.", "PRILETOR - License", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    return false;
                }

                // Pads the name to 11 characters. This value is stored but not read again here.
                CTLNUM = XSTR.ToString().PadRight(11);
                CTLFILE = CTLPATH.ToString() + XSTR.ToString();
                // These three fixed integers, together with the file name, determine the key.
                // Changing any of them makes every field decrypt differently.
                Z1 = 1146244951;
                Z2 = 1347241300;
                Z3 = 1599297875;
                // Three characters from MKL(Z3), followed by MKL(Z2) and MKL(Z1). The key loop
                // needs at least 11 characters here.
                S = LWAuthenticateUtility.MKL(Z3).ToString().Substring(0, 3) + LWAuthenticateUtility.MKL(Z2) + LWAuthenticateUtility.MKL(Z1);

                D = 0;
                // Positions 2 to 7 are the six characters after "LE". Validation has already
                // confirmed they are digits, so int.Parse does not fail here.
                for (i = 2; i < 8; i++)
                {
                    D = D + (int.Parse(XSTR.ToString().Substring(i, 1)));
                }
                XKEY = "";

                // Reads the whole file into memory. The length is cast to int for ReadBytes.
                FileInfo QQQ = new FileInfo(CTLFILE);
                numBytes = QQQ.Length;
                FileStream fs = new FileStream(CTLFILE, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                data = br.ReadBytes((int)numBytes);
                br.Close();
                fs.Close();
                CTLHEADER = "";
                ASCIIEncoding myEncoder = new ASCIIEncoding();
                // ASCII decoding turns any byte above 127 into '?' but keeps exactly one character
                // per byte, so the fixed offsets used later still point at the right fields.
                CTLHEADER = myEncoder.GetString(data);
                Schar = S.ToString().ToCharArray();
                XSTRchar = XSTR.ToString().ToCharArray();
                // Builds an 11-character key. Each character is seed code + file-name code + D,
                // folded into 32..126. Example: 'A' (65) + 'L' (76) + 21 = 162, and 162 − 95 = 67,
                // which is 'C'.
                for (i = 0; i < 11; i++)
                {
                    b = Convert.ToInt32(Schar[i]) + Convert.ToInt32(XSTRchar[i]) + D;
                    // Subtracting 95 repeatedly brings the value back into the printable ASCII
                    // range 32 to 126.
                    while (b > 126)
                    {
                        b = b - 95;
                    }
                    XKEY = XKEY.ToString() + Convert.ToChar(b);
                }

                // The byte at offset 123 is taken as a number and its decimal text is kept. A file
                // shorter than 124 bytes throws here and falls to the catch.
                DBCHAR = data.GetValue(123).ToString();
                DBBYTE = Convert.ToInt32(DBCHAR);
                // Licence files whose byte is below 60 are rejected before any field is decrypted.
                if (Convert.ToInt32(DBBYTE) < 60)
                {

                    LWErrorHandler.LogErrorToFile("License file not compatible: " + CTLSPEC + ". \nPlease contact Priletor for an updated license.", Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.PATH.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWLicense.cs", "LWSeralInfoEx");
                    if (showMessageBox)
                    {
                        MessageBox.Show("License file not compatible: " + CTLSPEC + ". \nPlease contact Priletor for an updated license.", "PRILETOR - License", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                    return false;
                }

                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                // Concatenates the major and minor file-version parts as text, so version 6.5
                // becomes 65 and 6.10 becomes 610, and compares the result with the licence byte.
                int softwareversion = Convert.ToInt32(myFileVersionInfo.FileMajorPart.ToString() + myFileVersionInfo.FileMinorPart.ToString());
                // The licence byte must be at least the software number. Byte 70 accepts 6.5 (65)
                // but rejects 7.1 (71).
                if (softwareversion > Convert.ToInt32(DBCHAR))
                {
                    LWErrorHandler.LogErrorToFile("Software exceeds license version: \nSoftware version : " + softwareversion.ToString() + " \nLicense version : " + DBCHAR, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.PATH.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWLicense.cs", "LWSeralInfoEx");
                    if (showMessageBox)
                    {
                        MessageBox.Show("Software exceeds license version: \nSoftware version : " + softwareversion.ToString() + " \nLicense version : " + DBCHAR, "PRILETOR - License", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                    return false;
                }

                // Maps the licence byte to the database-type string published in
                // LogonInfo.CtlDbType and sets the feature flags. Unlisted values fall to the
                // default.
                switch (int.Parse(DBBYTE.ToString()))
                {
                    case 30:
                        LWLicense.HasDT = true;
                        LogonInfo.CtlDbType = "DT_NATIVE";
                        break;
                    case 42:
                        LWLicense.HasDT = true;
                        LWLicense.HasEnt = true;
                        LogonInfo.CtlDbType = "ENT_ACCESS2_410";
                        break;
                    case 51:
                        LWLicense.HasDT = true;
                        LWLicense.HasEnt = true;
                        LogonInfo.CtlDbType = "ENT_SQL6_410";
                        break;
                    case 55:
                        LWLicense.HasDT = true;
                        LWLicense.HasEnt = true;
                        LogonInfo.CtlDbType = "ENT_ORACLE7";
                        break;
                    case 1:
                        LogonInfo.CtlDbType = "";
                        break;
                    default:
                        LogonInfo.CtlDbType = "ENT_ACCESS2_410";
                        LWLicense.HasDT = true;
                        LWLicense.HasEnt = true;
                        break;
                }

                // Header layout from here on: owner at 0–35, serial at 36–43, expiry at 44–51,
                // user count at 52–56 and option count at 57–60. Each field is decrypted with
                // XKEY.
                if (HasDT || HasEnt)
                {
                    XSTR = CTLHEADER.Substring(52, 5);
                    // If the key does not match the file, int.Parse on the decrypted count throws
                    // and the whole call returns false.
                    XSTR = LWAuthenticateUtility.DecryptNew(XSTR.ToString(), XKEY.ToString());
                    /*
                        * This line is the major validation check for the incoming user name &
                        * encrypted serial. Failure to decrypt will produce GARBAGE. So if this
                        * garbage line is numeric, we know it's a valid serial...
                        */

                    LicUsers = int.Parse(XSTR.ToString());
                    // Published so that CheckPRILETORMainLicense and OptionCodeHasLicense can
                    // compare it with allocated sessions.
                    LogonInfo.TotalNoOfLicenses = LicUsers;
                }

                XSTR = CTLHEADER.Substring(57, 4);
                XSTR = LWAuthenticateUtility.DecryptNew(XSTR.ToString(), XKEY.ToString());
                // The option count sizes the entry loop in GetInterfaceComponentList. Non-numeric
                // text throws here.
                OPTS = int.Parse(XSTR.ToString());
                LogonInfo.CtlNoLicensedOptions = OPTS.ToString();

                // Owner name field, 36 characters, trimmed after decryption.
                XSTR = CTLHEADER.Substring(0, 36);
                O = LWAuthenticateUtility.DecryptNew(XSTR.ToString(), XKEY.ToString()).Trim();
                LogonInfo.CtlOwnerName = O;

                // Serial number field, 8 characters, trimmed after decryption.
                XSTR = CTLHEADER.Substring(36, 8);
                SE = LWAuthenticateUtility.DecryptNew(XSTR.ToString(), XKEY.ToString()).Trim();
                LogonInfo.CtlSerialNumber = SE;

                XSTR = CTLHEADER.Substring(44, 8);
                // Expiry field, 8 characters read as year (0–3), month (4–5) and day (6–7).
                XSTR = LWAuthenticateUtility.DecryptNew(XSTR.ToString(), XKEY.ToString()).Trim();

                // A blank expiry field gives DateTime.MinValue. The checks elsewhere treat
                // MinValue as having no expiry.
                if (XSTR != null && XSTR.ToString() != "")
                {
                    SepChar = "/";
                    // TB is laid out as month/day/year.
                    TB = XSTR.ToString().Substring(4, 2) + SepChar + XSTR.ToString().Substring(6, 2) + SepChar + XSTR.ToString().Substring(0, 4);

                    month = Convert.ToInt32(XSTR.ToString().Substring(4, 2));
                    year = Convert.ToInt32(XSTR.ToString().Substring(0, 4));
                    day = Convert.ToInt32(XSTR.ToString().Substring(6, 2));

                    // An impossible month or day throws here and fails the whole call.
                    dtTB = new DateTime(year, month, day);
                }
                else
                {
                    dtTB = DateTime.MinValue;
                }
                // Stored as culture-formatted text. CheckPRILETORMainLicense parses it back with
                // Convert.ToDateTime, so both steps depend on the same current culture.
                LogonInfo.CtlExpiryDate = dtTB.ToString();

                // These calls need XKEY and CTLHEADER from above. The IAI_ and MC_ calls return
                // entries with that prefix removed.
                LogonInfo.GetSCInterfaceList = LWLicense.GetInterfaceComponentList("IAI_");
                LogonInfo.GetMCInterfaceList = LWLicense.GetInterfaceComponentList("MC_");
                // The empty-prefix call is made for its side effect of rebuilding dtOptCodeInfo
                // with every entry. Its returned array is discarded.
                LWLicense.GetInterfaceComponentList("");
                // Published after the rebuild, so LogonInfo holds the table for this file.
                LogonInfo.GetOptionCodeInfo = dtOptCodeInfo;
                LogonInfo.CompanyName = O;
            }
            catch (System.Exception exp)
            {
                // Logs the exception, then a generic message. Static fields may still hold values
                // set earlier in this failed call.
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString());

                LWErrorHandler.LogErrorToFile("Control file is invalid", Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.PATH.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWLicense.cs", "LWSeralInfoEx");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Expiry date from the last successful parse, or DateTime.MinValue when the field was
        /// blank.
        /// </summary>
        public static DateTime TimeBomb
        {
            get
            {
                return dtTB;
            }
        }

        public static string LWControlFileKey
        {
            get
            {
                // Throws if read before LWSerialInfoEx has derived the key, because XKEY starts
                // out null.
                return XKEY.ToString();
            }
        }

        public static int NoOfLicense
        {
            get
            {
                // Licensed user count from the last parse. It is 0 before any parse.
                return LicUsers;
            }
        }

        /// <summary>
        /// Walks the OPTS option entries, each 32 characters long and starting at offset 128.
        /// Within an entry, the code is at +0 (16 chars), expiry at +16 (8), has-count flag at +24
        /// (1) and count at +25 (5). It returns the decrypted codes that begin with OTYPE, with the
        /// prefix removed, so "MC_REPORTS" with prefix "MC_" becomes "REPORTS". An empty prefix
        /// returns every code and rebuilds dtOptCodeInfo.
        /// </summary>
        private static string[] GetInterfaceComponentList(string OTYPE)
        {
            bool Y2K = false;
            int otypeLen = 0;
            int cnt = 0;
            string otype = "";
            string XSTR = "";
            string EXP = "";
            string OW = "";
            bool some = true;
            string[] LIC, LICS;
            int LICSCnt = 0;
            int licenseCount = 0;
            string strOptcode = string.Empty;
            string strExpirydate = string.Empty;
            string strHasLicCount = string.Empty;
            string strLicCount = string.Empty;
            string[] drVals = null;

            // The prefix is trimmed and upper-cased before it is encrypted and compared.
            OTYPE = OTYPE.Trim().ToUpper();
            otypeLen = OTYPE.Length;

            if (otypeLen > 0)
            {
                // Matching is done on encrypted text. The prefix is encrypted with XKEY and
                // compared with the leading characters of each still-encrypted code field.
                otype = LWAuthenticateUtility.EncryptNew(OTYPE.ToString(), XKEY.ToString());
            }
            // Re-reads the owner and option count from the header, so this method depends only on
            // CTLHEADER and XKEY.
            XSTR = CTLHEADER.Substring(0, 36);
            O = LWAuthenticateUtility.DecryptNew(XSTR.ToString(), XKEY.ToString()).Trim();

            XSTR = CTLHEADER.Substring(57, 4);
            XSTR = LWAuthenticateUtility.DecryptNew(XSTR.ToString(), XKEY.ToString());
            OPTS = int.Parse(XSTR.ToString());

            // Sized OPTS + 1 so that entries can be indexed 1..OPTS directly. Slot 0 stays null
            // and is skipped when the result is compacted.
            LIC = new string[OPTS + 1];
            LICSCnt = 0;

            drVals = new string[OPTS + 1];

            // Only the empty-prefix call replaces the shared table, so prefixed calls leave it
            // unchanged.
            if (OTYPE == "")
            {
                dtOptCodeInfo = createOptCodeDataTable();
            }

            for (int j = 1; j <= OPTS; j++)
            {
                // Entry j starts at j*32 + 96, so entry 1 is at 128 and entry 2 at 160. A header
                // too short for an entry throws ArgumentOutOfRangeException.
                if (otypeLen == 0 || CTLHEADER.Substring((j * 32) + 96, otypeLen) == otype)
                {
                    LICSCnt++;
                    some = true;

                    EXP = CTLHEADER.Substring((j * 32) + 96 + 16, 8);
                    XSTR = LWAuthenticateUtility.DecryptNew(EXP.ToString(), XKEY.ToString());

                    if (XSTR != "        ")
                    {
                        XSTR = XSTR.ToString();
                        SepChar = "/";
                        //Y2K = true for MM/DD/YY
                        //Y2K = false DD/MM/YY
                        if (Y2K)
                        {

                            EXP = XSTR.ToString().Substring(4, 2) + SepChar + XSTR.ToString().Substring(6, 2) + SepChar + XSTR.ToString().Substring(0, 4);
                        }

                        else
                        {
                            EXP = XSTR.ToString().Substring(6, 2) + SepChar + XSTR.ToString().Substring(4, 2) + SepChar + XSTR.ToString().Substring(0, 4);
                        }

                    }


                    if (some)
                    {
                        // Decrypts the 16-character option-code field. Untrimmed, it is kept for
                        // the table and, trimmed, for the result array.
                        OW = CTLHEADER.Substring((j * 32) + 96, 16);
                        XSTR = LWAuthenticateUtility.DecryptNew(OW.ToString(), XKEY.ToString());
                        cnt++;
                        // Every matched entry fills its slot, so the non-null slots equal LICSCnt.
                        LIC[j] = XSTR.Trim();
                        strOptcode = XSTR.ToString();


                        EXP = CTLHEADER.Substring((j * 32) + 96 + 16, 8);
                        XSTR = LWAuthenticateUtility.DecryptNew(EXP.ToString(), XKEY.ToString());
                        strExpirydate = string.Empty;
                        string tmpFormat = XSTR.ToString();

                        // A blank expiry becomes the text form of DateTime.MinValue, which
                        // getOptCodeInforamtion callers then treat as having no expiry date.
                        if (tmpFormat.Trim() == string.Empty)
                        {
                            DateTime tempDT = DateTime.MinValue;
                            strExpirydate = tempDT.ToString();
                        }
                        else if (!string.IsNullOrEmpty(tmpFormat.Trim()))
                        {
                            strExpirydate = tmpFormat.Trim().Substring("yyyy".Length, 2) + "/" + tmpFormat.Trim().Substring("yyyydd".Length, 2) + "/" + tmpFormat.Trim().Substring(0, 4);
                            // Builds the date from characters 0–3 as year, 4–5 as month and 6–7 as
                            // day. Invalid parts throw and end the whole call.
                            DateTime tmpDT = new DateTime(int.Parse(tmpFormat.Trim().Substring(0, 4)), int.Parse(tmpFormat.Trim().Substring("yyyy".Length, 2)), int.Parse(tmpFormat.Trim().Substring("yyyydd".Length, 2)));
                            // Reformats as a current-culture short date. OptionCodeHasLicense and
                            // CheckApplicationLicense parse it back with the current culture.
                            strExpirydate = DateTime.Parse(tmpDT.ToString(), System.Globalization.CultureInfo.CurrentCulture).ToShortDateString();
                        }

                        // One-character flag at +24. A value of "T" marks an entry that carries a
                        // licence count.
                        EXP = CTLHEADER.Substring((j * 32) + 96 + 16 + 8, 1);
                        XSTR = LWAuthenticateUtility.DecryptNew(EXP.ToString(), XKEY.ToString());
                        strHasLicCount = XSTR.ToString();

                        // Five-character licence count at +25, decrypted but not yet parsed.
                        OW = CTLHEADER.Substring((j * 32) + 96 + 16 + 8 + 1, 5);
                        XSTR = LWAuthenticateUtility.DecryptNew(OW.ToString(), XKEY.ToString());
                        strLicCount = XSTR.ToString();

                        // Rows are added only while the full table is being rebuilt.
                        if (OTYPE == "")
                        {
                            ObjOptioncodeInfo.OptionCodename = strOptcode.Trim();
                            ObjOptioncodeInfo.Expdate = strExpirydate.ToString();
                            if (strHasLicCount.ToString().Trim().CompareTo("T") == 0)
                            {
                                ObjOptioncodeInfo.HasLiccount = true;
                            }
                            else
                            {
                                ObjOptioncodeInfo.HasLiccount = false;
                            }

                            // A count that does not parse is stored as −1.
                            try
                            {
                                ObjOptioncodeInfo.NoLicUsers = Convert.ToInt32(strLicCount);
                            }
                            catch
                            {
                                ObjOptioncodeInfo.NoLicUsers = -1;
                            }
                            licenseCount = ObjOptioncodeInfo.NoLicUsers;
                            // Column order is code, expiry, flag, count, which AddDataToTable
                            // relies on.
                            drVals = new string[4];
                            drVals[0] = strOptcode.Trim();
                            drVals[1] = strExpirydate.Trim();
                            drVals[2] = strHasLicCount.Trim();
                            drVals[3] = licenseCount.ToString();

                            // Entries with a code that is already present are skipped.
                            AddDataToTable(drVals, dtOptCodeInfo);
                        }
                    }
                }
            }

            // Compacts the filled slots into an array of exactly LICSCnt entries, in entry order.
            LICS = new string[LICSCnt];
            int k = 0;
            for (int j = 0; j < LIC.Length; j++)
            {
                if (LIC[j] != null)
                {

                    // Drops the prefix length, using the trimmed, upper-cased OTYPE.
                    LICS[k] = LIC[j].Substring(OTYPE.Length);
                    k++;
                }
            }

            return LICS;
        }

        /// <summary>
        /// Create datatable structure to hold optioncodes and other license related information
        /// </summary>
        /// <returns></returns>
        private static DataTable createOptCodeDataTable()
        {
            // On failure it logs and returns null. The caller then stores null in dtOptCodeInfo.
            try
            {
                DataTable optCodeInfo = new DataTable();

                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "Option Code";
                optCodeInfo.Columns.Add(dc);

                // The primary key on "Option Code" lets Rows.Contains and Rows.Find look entries
                // up by code and rules out duplicates.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = optCodeInfo.Columns["Option Code"];
                optCodeInfo.PrimaryKey = PrimaryKeyColumns;

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "Expiry Date";
                optCodeInfo.Columns.Add(dc);

                dc = new DataColumn();
                // The has-count flag is held as a single character.
                dc.DataType = System.Type.GetType("System.Char");
                dc.ColumnName = "Has License Count";
                optCodeInfo.Columns.Add(dc);

                dc = new DataColumn();
                // The licence count is stored as an integer. The DataRow converts the string value
                // when it is assigned.
                dc.DataType = System.Type.GetType("System.Int32");
                dc.ColumnName = "License Count";
                optCodeInfo.Columns.Add(dc);

                return optCodeInfo;
            }
            catch (System.Exception sysexp)
            {
                LWErrorHandler.LogErrorToFile(sysexp, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString());

                return null;
            }
        }

        /// <summary>
        /// Add data based on datacolumns
        /// </summary>
        /// <param name="RowValues"></param>
        /// <param name="dtTable"></param>
        private static void AddDataToTable(string[] RowValues, DataTable dtTable)
        {
            // Looks the code up through the primary key. A duplicate code is skipped, so the first
            // entry with that code wins.
            if (dtTable.Rows.Contains(RowValues[0]) == false)
            {
                DataRow dr;
                dr = dtTable.NewRow();
                // Values are assigned by column position, so RowValues must follow the column
                // order of createOptCodeDataTable.
                for (int iCnt = 0; iCnt < RowValues.Length; iCnt++)
                {
                    dr[iCnt] = RowValues[iCnt];
                }
                dtTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Get the expiry date, license count and whether is license count 
        /// for corresponding option code from datatable
        /// </summary>
        /// <param name="strOptionCode"></param>
        /// <param name="strExpiryDate"></param>
        /// <param name="blnHasLicense"></param>
        /// <param name="intLicenseCnt"></param>
        public static void getOptCodeInforamtion(string strOptionCode, out string strExpiryDate, out bool blnHasLicense, out int intLicenseCnt)
        {
            DataTable dtTable = null;
            // Defaults returned when the code is not found or no table exists: empty expiry, no
            // licence and a count of 0.
            strExpiryDate = string.Empty;
            blnHasLicense = false;
            intLicenseCnt = 0;

            // Only proceeds when LogonInfo holds a table, which LWSerialInfoEx publishes after a
            // successful parse.
            dtTable = LogonInfo.GetOptionCodeInfo;

            if (dtTable != null)
            {
                // Finds the row by primary key, so strOptionCode must match the trimmed decrypted
                // code.
                DataRow foundDataRow = dtOptCodeInfo.Rows.Find(strOptionCode);

                if (!(foundDataRow == null))
                {
                    strExpiryDate = foundDataRow[1].ToString();

                    // The stored flag "T" means the entry carries a licence count.
                    if (foundDataRow[2].ToString() == "T")
                    {
                        blnHasLicense = true;
                    }
                    else
                    {
                        blnHasLicense = false;
                    }

                    // The count is read only for entries flagged "T". All other entries report 0.
                    if (blnHasLicense && foundDataRow[3].ToString() != "")
                    {
                        intLicenseCnt = Convert.ToInt32(foundDataRow[3].ToString());
                    }
                }
                else
                {
                    blnHasLicense = false;
                }
            }
        }

        /// <summary>
        /// Returns false for a blank option code, for no free main licence, for an expired or
        /// uncounted entry, or for any error. Only the two named applications get the per-option
        /// checks. Every other application is allowed once a main licence is free.
        /// </summary>
        public static bool OptionCodeHasLicense(string strApplicationName, string strOptionCode, string strDatabaseName)
        {
            // Starts as allowed, so paths that set nothing, such as a MinValue expiry, leave it
            // true.
            bool blnHasLicense = true;
            try
            {
                if (strOptionCode.Trim().Length != 0)
                {
                    // This call is outside the inner try, so a service failure here goes to the
                    // outer catch and returns false.
                    int numberOfLicenseAllocated = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                    // Requires at least one unallocated licence. With 10 licensed and 10
                    // allocated, access is denied.
                    if (LogonInfo.TotalNoOfLicenses > numberOfLicenseAllocated)
                    {
                        string strExpiryDate = string.Empty;
                        bool blnEntHasLicense = false;
                        int intEntLicenseCnt = 0;
                        // Each catch below tries the lookup again once, and only when the session
                        // proxy reconnects. Otherwise it logs, and the defaults (not licensed)
                        // stand.
                        try
                        {
                            getOptCodeInforamtion(strOptionCode, out strExpiryDate, out blnEntHasLicense, out intEntLicenseCnt);
                        }
                        catch (FaultException<LWError> fault)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                getOptCodeInforamtion(strOptionCode, out strExpiryDate, out blnEntHasLicense, out intEntLicenseCnt);
                            }
                            else
                            {
                                LWError lwError = fault.Detail;

                                if (lwError != null)
                                {
                                    LWErrorHandler.LogErrorToDB(lwError.ErrorMessage, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), lwError.ApplicationName, lwError.AssemblyName, lwError.AssemblyVersion, lwError.ClassName, "Method:" + lwError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                                }
                            }
                        }
                        catch (FaultException fault)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                getOptCodeInforamtion(strOptionCode, out strExpiryDate, out blnEntHasLicense, out intEntLicenseCnt);
                            }
                            else
                            {
                                LogError(fault, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:OptionCodeHasLicense, ServiceName:Session, ExceptionType:FaultException");
                            }

                        }
                        catch (CommunicationObjectFaultedException e)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                getOptCodeInforamtion(strOptionCode, out strExpiryDate, out blnEntHasLicense, out intEntLicenseCnt);
                            }
                            else
                            {
                                LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:OptionCodeHasLicense, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                            }
                        }
                        catch (CommunicationException e)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                getOptCodeInforamtion(strOptionCode, out strExpiryDate, out blnEntHasLicense, out intEntLicenseCnt);
                            }
                            else
                            {
                                LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:OptionCodeHasLicense, ServiceName:Session, ExceptionType:CommunicationException");
                            }

                        }
                        catch (Exception exp)
                        {
                            LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString());
                        }

                        // The comparison is case-insensitive through ToUpperInvariant.
                        if (strApplicationName.ToUpperInvariant().Equals("DISCHARGEMONITOR_DOTNET") || strApplicationName.ToUpperInvariant().Equals("LWCHEMINVENTORY"))
                        {
                            if (blnEntHasLicense)
                            {
                                if (strExpiryDate.Trim().Length != 0)
                                {
                                    // Parses the short-date text that GetInterfaceComponentList
                                    // wrote in the same current culture.
                                    DateTime expiryDate = Convert.ToDateTime(strExpiryDate.ToString(), System.Globalization.CultureInfo.CurrentCulture);
                                    // A MinValue expiry means there is no expiry to check, and
                                    // blnHasLicense keeps its true value.
                                    if (expiryDate != DateTime.MinValue)
                                    {
                                        // An expiry of today or earlier counts as expired.
                                        if (expiryDate <= DateTime.Today)
                                        {
                                            blnHasLicense = false;
                                        }
                                        else
                                        {
                                            // If the running count cannot be fetched, it stays 0,
                                            // which allows access whenever the option's count is
                                            // positive.
                                            int intRunningCnt = 0;
                                            try
                                            {
                                                intRunningCnt = LogonInfo.TheSessionProxy.GetNoOfApplicationInstanceRunning(strApplicationName + ".exe");
                                            }
                                            catch (FaultException<LWError> fault)
                                            {
                                                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                                                {
                                                    intRunningCnt = LogonInfo.TheSessionProxy.GetNoOfApplicationInstanceRunning(strApplicationName + ".exe");
                                                }
                                                else
                                                {
                                                    LWError lwError = fault.Detail;

                                                    if (lwError != null)
                                                    {
                                                        LWErrorHandler.LogErrorToDB(lwError.ErrorMessage, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), lwError.ApplicationName, lwError.AssemblyName, lwError.AssemblyVersion, lwError.ClassName, "Method:" + lwError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                                                    }
                                                }
                                            }
                                            catch (FaultException fault)
                                            {
                                                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                                                {
                                                    intRunningCnt = LogonInfo.TheSessionProxy.GetNoOfApplicationInstanceRunning(strApplicationName + ".exe");
                                                }
                                                else
                                                {
                                                    LogError(fault, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:OptionCodeHasLicense, ServiceName:Session, ExceptionType:FaultException");
                                                }

                                            }
                                            catch (CommunicationObjectFaultedException e)
                                            {
                                                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                                                {
                                                    intRunningCnt = LogonInfo.TheSessionProxy.GetNoOfApplicationInstanceRunning(strApplicationName + ".exe");
                                                }
                                                else
                                                {
                                                    LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:OptionCodeHasLicense, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                                                }

                                            }
                                            catch (CommunicationException e)
                                            {
                                                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                                                {
                                                    intRunningCnt = LogonInfo.TheSessionProxy.GetNoOfApplicationInstanceRunning(strApplicationName + ".exe");
                                                }
                                                else
                                                {
                                                    LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:OptionCodeHasLicense, ServiceName:Session, ExceptionType:CommunicationException");
                                                }
                                            }
                                            catch (Exception exp)
                                            {
                                                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString());
                                            }

                                            // Allows access only while the licensed count exceeds
                                            // the running instances. A count of 5 with 4 running
                                            // allows access, and 5 with 5 running denies it.
                                            if (intEntLicenseCnt > intRunningCnt)
                                            {
                                                blnHasLicense = true;
                                            }
                                            else
                                            {
                                                blnHasLicense = false;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                blnHasLicense = false;
                            }
                        }
                        else
                        {
                            blnHasLicense = true;
                        }
                    }
                    else
                    {
                        blnHasLicense = false;
                    }
                }
                else
                {
                    blnHasLicense = false;
                }
            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString());

                // Any unexpected error denies access.
                return false;
            }
            return blnHasLicense;
        }

        /// <summary>
        /// Checks the main license count and expiry date.
        /// </summary>
        /// <param name="bForExplorerApp"></param>
        /// <returns></returns>
        private static int CheckPRILETORMainLicense(bool bForExplorerApp)
        {
            // Status codes: −1 OK, 0 no licensed users, 1 main licence expired, 2 every licence
            // already allocated.
            int licenseStatus;

            try
            {
                // The explorer path checks the user count against allocations before the expiry.
                // The other path checks only the expiry.
                if (bForExplorerApp)
                {
                    // A count of −1 or any positive count passes this gate. A count of 0 or
                    // another negative value returns 0.
                    if (LogonInfo.TotalNoOfLicenses == -1 || LogonInfo.TotalNoOfLicenses > 0)
                    {
                        // If the service call fails and no reconnect succeeds, this stays 0, so
                        // the allocation test below cannot report 2.
                        int totalNoOfLicenseAllocated = 0;
                        try
                        {
                            totalNoOfLicenseAllocated = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                        }
                        catch (FaultException<LWError> fault)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                totalNoOfLicenseAllocated = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                            }
                            else
                            {
                                LWError lwError = fault.Detail;

                                if (lwError != null)
                                {
                                    LWErrorHandler.LogErrorToDB(lwError.ErrorMessage, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), lwError.ApplicationName, lwError.AssemblyName, lwError.AssemblyVersion, lwError.ClassName, "Method:" + lwError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                                }
                            }
                        }
                        catch (FaultException fault)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                totalNoOfLicenseAllocated = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                            }
                            else
                            {
                                LogError(fault, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:CheckPRILETORMainLicense, ServiceName:Session, ExceptionType:FaultException");
                            }

                        }
                        catch (CommunicationObjectFaultedException e)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                totalNoOfLicenseAllocated = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                            }
                            else
                            {
                                LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:CheckPRILETORMainLicense, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                            }

                        }
                        catch (CommunicationException e)
                        {
                            if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                            {
                                totalNoOfLicenseAllocated = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                            }
                            else
                            {
                                LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:CheckPRILETORMainLicense, ServiceName:Session, ExceptionType:CommunicationException");
                            }
                        }

                        // Only a positive count can be exhausted. A count of −1 skips this test
                        // and goes straight to the expiry check.
                        if (LogonInfo.TotalNoOfLicenses > 0 && LogonInfo.TotalNoOfLicenses <= totalNoOfLicenseAllocated)
                        {
                            licenseStatus = 2;
                        }
                        else
                        {
                            if (!(LogonInfo.CtlExpiryDate.Trim().Length == 0))
                            {
                                // Parses the text that LWSerialInfoEx stored from dtTB, using the
                                // current culture.
                                DateTime expiryDt = Convert.ToDateTime(LogonInfo.CtlExpiryDate);

                                // MinValue is round-tripped through text so that it compares equal
                                // with the stored MinValue text. Dates of today or earlier are
                                // expired.
                                if (expiryDt != Convert.ToDateTime(DateTime.MinValue.ToString()) && expiryDt <= DateTime.Today)
                                {
                                    licenseStatus = 1;
                                }
                                else
                                {
                                    licenseStatus = -1;
                                }
                            }
                            else
                            {
                                licenseStatus = -1;
                            }
                        }
                    }
                    else
                    {
                        licenseStatus = 0;
                    }
                }
                else
                {
                    // A blank expiry text or a MinValue date is treated as OK.
                    if (!(LogonInfo.CtlExpiryDate.Trim().Length == 0))
                    {
                        DateTime expiryDt = Convert.ToDateTime(LogonInfo.CtlExpiryDate);

                        if (expiryDt != Convert.ToDateTime(DateTime.MinValue.ToString()) && expiryDt <= DateTime.Today)
                        {
                            licenseStatus = 1;
                        }
                        else
                        {
                            licenseStatus = -1;
                        }
                    }
                    else
                    {
                        licenseStatus = -1;
                    }
                }
            }
            catch
            {
                // Errors, such as an unparsable expiry text, reach the caller.
                throw;
            }
            return licenseStatus;
        }

        /// <summary>
        /// Added for validate License and check whether user has to license 
        /// to access specific Application
        /// </summary>
        /// <param name="strApplicationName"></param>
        /// <param name="strDatabaseName"></param>
        /// <param name="strOptionCode"></param>
        /// <returns></returns>
        public static int CheckApplicationLicense(string strApplicationName, string strDatabaseName, string strOptionCode)
        {
            // Return codes: −1 OK, 1 or 2 from the main licence check, 3 no option licence or a
            // zero count, 4 option expired, 5 not allowed to log in.
            int intReturnVal = -1;//License ok
            string strExpiryDate = string.Empty;
            bool blnHasLicense = false;
            int intLicenseCnt = 0;
            try
            {
                // The main licence is checked only when the service reports no session running for
                // this workstation. Otherwise the main check is skipped and −1 is kept.
                if (!LogonInfo.TheSessionProxy.IsWorkstationSessionRunning(LogonInfo.WorkStationName))
                {
                    intReturnVal = CheckPRILETORMainLicense(false);
                }

                if (intReturnVal == -1)//License ok
                {
                    // With no option code, the result of the main check is returned unchanged.
                    if (!string.IsNullOrEmpty(strOptionCode))
                    {
                        getOptCodeInforamtion(strOptionCode, out strExpiryDate, out blnHasLicense, out intLicenseCnt);

                        if (blnHasLicense)
                        {
                            bool licenseFound = false;
                            // A count of −1 or any positive count allows the expiry check. A count
                            // of 0 gives 3, and any other negative value gives 5.
                            if (intLicenseCnt == -1 || intLicenseCnt > 0)
                            {
                                licenseFound = true;
                                if (licenseFound)
                                {
                                    if (strExpiryDate.Trim().Length != 0)
                                    {
                                        DateTime dtExpiryDate = Convert.ToDateTime(strExpiryDate);
                                        // A MinValue expiry, meaning a blank field in the file,
                                        // leaves the result at −1.
                                        if (dtExpiryDate != Convert.ToDateTime(DateTime.MinValue.ToString()))
                                        {
                                            // An expiry of today or earlier returns 4.
                                            if (dtExpiryDate <= System.DateTime.Today)
                                            {
                                                intReturnVal = 4;//Expired(Optioncode)
                                            }
                                            else
                                            {
                                                intReturnVal = -1;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Empty expiry text returns 4.
                                        intReturnVal = 4;//Expired(Optioncode)
                                    }
                                }
                                else
                                {
                                    intReturnVal = 5;//Not allowed to login
                                }
                            }
                            else if (intLicenseCnt == 0)
                            {
                                intReturnVal = 3;//Has License but license Cnt 0
                            }
                            else
                            {
                                intReturnVal = 5;//Not allowed to login
                            }
                        }
                        else
                        {
                            intReturnVal = 3;//No License
                        }
                    }
                }
            }


            catch (FaultException<LWError> fault)
            {
                // After a successful reconnect, the whole check is repeated by calling this method
                // again, so the retry goes through every step from the workstation test onward.
                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {

                    intReturnVal = CheckApplicationLicense(strApplicationName, strDatabaseName, strOptionCode);
                }
                else
                {
                    // A failed reconnect denies login with 5 and logs the fault details when they
                    // are present.
                    intReturnVal = 5;//Not allowed to login
                    LWError lwError = fault.Detail;

                    if (lwError != null)
                    {
                        LWErrorHandler.LogErrorToDB(lwError.ErrorMessage, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), lwError.ApplicationName, lwError.AssemblyName, lwError.AssemblyVersion, lwError.ClassName, "Method:" + lwError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fault)
            {
                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {

                    intReturnVal = CheckApplicationLicense(strApplicationName, strDatabaseName, strOptionCode);
                }
                else
                {
                    intReturnVal = 5;//Not allowed to login
                    LogError(fault, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:CheckApplicationLicense, ServiceName:Session, ExceptionType:FaultException");
                }

            }
            catch (CommunicationObjectFaultedException e)
            {
                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    intReturnVal = CheckApplicationLicense(strApplicationName, strDatabaseName, strOptionCode);
                }
                else
                {
                    intReturnVal = 5;//Not allowed to login
                    LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:CheckApplicationLicense, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }

            }
            catch (CommunicationException e)
            {
                if (LWPlatform.ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    intReturnVal = CheckApplicationLicense(strApplicationName, strDatabaseName, strOptionCode);
                }
                else
                {
                    intReturnVal = 5;//Not allowed to login
                    LogError(e, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.TEXT.ToString(), "LWLicense", "Method:CheckApplicationLicense, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch
            {
                // Exceptions that are not communication errors go to the caller unchanged.
                throw;
            }

            return intReturnVal;
        }

        /// <summary>
        /// Builds a SITELICENSE root holding SESSIONTYPES and USERSITES. USERSITES contains one
        /// USERSITE named FLOATING. Each session type adds a SESSIONTYPE element and, under that
        /// site, a USERCLASS with COUNT "0".
        /// </summary>
        public static string GenerateSiteConfig()
        {
            string returnValue = string.Empty;
            try
            {
                XElement xRootElement = new XElement("SITELICENSE");
                XElement xSessionTypeElement = new XElement("SESSIONTYPES");
                XElement xSiteElement = new XElement("USERSITES");
                XElement xSite = new XElement("USERSITE", new XAttribute("NAME", "FLOATING"));
                XElement xSessionType;
                XElement xclass;

                foreach (SessionTypesClass item in theSessionList)
                {
                    // Attribute values come from the session list. A null Name, OptionCode or
                    // DisplayText throws here.
                    xSessionType = new XElement("SESSIONTYPE", new XAttribute("NAME", item.Name.ToString()), new XAttribute("OPTIONCODE", item.OptionCode.ToString()), new XAttribute("DISPLAYTEXT", item.DisplayText.ToString()));
                    xclass = new XElement("USERCLASS", new XAttribute("NAME", item.Name.ToString()), new XAttribute("COUNT", "0"));
                    xSessionTypeElement.Add(xSessionType);
                    xSite.Add(xclass);
                }

                xSiteElement.Add(xSite);
                xRootElement.Add(xSessionTypeElement);
                xRootElement.Add(xSiteElement);
                // XElement.ToString produces indented XML with no XML declaration.
                returnValue = xRootElement.ToString().Trim();
            }
            catch (Exception exc)
            {
                // Any failure goes back to the caller, so an empty string is never returned on
                // error.
                throw exc;
            }
            return returnValue;
        }

        // Logs the exception into the database instead of creating a file.
        internal static void LogError(Exception ex, string security_Level, string log_Type, string className, string methodName)
        {
            // The assembly name written to the log is fixed text, not taken from reflection.
            string assemblyName = "LWLicenseManagement";
            string fullName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            string appName = System.Windows.Forms.Application.ProductName;
            string assemblyVersion = "";
            int ind, ind2;

            try
            {
                assemblyVersion = fullName;
                // An assembly full name has the form "Name, Version=a.b.c.d, Culture=…". Skipping
                // "Version" plus one more character drops the "=", and the text up to the next
                // comma is the version.
                ind = assemblyVersion.IndexOf("Version");
                assemblyVersion = assemblyVersion.Substring(ind + "Version".Length + 1, assemblyVersion.Length - ind - "Version".Length - 1);
                ind2 = assemblyVersion.IndexOf(",");
                assemblyVersion = assemblyVersion.Substring(0, ind2);
                // The entry is written to the database log with level L2 and log type FILE.
                LWErrorHandler.LogErrorToDB(ex.Message, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.FILE.ToString(), appName, assemblyName, assemblyVersion, className, methodName);

            }
            catch (Exception excp)
            {
                // If the version cannot be parsed, for example because no comma follows, the
                // parsing exception is logged instead of the original one.
                LWErrorHandler.LogErrorToDB(excp, Error.SECURITY_LEVEL.L2.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
        }

    }
}
