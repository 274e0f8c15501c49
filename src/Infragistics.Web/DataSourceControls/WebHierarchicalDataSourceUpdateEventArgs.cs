/*
 * Cancelable event data for an update that adds nothing to its base. It passes the DataView and
 * the original IDataSource straight to WebHierarchicalDataSourceCancelEventArgs.
 */
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.ComponentModel.Design;

namespace Infragistics.Web.UI.DataSourceControls
{
    public class WebHierarchicalDataSourceUpdateEventArgs : WebHierarchicalDataSourceCancelEventArgs
	{
		public WebHierarchicalDataSourceUpdateEventArgs() : base()
		{
		}

		public WebHierarchicalDataSourceUpdateEventArgs(DataView dataView, System.Web.UI.IDataSource originalDataSource) : base(dataView, originalDataSource)
		{
		}
	}
}
