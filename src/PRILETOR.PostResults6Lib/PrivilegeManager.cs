/*
 * Looks up two privileges for the logged-on user once and serves them through one shared instance.
 * The values are read when Instance is first called and do not change after that.
 */
using LWBusinessLayer;
using LWPlatform;

namespace PRILETOR.PostResults6Lib
{
    public class PrivilegeManager
    {
        private static PrivilegeManager thePrivilegeManager;
        private static readonly object theObject = new object();

        private PrivilegeManager()
        {
            CommonFunctions theCommonFunc = new CommonFunctions(LogonInfo.CreateDatabase());
            HasPostReplicateWithViolationPriv = theCommonFunc.IsPrivilegeAvailable(LogonInfo.UserID,
                                                                                 "POST_REPL_VIOL");
            HasAllowNullReplicateValuePriv = theCommonFunc.IsPrivilegeAvailable(LogonInfo.UserID, "NULL_REPL_VALUE");
        }

        public bool HasAllowNullReplicateValuePriv { get; private set; }

        public bool HasPostReplicateWithViolationPriv { get; private set; }

        public static PrivilegeManager Instance()
        {
            // Double-checked locking: the second null check inside the lock stops two threads that
            // both passed the first check from each building an instance.
            if (thePrivilegeManager == null)
            {
                lock (theObject)
                {
                    if (thePrivilegeManager == null)
                        thePrivilegeManager = new PrivilegeManager();
                }
            }
            return thePrivilegeManager;
        }

    }
}
