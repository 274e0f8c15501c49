/*
 * Reports the exception, if any, from a data source operation. The exception is fixed at
 * construction, while ExceptionHandled is a writable flag, false by default, that handlers can
 * set.
 */
using System;

namespace Infragistics.Web.UI.DataSourceControls
{

    public class WebHierarchicalDataSourceStatusEventArgs : System.EventArgs
	{
		Exception _exception;
		bool _exceptionHandled;

		public WebHierarchicalDataSourceStatusEventArgs() : base()
		{
		}

		public WebHierarchicalDataSourceStatusEventArgs(Exception exception) : this()
		{
			_exception = exception;
		}

		public Exception Exception
		{
			get
			{
				return( _exception ) ;
			}
		}

		public bool ExceptionHandled
		{
			get
			{
				return( _exceptionHandled );
			}
			set
			{
				_exceptionHandled = value;
			}
		}
	}
}
