/*
 * An HTTP module that wraps the response filter in a Deflate or GZip stream for AJAX requests,
 * which are recognised by an X-AJAX header and a form-urlencoded or JSON content type, from any
 * browser except IE 6 and earlier. The same handler is attached to three pipeline events, and a
 * per-request IsCompressed flag in Items makes sure only the first eligible event wraps the
 * filter. Deflate is preferred over gzip when the client accepts both.
 */
using System;
using System.IO.Compression;
using System.Web;
using System.Text;
using System.Diagnostics;


namespace Infragistics.Web.UI.Framework
{
	/// <summary>
	/// Enables  IIS compression on the request.
	/// </summary>
	[AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = System.Web.AspNetHostingPermissionLevel.Minimal)]
	public sealed class Compression : IHttpModule
	{
		#region constants
		private const string CONTENT_TYPE_FORM_URL_ENCODED = "application/x-www-form-urlencoded";
		private const string CONTENT_TYPE_JSON = "application/json";
		private const string ACCEPT_ENCODING = "Accept-Encoding";
		private const string CONTENT_ENCODING = "Content-Encoding";
		private const string COMPRESSION_GZIP = "gzip";
		private const string COMPRESSION_DEFLATE = "deflate";
		/// <summary>
		/// Only the presence of this request header is checked; its value is ignored.
		/// </summary>
		private const string AJAX_HEADER = "X-AJAX";
		private const string BROWSER_IE = "IE";
		private const int IE_VER_6 = 6;
		private const string MODULE_NAME = "IG Compression Http Module";
		#endregion //constants

		#region IHttpModule Members

		/// <summary>
		/// Disposes the HttpModule instance
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Initializes the HttpModule instance
		/// </summary>
		/// <param name="context">The current HttpApplication</param>
		public void Init( HttpApplication context )
		{
			// All three events call the same handler; the IsCompressed check in
			// HasDataForCompression keeps the later ones from wrapping the filter a second time.
			context.AcquireRequestState += new EventHandler( AppEventHandler );
			context.PostAcquireRequestState += new EventHandler( AppEventHandler );
			context.PreRequestHandlerExecute += new EventHandler(AppEventHandler);
		}
		#endregion //IHttpModule Members

		#region Properties

		/// <summary>
		/// Per-request flag in Items, so each new request starts uncompressed.
		/// </summary>
		private bool IsCompressed
		{
			get
			{
				object compressed = HttpContext.Current.Items[ "IsCompressed" ];
				return ( compressed != null && (bool)compressed );
			}
			set
			{
				HttpContext.Current.Items[ "IsCompressed" ] = value;
			}
		}

		#endregion //Properties

		#region Methods

		#region Private

		#region IsAjax
		private bool IsAjax()
		{
			return ( HttpContext.Current.Request.Headers[ AJAX_HEADER ] != null );
		}
		#endregion //IsAjax

		#region CompressResponse
		private void CompressResponse( HttpApplication app )
		{
			if ( app == null )
			{
				Trace.WriteLine( string.Format( "[{0}] HttpApplication is null. The response is not compressed.", MODULE_NAME ) );
				return;
			}
			// If an error is pending on the server, compression is skipped for this event.
			if ( app.Server.GetLastError() != null )
			{
				app.Context.Trace.Write( string.Format( "[{0}] Server.GetLastError() is {1}", MODULE_NAME, app.Server.GetLastError().ToString() ) );
				return;
			}

			HttpRequest request = app.Request;
			HttpResponse response = app.Response;

			string contentType = request.ContentType;

			if ( HasDataForCompression( request ) )
			{
				string headerEncoding = request.Headers[ ACCEPT_ENCODING ];
				if ( !string.IsNullOrEmpty( headerEncoding ) )
				{
					string comrpessionUsed = string.Empty;
					// Substring checks mean an Accept-Encoding of "gzip, deflate" selects deflate,
					// because deflate is tested first.
					if ( headerEncoding.Contains( COMPRESSION_DEFLATE ) && response.Filter.CanWrite )
					{
						response.Filter = new DeflateStream( response.Filter, CompressionMode.Compress );
						comrpessionUsed = COMPRESSION_DEFLATE;
					}
					else if ( headerEncoding.Contains( COMPRESSION_GZIP ) && response.Filter.CanWrite )
					{
						response.Filter = new GZipStream( response.Filter, CompressionMode.Compress );
						comrpessionUsed = COMPRESSION_GZIP;
					}

					if ( !string.IsNullOrEmpty( comrpessionUsed ) )
					{
						// The header and the flag are set only when a stream was actually
						// installed.
						response.AddHeader( CONTENT_ENCODING, comrpessionUsed );
						app.Context.Trace.Write( string.Format( "[{0}] Compression used: {1}", MODULE_NAME, comrpessionUsed ) );
						IsCompressed = true;
					}
					else if ( string.IsNullOrEmpty( comrpessionUsed ) )
					{
						app.Context.Trace.Warn( string.Format( "[{0}] Unsupported compression used.", MODULE_NAME ) );
					}
				}
			}
		}
		#endregion //CompressResponse

		#region HasDataForCompression
		private bool HasDataForCompression( HttpRequest request )
		{
				// All four conditions must hold; IsCompressed is checked first, so no second
				// wrapper is added on later events.
				return 
					(
					!IsCompressed &&										// hasn't been compressed. 
					IsBrowserCompressionSupported( request.Browser ) &&		// supports browser comrpession. 
					IsAjax() &&												// is ajax request.
					( 
					 request.ContentType.StartsWith( CONTENT_TYPE_FORM_URL_ENCODED ) ||  
					 request.ContentType.StartsWith( CONTENT_TYPE_JSON ) 
					)
					);
		}
		#endregion //HasDataForCompression

		#region IsBrowserCompressionSupported
		private bool IsBrowserCompressionSupported( HttpBrowserCapabilities browser )
		{

				// Equivalent to excluding only IE with a major version of 6 or lower; every other
				// browser passes.
				return ( browser.IsBrowser( BROWSER_IE ) && browser.MajorVersion > IE_VER_6 ) ||
					   ( !browser.IsBrowser( BROWSER_IE ) );
		}
		#endregion //IsBrowserCompressionSupported

		#region AppEventHandler
		private void AppEventHandler( object sender, EventArgs args )
		{
			// The sender is cast with "as", so a non-application sender arrives as null and
			// CompressResponse only traces it.
			CompressResponse( sender as HttpApplication );
		}

		#endregion //AppEventHandler

		#endregion //Private

		#endregion //Methods
	}
}
