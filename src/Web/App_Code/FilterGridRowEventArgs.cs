/*
 * Event data that carries one GridView row, stored by the constructor and exposed read-only to
 * handlers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class FilterGridRowEventArgs : EventArgs
{
    private GridViewRow selectedRow;
    /// <summary>
    /// With no setter, handlers always see the row given to the constructor, which may be null.
    /// </summary>
    public GridViewRow SelectedRow
    {
        get { return this.selectedRow; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="selectedRow"> Selected gridview row </param>
    public FilterGridRowEventArgs(GridViewRow selectedRow)
    {
        try
        {
            this.selectedRow = selectedRow;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
