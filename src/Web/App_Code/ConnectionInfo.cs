/*
 * Reports whether the application's configuration defines more than one connection string.
 */
using System;
using System.Web;
using System.Data.SqlClient;

public class ConnectionInfo
{
	public ConnectionInfo()
	{
	}

    public static bool CheckConnections()
    {
        try
        {
            // A count of 2 or more returns true; exactly one entry, or none, returns false.
            if (System.Configuration.ConfigurationManager.ConnectionStrings.Count > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
         
            
        }
        catch (System.Exception exception)
        {
            throw exception;
        }
    }
}
