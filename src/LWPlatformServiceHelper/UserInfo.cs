using System;


using LWPlatform;

namespace LWPlatformServiceHelper
{
    /// <summary>
    /// Class to represent System Admin users. Underlying class - System Admin users
    /// </summary>
    public class UserInfo : IDisposable
    {
        /// <summary>
        /// Stored (possibly encrypted) database password
        /// </summary>
        private string dbPassword;

        /// <summary>
        /// Stored (possibly encrypted) database user name
        /// </summary>
        private string dbUserName;

        /// <summary>
        /// Stored (possibly encrypted) system manager password
        /// </summary>
        private string dbSysMgrPwd;


        /// <summary>
        /// This event will be called when we want to get back the user's decrypted UserName
        /// </summary>
        public event EventHandler<DecryptEventArgs> DecryptUserName;
        /// <summary>
        /// This event will be called when we want to get back the user's decrypted Password
        /// </summary>
        public event EventHandler<DecryptEventArgs> DecryptPassword;

        /// <summary>
        /// This event will be called when we want to get back the user's decrypted SysMgrPwd
        /// </summary>
        public event EventHandler<DecryptEventArgs> DecryptSysMgrPwd;


        #region IDisposable Members

        /// <summary>
        /// Disposable Pattern
        /// </summary>
        /// <param name="managedResource"></param>
        protected virtual void Dispose(bool managedResource)
        {
        }

        /// <summary>
        /// Public Dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs before finalization is suppressed, so cleanup in a derived
            // override happens first.
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// User's UserName
        /// </summary>
        public string DBUserName
        {
            get
            {
                DecryptEventArgs e = null;
                try
                {
                    e = new DecryptEventArgs();
                    // Unlike the password getters, a null user name is passed on unchanged, so
                    // this returns null when no subscriber replaces it.
                    e.Value = dbUserName;
                    //Ask subscribers for the decrypted value
                    if (DecryptUserName != null)
                    {
                        // With several subscribers, each handler receives the same args and sees
                        // the value left by the previous one, so subscription order decides how
                        // the value is transformed.
                        DecryptUserName(this, e);
                    }
                    // The return value is taken before the finally block disposes the args, so
                    // disposing them does not change the string handed back.
                    return e.Value;
                }
                catch (Exception ex)
                {
                    // Any exception thrown by a subscriber is logged and turned into an empty
                    // string, so callers cannot tell a failed decryption from an empty value.
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.L4.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                    return "";
                }
                finally
                {
                    if (e != null)
                    {
                        e.Dispose();
                        e = null;
                    }
                }
            }
            set
            {
                // The value is stored exactly as given; decryption happens again on every read,
                // never here.
                dbUserName = value;
            }
        }
        /// <summary>
        /// User's Password
        /// </summary>
        public string DBPassword
        {
            get
            {
                DecryptEventArgs e = null;
                try
                {
                    e = new DecryptEventArgs();
                    // A missing password becomes an empty string, so subscribers never receive
                    // null.
                    if (dbPassword == null)
                    {
                        e.Value = "";
                    }
                    else
                    {
                        e.Value = dbPassword;
                    }
                    //Ask subscribers for the decrypted value
                    if (DecryptPassword != null)
                    {
                        DecryptPassword(this, e);
                    }
                    return e.Value;
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.L4.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                    return "";
                }
                finally
                {
                    if (e != null)
                    {
                        e.Dispose();
                        e = null;
                    }
                }
            }
            set
            {
                dbPassword = value;
            }
        }
        /// <summary>
        /// User's SysMgrPwd
        /// </summary>
        public string DBSysMgrpwd
        {
            get
            {
                DecryptEventArgs e = null;
                try
                {
                    e = new DecryptEventArgs();
                    // A missing manager password becomes an empty string, so subscribers never
                    // receive null.
                    if (dbSysMgrPwd == null)
                    {
                        e.Value = "";
                    }
                    else
                    {
                        e.Value = dbSysMgrPwd;
                    }
                    //Ask subscribers for the decrypted value
                    if (DecryptSysMgrPwd != null)
                    {
                        DecryptSysMgrPwd(this, e);
                    }
                    return e.Value;
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.L4.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                    return "";
                }
                finally
                {
                    if (e != null)
                    {
                        e.Dispose();
                        e = null;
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
