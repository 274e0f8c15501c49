/*
 * QueryParser runs a SELECT statement through the session's database to read its result schema. It
 * then splits the text between SELECT and FROM on commas, pairing each item by position with a
 * schema row to build Column objects. Location reads codes from LOCLIST and fetches a stored
 * select query from DataStore, attaching the SQL text to any exception under "LASTSQL". Both
 * classes need a request whose session holds "authenticateObject".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
public class QueryParser
{

	private string InputQuery
	{
		get { return inputQuery; }
	}


	private string inputQuery = "";


	/// <summary>
	/// Upper-casing makes the later FROM and AS searches work for any input casing, and every
	/// returned name comes out upper case.
	/// </summary>
	public QueryParser(string inputQuery)
	{
		try
		{
			//Set input query to upper case
			this.inputQuery = inputQuery.ToUpper();
		}
		catch (Exception e)
		{
			throw e;
		}
	}



	public List<Column> Parse(string dbName, string dbType)
	{
		List<Column> columnList = new List<Column>();
		try
		{
			string[] selectCols;
			LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
			Database myDatabase = authenticateObject.CreateDatabase();

			DataTable schemaTable = new DataTable();
			// Only the schema is read here; no result rows are consumed.
			using (IDataReader dr = myDatabase.ExecuteReader(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(inputQuery, dbType)))
			{
				schemaTable = dr.GetSchemaTable();
				dr.Close();
			}

			if (schemaTable.Rows.Count > 0)
			{
				// Without a standalone FROM the index is 0, so the Substring length below goes
				// negative and throws.
				int iFromInd = Regex.Match(inputQuery, @"\bFROM\b").Index;
				// Example: "SELECT A.X AS Y, B FROM T" yields "A.X AS Y, B", which splits into
				// "A.X AS Y" and " B".
				string strParseColValues = inputQuery.Substring("SELECT".Length, iFromInd - "SELECT".Length);
				strParseColValues = strParseColValues.Trim();
				char[] delParse = { ',' };
				selectCols = strParseColValues.Split(delParse);

				int iInd = 0;
				// Schema row i is paired with the i-th select item, so the item count must match
				// the column count.
				foreach (DataRow dr in schemaTable.Rows)
				{
					char[] delTables = { '.' };
					string[] tempacol = selectCols[iInd].Split(delTables);
					// A column without a table prefix is looked up in the query's FROM tables; one
					// without an alias is shown under its own name.
					string tableName = tempacol.Length > 1 ? tempacol[0].Trim() : inputQuery.Substring(iFromInd + "FROM".Length).Trim();
					string colText = tempacol[tempacol.Length - 1];
					Match asMatch = Regex.Match(colText, @"\bAS\b");

					string colName = asMatch.Success ? colText.Substring(0, asMatch.Index) : colText;
					// Skipping two characters drops "AS": "X AS Y" gives "X " before and " Y"
					// after, and both are trimmed below.
					string actualColumnName = asMatch.Success ? colText.Substring(asMatch.Index + 2) : colText;

					Column c = new Column((tempacol.Length > 1 ? tableName + "." : "") + colName.Trim(), actualColumnName.Trim(), tableName, dr["DataType"].ToString());

					columnList.Add(c);

					iInd++;
				}
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
		return columnList;
	}
}



public class Location
{
	public Location()
	{
	}


	public DataTable GetLocationCodes(string dbName)
	{
		Database database;
		DataSet ds;

		string selectString = string.Empty;
		try
		{
			LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];

			database = authenticateObject.CreateDatabase();
			// Only the first table of the returned DataSet is used.
			selectString = "SELECT LOCCODE FROM LOCLIST ORDER BY LOCCODE";
			ds = database.ExecuteDataSet(CommandType.Text, selectString);
			return ds.Tables[0];

		}
		catch (Exception e)
		{
			throw e;
		}
	}


	public string GetLocCodeSelectQuery(string dbName)
	{
		string selectString = string.Empty;
		LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];

		try
		{
			selectString = "Select Data from DataStore where key1='WSLTEST' and key2='LOCCODE' and key3='SelectQuery'";
			object oResultLoc;
			Database authenticationDB = authenticateObject.CreateDatabase();
			oResultLoc = authenticationDB.ExecuteScalar(CommandType.Text, selectString);
			// A null result and an empty string both raise the same error.
			if (oResultLoc == null)
			{
				throw new Exception("Location Code Select Query not specified.");
			}
			else
			{
				if (Convert.ToString(oResultLoc) == "")
				{
					throw new Exception("Location Code Select Query not specified.");
				}
			}
			return oResultLoc.ToString();
		}
		catch (Exception ex)
		{
			// The SQL is recorded only if no earlier handler stored a non-null value, so the first
			// recorded query is kept.
			if (!ex.Data.Contains("LASTSQL"))
			{
				ex.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(selectString, authenticateObject.DatabaseType));
			}
			else
			{
				if (ex.Data["LASTSQL"] == null)
				{
					ex.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(selectString, authenticateObject.DatabaseType);
				}
			}

			throw ex;
		}
	}
}
