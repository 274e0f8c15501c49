/*
 * Backs a user control whose Page_Load handler is empty, so only its markup renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace FenreMexWeb
{
    public partial class UserControls_Horizontal_Footer : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
