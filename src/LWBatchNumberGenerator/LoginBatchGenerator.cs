/*
 * Static entry point that creates a fresh LoginBatchGeneratorFactory for every call and passes the
 * database through, so no state survives between calls. Generating an ID and saving it are
 * separate calls.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    //entry point for the login batch generators
    public static class LoginBatchGenerator
    {
        public static string GetLoginBatchID(Database theConnection)
        {
            return new LoginBatchGeneratorFactory().GetLoginBatchID(theConnection);
        }

        public static bool CheckBatchNumModifySetting(Database theConnection)
        {
            return new LoginBatchGeneratorFactory().CheckBatchNumModifySetting(theConnection);
        }

        public static bool SaveLoginBatchID(Database theConnection, string strBatchNumVal)
        {
            return new LoginBatchGeneratorFactory().SaveLoginBatchID(theConnection, strBatchNumVal);
        }
    }
}
