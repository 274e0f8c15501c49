/*
 * Checks a name and password against USERHEAD, succeeding only when an active row matches the
 * upper-cased name and the MD5 hash of the password.
 */
using System;
using System.Web;
using LWPlatform;
using System.Data.Common;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Windows.Forms;

public static class Authenticate
    {
        public static bool AthenticateUser(string userName, string password)
        {
            try
            {
                Database objDatabase;
                // Single quotes in the name are doubled so it stays one SQL literal; the hash goes
                // in through the parameter instead.
                string sSql = "SELECT UNUMBER FROM USERHEAD WHERE UPPER(INITIALS)= " + "'" + userName.ToUpper().Replace("'", "''") + "'" + "AND CURRENT_STATE='ACTIVE' AND ENCRYPT_PWD = ?";
                objDatabase = DatabaseFactory.CreateDatabase("DEFAULT");
                DbCommand command = objDatabase.GetSqlStringCommand(sSql);
                objDatabase.AddInParameter(command, "ENCRYPT_PWD", DbType.String, EncryptPW.GetMd5Hash(password));

                object result = objDatabase.ExecuteScalar(command);
                // With no matching row the scalar result is null, so the method returns false.
                if (result != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

    }
