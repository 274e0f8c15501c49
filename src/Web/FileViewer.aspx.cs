/*
 * Serves a file from the site's Reports folder as a download when the close button is clicked,
 * after page load has sent visitors without a UserName session value to the login page. The
 * requested path comes from the ReportFilePath query value and is resolved under the Reports
 * folder. It is written to the response only if it stays inside that folder and exists; otherwise
 * a client-side alert script is registered. A timer tick registers script that closes the window.
 */
using System;
using System.Web.UI;

public partial class Reports_FileViewer : System.Web.UI.Page
{
    internal static int counter = 10;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
        }

    
    }   
    public void DownloadFile()
    {
       

    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        string documentUrl = Convert.ToString(Request.QueryString["ReportFilePath"]);
        if (!string.IsNullOrEmpty(documentUrl))
        {


            System.Net.WebClient WebClientObj = new System.Net.WebClient();


            try
            {
                string reportFolder = System.IO.Path.GetFullPath(Server.MapPath("~/Reports/"));
                // The trailing separator keeps the prefix test below from accepting a sibling such
                // as "ReportsOld\x.pdf".
                if (!reportFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    reportFolder += System.IO.Path.DirectorySeparatorChar;
                }
                // GetFullPath collapses ".." segments, so "..\web.config" resolves outside the
                // folder and fails the prefix test.
                documentUrl = System.IO.Path.GetFullPath(System.IO.Path.Combine(reportFolder, documentUrl));
                if (documentUrl.StartsWith(reportFolder, StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(documentUrl))
                {
                    System.IO.FileStream FileStreamObj =
                           new System.IO.FileStream(documentUrl,
                           System.IO.FileMode.Open,
                           System.IO.FileAccess.Read);

                    FileStreamObj.Close();

                    string fileName = System.IO.Path.GetFileName(documentUrl);
                    string FileType = System.IO.Path.GetExtension(fileName);
                    byte[] FileBinaryArray = WebClientObj.DownloadData(documentUrl);
                    if (FileBinaryArray != null)
                    {
                        Response.AddHeader("content-disposition", "attachment;filename=" + fileName);
                        // The extension keeps its dot, so "a.pdf" gives "application/.pdf".
                        Response.ContentType = "application/" + FileType;
                        Response.AddHeader("content-length", FileBinaryArray.Length.ToString());
                        Response.BinaryWrite(FileBinaryArray);

                    }

                }
                else
                {
                    // Both alerts share the key "bbbb", so only one registration per request takes
                    // effect.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "alert('File Does Not Exists.');CloseTab();", true);
                    return;
                }
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "alert('File is not accessible.');", true);
            }

        }
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "window.close();", true);
    }
}
