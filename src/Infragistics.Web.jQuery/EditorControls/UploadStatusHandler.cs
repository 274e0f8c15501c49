/*
 * Answers the upload script's polling requests: it reads the key and command request values,
 * passes them to the shared UploadProgressManager, and writes that manager's JSON reply back.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Diagnostics;

namespace Infragistics.Web.UI.EditorControls
{
    public class UploadStatusHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get 
            { 
                // ASP.NET builds a fresh handler for each request.
                return false; 
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            var key = context.Request["key"];
            var command = context.Request["command"];
            var responseMsg = string.Empty;

            var progressManager = UploadProgressManager.Instance;
           

            // Matching is case-sensitive against "status", "cancel" and "fileSize"; any other or
            // missing command leaves the reply empty.
            switch (command)
            {
                case UploadSettings.Commands.Status: //Gets file upload status
                    responseMsg = progressManager.CommandGetStatus(key);
                    break;

                // Cancel returns nothing, so the body written below is empty.
                case UploadSettings.Commands.Cancel: //Cancels the file uploading
                    progressManager.CancelUpload(key);
                    break;

                case UploadSettings.Commands.FileSize: //Gets filesize - the ignoreable file request
                    responseMsg = progressManager.CommandGetFileSize(key);
                    break;
            }

            try
            {
                context.Response.ContentType = "application/json";

                context.Response.Write(responseMsg);
                // Flushing is skipped once the client has gone; write failures are only traced,
                // never rethrown.
                if (context.Response.IsClientConnected)
                {
                    context.Response.Flush();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Exception thrown in Process Request: {0}", ex.Message);
            }
        }



    }
}
