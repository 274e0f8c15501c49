using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using LWQueryUtils;
using LWQueryBatchSetup;
using SQLServerDALLib;

/// <summary>
/// Delegate for firing an event when OK button on the control is clicked.
/// </summary>
/// <param name="okClick">flag whether Ok button or Cancel button was clicked.</param>
public delegate void StandardResultClicked(Boolean okClick);

public partial class ResultsEntry_StandardResults : BaseUserControl
{
    #region Delegates

    /// <summary>
    /// Event Handler for Skipping the result in Results Approval
    /// </summary>
    public event EventHandler<EventArgs> SkipResultApprovalClicked;
    #endregion

    #region Private Methods

    /// <summary>
    /// Private Method to get the Standard Result list in the session
    /// </summary>
    /// <returns>StandardResultList</returns>
    List<DesignStdRslt> StandardRsltOpt
    {
        get
        {
            // The "DtStdRslt" key must match whatever code fills the session. The as-cast yields
            // null when the key is absent or holds another type, so callers must handle null.
            return Session["DtStdRslt"] as List<DesignStdRslt>;
        }
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Page Load Event Method.
    /// Called when the page is loading
    /// </summary>
    /// <param name="sender">Contains a reference to the control/object that raised the event.</param>
    /// <param name="e">Contains the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
    
    }

    #endregion

    #region Protected Events

    /// <summary>
    /// OK Button Event Method.
    /// Called when the ok Button is clicked.
    /// </summary>
    /// <param name="sender">Contains a reference to the control/object that raised the event.</param>
    /// <param name="e">Contains the event data.</param>
    protected void btnSave_Click(object sender, ImageClickEventArgs e)
    {
        // The host page must attach a handler before Save can be clicked, since the event is
        // raised without a null check. Handlers receive true as the sender, which marks the OK
        // path, and the click's ImageClickEventArgs as the event data.
        SkipResultApprovalClicked(true, e);
    }

    #endregion
}
