// Stand-in for NetworkIO, the outside Windows impersonation helper (LogonUser) that sample login uses
// around label printing. Mono has no Windows logon: ImpersonateUser runs on as the current account.
namespace NetworkIO
{
    // Member spellings as the pages call them (039: INTERACTIVE, DEFAULT; 050: NewCredentials, Default).
    public enum LogonType { INTERACTIVE = 2, NewCredentials = 9 }

    public enum LogonProvider { Default = 0, DEFAULT = 0 }

    public static class NetworkSecurity
    {
        public static bool ImpersonateUser(string domain, string userName, string password, LogonType logonType, LogonProvider logonProvider)
        {
            return true;
        }

        public static void UndoImpersonation()
        {
        }
    }
}
