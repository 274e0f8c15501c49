/*
 * Holds one sample receipt record: sample number, location code and description, project account
 * code, analysis and collection date. All members are plain read/write properties with no checks.
 */
using System;
using System.Web;

public class Receipt
{
    private string strSampleNo = "";
    private string strLocationCode = "";
    private string strLocationDesc = "";
    private string strProjectAccountCode = "";
    private string strAnalysis = "";
    /// <summary>
    /// Has no initializer, unlike the string fields, so CollectionDate reads as DateTime.MinValue
    /// until it is set; the strings start empty rather than null.
    /// </summary>
    private DateTime dtCollectionDate;

    public string SampleNo
    {
        get { return strSampleNo; }
        set { strSampleNo = value; }
    }

    public string LocationCode
    {
        get { return strLocationCode; }
        set { strLocationCode = value; }
    }

    public string LocationDesc
    {
        get { return strLocationDesc; }
        set { strLocationDesc = value; }
    }

    public string ProjectAccountCode
    {
        get { return strProjectAccountCode; }
        set { strProjectAccountCode = value; }
    }

    public string Analysis
    {
        get { return strAnalysis; }
        set { strAnalysis = value; }
    }

    public DateTime CollectionDate
    {
        get { return dtCollectionDate; }
        set { dtCollectionDate = value; }
    }

    public Receipt()
	{
	}
}
