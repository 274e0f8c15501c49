/*
 * Intercepts multipart POSTs sent to one fixed page path at the start of each request, reads the
 * body in chunks through the worker request into a RequestProcessor, then writes a small XML
 * result and ends the response itself. A request whose query string carries the file-size command
 * only records the content length with UploadProgressManager and closes. Bodies larger than the
 * configured limit are marked as exceeded and not read, and at request end a 404.13 status on the
 * same path is marked the same way. The key and cid query values tie each request to the progress
 * state kept by UploadProgressManager.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Web;
using Infragistics.Web.UI;
using System.Diagnostics;
using System.Security.Permissions;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// HttpModule for handling request from the browsers. Used internally.
    /// </summary>
    public class UploadModule : IHttpModule
    {
        /// <summary>
        /// The content-type check compares against this prefix ignoring case; B_MARKER is then used
        /// to cut the boundary text out of the header.
        /// </summary>
        private const string C_MARKER = "multipart/form-data; boundary=";
        private const string B_MARKER = "boundary=";
        private const string QUERY_STRING_GET_FILE_SIZE = "command=fileSize";


        #region IHttpModule Members

        /// <summary>
        /// Inits the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Init(HttpApplication context)
        {
            context.BeginRequest += OnBeginRequest;
            context.EndRequest += OnEndRequest;
        }

        /// <summary>
        /// Records the exceeded size and then removes the upload info for the key; OnEndRequest
        /// passes -1 as the size.
        /// </summary>
        public void SetFileSizeExceeded(string key, long fileSize, string controlId)
        {
            UploadProgressManager.Instance.SetFileSizeExceeded(key, string.Empty, fileSize, controlId);
            UploadProgressManager.Instance.RemoveUploadInfo(key, false, false);
        }

        /// <summary>
        /// A plain substring match, so the command may appear anywhere in the raw query string.
        /// </summary>
        private bool IsGetFileSize(string qs)
        {
            if (!qs.Contains(QUERY_STRING_GET_FILE_SIZE)) return false;

            return true;
        }

        private HttpWorkerRequest GetWorkerRequest(HttpContext context)
        {
            // Ignores its argument and uses HttpContext.Current; the worker request gives raw
            // header and body access, so the body can be read chunk by chunk.
            return (HttpWorkerRequest)((IServiceProvider)HttpContext.Current).GetService(typeof(HttpWorkerRequest));
        }

        private void OnEndRequest(object sender, EventArgs e)
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpResponse response = HttpContext.Current.Response;

            string key = request.QueryString["key"];
            string controlId = request.QueryString["cid"];

            // Only POSTs to the upload path that ended with 404.13 count as a size overflow;
            // requests without a key are skipped.
            if (request.FilePath.Contains("ig_fua34sf345sdf13sdf3454erdsf2345asd3425df5235d54df345.aspx") && request.HttpMethod == "POST" && response.StatusCode == 404 && response.SubStatusCode == 13) // 404.13 - File size is more than the max request size
            {
                if (!string.IsNullOrEmpty(key))
                {
                    SetFileSizeExceeded(key, -1, controlId);
                }
            }
        }

        private void OnBeginRequest(object sender, EventArgs e)
        {
            HttpApplication app = sender as HttpApplication;
            HttpRequest request = app.Context.Request;
            HttpWorkerRequest wr = GetWorkerRequest(app.Context);
            string contentType;
            string boundary;
            string controlId;
            string key;
            string queryString;
            bool multiple = false;
            // May shrink for the final chunk inside the read loop.
            Int32 bufferSize = UploadSettings.GetBufferSize;
            byte[] buffer = null;
            Int64 rl;
            int read = 0;
            int total = 0;
            bool isError = false;

			contentType = wr.GetKnownRequestHeader(HttpWorkerRequest.HeaderContentType);

            // Only multipart requests to the upload page are handled; all other requests pass
            // through untouched.
            if (contentType != null
                && String.Compare(contentType, 0, C_MARKER, 0, C_MARKER.Length, true, System.Globalization.CultureInfo.InvariantCulture) == 0
                && request.FilePath.Contains("ig_fua34sf345sdf13sdf3454erdsf2345asd3425df5235d54df345.aspx"))
            {
                // long.Parse throws if the Content-Length header is missing or not numeric.
                rl = long.Parse(wr.GetKnownRequestHeader(HttpWorkerRequest.HeaderContentLength));

                key = request.QueryString["key"];

                controlId = request.QueryString["cid"];

                multiple = !String.IsNullOrEmpty(request.QueryString["multiple"]);

                queryString = wr.GetQueryString();

                // The size query is answered before the limit check, so it also works for
                // oversized lengths.
                if (IsGetFileSize(queryString))
                {
                    UploadProgressManager.Instance.AddFileSize(key, rl);
                    app.Context.Response.Close();
                    return;
                }

                // A zero length skips all processing and the request goes on through the normal
                // pipeline.
                if (rl > 0)
                {
                    if (rl > UploadSettings.GetMaxFileSizeLimit)
                    {
                        SetFileSizeExceeded(key, rl, controlId);
                        // Multiple-file requests get a 404 and a closed connection; single ones
                        // just return without the body being read here.
                        if (multiple)
                        {
                            app.Context.Response.StatusCode = 404;
                            app.Context.Response.Close();
                        }
                        return;
                    }


                    // Multipart parts are delimited by "--" plus the header's boundary, e.g.
                    // boundary=abc gives "--abc".
                    boundary = "--" + contentType.Substring(contentType.IndexOf(B_MARKER) + B_MARKER.Length);

                    using (RequestProcessor rp = new RequestProcessor(Encoding.UTF8, boundary, rl, key, controlId))
                    {
                        // process input
                        #region reading from input buffer by parts
                        if (wr.HasEntityBody())
                        {
                            // Part of the body may already be preloaded; it is processed first and
                            // counted in total, so the loop reads only the rest.
                            if (wr.GetPreloadedEntityBodyLength() > 0)
                            {
                                buffer = wr.GetPreloadedEntityBody();
                                rp.ProcessData(buffer, buffer.Length);
                                total = buffer.Length;
                            }
                            // Reading stops when the declared length is consumed, the client
                            // disconnects, a read returns nothing, or the processor reports
                            // cancel, error or finish.
                            while (total < rl && wr.IsClientConnected() && !isError && !rp.IsCancelUpload && !rp.IsError && !rp.IsFinished)
                            {
                                // Example: rl 100000, bufferSize 65536, total 65536 trims the next
                                // read to 34464, so no more than the declared length is requested.
                                if (total + bufferSize > rl)
                                {
                                    bufferSize = (int)rl - total;
                                }

                                buffer = new byte[bufferSize];

                                read = 0;

                                try
                                {
                                    read = wr.ReadEntityBody(buffer, bufferSize);
                                }
                                catch (Exception ex)
                                {
                                    Trace.TraceError("Could not process request. Thrown exception: {0}", ex.Message);
                                    // A read failure cancels the upload in the processor and
                                    // leaves the loop.
                                    rp.CancelUpload();
                                    break;
                                }

                                if (read > 0)
                                {
                                    total += read;
                                    rp.ProcessData(buffer, read);
                                }
                                else
                                {
                                    // A zero-byte read ends the loop and is passed to RemoveFile
                                    // as an interrupted upload.
                                    isError = true;
                                }
                            }
                        #endregion
                            string response;
                            // The first argument is true on disconnect or an empty read; the
                            // second only when no error occurred and the status is still Started.
                            rp.RemoveFile(!wr.IsClientConnected() || isError, !isError && rp.FileUploadStatus == UploadStatus.Started && !rp.IsError);
                            // Each optional element re-inserts the {0} placeholder and the last
                            // Format clears it, so an error plus a message gives
                            // <root><error>n</error><serverMessage>m</serverMessage></root>.
                            response = "<root>{0}</root>";

                            if (rp.IsError)
                            {
                                response = string.Format(response, "<error>" + (int)rp.Error + "</error>{0}");
                            }

                            if (!string.IsNullOrEmpty(rp.ServerMessage))
                            {
                                // The message is XML-escaped and its braces doubled so
                                // string.Format does not read them as placeholders.
                                response = string.Format(response, "<serverMessage>" + System.Security.SecurityElement.Escape(rp.ServerMessage).Replace("{", "{{").Replace("}", "}}") + "</serverMessage>");
                            }

                            response = string.Format(response, "");
                            app.Context.Response.Write(response);
                            app.Context.Response.StatusCode = 200;
                            // Response.End stops the pipeline, so the page itself never runs for
                            // this request.
                            app.Context.Response.End();
                        }
                    }
                }
            }
        }

        public void Dispose() { }

        #endregion
    }
}
