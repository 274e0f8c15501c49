/*
 * Holds a database user name, password and system manager password as they were set. Each property
 * read copies the stored string into a DecryptEventArgs and raises the matching event, so
 * subscribers can replace it. The getter returns whatever Value holds after the handlers run, or
 * the stored value when no handler is attached (an empty string for a null password). If a handler
 * throws, the exception is logged and the read returns an empty string.
 */
using System;
using System.Security.Cryptography;

namespace LWPlatform
{
    /// <summary>
    /// Class for Encrption/Decryption of LQL User
    /// </summary>
    [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    internal class UserInfo : IDisposable
    {
        /// <summary>
        /// These hold the raw values as last set; the getters never change them, so each read runs
        /// the handlers again.
        /// </summary>
        private string dbPassword;
        private string dbUserName;
        private string dbSysMgrPwd;
        /// <summary>
        /// Every handler gets the same args object, so with several subscribers each one sees Value
        /// as the previous handler left it.
        /// </summary>
        public event EventHandler<DecryptEventArgs> DecryptUserName;
        public event EventHandler<DecryptEventArgs> DecryptPassword;
        public event EventHandler<DecryptEventArgs> DecryptSysMgrPwd;
        /// <summary>
        /// This only suppresses finalization; the stored strings are not cleared.
        /// </summary>
        protected virtual void Dispose(bool managedResource)
        {
            if (managedResource)
            {
               GC.SuppressFinalize(this);
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Decrypted Database User Name
        /// </summary>
        public string DBUserName
        {
            get
            {
                 DecryptEventArgs eArgs = null;
                 try
                {
                eArgs = new DecryptEventArgs();
                // Unlike the other two getters, a null stored name is passed on as null, so with
                // no handler this returns null.
                eArgs.Value = dbUserName;
                if (DecryptUserName != null)
                {
                    DecryptUserName(this, eArgs);
                }
                return eArgs.Value;
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
                    return "";
                }
                finally
                {
                    // The args object is disposed after every read, whether the handlers finished
                    // or threw.
                    if (eArgs != null)
                    {
                        eArgs.Dispose();
                        eArgs = null;
                    }
                }
            }
            set
            {
                // The value is stored as given; handlers run only when the property is read.
                dbUserName = value;
            }
        }

        /// <summary>
        /// Decrypted Database User Password
        /// </summary>
        public string DBPassword
        {
            get {
                DecryptEventArgs eArgs = null;
                try
                {
                    eArgs = new DecryptEventArgs();
                    // A null password becomes an empty string before the handlers see it, so they
                    // get an empty string rather than null.
                    if (dbPassword == null)
                    {
                        eArgs.Value = "";
                    }
                    else
                    {
                        eArgs.Value = dbPassword;
                    }
                    if (DecryptPassword != null)
                    {
                        DecryptPassword(this, eArgs);
                    }
                    return eArgs.Value;
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
                    return "";
                }
                finally
                {
                    if (eArgs != null)
                    {
                        eArgs.Dispose();
                        eArgs = null;
                    }
                }
            }
            set
            {
                dbPassword = value;
            }
        }

        /// <summary>
        /// Decrypted Secret System Manager Password
        /// </summary>
        public string DBSysMgrpwd
        {
            get
            {
                DecryptEventArgs eArgs = null;
                try
                {
                    eArgs = new DecryptEventArgs();
                    // Same rule as the password getter: a null value reaches the handlers as an
                    // empty string.
                    if (dbSysMgrPwd == null)
                    {
                        eArgs.Value = "";
                    }
                    else
                    {
                        eArgs.Value = dbSysMgrPwd;
                    }
                    if (DecryptSysMgrPwd != null)
                    {
                        DecryptSysMgrPwd(this, eArgs);
                    }
                    return eArgs.Value;
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
                    return "";
                }
                finally
                {
                    if (eArgs != null)
                    {
                        eArgs.Dispose();
                        eArgs = null;
                    }
                }
            }
            set
            {
                dbSysMgrPwd = value;
            }
        }
    }
}
