/*
 * Adds three things to the session-management class: a nested holder for database credentials, a
 * set of static in-memory tables, and two static routines that archive a queued message. The
 * credential holder hands each stored value to any attached decryption handler every time it is
 * read. MoveMessageToArchive reads one BMESSAGEQUEUE row and copies it into OLDMESSAGEQUEUE, then
 * calls DeleteMessage to remove the live row. If that delete does not report exactly one removed
 * row, the archived copy is deleted again. Both routines get their database through
 * CreateDatabaseForStaticMethod, and they catch exceptions and log them rather than passing them
 * on.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ServiceProcess;

using Microsoft.Practices.EnterpriseLibrary.Data;

using LWPlatform;

// Type alias usage
using SecurityLevel = LWPlatform.Error.SECURITY_LEVEL;
using LogType       = LWPlatform.Error.LOG_TYPE;
namespace LWRemoteService
{
	public partial class LWSessionManagement : MarshalByRefObject, IDisposable
	{
        //************************************************

		/// <summary>
		/// User Information
		/// This class contains user information
		/// </summary>
		private class UserInfo : IDisposable
		{
			#region Local Variables

			/// <summary>
			/// Both fields hold values exactly as assigned; decryption happens in the getters on
			/// every read, never when a value is set.
			/// </summary>
			private string			dbPassword;
			private string			dbUserName;
		
		
			#endregion

			#region Event Handlers

			// It returns usename to call for decryption Helper object
			// That has to attach to this event
			public event EventHandler<DecryptEventArgs> DecryptUserName ;
        		    
			// It returns the password to call for decryption Helper object
			// That has to attach to this event
			public event EventHandler<DecryptEventArgs> DecryptPassword ;
			#endregion

			#region IDisposable Members

			/// <summary>
			/// Releases nothing itself; when called with true it only tells the garbage collector
			/// not to run finalization for this instance.
			/// </summary>
			protected virtual void Dispose(Boolean managedResource) 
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
			/// The getter wraps the stored name in a DecryptEventArgs and lets each DecryptUserName
			/// subscriber replace e.Value, then returns whatever value is left. With no subscribers
			/// it returns the stored name unchanged, which can be null, unlike DBPassword, which
			/// maps null to an empty string.
			/// </summary>
			public string DBUserName
			{
				get
				{
					DecryptEventArgs e = null;
					try 
					{
						e = new DecryptEventArgs();
					
						e.Value = dbUserName;
						// Invoking the event with no subscribers would throw
						// NullReferenceException, so it is raised only when a handler is attached.
						if (DecryptUserName != null)
						{
							DecryptUserName(this, e);
						}
						return e.Value;
					}
					catch (Exception ex)
					{
						// Any failure, including one thrown by a handler, is logged to file at
						// HIGH level and yields an empty string, so callers cannot tell a failure
						// from an empty name.
						LWPlatform.LWErrorHandler.LogErrorToFile( ex ,SecurityLevel.HIGH.ToString(), LogType.FILE.ToString());
						return "";
					}
					finally
					{
						// The returned string has already been read from e.Value before this block
						// runs, so disposing the args here does not affect the result.
						if(e!=null)
						{
							e.Dispose();
							e = null;
						}
					}
				}
				set
				{
					dbUserName = value;
				}
			}

			
			public string DBPassword
			{
				get
				{
					DecryptEventArgs e = null;
					try 
					{
						e = new DecryptEventArgs();
						// A null password is turned into an empty string before the handlers run,
						// so handlers never receive null from the stored field.
						if (dbPassword == null)
						{
							e.Value = "";
						}
						else
						{
							e.Value = dbPassword;
						}

						if (DecryptPassword != null)
						{
							DecryptPassword(this, e);
						}

						return e.Value;
					}
					catch (Exception ex)
					{
						LWPlatform.LWErrorHandler.LogErrorToFile( ex ,SecurityLevel.HIGH.ToString(), LogType.FILE.ToString());
						return "";
					}
					finally
					{
						if(e!=null)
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
			#endregion
		}

		//We are Holding that session objects 
		// over here, this is used for local machine
		// processing
		// local machine is held for the process
		[NonSerialized]
		private static DataTable		dtLWCurrentInfo				= new DataTable("LWCurrentInfo");
		/// <summary>
		/// Along with the table declared just above, these tables are static, so every instance in
		/// the process shares one copy of each; each starts empty under the given table name.
		/// </summary>
		[NonSerialized]
		private static DataTable		dtSessionProcess			= new DataTable("SESSIONPROCESSES");
		[NonSerialized]
		private static DataTable		dtSession					= new DataTable("SESSIONS");
		[NonSerialized]
		private static DataTable		dtConnection				= new DataTable("Connection");
		[NonSerialized]
		private static DataTable		dtSystemTimeOut				= new DataTable("SYSTEMTIMEOUT");
		[NonSerialized]
		private static DataTable		dtSystemActivityTime		= new DataTable("SYSTEMACTIVITYTIME");
		[NonSerialized]
		private static DataTable		dtSiteInfo 		            = new DataTable("SITEINFO");

		
		//****************

		/// <summary>
		/// This static method does the actual job of
		/// moving the messages to old message queue
		/// </summary>
		private static void MoveMessageToArchive(string strDatabase , string strDBType  ,int intMsgNumber)
		{
			// The empty-string defaults mean "column was null"; the optional date columns are
			// added to the INSERT only when their string is non-empty.
			Database		dbLW				 = null;
			DataSet			dsMessageQQueue		 = new DataSet();
			string			strSQL				 = "";
			string			strInsertStatement	 = "";
			string			strValueStatement	 = "";
		    int		        intMsgLocked		 = 0;
			int				intMoveToArchive	 = 0;
            
			string          strMsgType           = "";
			string			strSender			 = "";
			string			strDestination       = "";
			string			strMessage			 = "";
			string			strStatus			 = "";
			string			strDetail1			 = "";
			string			strDetail2			 = "";
			string			strDetail3			 = "";
			string			strMsgLockedDateTime = "";
			string			strStatusUpdateTime	 = "";
			string			strCreateDateTime	 = "";
			string			strCreateUserID		 = "";
			string			strModDateTime		 = "";
			string			strModUserID		 = "";


			try
			{
				// The message number is an int, so concatenating it puts only digits into the
				// query text.
				strSQL = "SELECT * FROM BMESSAGEQUEUE Where MsgNumber = " + intMsgNumber;

				dbLW = CreateDatabaseForStaticMethod(strDatabase);
				using ( dsMessageQQueue = dbLW.ExecuteDataSet(CommandType.Text, strSQL ))
				{
					// When no row matches, nothing is inserted or deleted and no error is logged.
					if (dsMessageQQueue.Tables[0].Rows.Count != 0)
					{		
						strSender  				 =  ( dsMessageQQueue.Tables[0].Rows[0]["Sender"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["Sender"].ToString() : "");
						strMessage 				 =  ( dsMessageQQueue.Tables[0].Rows[0]["MessageBody"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["MessageBody"].ToString() : "");
						strDestination    		 =  ( dsMessageQQueue.Tables[0].Rows[0]["Destination"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["Destination"].ToString() : "");
						strMsgType				 =  ( dsMessageQQueue.Tables[0].Rows[0]["MsgType"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["MsgType"].ToString() : "");
						strStatus 				 =  ( dsMessageQQueue.Tables[0].Rows[0]["Status"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["Status"].ToString() : ""); 
						strDetail1				 =  ( dsMessageQQueue.Tables[0].Rows[0]["Detail1"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["Detail1"].ToString() : ""); 
						strDetail2				 =  ( dsMessageQQueue.Tables[0].Rows[0]["Detail2"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["Detail2"].ToString() : ""); 
						strDetail3				 =  ( dsMessageQQueue.Tables[0].Rows[0]["Detail3"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["Detail3"].ToString() : ""); 
						// DBNull maps to an empty string for text columns and to 0 for MsgLocked
						// and MoveToArchive.
						intMsgLocked			 =  ( dsMessageQQueue.Tables[0].Rows[0]["MsgLocked"]!=DBNull.Value ? Convert.ToInt32(dsMessageQQueue.Tables[0].Rows[0]["MsgLocked"]) : 0);;
						if (dsMessageQQueue.Tables[0].Rows[0]["MsgLockDateTime"]!=DBNull.Value)
						{
							strMsgLockedDateTime = Convert.ToString(dsMessageQQueue.Tables[0].Rows[0]["MsgLockDateTime"]);
						}
						if (dsMessageQQueue.Tables[0].Rows[0]["StatusUpdateDateTime"]!=DBNull.Value)
						{
							strStatusUpdateTime  = Convert.ToString(dsMessageQQueue.Tables[0].Rows[0]["StatusUpdateDateTime"]);
						}
						if (dsMessageQQueue.Tables[0].Rows[0]["CreateDateTime"]!=DBNull.Value)
						{
							strCreateDateTime 	 = Convert.ToString(dsMessageQQueue.Tables[0].Rows[0]["CreateDateTime"]);
						}
						strCreateUserID			 =  ( dsMessageQQueue.Tables[0].Rows[0]["CreateUserID"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["CreateUserID"].ToString() : "");

						if (dsMessageQQueue.Tables[0].Rows[0]["ModDateTime"]!=DBNull.Value)
						{
							strModDateTime 	 = Convert.ToString(dsMessageQQueue.Tables[0].Rows[0]["ModDateTime"]);
						}
						strModUserID			 =  ( dsMessageQQueue.Tables[0].Rows[0]["ModUserID"]!=DBNull.Value ? dsMessageQQueue.Tables[0].Rows[0]["ModUserID"].ToString() : "");
						intMoveToArchive		 =  ( dsMessageQQueue.Tables[0].Rows[0]["MoveToArchive"]!=DBNull.Value ? Convert.ToInt32(dsMessageQQueue.Tables[0].Rows[0]["MoveToArchive"]) : 0);;



                        // CreateDateTime is always in the column list, so a null CreateDateTime
                        // leaves an empty string that DateTime.Parse rejects; the exception is
                        // caught below and nothing is archived.
                        strInsertStatement	 = "INSERT INTO OLDMESSAGEQUEUE (MsgNumber, MsgType, Sender," +
                            "Destination, MessageBody, Status, Detail1, Detail2, Detail3, MsgLocked, " +
                            "CreateDateTime, CreateUserID, ModUserID, MoveToArchive";

                        // Integers are written inline and dates are formatted by QueryDateTime for
                        // the given database type. Text values become named parameters, using the
                        // provider's prefix from BuildParameterName.
                        strValueStatement    =   "VALUES (" + intMsgNumber + "," + dbLW.BuildParameterName("MsgType") + "," + dbLW.BuildParameterName("Sender") + 
							"," + dbLW.BuildParameterName("Destination") + "," + dbLW.BuildParameterName("MessageBody") + "," + 
							dbLW.BuildParameterName("Status") + "," + dbLW.BuildParameterName("Detail1") + "," + dbLW.BuildParameterName("Detail2") + "," + 
							dbLW.BuildParameterName("Detail3") +
							"," + intMsgLocked						 + "," + 
							LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Parse(strCreateDateTime),strDBType)	 + "," + 
							dbLW.BuildParameterName("CreateUserID") + "," + dbLW.BuildParameterName("ModUserID") + "," + intMoveToArchive;

                        // Each optional date appends its column and its value at the same step, so
                        // positions in the two lists stay paired. For example, if only ModDateTime
                        // is set, the columns end "…, MoveToArchive, ModDateTime)" and the values
                        // end "…, 0, <date>)".
                        if (strModDateTime != "")
                        {
                            strInsertStatement = strInsertStatement + ", ModDateTime";
                            strValueStatement = strValueStatement + ", " + LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Parse(strModDateTime),strDBType);
                        }
                        if (strMsgLockedDateTime != "")
                        {
                            strInsertStatement = strInsertStatement + ", MsgLockDateTime";
                            strValueStatement = strValueStatement + ", " + LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Parse(strMsgLockedDateTime),strDBType);
                        }
                        if (strStatusUpdateTime != "")
                        {
                            strInsertStatement = strInsertStatement + ", StatusUpdateDateTime";
                            strValueStatement = strValueStatement + ", " + LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Parse(strStatusUpdateTime),strDBType);
                        }
                        strInsertStatement = strInsertStatement + ")";
                        strValueStatement = strValueStatement + ")";

                        // The two parts are joined directly, giving "INSERT INTO OLDMESSAGEQUEUE
                        // (…)VALUES (…)".
                        strSQL = strInsertStatement + strValueStatement;
						using (DbCommand cmdInsert = dbLW.GetSqlStringCommand(strSQL))
						{
							// Parameter names here must match the names passed to
							// BuildParameterName above, or the command will have unbound
							// placeholders.
							dbLW.AddInParameter(cmdInsert, "MsgType", DbType.String, strMsgType);
							dbLW.AddInParameter(cmdInsert, "Sender", DbType.String, strSender);
							dbLW.AddInParameter(cmdInsert, "Destination", DbType.String, strDestination);
							// A leading space is prepended to the stored message body, so archived
							// bodies differ from the live ones by that character.
							dbLW.AddInParameter(cmdInsert, "MessageBody", DbType.String, " " + strMessage);
							dbLW.AddInParameter(cmdInsert, "Status", DbType.String, strStatus);
							dbLW.AddInParameter(cmdInsert, "Detail1", DbType.String, strDetail1);
							dbLW.AddInParameter(cmdInsert, "Detail2", DbType.String, strDetail2);
							dbLW.AddInParameter(cmdInsert, "Detail3", DbType.String, strDetail3);
							dbLW.AddInParameter(cmdInsert, "CreateUserID", DbType.String, strCreateUserID);
							dbLW.AddInParameter(cmdInsert, "ModUserID", DbType.String, strModUserID);

							// The live row is deleted only when the insert reports at least one
							// affected row.
							if (dbLW.ExecuteNonQuery(cmdInsert) > 0)
							{
								// The delete skips locked rows; when the live row is not removed,
								// the archived copy is removed again so the message stays only queued.
								if (DeleteMessage(strDatabase ,intMsgNumber.ToString()) != 1)
								{
									// This removes every OLDMESSAGEQUEUE row with that message
									// number, not only the copy just inserted.
									using (DbCommand cmdUndo = dbLW.GetSqlStringCommand("DELETE FROM OLDMESSAGEQUEUE WHERE MsgNumber = " + dbLW.BuildParameterName("MsgNumber")))
									{
										dbLW.AddInParameter(cmdUndo, "MsgNumber", DbType.Int32, intMsgNumber);
										dbLW.ExecuteNonQuery(cmdUndo);
									}
								}
							}
						}
					}
				}

			}
			catch (Exception ex)
			{
				// Failures in the read, date parsing, insert, delete or undo are logged at MEDIUM
				// level to the database and not rethrown; an earlier step that succeeded is not
				// rolled back.
				LWPlatform.LWErrorHandler.LogErrorToDB(ex ,SecurityLevel.MEDIUM.ToString(), LogType.DATABASE.ToString());
			}


		}



		/// <summary>
		/// This is used to delete messages from message queue
		/// </summary>
		/// <param name="strDatabase">Database Connection String</param>
		/// <param name="MsgNumber">Message Number</param>
		/// <returns>1 if success, else 0</returns>
		private static Int32 DeleteMessage(string strDatabase , string MsgNumber)
		{
			Database		dbLW				= null;
			DataSet			dsMessageQQueue		= new DataSet();
			string			strSQL				= "";

			try 
			{
				// A message number of "0" is compared as text; it returns 0 without opening the
				// database.
				if (MsgNumber != "0")
				{
					dbLW = CreateDatabaseForStaticMethod(strDatabase);
					// The MsgLocked = 0 condition leaves locked messages in place, so deleting a
					// locked message affects no rows.
					strSQL = "DELETE FROM BMESSAGEQUEUE" +" WHERE MsgNumber = " + dbLW.BuildParameterName("MsgNumber") + "" + " AND MsgLocked = 0";
					using (DbCommand cmdDelete = dbLW.GetSqlStringCommand(strSQL))
					{
						// The number arrives as a string but is bound as an Int32 parameter, so
						// converting it is left to the data provider.
						dbLW.AddInParameter(cmdDelete, "MsgNumber", DbType.Int32, MsgNumber);
						// Only exactly one deleted row counts as success; zero rows (missing or
						// locked) or more than one return 0.
						if (dbLW.ExecuteNonQuery(cmdDelete) == 1)
						{
							return 1;
						}
					}
				}
				return 0;
			}
			catch (Exception ex)
			{
				// Errors are logged to the database and reported as 0, the same result as a
				// skipped or locked delete.
				LWPlatform.LWErrorHandler.LogErrorToDB(ex ,SecurityLevel.MEDIUM.ToString(), LogType.DATABASE.ToString());
				return 0;
			}
		}
	}
}
