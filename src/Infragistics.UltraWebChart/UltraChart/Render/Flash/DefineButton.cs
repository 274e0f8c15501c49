/*
 * Builds a button definition from the ButtonRecords added through AddButtonRecord, followed by an
 * action block carrying a URL, and closes it with the DEFINEBUTTON header. Records must be added
 * before Set, which writes them in insertion order.
 */
using System.Collections;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for DefineButton.
	/// </summary>
	internal class DefineButton : RecordHeader
	{
		internal ArrayList buttonRecords = new ArrayList();

		internal bool IsClosed
		{
			get;set;
		}

		internal void AddButtonRecord(ButtonRecord record)
		{
			this.buttonRecords.Add(record);
		}

		
		internal void Set(int characterID, string url)
		{
			this.Set(FT.UI16, characterID);

			foreach(ButtonRecord record in this.buttonRecords)
				this.Set(record);

			//Button End
			this.Set(FT.UI8, 0);
	
			//Condition
			this.Set(FT.UI8, 0x83);

			//URL Length
			this.Set(FT.UI16, url.Length + 1 + 0 + 1);
			
			FlashString flashString =  new FlashString();
			//URL
			flashString.Set(url);
			this.Set(flashString);

			flashString = new FlashString();
			//Frame Name
			flashString.Set("");
			this.Set(flashString);

			//Condition
			this.Set(FT.UI8, 0);

			this.SetRecordHeader(GeneralRecord.DEFINEBUTTON);
		}
	}
}
