/*
 * Carries the DataView and the original IDataSource for a cancelable data source operation. Both
 * are set only by the two-argument constructor and are read-only afterwards, so the parameterless
 * constructor leaves them null.
 */
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.ComponentModel.Design;

namespace Infragistics.Web.UI.DataSourceControls
{
    public class WebHierarchicalDataSourceCancelEventArgs : System.ComponentModel.CancelEventArgs
	{
		DataView _dataView;
		System.Web.UI.IDataSource _originalDataSource;

		public WebHierarchicalDataSourceCancelEventArgs() : base()
		{
		}

		public WebHierarchicalDataSourceCancelEventArgs(DataView dataView, System.Web.UI.IDataSource originalDataSource) : this()
		{
			_dataView = dataView;
			_originalDataSource = originalDataSource;
		}

		public DataView DataView
		{
			get
			{
				return _dataView;
			}
		}

		public IDataSource OriginalDataSource
		{
			get
			{
				return _originalDataSource;
			}
		}
	}
}
