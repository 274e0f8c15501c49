/*
 * Runs a fixed setup sequence on this results-entry page's first request and hands any exception
 * from it to the error handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using GalleVan.COELab;
using GalleVan.COELab.SampleManagement;
using SampleManagementGUI;

public partial class ResultsEntry_CalculationSingleComp : Page
{
    #region eventhandlers

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Setup runs only on the initial request, and none of these four calls run on
            // postbacks.
            if (!Page.IsPostBack)
            {
                //reset the calcualtion working set
                ResetMethodCalculationDataSet();

                GetFormula();

                GetRecalcOnSheetSave();

                PopulateGrid();
            }
        }
        catch (System.Exception ex)
        {
            // Exceptions from the setup calls go to an ErrorSupport built for this page instead of
            // propagating out of Page_Load.
            GalleVan.COELab.ErrorSupport errorSupport = new GalleVan.COELab.ErrorSupport(this);
            errorSupport.ProcessError(ex);
        }
    }

    #endregion
}
