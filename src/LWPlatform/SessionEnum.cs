namespace LWPlatform
{
	using System;

	#region Session Enum
	/// <summary>
	/// Enum list of session events
	/// </summary>
	public static class SessionEnum
	{
		public static string PROGRAM_ID = "ENTERPRISE";

		/// <summary>
		/// Detail1 messages
		/// </summary>
		public enum DETAIL1 
		{
			/// <summary>
			/// Members take default values 0, 1, 2 in order, so inserting or reordering changes the
			/// numeric value of later members.
			/// </summary>
			StartingSession,
			EndingSession,
			ResumeAfterTimeout
		};
		/// <summary>
		/// Detail2 messages
		/// </summary>
		public enum DETAIL2
		{
			PROMPT_PW_USERID,
			PROMPT_PW ,
			COMMAND_LINE
		}
		/// <summary>
		/// Session event type
		/// </summary>
		public enum EVENT_TYPE 
		{
			USER_LOGON,
			LOGOFF,
			APP_RESUME
		}
	}
	#endregion
}
