#pragma warning disable 1591

    using System;
    
    
    /// <summary>
    /// Result_ResultEntry class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class Result_ResultEntry : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// btnForJQuery control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnForJQuery;
        
        /// <summary>
        /// LblSelection control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LblSelection;
        
        /// <summary>
        /// LblResults control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LblResults;
        
        /// <summary>
        /// SampleDialogueForResult1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx SampleDialogueForResult1;
        
        /// <summary>
        /// UpdatePanel4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        
        /// <summary>
        /// table1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTable table1;
        
        /// <summary>
        /// HfRESULTENTER control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HfRESULTENTER;
        
        /// <summary>
        /// HfRESULTCHANGE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HfRESULTCHANGE;
        
        /// <summary>
        /// HfMessage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HfMessage;
        
        /// <summary>
        /// HRowPos control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HRowPos;
        
        /// <summary>
        /// HColPos control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HColPos;
        
        /// <summary>
        /// gridSampleRes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Infragistics.Web.UI.GridControls.WebDataGrid gridSampleRes;
        
        /// <summary>
        /// colIndexHiddenField control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden colIndexHiddenField;
        
        /// <summary>
        /// rowIndexHiddenField control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden rowIndexHiddenField;
        
        /// <summary>
        /// cellValueHiddenField control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden cellValueHiddenField;
        
        /// <summary>
        /// btnTemp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnTemp;
        
        /// <summary>
        /// btnSave control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton btnSave;
        
        /// <summary>
        /// btnCancel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton btnCancel;
        
        /// <summary>
        /// HiddenField1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        
        /// <summary>
        /// HiddenField2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HiddenField2;
        
        /// <summary>
        /// HiddenField3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField HiddenField3;
        
        /// <summary>
        /// WebDataMenuFRA control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Infragistics.Web.UI.NavigationControls.WebDataMenu WebDataMenuFRA;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// table2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTable table2;
        
        /// <summary>
        /// UpdatePanel5 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        
        /// <summary>
        /// AuditTrailDialogWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_usercontrols_audittraildialog_ascx AuditTrailDialogWindow;
        
        /// <summary>
        /// ResultCheckSumWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_resultchecksum_ascx ResultCheckSumWindow;
        
        /// <summary>
        /// StandardResultsWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_standardresults_ascx StandardResultsWindow;
        
        /// <summary>
        /// ResultGrid control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View ResultGrid;
        
        /// <summary>
        /// DetailResultEntryWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_detailresultentry_ascx DetailResultEntryWindow;
        
        /// <summary>
        /// DetailResultView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View DetailResultView;
        
        /// <summary>
        /// NarrativeTextWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_narrativetext_ascx NarrativeTextWindow;
        
        /// <summary>
        /// NarrativeTextView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View NarrativeTextView;
        
        /// <summary>
        /// MultiComponentWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_multicomponent_ascx MultiComponentWindow;
        
        /// <summary>
        /// MultiComponentView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View MultiComponentView;
        
        /// <summary>
        /// SampleInfoWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ASP.resultsentry_sampleinfo_ascx SampleInfoWindow;
        
        /// <summary>
        /// SampleInfoView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View SampleInfoView;
        
        /// <summary>
        /// MultyView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.MultiView MultyView;
        
        /// <summary>
        /// ASP.NET builds a new page object for each request. These instance fields start at their
        /// defaults (null, 0 or false) on every request and postback, unless code restores them
        /// from session or view state.
        /// </summary>
        private string DBName;
        
        private string DBType;
        
        private string strUserInitial;
        
        private string strPassword;
        
        private string strDataFolderPath;
        
        /// <summary>
        /// Defaults to 0 until it is assigned during the request.
        /// </summary>
        private int intUserNo;
        
        /// <summary>
        /// Null until it is assigned. A postback does not bring back a list from an earlier
        /// request.
        /// </summary>
        private global::System.Collections.Generic.List<string> AllAnalysis;
        
        private global::System.Collections.Generic.List<string> SampleAnalysis;
        
        private global::LWSIMCServer.SIMC theSIMC;
        
        private string strXML;
        
        private int intMaxValue;
        
        private global::LWSIMCServer.Sample theCurrentSample;
        
        private global::LWSIMCServer.AssignedAnalysis theAssignedAnalysis;
        
        private string strTemplateName;
        
        private global::Microsoft.Practices.EnterpriseLibrary.Data.Database theConn;
        
        /// <summary>
        /// Null until it is assigned within the current request.
        /// </summary>
        private global::System.Collections.Generic.List<string> lstSamples;
        
        private global::LWPlatform.WebAuthentication theWebAuthentication;
        
        private global::System.Data.DataTable dtCheckSum;
        
        /// <summary>
        /// Starts as false on each request because the page instance is not reused.
        /// </summary>
        private bool isEnter;
        
        private global::LWRoundOff.LWRoundOffCalculation theRoundOffCalculation;
        
        private global::System.Collections.Generic.Dictionary<string, string> standardResults;
        
        /// <summary>
        /// Static, so this delegate is shared by every instance of the page and every concurrent
        /// request, unlike the instance fields above. Whatever is assigned here stays until the
        /// application domain unloads.
        /// </summary>
        private static global::System.Func<global::LWSIMCServer.AssignedAnalysis, global::LWSIMCServer.AssignedAnalysis> assignedAnalysisTransform;
        
        /// <summary>
        /// Static like the field above. One assignment affects every request that reads it, so it
        /// should not hold per-user state.
        /// </summary>
        private static global::System.Func<global::LWSIMCServer.ComponentAnalyte, global::LWSIMCServer.ComponentAnalyte> componentAnalyteTransform;
        
        /// <summary>
        /// Static as well. The same sharing rule applies across all requests and page instances.
        /// </summary>
        private static global::System.Func<global::LWSIMCServer.ComponentResult, global::LWSIMCServer.ComponentResult> componentResultTransform;
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The direct cast throws InvalidCastException if the configured profile is not a
                // DefaultProfile, and it throws NullReferenceException if Context is null. The
                // "new" modifier hides the base Page.Profile member, so code that reaches the page
                // through a Page reference gets the base member instead.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                // The cast throws InvalidCastException when the running application instance is
                // not ASP.global_asax. The "new" modifier hides Page.ApplicationInstance, so the
                // typed value comes back only when the call goes through this class.
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
