/*
 * Fetches localized text for the language id kept in the current session, either by text id with a
 * default or from the default text alone, using LWPlatform.Localize.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class UICommonFunctions
{
	public UICommonFunctions()
	{
	}

	public static string GetI18NString(int strId, string strDefaultString)
	{
		try
		{
			//I18N Enhancements
			LWPlatform.Localize objLocalize = new LWPlatform.Localize();
			// A missing "SelLanguageId" entry converts to language id 0, because Convert.ToInt32
			// turns null into 0.
			int iLanguageId = Convert.ToInt32(HttpContext.Current.Session["SelLanguageId"]);


			return objLocalize.GetLocalText(iLanguageId, strId, strDefaultString);
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	public static string GetI18NString(string strDefaultString)
	{
		try
		{
			//I18N Enhancements
			LWPlatform.Localize objLocalize = new LWPlatform.Localize();
			int iLanguageId = Convert.ToInt32(HttpContext.Current.Session["SelLanguageId"]);

			// The default text serves as the lookup key here, since no id is given.
			return objLocalize.GetLocalTextFromDefaultText(iLanguageId, strDefaultString);
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}
}
