/*
 * Chart label callbacks: one turns a data value into a date and time offset from the current
 * moment, the other builds a localized tooltip from a row of a supplied DataTable.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using LWBusinessLayer;

public class RenderLabelImplementation : Infragistics.UltraChart.Resources.IRenderLabel
{
    public string ToString(System.Collections.Hashtable Context)
    {
        string colRowValue="";
		double dblDateTimeVal;
		DateTime dtDT;
        try
		{
			colRowValue = Context["DATA_VALUE"].ToString ();
			dblDateTimeVal = double.Parse(colRowValue);
			DateTime dtCurrent = DateTime.Now;
			// The value counts seconds from now, so 90 gives a time a minute and a half ahead; a
			// value that does not parse throws.
			dtDT = dtCurrent.AddSeconds(dblDateTimeVal);
			// Minutes are not zero-padded, so 9:05 shows as 9:5.
			return dtDT.ToShortDateString () + " " + dtDT.Hour.ToString () + ":" + dtDT.Minute;			
		}
		catch(Exception )
		{
			throw ;
		}
    }
}

public class RenderLabelToolTipImplementation : Infragistics.UltraChart.Resources.IRenderLabel
{
	DataTable m_dtGraphInfo;
	public RenderLabelToolTipImplementation(DataTable dtGraphInfo)
	{
		m_dtGraphInfo = dtGraphInfo;
	}
	public string ToString(System.Collections.Hashtable Context)
    {
		string colRowValue = "";
		int iRow;
		float value;
		string sValue;
		string sSampleNo;
        try
		{
			colRowValue = "";

			// Without a table the tooltip is an empty string.
			if(m_dtGraphInfo != null)
			{
				iRow = int.Parse(Context["DATA_ROW"].ToString());

				// DATA_ROW indexes the table directly; column 2 holds the result and column 3 the
				// sample number.
				value= System.Convert.ToSingle(m_dtGraphInfo.Rows[iRow][2].ToString());
				
				// Above five, the value is shown in scientific notation.
				if(GraphFunctions.GetCountAfterDecimal(value, 0) > 5)
				{	
					sValue = String.Format("{0:0.E00}", value);
				}
				else
				{
					sValue = value.ToString();
				}

				sSampleNo = m_dtGraphInfo.Rows[iRow][3].ToString();
			
				colRowValue = LWBusinessLayer.I18N.GetLocalText(11733, "Result")+ ": "+sValue +", "+
					LWBusinessLayer.I18N.GetLocalText(11724, "Sample No") +": " + sSampleNo;
			}
			
			return colRowValue;
		}
		catch(Exception )
		{
			throw ;
		}
    }
}
