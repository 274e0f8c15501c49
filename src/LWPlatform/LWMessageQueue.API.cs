/*
 * Keeps a database-backed message queue in the BMESSAGEQUEUE table through OleDb, with an archive
 * table OLDMESSAGEQUEUE and timing settings read from SYSMGR. Producers insert rows, each with an
 * XML snapshot of its fields. Consumers find message numbers by offset, lock status and criteria,
 * then lock, unlock, update status, delete or read the messages. The internal maintenance routines
 * sweep the queue by calling GetMessageByQuery again and again with a rising offset, then release
 * stale locks and delete or archive serviced messages. Every method shares the thread-static Conn
 * and Cmd, logs exceptions through LWErrorHandler, and returns a code or an empty result instead
 * of throwing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;

namespace LWPlatform
{
	/// <summary>
	/// Static entry points that all work on the table BMESSAGEQUEUE; no instance state exists, and
	/// methods called on the same thread share the connection fields below.
	/// </summary>
	public class MessageQueueCOMWrapper
	{
		#region Public Enums
		
		/// <summary>
		/// The names of these members are the only MsgType strings CreateNewMessage accepts, and
		/// they are stored as text in the MsgType column (for example "REPORT_REQUEST").
		/// </summary>
		public enum MESSAGE_TYPE
		{
			EMAIL = 0, 
			DESKTOP, 
			REPORT_REQUEST, 
			TRANSITION_NOTIFICATION, 
			SCANDAEMON
		}
        
		/// <summary>
		/// Stored by name in the Status column: new rows get "UNSERVICED", and UpdateMessageStatus
		/// writes whichever name it is given. The numeric values are never written by the code
		/// shown.
		/// </summary>
		public enum STATUS
		{
			SERVICED=0,
			UNSERVICED=1,
			PARTIAL=2
		}
        #endregion
		#region Members

		/// <summary>
		/// Each thread has its own connection, which starts null. Every method given a non-empty
		/// connection string replaces it. With an empty string, a method reuses whatever connection
		/// an earlier call on the same thread left behind.
		/// </summary>
		[ThreadStatic]
		private static System.Data.OleDb.OleDbConnection Conn;
		/// <summary>
		/// Holds the most recent command built on this thread; each method that executes a
		/// statement overwrites it.
		/// </summary>
		[ThreadStatic]
		private static System.Data.OleDb.OleDbCommand Cmd;

		#endregion
		
		#region Methods

		/// <summary>
		/// Inserts one UNSERVICED message and also records exeProgram and exeProgramArg, but only
		/// inside the XML snapshot, not as columns. Returns 0 for an empty MsgType, -1 for an
		/// unknown type, 1 when a row is inserted, and -2 when nothing was inserted or an exception
		/// was logged.
		/// </summary>
		public static int CreateNewMessage(string MsgType, string Sender, string Destination, string MessageBody, string Detail1, string Detail2, string Detail3, string CreateUserID, string exeProgram, string exeProgramArg, string connectionString)
		{
			String strConnectionString = "";
			String strCmdLine = "";
			string Status = STATUS.UNSERVICED.ToString();
			// Formatted once with the current culture, so the XML attribute and the CreateDateTime
			// column get exactly the same text.
			string CreateDateTime = DateTime.Now.ToString();
			string MessageObject = "";
			
			try
			{
				strConnectionString = connectionString;
				
				// The connection is assigned before MsgType is checked, so the early returns below
				// still reach the finally block, which closes this connection.
				if (strConnectionString != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connectionString);
				}
					
				// Only the empty string gives 0. A null MsgType passes this test and then fails
				// the name check below, which gives -1.
				if (MsgType == "")
				{
					return(0);
				}
					
				// Exact, case-sensitive match against the enum names. The Trim calls act on the
				// enum names, not on MsgType, so " EMAIL" or "email" returns -1.
				if (MsgType != MESSAGE_TYPE.DESKTOP.ToString().Trim() && MsgType != MESSAGE_TYPE.EMAIL.ToString().Trim() && MsgType != MESSAGE_TYPE.REPORT_REQUEST.ToString().Trim() && MsgType != MESSAGE_TYPE.TRANSITION_NOTIFICATION.ToString().Trim() && MsgType != MESSAGE_TYPE.SCANDAEMON.ToString().Trim())
				{
					return(-1);
				}
					
				// The Message element is built in a throwaway document and never attached to it.
				// Only its OuterXml text is kept, with attribute values escaped by XmlDocument.
				XmlDocument myMessageDoc = new XmlDocument();
				XmlNode myMessageNode = myMessageDoc.CreateNode(XmlNodeType.Element, "Message", "");
				XmlAttribute myMessageAttribute;
				
				myMessageAttribute = myMessageDoc.CreateAttribute("MsgType");
				myMessageAttribute.Value = MsgType;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Sender");
				myMessageAttribute.Value = Sender;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Destination");
				myMessageAttribute.Value = Destination;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("MessageBody");
				myMessageAttribute.Value = MessageBody;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail1");
				myMessageAttribute.Value = Detail1;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail2");
				myMessageAttribute.Value = Detail2;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail3");
				myMessageAttribute.Value = Detail3;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("CreateDateTime");
				myMessageAttribute.Value = CreateDateTime;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("CreateUserID");
				myMessageAttribute.Value = CreateUserID;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				// These two attributes appear only in this overload's XML; the INSERT below has no
				// columns for them.
				myMessageAttribute = myMessageDoc.CreateAttribute("MessageProgram");
				myMessageAttribute.Value = exeProgram;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("MessageProgramArgs");
				myMessageAttribute.Value = exeProgramArg;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
			
				// For example, this gives <Message MsgType="EMAIL" Sender="a" ...
				// MessageProgramArgs="x" /> with the attributes in the order they were set.
				MessageObject = myMessageNode.OuterXml;
				
				// OleDb binds ? markers by position, so the AddParameter calls below must follow
				// this column list exactly.
				strCmdLine = "INSERT INTO BMESSAGEQUEUE (MsgType, Sender,Destination, MessageBody, MessageObject, Status, Detail1, Detail2, Detail3, CreateDateTime, CreateUserID) " +
					" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
						
				// Opened explicitly because ExecuteNonQuery, unlike a data adapter's Fill, does
				// not open a closed connection.
				Conn.Open();
				Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
				Cmd.CommandType = System.Data.CommandType.Text;
				AddParameter(Cmd, MsgType);
				AddParameter(Cmd, Sender);
				AddParameter(Cmd, Destination);
				// The body and the XML are both stored with one leading space added, so a body of
				// "Hi" is stored as " Hi", while the MessageBody attribute inside the XML keeps
				// "Hi".
				AddParameter(Cmd, " " + MessageBody);
				AddParameter(Cmd, " " + MessageObject);
				AddParameter(Cmd, Status);
				AddParameter(Cmd, Detail1);
				AddParameter(Cmd, Detail2);
				AddParameter(Cmd, Detail3);
				AddParameter(Cmd, CreateDateTime);
				AddParameter(Cmd, CreateUserID);
		
				// Any positive count counts as success. Zero affected rows is reported as -2, the
				// same code used for an exception.
				if (Cmd.ExecuteNonQuery()>0)
				{
					return(1);
				}
				else
				{
					return(-2);
				}
			}
			catch(Exception Ex)
			{
				// Turns the exception into a logged CRITICAL APP_EXCEPTION entry, tagged with this
				// class and method name, so callers only ever see the -2 code.
				LWErrorHandler.LogErrorToDB(Ex.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","CreateNewMessage",strConnectionString);
				return(-2);
			}
			finally
			{
				Conn.Close();
			}
		}

		/// <summary>
		/// Same flow and return codes as the overload above, but it stores MoveToArchive both as an
		/// attribute and as a column instead of the program fields. RemoveCompletedMessages reads
		/// that value: -1 follows the SYSMGR default, 0 deletes, and 1 archives.
		/// </summary>
		public static int CreateNewMessage(string MsgType, string Sender, string Destination, string MessageBody, string Detail1, string Detail2, string Detail3, string CreateUserID, int MoveToArchive, string connectionString)
		{
			String strConnectionString = "";
			String strCmdLine = "";
			string Status = STATUS.UNSERVICED.ToString();
			string CreateDateTime = DateTime.Now.ToString();
			string MessageObject = "";
			
			try
			{
				strConnectionString = connectionString;
				
				if (strConnectionString != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connectionString);
				}
					
				if (MsgType == "")
				{
					return(0);
				}
					
				if (MsgType != MESSAGE_TYPE.DESKTOP.ToString().Trim() && MsgType != MESSAGE_TYPE.EMAIL.ToString().Trim() && MsgType != MESSAGE_TYPE.REPORT_REQUEST.ToString().Trim() && MsgType != MESSAGE_TYPE.TRANSITION_NOTIFICATION.ToString().Trim() && MsgType != MESSAGE_TYPE.SCANDAEMON.ToString().Trim())
				{
					return(-1);
				}
					
				XmlDocument myMessageDoc = new XmlDocument();
				XmlNode myMessageNode = myMessageDoc.CreateNode(XmlNodeType.Element, "Message", "");
				XmlAttribute myMessageAttribute;
				
				myMessageAttribute = myMessageDoc.CreateAttribute("MsgType");
				myMessageAttribute.Value = MsgType;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Sender");
				myMessageAttribute.Value = Sender;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Destination");
				myMessageAttribute.Value = Destination;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("MessageBody");
				myMessageAttribute.Value = MessageBody;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail1");
				myMessageAttribute.Value = Detail1;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail2");
				myMessageAttribute.Value = Detail2;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail3");
				myMessageAttribute.Value = Detail3;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("CreateDateTime");
				myMessageAttribute.Value = CreateDateTime;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("CreateUserID");
				myMessageAttribute.Value = CreateUserID;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);

				// The integer is written as its decimal text in the XML, for example "-1".
				myMessageAttribute = myMessageDoc.CreateAttribute("MoveToArchive");
				myMessageAttribute.Value = MoveToArchive.ToString();
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);

				MessageObject = myMessageNode.OuterXml;
				
				// Twelve columns and twelve markers. MoveToArchive is the only extra column
				// compared with the other overloads.
				strCmdLine = "INSERT INTO BMESSAGEQUEUE (MsgType, Sender,Destination, MessageBody, MessageObject, Status, Detail1, Detail2, Detail3, CreateDateTime, CreateUserID, MoveToArchive) " +
					" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
						
				Conn.Open();
				Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
				Cmd.CommandType = System.Data.CommandType.Text;
				AddParameter(Cmd, MsgType);
				AddParameter(Cmd, Sender);
				AddParameter(Cmd, Destination);
				AddParameter(Cmd, " " + MessageBody);
				AddParameter(Cmd, " " + MessageObject);
				AddParameter(Cmd, Status);
				AddParameter(Cmd, Detail1);
				AddParameter(Cmd, Detail2);
				AddParameter(Cmd, Detail3);
				AddParameter(Cmd, CreateDateTime);
				AddParameter(Cmd, CreateUserID);
				// Passed as an int, so AddWithValue binds an integer parameter here, while every
				// other value in this insert is a string.
				AddParameter(Cmd, MoveToArchive);
		
				if (Cmd.ExecuteNonQuery()>0)
				{
					return(1);
				}
				else
				{
					return(-2);
				}
			}
			catch(Exception Ex)
			{
				LWErrorHandler.LogErrorToDB(Ex.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","CreateNewMessage",strConnectionString);
				return(-2);
			}
			finally
			{
				Conn.Close();
			}
		}


		/// <summary>
		/// The minimal overload: it writes the same eleven columns as the first one, but its XML
		/// has no program or archive attributes, and MoveToArchive is left out of the insert.
		/// </summary>
		public static int CreateNewMessage(string MsgType, string Sender, string Destination, string MessageBody, string Detail1, string Detail2, string Detail3, string CreateUserID, string connectionString)
		{
			String strConnectionString = "";
			String strCmdLine = "";
			string Status = STATUS.UNSERVICED.ToString();
			string CreateDateTime = DateTime.Now.ToString();
			string MessageObject = "";
			
			try
			{
				strConnectionString = connectionString;
				
				if (strConnectionString != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connectionString);
				}
					
				if (MsgType == "")
				{
					return(0);
				}
					
				if (MsgType != MESSAGE_TYPE.DESKTOP.ToString().Trim() && MsgType != MESSAGE_TYPE.EMAIL.ToString().Trim() && MsgType != MESSAGE_TYPE.REPORT_REQUEST.ToString().Trim() && MsgType != MESSAGE_TYPE.TRANSITION_NOTIFICATION.ToString().Trim() && MsgType != MESSAGE_TYPE.SCANDAEMON.ToString().Trim())
				{
					return(-1);
				}
					
				XmlDocument myMessageDoc = new XmlDocument();
				XmlNode myMessageNode = myMessageDoc.CreateNode(XmlNodeType.Element, "Message", "");
				XmlAttribute myMessageAttribute;
				
				myMessageAttribute = myMessageDoc.CreateAttribute("MsgType");
				myMessageAttribute.Value = MsgType;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Sender");
				myMessageAttribute.Value = Sender;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Destination");
				myMessageAttribute.Value = Destination;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("MessageBody");
				myMessageAttribute.Value = MessageBody;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail1");
				myMessageAttribute.Value = Detail1;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail2");
				myMessageAttribute.Value = Detail2;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("Detail3");
				myMessageAttribute.Value = Detail3;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("CreateDateTime");
				myMessageAttribute.Value = CreateDateTime;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
				
				myMessageAttribute = myMessageDoc.CreateAttribute("CreateUserID");
				myMessageAttribute.Value = CreateUserID;
				myMessageNode.Attributes.SetNamedItem(myMessageAttribute);
			
				MessageObject = myMessageNode.OuterXml;
				
				strCmdLine = "INSERT INTO BMESSAGEQUEUE (MsgType, Sender,Destination, MessageBody, MessageObject, Status, Detail1, Detail2, Detail3, CreateDateTime, CreateUserID) " +
					" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
						
				Conn.Open();
				Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
				Cmd.CommandType = System.Data.CommandType.Text;
				AddParameter(Cmd, MsgType);
				AddParameter(Cmd, Sender);
				AddParameter(Cmd, Destination);
				AddParameter(Cmd, " " + MessageBody);
				AddParameter(Cmd, " " + MessageObject);
				AddParameter(Cmd, Status);
				AddParameter(Cmd, Detail1);
				AddParameter(Cmd, Detail2);
				AddParameter(Cmd, Detail3);
				AddParameter(Cmd, CreateDateTime);
				AddParameter(Cmd, CreateUserID);
		
				if (Cmd.ExecuteNonQuery()>0)
				{
					return(1);
				}
				else
				{
					return(-2);
				}
			}
			catch(Exception Ex)
			{
				LWErrorHandler.LogErrorToDB(Ex.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","CreateNewMessage",strConnectionString);
				return(-2);
			}
			finally
			{
				Conn.Close();
			}
		}
			
		/// <summary>
		/// Returns the numbers of every message of one type created by the logged-on user, taken
		/// from LogonInfo.UserID and not from a parameter. A blank or whitespace MsgType, or any
		/// exception, gives an empty array.
		/// </summary>
		public static int[] GetMessageNumbers(string MsgType, string connectionString)
		{
			int[] MsgArray = new int[0];
			String strConnectionString = "";
			string strSelect = "";
			DataSet ds = new DataSet();

			try
			{
				strConnectionString = connectionString;
				
				if (strConnectionString != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connectionString);
				}
					
				// A null MsgType throws here; the catch logs it and the empty array is returned.
				if (MsgType.Trim().Length != 0)
				{
					strSelect = "SELECT MSGNUMBER FROM BMESSAGEQUEUE WHERE CreateUserID = ? AND MSGTYPE = ?";
                    // The adapter's Fill would open the connection itself. Opening it here means
                    // it stays open until the finally block closes it.
                    Conn.Open();

					System.Data.OleDb.OleDbDataAdapter AdpMessageQueue = new System.Data.OleDb.OleDbDataAdapter (strSelect, Conn);
					AddParameter(AdpMessageQueue.SelectCommand, LogonInfo.UserID.ToString());
					// The type is trimmed and uppercased before binding, so "  email" matches rows
					// stored as "EMAIL".
					AddParameter(AdpMessageQueue.SelectCommand, MsgType.Trim().ToUpper());
					AdpMessageQueue.Fill(ds);
				
					// Fill always leaves a DataSet, so this branch always runs. Tables[0] holds
					// the single SELECT result, possibly with no rows.
					if (ds!=null)
					{
						DataTable TblMessageQueue = ds.Tables[0];
						MsgArray = new int [TblMessageQueue.Rows.Count];
						
						for(int i=0; i<TblMessageQueue.Rows.Count; i++)
						{
							// Each value goes through its string form before parsing, so a
							// non-numeric or null MsgNumber throws, and the catch returns the
							// original empty array.
							MsgArray[i] = Convert.ToInt32(TblMessageQueue.Rows[i][0].ToString());
						}
					}

				}
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","GetMessageIds",strConnectionString);
			}
			finally
			{
				Conn.Close();
			}
			return(MsgArray);
		}
			
		/// <summary>
		/// Deletes a message only while it is unlocked (MsgLocked = 0). Returns 1 if a row was
		/// removed and 0 otherwise, so a locked message, a missing number, the input "0" or an
		/// exception all give 0. MoveMessageToArchive relies on this result.
		/// </summary>
		public static int DeleteMessage(string MsgNumber, string connectionString)
		{
			String strConnectionString = "";
			DataSet ds = new DataSet();
			string strCmdLine = "";

			try
			{
				strConnectionString = connectionString;
				
				if (strConnectionString != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connectionString);
				}
					
				// Only the exact string "0" is skipped. Other non-numeric input is sent to the
				// database as a parameter.
				if (MsgNumber != "0")
				{
					strCmdLine = "DELETE FROM BMESSAGEQUEUE WHERE MsgNumber = ? AND MsgLocked = 0";
                    Conn.Open();
					Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
					Cmd.CommandType = System.Data.CommandType.Text;
					AddParameter(Cmd, MsgNumber);
					
					if (Cmd.ExecuteNonQuery()>0)
					{
						return(1);
					}
				}
				
				return(0);
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","DeleteMessage",strConnectionString);
				return(0);
			}
			finally
			{
				Conn.Close();
			}
		}
		
		/// <summary>
		/// Loads a message through the LWMessage constructor. If the constructor throws, the error
		/// is logged and null is returned, so callers must be ready for null.
		/// </summary>
		public static LWMessage GetMessage(string MsgNumber, string connectionString)
		{
			LWMessage myMessage = null;

			try
			{
				myMessage = new LWMessage(MsgNumber, connectionString);
				return(myMessage);
			}
			catch(Exception Ex)
			{
				LWErrorHandler.LogErrorToDB(Ex.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","GetMessage",connectionString);
				return(myMessage);
			}
		}
	
		/// <summary>
		/// Returns the first MsgNumber at or above MsgOffset that matches the lock filter and every
		/// recognized criterion. It returns 0 when nothing matches or an error is logged, so 0
		/// doubles as the stop signal for the maintenance sweeps.
		/// </summary>
		public static int GetMessageByQuery(int MsgOffset, Hashtable MsgQuery, string LockStatus, string connectionString)
		{
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string strCriteria = "";
			ArrayList CriteriaValues = new ArrayList();
			int intMsgNumber = 0;
			int LockStatusValue = -1;
			string connStr = "";
			
			try
			{
				//InParameter
				//-1 = LOCKED
				//0 = UNLOCKED
				//1 = ANY
				switch (LockStatus.ToUpper())
				{
					case "LOCKED":
						LockStatusValue = -1;
						break;
					case "UNLOCKED":
						LockStatusValue = 0;
						break;
					case "ANY":
						LockStatusValue = 1;
						break;
					case "":
						LockStatusValue = 1;
						break;
					default:
						break;
				}
				

				// Hashtable order is arbitrary, but each key adds its SQL fragment and its value
				// in the same step, so the ? markers and the CriteriaValues stay aligned whatever
				// the order.
				IDictionaryEnumerator MsgQueryEnum = MsgQuery.GetEnumerator();
				
				while (MsgQueryEnum.MoveNext())
				{
					// Keys must match these column names exactly, including case. Unknown keys are
					// skipped silently, and every value is sent as its string form.
					switch (MsgQueryEnum.Key.ToString())
					{
						case "MsgType":
							strCriteria = strCriteria + " AND  MsgType = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "Sender":
							strCriteria = strCriteria + " AND  Sender = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "Destination":
							strCriteria = strCriteria + " AND  Destination = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "MessageBody":
							strCriteria = strCriteria + " AND  MessageBody = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "Status":
							strCriteria = strCriteria + " AND  Status = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "Detail1":
							strCriteria = strCriteria + " AND  Detail1 = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "Detail2":
							strCriteria = strCriteria + " AND  Detail2 = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "Detail3":
							strCriteria = strCriteria + " AND  Detail3 = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "StatusUpdateDateTime":
							strCriteria = strCriteria + " AND  StatusUpdateDateTime = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "MsgLocked":
							strCriteria = strCriteria + " AND  MsgLocked = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "MsgLockDateTime":
							strCriteria = strCriteria + " AND  MsgLockDateTime = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "CreateDateTime":
							strCriteria = strCriteria + " AND  CreateDateTime = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "CreateUserID":
							strCriteria = strCriteria + " AND  CreateUserID = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "ModDateTime":
							strCriteria = strCriteria + " AND  ModDateTime = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "ModUserID":
							strCriteria = strCriteria + " AND  ModUserID = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						case "MoveToArchive":
							strCriteria = strCriteria + " AND  MoveToArchive = ?";
							CriteriaValues.Add(MsgQueryEnum.Value.ToString());
							break;
						default:
							break;
					}
				}
				
				// For example, offset 5, "UNLOCKED" and {Status: SERVICED} build "...Where
				// MsgNumber >= 5 AND MsgLocked =  0  AND  Status = ?" and bind one value,
				// "SERVICED".
				if (LockStatusValue == 1)
				{
					strCmdLine = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " " + strCriteria;
				}
				else
				{
					strCmdLine = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " AND MsgLocked =  " + LockStatusValue + " " + strCriteria;
				}

                connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				// No Open call here: Fill opens the closed connection for the query and closes it
				// again afterwards.
				System.Data.OleDb.OleDbDataAdapter AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				foreach (object CriteriaValue in CriteriaValues)
				{
					AddParameter(AdpMsgQueue.SelectCommand, CriteriaValue);
				}
				AdpMsgQueue.Fill(ds);
				
				if (ds.Tables[0].Rows.Count == 0) 
				{ 
					return (0);
				}
					
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first returned row is used, even when several messages match.
					intMsgNumber = Convert.ToInt32(ds.Tables[0].Rows[0]["MsgNumber"]);
				}
				
				return (intMsgNumber); 
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","GetMessageByQuery",connStr);
				return (0);
			}
			finally
			{
				Conn.Close();
			}
		}

		/// <summary>
		/// Same offset and lock filtering as the Hashtable overload, but Criteria is appended
		/// verbatim and nothing is bound. It must be empty or an SQL fragment that starts with AND,
		/// for example "AND MsgType = 'EMAIL'".
		/// </summary>
		public static int GetMessageByQuery(int MsgOffset, string Criteria, string LockStatus, string connectionString)
		{
			DataSet ds = new DataSet();
			string strCmdLine = "";
			int intMsgNumber = 0;
			int LockStatusValue = -1;
			string connStr = "";

			try
			{
				//InParameter
				//-1 = LOCKED
				//0 = UNLOCKED
				//1 = ANY
				switch (LockStatus.ToUpper())
				{
					case "LOCKED":
						LockStatusValue = -1;
						break;
					case "UNLOCKED":
						LockStatusValue = 0;
						break;
					case "ANY":
						LockStatusValue = 1;
						break;
					case "":
						LockStatusValue = 1;
						break;
					default:
						break;
				}

				if (LockStatusValue == 1)
				{
					strCmdLine = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " " + Criteria;
				}
				else
				{
					strCmdLine = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " AND MsgLocked =  " + LockStatusValue + " " + Criteria;
				}

                connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				System.Data.OleDb.OleDbDataAdapter AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpMsgQueue.Fill(ds);
				
				if (ds.Tables[0].Rows.Count == 0) 
				{ 
					return (0);
				}
					
				if (ds.Tables[0].Rows.Count > 0)
				{
					intMsgNumber = Convert.ToInt32(ds.Tables[0].Rows[0]["MsgNumber"]);
				}
				
				return (intMsgNumber); 
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","GetMessageByQuery",connStr);
				return (0);
			}
			finally
			{
				Conn.Close();
			}
		}

		/// <summary>
		/// Criteria is the body of a WHERE clause without the keyword, for example "Status =
		/// 'UNSERVICED'"; an empty string returns the whole table. On an exception the error is
		/// logged and a DataSet is still returned, possibly with no tables.
		/// </summary>
		public static DataSet GetMessages(string Criteria, string connectionString)
		{	
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string connStr = "";

			try
			{
				if (Criteria != "")
				{
					strCmdLine = "SELECT * FROM BMESSAGEQUEUE Where " + Criteria;
				}
				else
				{
					strCmdLine = "SELECT * FROM BMESSAGEQUEUE";
				}

                connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				System.Data.OleDb.OleDbDataAdapter AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpMsgQueue.Fill(ds);
			
				return (ds);
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","GetMessages",connStr);
				return (ds);
			}
			finally
			{
				Conn.Close();
			}
		}
	
	
		/// <summary>
		/// Returns every column of every queued row. On failure it returns an empty DataSet after
		/// logging.
		/// </summary>
		public static DataSet GetMessages(string connectionString)
		{	
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string connStr = "";

			try
			{
				strCmdLine = "SELECT * FROM BMESSAGEQUEUE";

                connStr = connectionString;

                if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				System.Data.OleDb.OleDbDataAdapter AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpMsgQueue.Fill(ds);
			
				return (ds);
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","GetMessages",connStr);
				return (ds);
			}
			finally
			{
				Conn.Close();
			}
		}
	
	
		/// <summary>
		/// Marks the row locked (-1) and stamps the lock time as current-culture text.
		/// UnlockDanglingMessages later measures lock age from this stamp. Nothing is returned, and
		/// failures are only logged.
		/// </summary>
		public static void LockMessage(string MsgNumber, string connectionString)
		{
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string connStr = "";
			string MsgLockDateTime = DateTime.Now.ToString();

			strCmdLine = "UPDATE BMESSAGEQUEUE SET MsgLocked = -1, MsgLockDateTime = ? WHERE MsgNumber = ?";
						
			try
			{
				connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				Conn.Open();
				Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
				Cmd.CommandType = System.Data.CommandType.Text;
				AddParameter(Cmd, MsgLockDateTime);
				AddParameter(Cmd, MsgNumber);
					
				Cmd.ExecuteNonQuery();
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","LockMessage",connStr);
			}
			finally
			{
				Conn.Close();
			}
		}
	
		/// <summary>
		/// Sets MsgLocked back to 0 and leaves MsgLockDateTime as it was.
		/// </summary>
		public static void UnlockMessage(string MsgNumber, string connectionString)
		{
			string connStr = "";
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string MsgLockDateTime = DateTime.Now.ToString();
			
			strCmdLine = "UPDATE BMESSAGEQUEUE SET MsgLocked = 0  WHERE MsgNumber = ?";
									
			try
			{
				connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				Conn.Open();
				Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
				Cmd.CommandType = System.Data.CommandType.Text;
				AddParameter(Cmd, MsgNumber);
					
				Cmd.ExecuteNonQuery();
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","UnLockMessage",connStr);
			}
			finally
			{
				Conn.Close();
			}
		}
	
		/// <summary>
		/// Writes the status name and the current time, and returns 1 if a row changed or 0
		/// otherwise. RemoveCompletedMessages ages serviced messages from this
		/// StatusUpdateDateTime.
		/// </summary>
		public static int UpdateMessageStatus(string MsgNumber, STATUS Status, string connectionString)
		{
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string StatusUpdateDateTime;
			string connStr = "";
			
			DateTime currDateTime;
			currDateTime = DateTime.Now;
			StatusUpdateDateTime = currDateTime.ToString();
			
			// The enum name and the timestamp are embedded as quoted literals (for example Status
			// = 'SERVICED'); only MsgNumber is bound as a parameter.
			strCmdLine = "UPDATE BMESSAGEQUEUE SET Status = '" + Status + "', StatusUpdateDateTime = '" + StatusUpdateDateTime + "'  WHERE MsgNumber = ?";
				
			try
			{
				connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				Conn.Open();
				Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
				Cmd.CommandType = System.Data.CommandType.Text;
				AddParameter(Cmd, MsgNumber);

				if (Cmd.ExecuteNonQuery()>0)
				{
					return (1);
				}
				else
				{
					return (0);
				}

			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","UpdateMessageStatus",connStr);
				return (0);
			}
			finally
			{
				Conn.Close();
			}
		}
		
		/// <summary>
		/// Releases locks older than the UNLOCKMESSAGEINTERVAL setting, in minutes. It walks the
		/// queue through GetMessageByQuery, and each call replaces the thread-static Conn, so the
		/// finally block closes whichever connection the last inner call created.
		/// </summary>
		internal static void UnlockDanglingMessages(string connectionString) 
		{
			string connStr = "";
			DataSet ds = new DataSet();
			string strCmdLine = "";
			int MinIntervals = 0;
			int MsgNumber = 1;
			DateTime MessageLockTime;
			Hashtable Criteria = new Hashtable();
			LWMessage currMsg;
			DateTime currDateTime;

			// Captured once, so every message in the sweep is measured against the same moment.
			currDateTime = DateTime.Now;
			try
			{
				strCmdLine = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT = 'UNLOCKMESSAGEINTERVAL'";

				connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				System.Data.OleDb.OleDbDataAdapter AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpMsgQueue.Fill(ds);

				// If the setting row is missing, MinIntervals stays 0, and every locked message
				// whose lock time is not in the future is unlocked.
				if (ds.Tables[0].Rows.Count > 0) 
				{ 
					MinIntervals = Convert.ToInt32(ds.Tables[0].Rows[0]["SYSMGRLVAL"]);
				}
					
				// Starts at offset 1, finds the next locked number at or above it, then continues
				// from that number plus one. The loop ends when GetMessageByQuery returns 0. If
				// GetMessage returns null, reading its lock time throws, and the catch ends the
				// whole sweep.
				while (MsgNumber != 0) 
				{
					MsgNumber = GetMessageByQuery(MsgNumber, Criteria, "LOCKED", connectionString);
					if (MsgNumber != 0)
					{
						currMsg = GetMessage(Convert.ToString(MsgNumber), connectionString);
						MessageLockTime = currMsg.pMsgLockDateTime;
						TimeSpan ts = new TimeSpan(currDateTime.Ticks - MessageLockTime.Ticks);
						// For example, with an interval of 30, a lock set at 10:00 and a sweep at
						// 10:45, the age is 45 minutes, which is at least 30, so the message is
						// unlocked.
						if (ts.TotalMinutes >= MinIntervals)
						{
							UnlockMessage(Convert.ToString(MsgNumber), connectionString);
						}
						MsgNumber++;
					}
				}
					
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","UnlockDanglingMessages",connStr);
			}
			finally
			{
				Conn.Close();
			}
		}

		/// <summary>
		/// Finds unlocked SERVICED messages whose status changed at least REMOVEINTERVAL minutes
		/// ago, then deletes or archives each one according to its MoveToArchive value and the
		/// MOVETOARCHIVE default.
		/// </summary>
		internal static void RemoveCompletedMessages(String connectionString) 
		{
			string connStr = "";
			DataSet ds = new DataSet();
			string strCmdLine = "";
			int MinIntervals = 0;
			int MsgNumber = 1;
			DateTime MsgStatusUpdateDateTime;
			Hashtable Criteria = new Hashtable();
			LWMessage currMsg;
			int MoveToArchive;
			// Stays -1 when SYSMGR has no MOVETOARCHIVE row, so messages that defer to the default
			// are archived.
			int MoveToArchiveDefault = -1;
			DateTime currDateTime;

			currDateTime = DateTime.Now;
			Criteria.Add("Status",STATUS.SERVICED.ToString());

			try
			{
				strCmdLine = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT = 'REMOVEINTERVAL'";

				connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				System.Data.OleDb.OleDbDataAdapter AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpMsgQueue.Fill(ds);

				if (ds.Tables[0].Rows.Count > 0) 
				{ 
					MinIntervals = Convert.ToInt32(ds.Tables[0].Rows[0]["SYSMGRLVAL"]);
				}

				strCmdLine = "SELECT SYSMGRBVAL FROM SYSMGR WHERE  SYSMGROPT = 'MOVETOARCHIVE'";

				// A fresh DataSet makes Tables[0] hold the second query's result instead of the
				// first.
				ds = new DataSet();

				AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpMsgQueue.Fill(ds);

				if (ds.Tables[0].Rows.Count > 0) 
				{ 
					MoveToArchiveDefault = Convert.ToInt32(ds.Tables[0].Rows[0]["SYSMGRBVAL"]);
				}

				// Same offset-stepping sweep as UnlockDanglingMessages, restricted to Status =
				// SERVICED and unlocked rows.
				while (MsgNumber != 0) 
				{
					MsgNumber = GetMessageByQuery(MsgNumber, Criteria, "UNLOCKED", connectionString);
					if (MsgNumber != 0)
					{
						currMsg = GetMessage(Convert.ToString(MsgNumber), connectionString);
						MsgStatusUpdateDateTime = currMsg.pStatusUpdateDateTime;
						MoveToArchive = currMsg.pMoveToArchive;
						TimeSpan ts = new TimeSpan(currDateTime.Ticks - MsgStatusUpdateDateTime.Ticks);
						if (ts.TotalMinutes >= MinIntervals)
						{
							// Deleted when the message says 0, or when it says -1 and the default
							// is 0.
							if ((MoveToArchive == -1 && MoveToArchiveDefault == 0) || (MoveToArchive == 0))
							{
								DeleteMessage(Convert.ToString(MsgNumber), connectionString);
							}

							// Archived when the message says 1, or when it says -1 and the default
							// is -1. Other combinations, such as -1 with a default of 1, leave the
							// row in place.
							if ((MoveToArchive == -1 && MoveToArchiveDefault == -1) || (MoveToArchive == 1))
							{
								MoveMessageToArchive(Convert.ToInt32(currMsg.pMsgNumber), connectionString);
							}
						}
						MsgNumber++;
					}
				}
					
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","RemoveCompletedMessages",connStr);
			}
			finally
			{
				Conn.Close();
			}
		}

		
		/// <summary>
		/// Copies one queue row into OLDMESSAGEQUEUE and then removes it from the queue.
		/// MessageObject is not copied. If the row is locked, the live delete fails and the copy is
		/// removed again, so the message stays only in the queue.
		/// </summary>
		internal static void MoveMessageToArchive(int intMsgNumber, String connectionString) 
		{
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string strCmdLineInsert = "";
			string strCmdLineValue = "";
			ArrayList InsertValues = new ArrayList();
			int Locked = -1;
			int MoveToArchive = 0;

			string strMsgType = "";
			string strSender = "";
			string strDestination = "";
			string strMessageBody = "";
			string strStatus = "";
			string strDetail1 = "";
			string strDetail2 = "";
			string strDetail3 = "";
			string strMsgLockDateTime = "";
			string strStatusUpdateDateTime = "";		
			string strCreateDateTime = "";
			string strCreateUserID = "";
			string strModDateTime = "";
			string strModUserID = "";

			try
			{
				// The number is an int, so concatenating it gives a plain numeric literal.
				strCmdLine = "SELECT * FROM BMESSAGEQUEUE Where MsgNumber = " + intMsgNumber;

				string connStr = connectionString;

				if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				System.Data.OleDb.OleDbDataAdapter AdpMsgQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpMsgQueue.Fill(ds);
	
				if (ds.Tables[0].Rows.Count == 0) 
				{ 
					return;
				}
					
				// Null text columns become "" and null MsgLocked or MoveToArchive become 0, so the
				// fourteen fixed parameters below are never DBNull.
				if (ds.Tables[0].Rows.Count > 0)
				{
					strSender = ((ds.Tables[0].Rows[0]["Sender"]!=DBNull.Value)?ds.Tables[0].Rows[0]["Sender"].ToString():"");
					strMessageBody = ((ds.Tables[0].Rows[0]["MessageBody"]!=DBNull.Value)?ds.Tables[0].Rows[0]["MessageBody"].ToString():"");
					strDestination = ((ds.Tables[0].Rows[0]["Destination"]!=DBNull.Value)?ds.Tables[0].Rows[0]["Destination"].ToString():"");
					strMsgType = ((ds.Tables[0].Rows[0]["MsgType"]!=DBNull.Value)?ds.Tables[0].Rows[0]["MsgType"].ToString():"");
					strStatus = ((ds.Tables[0].Rows[0]["Status"]!=DBNull.Value)?ds.Tables[0].Rows[0]["Status"].ToString():"");
					strDetail1 = ((ds.Tables[0].Rows[0]["Detail1"]!=DBNull.Value)?ds.Tables[0].Rows[0]["Detail1"].ToString():"");
					strDetail2 = ((ds.Tables[0].Rows[0]["Detail2"]!=DBNull.Value)?ds.Tables[0].Rows[0]["Detail2"].ToString():"");
					strDetail3 = ((ds.Tables[0].Rows[0]["Detail3"]!=DBNull.Value)?ds.Tables[0].Rows[0]["Detail3"].ToString():"");
					Locked = ((ds.Tables[0].Rows[0]["MsgLocked"]!=DBNull.Value)?Convert.ToInt32(ds.Tables[0].Rows[0]["MsgLocked"]):0);
					strMsgLockDateTime = ((ds.Tables[0].Rows[0]["MsgLockDateTime"]!=DBNull.Value)?Convert.ToString(ds.Tables[0].Rows[0]["MsgLockDateTime"]):"");
					strStatusUpdateDateTime = ((ds.Tables[0].Rows[0]["StatusUpdateDateTime"]!=DBNull.Value)?Convert.ToString(ds.Tables[0].Rows[0]["StatusUpdateDateTime"]):"");
					strCreateDateTime = ((ds.Tables[0].Rows[0]["CreateDateTime"]!=DBNull.Value)?Convert.ToString(ds.Tables[0].Rows[0]["CreateDateTime"]):"");
					strCreateUserID = ((ds.Tables[0].Rows[0]["CreateUserID"]!=DBNull.Value)?ds.Tables[0].Rows[0]["CreateUserID"].ToString():"");
					strModDateTime = ((ds.Tables[0].Rows[0]["ModDateTime"]!=DBNull.Value)?Convert.ToString(ds.Tables[0].Rows[0]["ModDateTime"]):"");
					strModUserID = ((ds.Tables[0].Rows[0]["ModUserID"]!=DBNull.Value)?ds.Tables[0].Rows[0]["ModUserID"].ToString():"");
					MoveToArchive = ((ds.Tables[0].Rows[0]["MoveToArchive"]!=DBNull.Value)?Convert.ToInt32(ds.Tables[0].Rows[0]["MoveToArchive"]):0);

					strCmdLineInsert = "INSERT INTO OLDMESSAGEQUEUE (MsgNumber, MsgType, Sender,Destination, MessageBody, Status, Detail1, Detail2, Detail3, MsgLocked, CreateDateTime, CreateUserID, ModUserID, MoveToArchive";
					// Fourteen markers, one for each fixed column listed above; the optional date
					// columns below add one each.
					strCmdLineValue = "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?";
					InsertValues.Add(intMsgNumber);
					InsertValues.Add(strMsgType);
					InsertValues.Add(strSender);
					InsertValues.Add(strDestination);
					// Adds another leading space, so a body stored in the queue as " Hi" is
					// archived as "  Hi".
					InsertValues.Add(" " + strMessageBody);
					InsertValues.Add(strStatus);
					InsertValues.Add(strDetail1);
					InsertValues.Add(strDetail2);
					InsertValues.Add(strDetail3);
					InsertValues.Add(Locked);
					InsertValues.Add(strCreateDateTime);
					InsertValues.Add(strCreateUserID);
					InsertValues.Add(strModUserID);
					InsertValues.Add(MoveToArchive);

					// Each optional date column is added only when its source was non-null. A
					// message with both ModDateTime and StatusUpdateDateTime gets 16 columns and
					// 16 markers.
					if (strModDateTime != "")
					{
						strCmdLineInsert = strCmdLineInsert + ", ModDateTime";
						strCmdLineValue = strCmdLineValue + ", ?";
						InsertValues.Add(strModDateTime);
					}

					if (strMsgLockDateTime != "")
					{
						strCmdLineInsert = strCmdLineInsert + ", MsgLockDateTime";
						strCmdLineValue = strCmdLineValue + ", ?";
						InsertValues.Add(strMsgLockDateTime);
					}

					if (strStatusUpdateDateTime != "")
					{
						strCmdLineInsert = strCmdLineInsert + ", StatusUpdateDateTime";
						strCmdLineValue = strCmdLineValue + ", ?";
						InsertValues.Add(strStatusUpdateDateTime);
					}

					strCmdLineInsert = strCmdLineInsert + ")" ;
					strCmdLineValue = strCmdLineValue + ")" ;
						
					strCmdLine = strCmdLineInsert + strCmdLineValue;

					Conn.Open();
					Cmd = new System.Data.OleDb.OleDbCommand(strCmdLine, Conn);
					Cmd.CommandType = System.Data.CommandType.Text;
					foreach (object InsertValue in InsertValues)
					{
						AddParameter(Cmd, InsertValue);
					}
		
					if (Cmd.ExecuteNonQuery()>0)
					{
						// Closed before the nested call because DeleteMessage assigns a new
						// connection to the thread-static Conn; closing first keeps this
						// connection from being left open without a reference.
						Conn.Close();
						// The delete skips locked rows; when the live row is not removed,
						// the archived copy is removed again so the message stays only queued.
						if (DeleteMessage(intMsgNumber.ToString(), connectionString) != 1)
						{
							// Conn now refers to the connection DeleteMessage created and closed,
							// so it is reopened for the compensating delete. That delete's row
							// count is not checked.
							Conn.Open();
							Cmd = new System.Data.OleDb.OleDbCommand("DELETE FROM OLDMESSAGEQUEUE WHERE MsgNumber = ?", Conn);
							AddParameter(Cmd, intMsgNumber);
							Cmd.ExecuteNonQuery();
						}
					}
				}
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","MoveMessageToArchive",connectionString);
			}
			finally
			{
				Conn.Close();
			}
		}
		
		/// <summary>
		/// Returns the RESERVICEINTERVAL number from SYSMGR. A missing row makes Rows[0] throw, so
		/// the caller gets 0 after the error is logged, as with any other failure.
		/// </summary>
		internal static int GetReServiceInterval(string connectionString) 
		{
			DataSet ds = new DataSet();
			string strCmdLine = "";
			string connStr = "";
			try
			{
				strCmdLine = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT = 'RESERVICEINTERVAL'";

                connStr = connectionString;

                if (connStr != "")
				{
					Conn = new System.Data.OleDb.OleDbConnection(connStr);
				}

				System.Data.OleDb.OleDbDataAdapter AdpUtilsQueue = new System.Data.OleDb.OleDbDataAdapter(strCmdLine, Conn);
				AdpUtilsQueue.Fill(ds);

				return(Convert.ToInt32(ds.Tables[0].Rows[0]["SYSMGRLVAL"]));
			}
			catch(Exception E)
			{
				LWErrorHandler.LogErrorToDB(E.Message.ToString() ,Error.SECURITY_LEVEL.CRITICAL.ToString(),Error.LOG_TYPE.APP_EXCEPTION.ToString(),Application.ProductName,Assembly.GetExecutingAssembly().FullName,Assembly.GetExecutingAssembly().FullName,"MessageQueueCOMWrapper","GetReServiceInterval",connStr);
				return 0;
			}
			finally
			{
				Conn.Close();
			}

		}

		/// <summary>
		/// Every parameter is named "?" because OleDb binds by position, not by name. A null value
		/// is bound as an empty string, so null fields are stored as "" rather than DBNull.
		/// </summary>
		private static void AddParameter(System.Data.OleDb.OleDbCommand command, object value)
		{
			command.Parameters.AddWithValue("?", value ?? "");
		}
		
		#endregion
		
	}
}
