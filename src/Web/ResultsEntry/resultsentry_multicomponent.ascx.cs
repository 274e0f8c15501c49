/*
 * Declares only a delegate type, for methods that take one bool and return nothing.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI.WebControls.WebParts;

public delegate void MultyComponentClicked(bool okClick);
