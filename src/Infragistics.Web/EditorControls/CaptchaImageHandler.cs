/*
 * Serves a captcha image, or its audio, for the settings stored in session under the request's
 * "guid" key. Without an "audio" parameter it either draws the image through CaptchaImage as a GIF
 * or streams a prepared picture named after the captcha text from a configured folder. With that
 * parameter it collects one WAV clip per letter or digit of the text, from embedded resources or a
 * configured folder, and merges the clips through CaptchaAudioManager. Folder paths and the
 * dictionary mode are read from session entries, which must be present.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Text;

namespace Infragistics.Web.UI.EditorControls
{
	/// <exclude />
	public class CaptchaImageHandler : IHttpHandler, IRequiresSessionState
	{
		#region IHttpHandler Members

		public CaptchaImageHandler()
		{ }

        public void ProcessRequest( HttpContext context )
        {
            HttpResponse response = context.Response;
			HttpApplication app = context.ApplicationInstance;
			string key = app.Request.QueryString[ "guid" ];
			// A missing, empty or unknown key ends the request with status 200 and no body.
			if ( key == string.Empty || key == null || HttpContext.Current.Session[ key ] == null )
			{
				app.Response.StatusCode = 200; 
				app.CompleteRequest();
				return;  
			}

            CaptchaImageSettings settings = ( CaptchaImageSettings )HttpContext.Current.Session[ key ];

			// In word mode the whole word shares the image width, so the slot count is set to the
			// word's length.
			if ( context.Session[ "CaptchaDictionaryMode" ].ToString() == CaptchaDictionaryMode.Words.ToString() )
			{
				settings.TextLength = settings.Text.Length;
			}


				if ( context.Request.Params ["audio"] == null )
				{
				// An empty path selects a generated image; otherwise the picture file is looked up
				// by the captcha text plus the configured extension.
				if ( ( ( string )context.Session [ "CaptchaImagesPath" ] ).Equals( "" ) )
				{
					CaptchaImage captchaImage = new CaptchaImage( settings );
					captchaImage.Image.Save( context.Response.OutputStream, ImageFormat.Gif );
				}
				else
				{
					if ( Directory.Exists( HttpContext.Current.Server.MapPath( ( string )context.Session [ "CaptchaImagesPath" ] ) ) )
					{
						String imageFile = HttpContext.Current.Server.MapPath( ( string )context.Session [ "CaptchaImagesPath" ] ) + System.IO.Path.DirectorySeparatorChar.ToString() + settings.Text + ( string )context.Session [ "CaptchaImagesPathExtension" ];

						Image img = null;

						try
						{
							img = Image.FromFile( imageFile );

							String imageExt = ( string )context.Session [ "CaptchaImagesPathExtension" ];

							// Only jpg, jpeg, bmp and png are written, so any other extension
							// leaves the response empty; load failures are swallowed in the same
							// way.
							if ( ( imageExt.ToLowerInvariant().Equals( ".jpg" ) ) || ( imageExt.ToLowerInvariant().Equals( ".jpeg" ) ) )
								img.Save( context.Response.OutputStream, ImageFormat.Jpeg );
							else if ( imageExt.ToLowerInvariant().Equals( ".bmp" ) )
								img.Save( context.Response.OutputStream, ImageFormat.Bmp );
							else if ( imageExt.ToLowerInvariant().Equals( ".png" ) )
								img.Save( context.Response.OutputStream, ImageFormat.Png );
						}
						catch ( Exception )
						{
							// suppress errors if file doesnt exist
						}
					}
				}
				}
				else
				{
					Assembly assembly = this.GetType().Assembly;
					String[] resNames = assembly.GetManifestResourceNames();

					// predefined wav sounds
					Char[] text = settings.Text.ToLowerInvariant().ToCharArray();
					IList<byte[]> audioFiles = new List<byte[]>();

				// Characters other than letters and digits are skipped, and the text is lowercased
				// so that each character maps to a clip named after it, so "A" maps to "a.wav".
				if ( ( ( string )context.Session [ "CaptchaSoundsPath" ] ).Equals( "" ) )
				{

					for ( int i = 0; i < text.Length; i++ )
					{
						if ( Char.IsDigit( text[ i ] ) || Char.IsLetter( text[ i ] ) )
						{
							Stream resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream( "Infragistics.Web.UI.EditorControls.WebCaptcha.sounds." + text[ i ].ToString() + ".wav" );
							byte[] resInBytes = new byte[ resStream.Length ];
							resStream.Read( resInBytes, 0, ( int )resStream.Length );
							audioFiles.Add( resInBytes );
							resStream.Close();
						}
					}
				}
				else
				{
					String SoundsDirectory = ( string )context.Session [ "CaptchaSoundsPath" ];
					String currentfileName = "";

					for ( int i = 0; i < text.Length; i++ )
					{
						if ( Char.IsDigit( text[ i ] ) || Char.IsLetter( text[ i ] ) )
						{
							currentfileName = SoundsDirectory + System.IO.Path.DirectorySeparatorChar.ToString() + text[ i ].ToString() + ".wav";
							// A clip missing from the folder is skipped, so the audio leaves that
							// character out.
							if ( File.Exists( HttpContext.Current.Server.MapPath( currentfileName ) ) )
							{
								audioFiles.Add( File.ReadAllBytes( HttpContext.Current.Server.MapPath( currentfileName ) ) );
							}
						}
					}
				}

					// The merged WAV is sent as a download whose file name comes from a localized
					// resource string.
					byte[] compiledAudioFile = new CaptchaAudioManager().MergeFiles( audioFiles );
					context.Response.OutputStream.Write( compiledAudioFile, 0, compiledAudioFile.Length );
					context.Response.AddHeader( "content-disposition", "attachment; filename=" + SR.GetString( "CaptchaAudioFilename" ) + ".wav" );
					context.Response.ContentType = "audio/wav";
        }
        }

        public bool IsReusable
        {
			// The handler keeps no per-request state, so one instance can serve many requests.
			get { return true; }
        }

		#endregion
	}
}
