using System;
using System.Web.UI;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using Infragistics.Shared;

namespace Infragistics.WebUI.Misc
{
	//***********************************************************************
	/// <summary>
	/// RefreshHandler delegate. Event Handler for the Refresh event.
	/// </summary>
	//***********************************************************************
	public delegate void RefreshHandler(object sender, EventArgs e);
}
