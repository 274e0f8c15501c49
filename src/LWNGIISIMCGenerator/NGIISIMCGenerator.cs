/*
 * Checks command-line style arguments and, once they pass, calls CreateXML on a SIMCGenerator
 * built from the same parsed Parameters. The first overload signs in through the generator's
 * Login. The other two copy a validated LWUser into static LogonInfo members and then call
 * CreateConnection. After sign-in, every overload checks NGIIConfig, then by Mode the instrument
 * file or the NGII XML file, and then the output file's parent directory, in that order. Most
 * failed checks are logged and give false, but an unvalidated LWUser, or a Mode other than
 * INSTRUMENT or NGII, gives false with no log entry. Exceptions go to the caller.
 */
using LWNGIISIMCGenerator;
using System.Windows.Forms;

namespace LWNGIISIMCGenerator
{
    /// <summary>
    /// This is the entry point that checks parameters before XML generation. Each overload returns
    /// the generator's own result, and every parameter problem is written to the
    /// database log instead of being thrown. The second and third overloads reuse a session that is
    /// already signed in rather than logging in again.
    /// </summary>
    public class NGIISIMCGenerator
    {
        /// <summary>
        /// Backing field for CallingFromScanDaemon; it defaults to false and is read only by the
        /// three-argument CreateXML, which copies it onto the generator just before an
        /// INSTRUMENT-mode run.
        /// </summary>
        bool callingFromScanDaemon = false;
        /// <summary>
        /// Set this before calling the three-argument overload; the one- and two-argument overloads
        /// and the NGII branch never pass it on, so setting it has no effect on them.
        /// </summary>
        public bool CallingFromScanDaemon
        { 
            get { return callingFromScanDaemon;}
            set  { callingFromScanDaemon = value;}
        }
        /// <summary>
        /// Parses args, signs in, validates and generates. For example, INSTRUMENT mode with
        /// INSTRFILE given but OUTFILE empty logs "Parameter OUTFILE not provided." and returns
        /// false without calling the generator.
        /// </summary>
        public bool CreateXML(string[] args)
        {
            // rtn is assigned only from the generator's CreateXML, so every path that skips
            // generation ends with false.
            bool rtn = false;           
            try
            {
                // Parsing sits inside the try, so any exception raised while building Parameters
                // reaches the caller through the rethrow below.
                LWNGIIParameter.Parameters args1 = new LWNGIIParameter.Parameters(args);
                // Login is a method of the generator, so the generator must exist before
                // authentication and is built before any parameter is checked.
                SIMCGenerator simc = new SIMCGenerator(args1);
                bool isValdated = false;

                //  Authenticate with PRILETOR user account if User Parameters are not provided.
                if (string.IsNullOrEmpty(args1.User) || string.IsNullOrEmpty(args1.PW) || string.IsNullOrEmpty(args1.DB))
                {
                    // The supplied credentials are used only when User, PW and DB are all
                    // non-empty; if any one is empty, for example DB given with no PW, the
                    // parameterless Login runs and the other two values are ignored.
                    isValdated = simc.Login();
                }
                else
                {
                    isValdated = simc.Login(args1.User, args1.PW, args1.DB);
                }

                // A failed login skips every parameter check; only the authentication message
                // below is logged.
                if (isValdated)
                {
                    // NGIIConfig is required in both modes and is checked before Mode; it is
                    // tested only for emptiness, not for existence on disk.
                    if (!string.IsNullOrEmpty(args1.NGIIConfig))
                    {
                        // Only INSTRUMENT and NGII are handled; any other Mode falls through with
                        // rtn still false and nothing logged.
                        if (args1.Mode == LWNGIIParameter.Parameters.Modes.INSTRUMENT)
                        {
                            // INSTRFILE is tested only for being non-empty; unlike the NGII XML
                            // file, it is not checked with File.Exists.
                            if (!string.IsNullOrEmpty(args1.Instrfile))
                            {

                                // An empty OUTFILE is logged but does not return at once as
                                // INSTRFILE does; the method still ends with rtn false.
                                if (!string.IsNullOrEmpty(args1.Outfile))
                                {
                                    //Check if Outfile directory 
                                    if (System.IO.Directory.Exists(new System.IO.FileInfo(args1.Outfile).DirectoryName))
                                    {
                                        // Only the output file's parent directory must exist, not
                                        // the file itself; a relative OUTFILE resolves against the
                                        // current directory, and a path with a null DirectoryName,
                                        // such as a drive root, fails Directory.Exists.
                                        rtn = simc.CreateXML();
                                        // In this branch, the result comes from the generator
                                        // itself, so a reported failure returns false.
                                    }
                                    else
                                    {
                                        // Every log call here passes the same severity, type and
                                        // source arguments; only the message text differs, and
                                        // that text is what tells the failing check apart in the
                                        // database log.
                                        LWPlatform.LWErrorHandler.LogErrorToDB("Path for OUTFILE does not exists.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                    }
                                }
                                else
                                {
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Parameter OUTFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                }
                            }
                            else
                            {
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter INSTRFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                // This explicit return gives the same false that falling through
                                // would, since rtn has not been set.
                                return false;
                            }
                        }
                        else if (args1.Mode == LWNGIIParameter.Parameters.Modes.NGII)
                        {
                            // In NGII mode the XML file is checked twice: first for a non-empty
                            // value, then for existence on disk.
                            if (!string.IsNullOrEmpty(args1.NGIIXMLFile))
                            {
                                if (!System.IO.File.Exists(args1.NGIIXMLFile))
                                {
                                    // A path that is given but names no existing file is logged
                                    // with the same message text as an empty value.
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIIXMLFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                    return false;
                                }

                            }
                            else
                            {
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIIXMLFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                return false;
                            }

                            // OUTFILE is checked as in INSTRUMENT mode; INSTRFILE is not consulted
                            // in this mode.
                            if (!string.IsNullOrEmpty(args1.Outfile))
                            {
                                //Check if Outfile directory 
                                if (System.IO.Directory.Exists(new System.IO.FileInfo(args1.Outfile).DirectoryName))
                                {
                                    // Reached only when the NGII XML file exists and the output
                                    // directory exists.
                                    rtn = simc.CreateXML();
                                }
                                else
                                {
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Path for OUTFILE does not exists.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                }
                            }
                            else
                            {
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter OUTFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                            }
                        }
                    }
                    else
                    {
                        // With an empty NGIICONFIG, Mode is never examined, so this one message is
                        // logged whatever mode was requested.
                        LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIICONFIG not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                    }
                }
                else
                {
                    // Unlike the other messages, this text passes through Localize.GetLocalText
                    // before logging, and the method name is given as Main without parentheses.
                    LWPlatform.LWErrorHandler.LogErrorToDB(LWPlatform.Localize.GetLocalText(0, "Error while PRILETOR authentication."), LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main");
                }
            }
            catch //throw the error up to ScanDaemon
            {
                // A bare throw keeps the original stack trace for the caller; nothing is logged on
                // this path.
                throw;
            }
            // Reached on every path that neither returned early nor threw; the value is true only
            // when the generator reported success.
            return rtn;

        }

        /// <summary>
        /// Uses an already signed-in LWUser instead of calling Login. A null user, or one whose
        /// IsUserValidated is false, returns false with nothing logged and without parsing args.
        /// </summary>
        public bool CreateXML(string[] args, PRILETOR.LWServiceDataContracts.LWUser theLWUser)
        {
            bool rtn = false;           
            try
            {
                if (theLWUser != null && theLWUser.IsUserValidated)
                {
                    // Parsing happens only after the user check, so args are never examined for an
                    // unvalidated user.
                    LWNGIIParameter.Parameters args1 = new LWNGIIParameter.Parameters(args);
                    SIMCGenerator simc = new SIMCGenerator(args1);
                    // These assignments go to static LogonInfo members, so they replace any
                    // session values set earlier in the process and stay in place after this call
                    // returns.
                    LWPlatform.LogonInfo.ConnectionString = theLWUser.ConnectionString;
                    LWPlatform.LogonInfo.DatabaseName = theLWUser.DatabaseName;
                    // DatabaseType is stored as its ToString text, not as the enum value.
                    LWPlatform.LogonInfo.DatabaseType = theLWUser.DatabaseType.ToString();
                    LWPlatform.LogonInfo.DataPath = theLWUser.DataPath;
                    LWPlatform.LogonInfo.ExePath = theLWUser.ExePath;
                    LWPlatform.LogonInfo.IsUserValidated = theLWUser.IsUserValidated;
                    LWPlatform.LogonInfo.SelectedLanguageID = theLWUser.LanguageID;
                    LWPlatform.LogonInfo.Password = theLWUser.Password;
                    LWPlatform.LogonInfo.SQCPath = theLWUser.SQCPath;
                    LWPlatform.LogonInfo.TempPath = theLWUser.TempPath;
                    LWPlatform.LogonInfo.UserID = theLWUser.UserID;
                    LWPlatform.LogonInfo.UserInitials = theLWUser.UserInitials;
                    LWPlatform.LogonInfo.UserName = theLWUser.UserName;
                    LWPlatform.LogonInfo.UserPath = theLWUser.UserPath;
                    // This overload does not assign GetOptionCodeInfo, so that member keeps
                    // whatever value was last assigned to it in the process.
                    LWPlatform.LogonInfo.PlatformServerPath = theLWUser.PlatformServerPath;

                    // CreateConnection runs after the LogonInfo members are filled and before any
                    // parameter check, so it is called even when validation below then fails.
                    simc.CreateConnection();
                    // From here on, the checks and log messages match the first overload step for
                    // step.
                    if (!string.IsNullOrEmpty(args1.NGIIConfig))
                    {

                        if (args1.Mode == LWNGIIParameter.Parameters.Modes.INSTRUMENT)
                        {
                            if (!string.IsNullOrEmpty(args1.Instrfile))
                            {

                                if (!string.IsNullOrEmpty(args1.Outfile))
                                {
                                    //Check if Outfile directory 
                                    if (System.IO.Directory.Exists(new System.IO.FileInfo(args1.Outfile).DirectoryName))
                                    {
                                        // CallingFromScanDaemon is not copied to the generator in
                                        // this overload, so the flag set on this object has no
                                        // effect here.
                                        rtn = simc.CreateXML();
                                        // The result comes from the generator itself, so a
                                        // reported failure returns false.
                                    }
                                    else
                                    {
                                        LWPlatform.LWErrorHandler.LogErrorToDB("Path for OUTFILE does not exists.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                    }
                                }
                                else
                                {
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Parameter OUTFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                }
                            }
                            else
                            {
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter INSTRFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                // Same result as falling through; rtn is still false.
                                return false;
                            }
                        }
                        else if (args1.Mode == LWNGIIParameter.Parameters.Modes.NGII)
                        {
                            if (!string.IsNullOrEmpty(args1.NGIIXMLFile))
                            {
                                if (!System.IO.File.Exists(args1.NGIIXMLFile))
                                {
                                    // An NGIIXMLFILE that is given but does not exist is logged
                                    // under the same text as a missing one, and the method returns
                                    // false.
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIIXMLFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                    return false;
                                }

                            }
                            else
                            {
                                // An empty NGIIXMLFILE stops here before OUTFILE is examined.
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIIXMLFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                return false;
                            }

                            // The output directory check is the same as in INSTRUMENT mode.
                            if (!string.IsNullOrEmpty(args1.Outfile))
                            {
                                //Check if Outfile directory 
                                if (System.IO.Directory.Exists(new System.IO.FileInfo(args1.Outfile).DirectoryName))
                                {
                                    // Generation in NGII mode requires both an existing XML file
                                    // and an existing output directory.
                                    rtn = simc.CreateXML();
                                }
                                else
                                {
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Path for OUTFILE does not exists.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                }
                            }
                            else
                            {
                                // Logged without an early return; the method ends with rtn false.
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter OUTFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                            }
                        }
                    }
                    else
                    {
                        // Mode is not examined when NGIICONFIG is empty.
                        LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIICONFIG not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                    }
                }
            }
            catch //throw the error up to ScanDaemon
            {
                // The bare throw keeps the original stack trace; exceptions from CreateConnection
                // or generation reach the caller unchanged.
                throw;
            }
            // False unless the generator ran and reported success.
            return rtn;

        }

        /// <summary>
        /// This is the same as the previous overload, but it also publishes the option-code table
        /// and forwards the ScanDaemon flag in INSTRUMENT mode.
        /// </summary>
        public bool CreateXML(string[] args, PRILETOR.LWServiceDataContracts.LWUser theLWUser, System.Data.DataTable optionCodeList)
        {
            // rtn stays false on every path that skips generation, including the unvalidated-user
            // path.
            bool rtn = false;
            try
            {
                // A null or unvalidated user returns false with no log entry, and optionCodeList
                // is then not stored anywhere.
                if (theLWUser != null && theLWUser.IsUserValidated)
                {
                    LWNGIIParameter.Parameters args1 = new LWNGIIParameter.Parameters(args);
                    SIMCGenerator simc = new SIMCGenerator(args1);
                    // As in the two-argument overload, these static assignments replace earlier
                    // session values for the whole process.
                    LWPlatform.LogonInfo.ConnectionString = theLWUser.ConnectionString;
                    LWPlatform.LogonInfo.DatabaseName = theLWUser.DatabaseName;
                    LWPlatform.LogonInfo.DatabaseType = theLWUser.DatabaseType.ToString();
                    LWPlatform.LogonInfo.DataPath = theLWUser.DataPath;
                    LWPlatform.LogonInfo.ExePath = theLWUser.ExePath;
                    LWPlatform.LogonInfo.IsUserValidated = theLWUser.IsUserValidated;
                    LWPlatform.LogonInfo.SelectedLanguageID = theLWUser.LanguageID;
                    LWPlatform.LogonInfo.Password = theLWUser.Password;
                    LWPlatform.LogonInfo.SQCPath = theLWUser.SQCPath;
                    LWPlatform.LogonInfo.TempPath = theLWUser.TempPath;
                    LWPlatform.LogonInfo.UserID = theLWUser.UserID;
                    LWPlatform.LogonInfo.UserInitials = theLWUser.UserInitials;
                    LWPlatform.LogonInfo.UserName = theLWUser.UserName;
                    LWPlatform.LogonInfo.UserPath = theLWUser.UserPath;
                    LWPlatform.LogonInfo.PlatformServerPath = theLWUser.PlatformServerPath;
                    // The option-code table is stored through a static member as given, including
                    // a null table, before the connection is created; whatever reads
                    // GetOptionCodeInfo later sees it, even after this call returns.
                    LWPlatform.LogonInfo.GetOptionCodeInfo = optionCodeList;

                    // Called only after both the session fields and the option-code table have
                    // been assigned.
                    simc.CreateConnection();

                    if (!string.IsNullOrEmpty(args1.NGIIConfig))
                    {

                        // Validation order and messages match the other overloads; this overload
                        // differs only in the option-code table and the ScanDaemon flag.
                        if (args1.Mode == LWNGIIParameter.Parameters.Modes.INSTRUMENT)
                        {
                            if (!string.IsNullOrEmpty(args1.Instrfile))
                            {

                                if (!string.IsNullOrEmpty(args1.Outfile))
                                {
                                    //Check if Outfile directory 
                                    if (System.IO.Directory.Exists(new System.IO.FileInfo(args1.Outfile).DirectoryName))
                                    {
                                        // The flag is copied immediately before generation and
                                        // only on this INSTRUMENT path.
                                        simc.CallingFromScanDaemon = this.callingFromScanDaemon;
                                        // The result comes from the generator itself, so a
                                        // generation that reports failure without throwing
                                        // returns false here.
                                        rtn = simc.CreateXML();
                                    }
                                    else
                                    {
                                        LWPlatform.LWErrorHandler.LogErrorToDB("Path for OUTFILE does not exists.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                    }
                                }
                                else
                                {
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Parameter OUTFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                }
                            }
                            else
                            {
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter INSTRFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                // Returns at once; OUTFILE is not examined when INSTRFILE is
                                // empty.
                                return false;
                            }
                        }
                        else if (args1.Mode == LWNGIIParameter.Parameters.Modes.NGII)
                        {
                            if (!string.IsNullOrEmpty(args1.NGIIXMLFile))
                            {
                                if (!System.IO.File.Exists(args1.NGIIXMLFile))
                                {
                                    // Logged with the same text as an empty NGIIXMLFILE, then
                                    // returns false.
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIIXMLFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                    return false;
                                }

                            }
                            else
                            {
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIIXMLFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                return false;
                            }

                            // OUTFILE must be non-empty and its parent directory must exist before
                            // generation runs.
                            if (!string.IsNullOrEmpty(args1.Outfile))
                            {
                                //Check if Outfile directory 
                                if (System.IO.Directory.Exists(new System.IO.FileInfo(args1.Outfile).DirectoryName))
                                {
                                    // In NGII mode the generator runs without
                                    // CallingFromScanDaemon being copied from this object.
                                    rtn = simc.CreateXML();
                                }
                                else
                                {
                                    LWPlatform.LWErrorHandler.LogErrorToDB("Path for OUTFILE does not exists.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                                }
                            }
                            else
                            {
                                LWPlatform.LWErrorHandler.LogErrorToDB("Parameter OUTFILE not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                            }
                        }
                    }
                    else
                    {
                        // Mode is never examined when NGIICONFIG is empty, and no generation takes
                        // place.
                        LWPlatform.LWErrorHandler.LogErrorToDB("Parameter NGIICONFIG not provided.", LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.ERR.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "Program.cs", "Main()");
                    }
                }
            }
            catch //throw the error up to ScanDaemon
            {
                // The bare throw keeps the original stack trace for the caller; nothing is logged
                // here.
                throw;
            }
            // True only when every check passed and the generator reported success.
            return rtn;

        }

    }

}
