/*
 * Handles the result-entry page's context menu. It reads the clicked grid column and sample from
 * hidden fields and stores both in session. It then picks an action by comparing the clicked
 * item's text with localized labels: show a view inside the multi-view, open a client-side popup,
 * validate, or add an analysis. Popups hide the multi-view, and btnForJQuery_Click shows it again.
 * Closing the detail window goes back to the first view and reruns Page_Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.LayoutControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.OleDb;

using LWExceptionHandling = LWPlatform;
using ElroVel;

using LWPlatform;

public partial class Result_ResultEntry : System.Web.UI.Page
{
	private System.Collections.SortedList lstSortedAuditReasonList = new System.Collections.SortedList();
	// SortedList for multicomponent AuditReason
	private System.Collections.SortedList lstSortedMultiCompAuditResultList = new System.Collections.SortedList();

	protected void WebDataMenu_MenuItemClicked(Object sender, DataMenuItemEventArgs e)
	{
		try
		{
			// HiddenField1 holds a column index as text. A non-numeric or out-of-range value
			// throws, and the outer catch logs it.
			string ColName = gridSampleRes.Columns[Convert.ToInt32(this.HiddenField1.Value)].Key;
			string sampno = this.HiddenField2.Value;
			this.HiddenField3.Value = "true";

			// These session values are written before any branch runs, so they change even when
			// the clicked item matches no label below.
			Session["SampNo"] = sampno;
			Session["CompName"] = ColName;

			// Each comparison calls GetLocalText again with a fixed id and default text. An item
			// matches only if its displayed text equals that localized string exactly.
			if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(1197, "Enter or Load Results"))
			{
				// The first character of the column key picks the window. For example, "$X" opens
				// the multi-component view, "!X" the narrative view, and "X" the detail view. An
				// empty key makes Substring throw, which is caught below.
				if (ColName.Substring(0, 1) == "$")
				{
					this.MultyView.SetActiveView(MultiComponentView);
					MultiComponentWindow.DisplayWindow();
				}
				else if (ColName.Substring(0, 1) == "!")
				{
					this.MultyView.SetActiveView(NarrativeTextView);
					NarrativeTextWindow.DisplayWindow();
				}
				else
				{
					this.MultyView.SetActiveView(DetailResultView);
					DetailResultEntryWindow.DisplayWindow();
				}
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(1144, "Standard Results"))
			{
				ResultTemplateClass resultTemp = new ResultTemplateClass();
				DataSet InItems = resultTemp.PopulateStandradResults(DBName, DBType);

				// Standard results open only for single-component columns (no "$" or "!" prefix),
				// and only when the first table has at least one row. Otherwise nothing is shown.
				if (!(ColName.Substring(0, 1) == "$") && !(ColName.Substring(0, 1) == "!") &&  InItems.Tables[0].Rows.Count >= 1)
				{
					StandardResultsWindow.DisplayWindow();
				}
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(12507, "Load Objects"))
			{
				// Both query values are URI-escaped and JavaScript-escaped by EncodeQueryValue.
				// The appended timestamp makes each popup URL unique. The multi-view stays hidden
				// until btnForJQuery posts back.
				ScriptManager.RegisterClientScriptBlock(WebDataMenuFRA, WebDataMenuFRA.GetType(), "Information", "<script type='text/javascript'>OpenJQPopup('DocumentObjects.aspx?CompName=" + EncodeQueryValue(ColName) + "&SampNo=" + EncodeQueryValue(sampno) + "&Test= RS' + (new Date()).getTime() , 680, 700, true, '" + btnForJQuery.ClientID + "', true);</script>", false);
				this.MultyView.Visible = false;
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(1032, "Sample Info"))
			{
				this.MultyView.SetActiveView(SampleInfoView);
				SampleInfoWindow.DisplayWindow();
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(995, "Analysis Info"))
			{
				ScriptManager.RegisterClientScriptBlock(WebDataMenuFRA, WebDataMenuFRA.GetType(), "Information", "<script type='text/javascript'>OpenJQPopup('AnalysisInfo.aspx?CompName=" + EncodeQueryValue(ColName) + "&SampNo=" + EncodeQueryValue(sampno) + "&Test= RS' + (new Date()).getTime() ,  470, 650, true, '" + btnForJQuery.ClientID + "', true);</script>", false);
				this.MultyView.Visible = false;
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(11776, "Validate") )
			{
				LWPlatform.WebAuthentication webAuth = (LWPlatform.WebAuthentication)Session["authenticateObject"];
				SampleDialogueClass _sampleObject = new SampleDialogueClass(theConn);

				// The "USERINFO" column means sample-level validation, which needs SAMPVALIDATE.
				// Any other column validates that analysis and needs ANALVALIDATE.
				if (ColName.ToUpper().ToString() == "USERINFO")
				{
					if (_sampleObject.IsUserPrivileged("SAMPVALIDATE", webAuth.UserID))
					{
						ValidateSampleOrAnalysis(true, sampno, ColName);
					}
					else
					{
						ScriptManager.RegisterClientScriptBlock(WebDataMenuFRA, WebDataMenuFRA.GetType(), "Information", "<script type='text/javascript'>alert('" + UICommonFunctions.GetI18NString(11891, "Insufficient privilege") + "');</script>", false);
					}
				}
				else
				{
					if (_sampleObject.IsUserPrivileged("ANALVALIDATE",webAuth.UserID))
					{
						ValidateSampleOrAnalysis(false, sampno, ColName);
					}
					else
					{
						ScriptManager.RegisterClientScriptBlock(WebDataMenuFRA, WebDataMenuFRA.GetType(), "Information", "<script type='text/javascript'>alert('" + UICommonFunctions.GetI18NString(11891, "Insufficient privilege") + "');</script>", false);
					}
				}
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(11432, "Calculation"))
			{
				theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];

				theCurrentSample = theSIMC.SampGroup.Samps.GetItem(sampno);
				// The analysis code is upper-cased but ColName is not, so a lower-case column key
				// finds nothing. When no analysis matches, no popup or alert appears.
				theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ColName);
				if (theAssignedAnalysis != null)
				{
					// A null or whitespace-only formula gives an alert instead of the calculation
					// popup.
					if (theAssignedAnalysis.CalculationFunction != null && theAssignedAnalysis.CalculationFunction.Trim() != "")
					{
						ScriptManager.RegisterClientScriptBlock(WebDataMenuFRA, WebDataMenuFRA.GetType(), "Information", "<script type='text/javascript'>OpenJQPopup('CalculationSingleComp.aspx?CompName=" + EncodeQueryValue(ColName) + "&SampNo=" + EncodeQueryValue(sampno) + "&Test= RS' + (new Date()).getTime() ,  450, 580, true, '" + btnForJQuery.ClientID + "', true);</script>", false);
						this.MultyView.Visible = false;
					}
					else
					{
						ScriptManager.RegisterClientScriptBlock(WebDataMenuFRA, WebDataMenuFRA.GetType(), "Information", "<script type='text/javascript'>alert('" + UICommonFunctions.GetI18NString(12509, "Formula not defined") + "');</script>", false);
					}
				}
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(1141, "Add Analysis to Sample"))
			{
				theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
				LWSIMCServer.UserInfo _LUI = theSIMC.TheUserInfo;
				theCurrentSample = theSIMC.SampGroup.Samps.GetItem(sampno);

				LWSIMCServer.AssignedAnalysis theAssignedAnalysis = new LWSIMCServer.AssignedAnalysis(ColName, _LUI, theConn);
				
				// A duplicate analysis only raises an alert. Otherwise the sample object is
				// changed, written back to session and the grid is rebuilt from the session
				// template name and sample list.
				if (theCurrentSample.Analyses.IsObjectExist(theAssignedAnalysis))
				{
					ScriptManager.RegisterClientScriptBlock(WebDataMenuFRA, WebDataMenuFRA.GetType(), "Information", "<script type='text/javascript'>alert('" + UICommonFunctions.GetI18NString(12529, "Already Analysis assigned to Sample") + "');</script>", false);
				}
				else 
				{
					theCurrentSample.Analyses.Add(theAssignedAnalysis);
					Session["SIMCOBJ"] = theSIMC; 
					List<string> lstSampleList = (List<string>)Session["SampleList"];
					PopulateResultGrid(Session["TemplateName"].ToString(), lstSampleList, theSIMC);

				}
			}
			else if (e.Item.Text == LWBusinessLayer.I18N.GetLocalText(1157, "Fill pending single comp results for Sample"))
			{
				// This replaces the column name stored above with "_SAMPLE_" before the standard
				// results window opens.
				Session["CompName"] = "_SAMPLE_";
				StandardResultsWindow.DisplayWindow();
			}

			// This runs after every branch, including items that matched no label.
			ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "<script type='text/javascript'>TabsDivClick3('B2');</script>", false);
		}
		catch (Exception objEx)
		{
			// Errors are only logged, with an empty extra value, so the user gets no message.
			this.LogErrorToDB(objEx, string.Empty);
		}
	}
	
	/// <summary>
	/// Resets the page after the detail window closes. It returns to view index 0 and calls
	/// Page_Load directly with a null sender to rebuild the page.
	/// </summary>
	private void DetailResultEntryWindow_ButtonClicked(Boolean okClick)
	{
		try
		{
			this.HiddenField3.Value = "true";
			this.MultyView.ActiveViewIndex = 0;
			Page_Load(null, new EventArgs());
		}
		catch (Exception objEx)
		{
			// Errors here are logged as critical system errors instead of through the page's own
			// LogErrorToDB.
			LWErrorHandler.LogErrorToDB(objEx, LWExceptionHandling.Error.SECURITY_LEVEL.Critical.ToString(), LWExceptionHandling.Error.LOG_TYPE.SYSTEM.ToString());
		}
	}

	/// <summary>
	/// Posted back through this button's client id, which is passed to each OpenJQPopup call. It
	/// makes the multi-view visible again after a popup hid it.
	/// </summary>
	protected void btnForJQuery_Click(object sender, EventArgs e)
	{
		this.MultyView.Visible = true;
	}

	private static string EncodeQueryValue(string value)
	{
		// Null becomes an empty string. For example, "A&B" becomes "A%26B", which is safe inside
		// the quoted script string and the query string.
		return HttpUtility.JavaScriptStringEncode(Uri.EscapeDataString(value ?? string.Empty));
	}
}
