using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;

/// <summary>
/// ~/UserControls/MessageBox.ascx, the message box of the sample login pages (050, 039): its markup
/// and code are not in the tree. Show tells the user the message in the browser's alert box, as the
/// pages' own alerts do.
/// </summary>
public class MessageBox : UserControl
{
    public void Show(string message)
    {
        ScriptManager.RegisterStartupScript(this, GetType(), "MessageBox", "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
    }

    /// <summary>The message, then a line for each row of the table.</summary>
    public void Show(DataTable table, string message)
    {
        StringBuilder text = new StringBuilder(message);
        foreach (DataRow row in table.Rows)
        {
            text.Append(Environment.NewLine).Append(string.Join(" ", Array.ConvertAll(row.ItemArray, Convert.ToString)));
        }
        Show(text.ToString());
    }
}
