using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// The WebCaptcha class is an editor used for distinguishing between human and automated input.
	/// </summary>
 
	[ParseChildren(true)]
	[PersistChildren(false)]
	[Designer("Infragistics.Web.UI.Design.WebCaptchaDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ToolboxData("<{0}:WebCaptcha runat=\"server\" Width=\"250px\"></{0}:WebCaptcha>")]
	[ToolboxBitmap(typeof(WebCaptcha), "WebCaptcha.png")]
   [ValidationProperty("InputValue")]
   [Infragistics.Web.UI.Framework.UltraLicense("WebCaptcha")]
    [LicenseProvider(
    typeof(Infragistics.Web.UI.Framework.UltraLicenseProvider))]
	public class WebCaptcha : Infragistics.Web.UI.Framework.ControlMain, IValidator, IPostBackDataHandler, INamingContainer
	{
        /// <summary>
        /// Creates a new instance of WebCaptcha 
        /// </summary>
        public WebCaptcha()
        {
            this._textEditor = new WebTextEditor();
            this._textEditor.ReadOnly = false;
            this._textEditor.TextMode = TextBoxMode.SingleLine;
            this._textEditor.ID = this.ID + "_editor";
            this._textEditor.Width = CaptchaImageSettings.DefaultImageWidth;
            this._textEditor.NullText = SR.GetString("LS_C_DefaultNullText");

            this._textBox = new TextBox();
            this._textBox.Text = string.Empty;
            this._textBox.ID = this.ID + "_textbox";
            this._textBox.Style.Add(HtmlTextWriterStyle.Display, "none");
            this._textBox.Style.Add(HtmlTextWriterStyle.Visibility, "hidden");
        }

      [TypeConverter(typeof(ExpandableObjectConverter))]
      [PersistenceMode(PersistenceMode.InnerProperty)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [LocalizedCategory("LC_Behavior")]
      [LocalizedDescription("LD_ClientEvents")]
      public CaptchaClientEvents ClientEvents
      {
         get
         {
            return (CaptchaClientEvents)this.GetClientEventsObject();
         }
      }

      /// <summary>
      /// Returns an CaptchaClientEvents object.
      /// </summary>
      /// <returns>An CaptchaClientEvents object.</returns>
      protected override ClientEventsBase CreateClientEvents() 
      {
          return new CaptchaClientEvents(this, this.IsTrackingViewState);
      }

		/// <summary>
		/// Gets / sets whether captcha image regeneration on callback should be enabled.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_EnableCaptchaImageRegeneration")]
		public bool EnableCaptchaImageRegeneration
		{
            get
            {
                return RunBot.GetValue("igc_cig", false);
            }
            set
            {
                RunBot.SetValue("igc_cig", value);
            }
		}

		internal const int DefaultCaptchaImageRegenerationTimeout = 600;

		/// <summary>
		/// Gets / sets the time interval, in seconds, during which the WebCaptcha editor would not regenerate the captcha image,
		/// when the EnableCaptchaImageRegeneration property is set to true.
		/// </summary>
		[DefaultValue(DefaultCaptchaImageRegenerationTimeout)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaImageRegenerationTimeout")]
		public int CaptchaImageRegenerationTimeout
		{
            get
            {
                return RunBot.GetValue("igc_cigt", DefaultCaptchaImageRegenerationTimeout);
            }
            set
            {
                RunBot.SetValue("igc_cigt", value);
            }
		}

        internal const string RefreshButtonImageUrl = "igc_RefreshButton.gif";
        internal const string RefreshButtonHoverImageUrl = "igc_RefreshButton.gif";
        internal const string RefreshButtonPressedImageUrl = "igc_RefreshButton.gif";
        internal const string RefreshButtonDisabledImageUrl = "igc_RefreshButton.gif";

        internal const string AudioButtonImageUrl = "igc_AudioButton.gif";
        internal const string AudioButtonHoverImageUrl = "igc_AudioButton.gif";
        internal const string AudioButtonPressedImageUrl = "igc_AudioButton.gif";
        internal const string AudioButtonDisabledImageUrl = "igc_AudioButton.gif";

		internal const string DefaultDictionaryPath = "dictionary.txt";

        /// <summary>
        /// Gets / sets the path to the dictionary collection to use for the 
        /// CaptchaDictionaryMode.Words option, when the dictionary option is
        /// used to determine whether to use the full dictionary provided with
        /// the control, the full path for the new dictionary collection, or a path
        /// that is relative to the root of the application or website, depending on how this
        /// is set.
        /// </summary>
		[DefaultValue(DefaultDictionaryPath)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaDictionaryPath")]
		public string CaptchaDictionaryPath
		{
            get
            {
                return RunBot.GetValue("igc_cdp", DefaultDictionaryPath);
            }
            set
            {
                RunBot.SetValue("igc_cdp", value);
            }
		}

		/// <summary>
		/// Gets / sets the mode that is used for choosing the value for the captcha image.
		/// </summary>
		[DefaultValue(CaptchaDictionaryMode.Off)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaDictionaryMode")]
		public CaptchaDictionaryMode CaptchaDictionaryMode
		{
            get
            {
                return (CaptchaDictionaryMode)RunBot.GetValue("igc_cdm", 0);
            }
            set
            {
                RunBot.SetValue("igc_cdm", value);
            }
		}

		internal List<string> DictionaryWords
		{
            get
            {
                return (List<string>)RunBot.GetValue("igc_cdw", (object)null);
            }
            set
            {
                RunBot.SetValue("igc_cdw", value);
            }
		}

        internal Dictionary<string, string> DictionaryQuestions
        {
            get
            {
                return (Dictionary<string, string>)RunBot.GetValue("igc_cdq", (object)null);
            }
            set
            {
                RunBot.SetValue("igc_cdq", value);
            }
        }

        internal string[] AllKeys
        {
            get
            {
                return (string[])RunBot.GetValue("igc_cak", (object)null);
            }
            set
            {
                RunBot.SetValue("igc_cak", value);
            }
        }

		/// <summary>
		/// Gets / sets the CaptchaImageSettings object that controls the content of the captcha image.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaImageSettings")]
		public CaptchaImageSettings CaptchaImageSettings
		{
			get
			{
				if(_imageSettings == null)
				{
					_imageSettings = new CaptchaImageSettings();
				}
					return _imageSettings;
			}
			set
			{
				_imageSettings = value; 
			}
		}

		/// <summary>
		/// Gets or sets the value of the content for the captcha image.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_Value")]
		public string Value
		{
            // Kept in the session when there is one, so the answer never reaches the client.
            get
            {
                System.Web.SessionState.HttpSessionState session = this.GetCaptchaSession();
                return session != null ? session["igc_value_" + this.UniqueID] as string ?? String.Empty : RunBot.GetValue("igc_value", String.Empty);
            }
            set 
            { 
                System.Web.SessionState.HttpSessionState session = this.GetCaptchaSession();
                if ( session != null )
                    session["igc_value_" + this.UniqueID] = value;
                else
                    RunBot.SetValue( "igc_value", value); 
            }
		}

		/// <summary>
		/// Gets or sets the previous value of the content for the captcha image.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_PreviousValue")]
		protected string PreviousValue 
		{
			get
			{
				if ( this.Page.GetType().Name == "IGPage" )
					return "";

				return this.Page.Session["igc_prevvalue"] as string;
			}

			set
			{
				if ( this.Page.GetType().Name != "IGPage" )
					this.Page.Session["igc_prevvalue"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the question portion of the captcha.
		/// </summary>
		[DefaultValue("")]
		internal string ChallengeValue 
		{
            get
            {
                return RunBot.GetValue("igc_cvalue", String.Empty);
            }
            set 
            { 
                RunBot.SetValue( "igc_cvalue", value); 
            }
		}

		/// <summary>
		/// Gets / sets the protection mode for this captcha editor.
		/// </summary>
		[DefaultValue(ProtectionMode.Captcha)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_ProtectionMode")]
		public ProtectionMode ProtectionMode
		{
            get
            {
                return (ProtectionMode)RunBot.GetValue("igc_pm", (object)ProtectionMode.Captcha);
            }
            set
            {
                RunBot.SetValue("igc_pm", value);
            }
		}

		/// <summary>
		/// Gets / sets the WebTextEditor object that provides the functionality of the captcha input area.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_InputValueEditor")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WebTextEditor InputValueEditor
		{
			get
			{
				return this._textEditor;
			}
		}

		/// <summary>
		/// Gets or sets the value from the input field of the captcha.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_InputValue")]
		public string InputValue
		{
			get
			{
				if(this.CaptchaEditorID != String.Empty)
				{
					Control c = this.Page.FindControl(this.CaptchaEditorID);
					if( c == null )
						throw new Exception(SR.GetString("LD_LE_CannotFindControl"));
					if( ! (c is ITextControl) )
						throw new Exception(SR.GetString("LD_LE_ControlNotITextControl"));

					return ((ITextControl)c).Text;
				}
				else
					return this.InputValueEditor.Value.ToString();
			}
			set
			{
				if(this.CaptchaEditorID != String.Empty)
				{
					Control c = this.Page.FindControl(this.CaptchaEditorID);
					if( c == null )
						throw new Exception(SR.GetString("LD_LE_CannotFindControl"));
					if( ! (c is ITextControl) )
						throw new Exception(SR.GetString("LD_LE_ControlNotITextControl"));

					((ITextControl)c).Text = value;
				}
				else
					this.InputValueEditor.Value = value;
			}
		}

		/// <summary>
		/// Gets / sets the ID of a WebTextEditor control that will provide the functionality of the captcha input area.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaEditorID")]
		public string CaptchaEditorID
		{
            get
            {
                return RunBot.GetValue("igc_cei", String.Empty);
            }
            set
            {
                RunBot.SetValue("igc_cei", value);
            }
		}

		internal TextBox InvisibleTextBox
		{ 
			get
			{ 
				return _textBox; 
			}
		}

		/// <summary>
		/// Gets / sets the value of the invisible text box that the captcha editor uses to distinguish between human and automated input.
		/// </summary>
		[DefaultValue("")]
		internal string InvisibleTextBoxValue
		{
			get
			{ 
				return this.InvisibleTextBox.Text; 
			}
			set
			{ 
				this.InvisibleTextBox.Text = value; 
			}
		}

		/// <summary>
		/// Gets / sets the current number of seconds a user took to submit this form
		/// </summary>
		[DefaultValue(0)]
		internal int CurrentFormSubmissionTimeoutSeconds
		{
            get
            {
                return RunBot.GetValue( 1, 0 );
            }
            set
            {
                RunBot.SetValue( 1, value );
            }
		}

		/// <summary>
		/// Gets / sets the unique ID of this captcha editor.
		/// </summary>
		[DefaultValue("")]
		internal string FormSubmissionTimeoutGuid
		{
            get
            {
                return RunBot.GetValue( "igc_fstg", String.Empty ); 
            }
            set
            {
                RunBot.SetValue( "igc_fstg", value ); 
            }
		}

		/// <summary>
		/// Gets / sets the default time in seconds that this form is allowed to be open before it must be submitted.
		/// </summary>
		public const int DefaultFormSubmissionTimeoutSeconds = 10;

		/// <summary>
		/// Gets / sets the default time in seconds that this form is allowed to be open before it must be submitted.
		/// </summary>
		[DefaultValue(DefaultFormSubmissionTimeoutSeconds)]
		[LocalizedDescription("LD_C_P_FormSubmissionTimeoutSeconds")]
		public int FormSubmissionTimeoutSeconds
		{
            get
            {
                return RunBot.GetValue( "igc_fsts", DefaultFormSubmissionTimeoutSeconds ); 
            }
            set
            {
                RunBot.SetValue( "igc_fsts", value );
            }
		}

		/// <summary>
		/// Gets / sets the path to the directory that contains the captcha audio files.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaSoundsPath")]
		public string CaptchaSoundsPath 
		{
            get
            {
                return RunBot.GetValue( "igc_csp", "" ); 
            }
            set
            {
                RunBot.SetValue( "igc_csp", value ); 
            }
		}

		/// <summary>
		/// Gets / sets the path to the directory that contains the captcha images.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaImagesPath")]
		public string CaptchaImagesPath 
		{	
            get
            {
                return RunBot.GetValue( "igc_cip", "" ); 
            }
            set
            {
                RunBot.SetValue( "igc_cip", value ); 
            }
		}

		/// <summary>
		/// Gets / sets the ID of the Label that the message for the captcha editor will be displayed in.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaErrorLabelID")]
		public string CaptchaErrorLabelID
		{
            get
            {
                return RunBot.GetValue( "igc_celi", String.Empty ); 
            }
            set
            {
                RunBot.SetValue( "igc_celi", value ); 
            }
		}

		/// <summary>
		/// Gets / sets the ID of the Label that displays instruction text to the user about what to do with the captcha.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaInfoTextLabel")]
		public string CaptchaInfoTextLabel 
		{
            get
            {
                return RunBot.GetValue( "igc_citl", String.Empty ); 
            }
            set
            {
                RunBot.SetValue( "igc_citl", value ); 
            }
		}

		/// <summary>
		/// Gets / sets the SubmitButton object that controls the display of the submit button on the captcha editor.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_CaptchaSubmitButton")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SubmitButton SubmitButton 
		{
			get
			{
				if(this._submitButton == null )
				{
					this._submitButton = new SubmitButton();
                    this._submitButton.Text = SR.GetString("LD_C_S_SubmitButtonText");
				}
					return this._submitButton;
			}
			set
			{
				this._submitButton = value;
			}
		}

		/// <summary>
		/// Gets / sets the CaptchaImageButton object that controls the display of the refresh button image on the captcha editor.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_C_P_RefreshButton")]
		public CaptchaImageButton RefreshButton
		{
			get
			{
				if(this._refreshButton == null)
				{
					this._refreshButton = new CaptchaImageButton( 
                        this.RunBot,
						"RefreshButton",
						SR.GetString("LS_C_RefreshButton_Alt")
						);

                    this._refreshButton.SetupDefaultImages("igc_RefreshButton.gif", "igc_RefreshButton.gif", "igc_RefreshButton.gif");
				}
				return this._refreshButton;
			}
		}

		/// <summary>
		/// Gets / sets the CaptchaImageButton object that controls the display of the audio button image on the captcha editor.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_C_P_AudioButton")]
		public CaptchaImageButton AudioButton 
		{
			get
			{
				if(this._audioButton == null)
				{
					this._audioButton = new CaptchaImageButton( 
                        this.RunBot,
						"AudioButton",
						SR.GetString("LS_C_AudioButton_Alt")
						);

                    this._audioButton.SetupDefaultImages("igc_AudioButton.gif", "igc_RefreshButton.gif", "igc_RefreshButton.gif");
				}
				return this._audioButton;
			}
		}

		/// <summary>
		/// Gets / sets the ValidationGroup for the captcha editor.
		/// </summary>
		[DefaultValue(DefaultValidationGroup)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_C_P_CaptchaValidationGroup")]
		public string ValidationGroup
		{
            get
            {
                return RunBot.GetValue( "igc_vg", ""); 
            }
            set
            {
                RunBot.SetValue( "igc_vg", value ); 
            }
		}

        protected override Infragistics.Web.UI.Framework.RunBot CreateRunBot()
        {
            return new CaptchaBot(this);
        }

        protected override Infragistics.Web.UI.Framework.RendererBase CreateRenderer()
        {
            return new CaptchaRenderer();
        }

		/// <summary>
		/// Fires when the ControlMain's child controls are initialized.
		/// </summary>
		protected override void CreateChildControls()
		{
			base.CreateChildControls();
            
            if ( this.CaptchaEditorID == string.Empty )
            {
                this.Controls.Add(this.InputValueEditor);
            }

			this.Controls.Add(this.InvisibleTextBox);
			this.Controls.Add(this.SubmitButton);
		}

		internal const string DefaultImagesPath = "";
		internal const string DefaultSoundsPath = "";

		/// <summary>
		/// Fires when the WebCaptcha editor is loaded.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			bool mvcReady = false;
			try
			{
				if (Page != null && Page.GetType().Name != "IGPage" && Page.Session != null)
				{
					var session = Page.Session;
				}
				else
				{
					mvcReady = true;
				}
			}
			catch(Exception)
			{
				mvcReady = true;
			}

			if( mvcReady )
				return;

			if (Page.GetType().Name != "IGPage")
			{
				Page.Session["CaptchaSoundsPath"] = CaptchaSoundsPath;
				Page.Session["CaptchaImagesPath"] = CaptchaImagesPath;
			}

			if (Page.GetType().Name != "IGPage")
				Page.Session["CaptchaDictionaryMode"] = CaptchaDictionaryMode.ToString();

			
			if ( this.DictionaryWords == null && this.CaptchaDictionaryMode == CaptchaDictionaryMode.Words )
			{
				this.DictionaryWords = new List<string>();

				if ( File.Exists( HttpContext.Current.Server.MapPath( this.CaptchaDictionaryPath ) ) )
				{
					TextReader tr = new StreamReader( HttpContext.Current.Server.MapPath( this.CaptchaDictionaryPath ) );
					String st;

					while((st = tr.ReadLine()) != null)
					{
						this.DictionaryWords.Add(st);
					}
					tr.Close();
				}
			}
			else if (this.DictionaryQuestions == null && this.CaptchaDictionaryMode == CaptchaDictionaryMode.LogicalQuestionAnswer)
			{
				this.DictionaryQuestions = new Dictionary<string, string>();

                if (File.Exists(HttpContext.Current.Server.MapPath(this.CaptchaDictionaryPath)))
				{
					TextReader tr = new StreamReader( HttpContext.Current.Server.MapPath( this.CaptchaDictionaryPath ) );
					String key;
					String val;

					while( ! ((key = tr.ReadLine()) ==  null || (val = tr.ReadLine()) == null ) )
					{
						this.DictionaryQuestions.Add( key, val );
					}
					tr.Close();
					this.AllKeys = new string[this.DictionaryQuestions.Count];
					this.DictionaryQuestions.Keys.CopyTo( AllKeys, 0 );
				}
			}

            if ( this.ValidationGroup != string.Empty)
            {
                this.Page.Validate(this.ValidationGroup);
            }
            else
            {
                this.Validate();
            }
		}

        /// <summary>
        /// Fires when the WebCaptcha editor is about to be rendered.
        /// </summary>
        /// <param name="e"></param>
		protected override void OnPreRender(EventArgs e)
        {
			bool mvcReady = false;
			try
			{
				if (Page != null && Page.GetType().Name != "IGPage" && Page.Session != null)
				{
					var session = this.Page.Session;
				}
				else
				{
					mvcReady = true;
				}
			}
			catch(Exception)
			{
				mvcReady = true;
			}

			if( mvcReady )
			{
				base.OnPreRender(e);
				return;
			}

			this.PreviousValue = this.Value;

			if ( this.CaptchaImagesPath != "" )
			{
				if ( Directory.Exists( HttpContext.Current.Server.MapPath( this.CaptchaImagesPath ) ) )
				{
					String[] allImagesFiles = Directory.GetFiles( HttpContext.Current.Server.MapPath( this.CaptchaImagesPath ) );

					int randNum = NextRandomIndex( allImagesFiles.Length );
					string fileName = allImagesFiles[randNum];
					fileName = fileName.Replace( HttpContext.Current.Server.MapPath( this.CaptchaImagesPath ) + Path.DirectorySeparatorChar, "");

					if( this.Page.GetType().Name != "IGPage" )
						Page.Session["CaptchaImagesPathExtension"] = fileName.Substring( fileName.IndexOf('.'), fileName.Length - fileName.IndexOf('.'));

					this.Value = fileName.Substring( 0, fileName.IndexOf('.') );
				}
			}
			else if ( this.CaptchaDictionaryMode == CaptchaDictionaryMode.Words && this.DictionaryWords != null && this.DictionaryWords.Count > 0 )
			{
				int randNum = NextRandomIndex( this.DictionaryWords.Count );
				this.Value = this.DictionaryWords[randNum];
			}
			else if ( this.CaptchaDictionaryMode == CaptchaDictionaryMode.LogicalQuestionAnswer && this.DictionaryQuestions != null && this.DictionaryQuestions.Count > 0 )
			{
				int randNum = NextRandomIndex( this.DictionaryQuestions.Count );
				this.Value = this.DictionaryQuestions[this.AllKeys[randNum]];
				this.ChallengeValue = this.AllKeys[randNum];
			}
			else if ( this.CaptchaDictionaryMode == CaptchaDictionaryMode.Off )
			{
				this.Value = RandomString( false );
			}

			this.InputValueEditor.Value = string.Empty;

			if ( this.ProtectionMode == ProtectionMode.FormSubmissionTimeout )
			{
				string uniqueId = System.Guid.NewGuid().ToString();

				this.FormSubmissionTimeoutGuid = uniqueId;

				if (this.Page.GetType().Name != "IGPage")
					Page.Session[this.FormSubmissionTimeoutGuid] = DateTime.Now.Ticks;
			}

			base.OnPreRender(e);
		}

        /// <summary>
        /// Called when a callback has been recieved
        /// </summary>
        /// <param name="callbackObject"></param>
        protected override void CallbackCreated(CallbackObject callbackObject)
        {
        }

        /// <summary>
        ///  Called on a client-side callback.  Returns result to client.
        /// </summary> 
        /// <param name="callbackObject"></param>
        protected override void CallbackRender(CallbackObject callbackObject)
        {
            StringBuilder sb = new StringBuilder();
            ((IClientState)RunBot).WriteClientState( sb );

            callbackObject.ReturnList.Add(sb.ToString());
            
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter( stringWriter );

            ((CaptchaRenderer)this.Renderer).RenderContents(writer);

            callbackObject.ReturnList.Add(stringWriter.ToString());
        }


        #region VS.NET DEZIGNER HACK


        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BorderColor
        {
            get
            {
                return base.BorderColor;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Web.UI.WebControls.BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Web.UI.WebControls.Unit BorderWidth
        {
            get
            {
                return base.BorderWidth;
            }
        }
        #endregion

        #region Private Methods

		private String RandomString(bool lowerCase)
		{
			StringBuilder builder = new StringBuilder();
			char ch;

			for(int i=0;i<this.CaptchaImageSettings.TextLength;i++)
			{
				do
				{
					ch = this.CaptchaImageSettings.CharacterSet[NextRandomIndex(this.CaptchaImageSettings.CharacterSet.Length)];
				}
				while(this.CaptchaImageSettings.EnableUniqueChars && this.CaptchaImageSettings.TextLength <=  this.CaptchaImageSettings.CharacterSet.Length && builder.ToString().IndexOf(ch) >= 0 );
				builder.Append(ch);
			}

			if(lowerCase == true)
				return builder.ToString().ToLower();
			else
				return builder.ToString();
		}

		private static int NextRandomIndex(int maxExclusive)
		{
			if (maxExclusive <= 1)
				return 0;

			byte[] buffer = new byte[4];
			uint range = (uint)maxExclusive;
			uint limit = uint.MaxValue - (uint.MaxValue % range);
			uint value;

			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				do
				{
					rng.GetBytes(buffer);
					value = BitConverter.ToUInt32(buffer, 0);
				}
				while (value >= limit);
			}

			return (int)(value % range);
		}

		#endregion

        #region Validation and IsValid

        /// <summary>
		/// Gets / sets the error message for the captcha editor.
		/// </summary>
		[DefaultValue("")]
		[LocalizedDescription("LD_C_LP_ErrorMessage")]
		public string ErrorMessage
		{
			get
			{
				string errorMessage = this.RunBot.GetValue( "igc_errormsg", String.Empty );

				if ( this.DesignMode )
				{
					if ( this.ProtectionMode == ProtectionMode.Captcha )
					{
						return ( errorMessage == String.Empty )? SR.GetString("ProtectionCaptchaError") : errorMessage;
					}
					else if ( this.ProtectionMode == ProtectionMode.FormSubmissionTimeout )
					{
						return ( errorMessage == String.Empty )? SR.GetString("ProtectionTimeoutError") : errorMessage;
					}
					else
					{
						return ( errorMessage == String.Empty )? SR.GetString("ProtectionTextBoxError") : errorMessage;
					}
				}

				if ( !this.Page.IsPostBack && this.InputValue == string.Empty )
				{
					return string.Empty;
				}
				else if ( this.RunBot.IsCallback )
				{
					return string.Empty;
				}
				else
				{
					if ( this.ProtectionMode == ProtectionMode.Captcha )
					{
						if ( ! this.IsValid ) return ( errorMessage == String.Empty )? SR.GetString("ProtectionCaptchaError") : errorMessage;
						else
							return string.Empty;
					}
					else if ( this.ProtectionMode == ProtectionMode.FormSubmissionTimeout )
					{
						if ( ! this.IsValid ) return ( errorMessage == String.Empty )? SR.GetString("ProtectionTimeoutError") : errorMessage;
						else
							return string.Empty;
					}
					else
					{
						if ( ! this.IsValid ) return ( errorMessage == String.Empty )? SR.GetString("ProtectionTextBoxError") : errorMessage;
						else
							return string.Empty;
					}
				}
			}

			set
			{
				this.RunBot.SetValue("igc_errormsg",value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if the captcha editor is valid.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedDescription("LD_C_LP_IsValid")]
		public bool IsValid
		{
            get
            {
                return this.RunBot.GetValue( "igc_valid", false );
            }
            set
            {
                this.RunBot.SetValue( "igc_valid", value );
            }
		}

		/// <summary>
		/// Checks to see if the content of the captcha and the input value of the captcha editor are equal.
		/// </summary>
		public void Validate()
		{
            if (this.RunBot.IsCallback) return;

            if ( this.ProtectionMode == ProtectionMode.Captcha )
			{
				if ( ( this.Value.Length == 0 || this.Value.Equals( this.PreviousValue ) ) && this.Page.IsPostBack )
				{
					this.IsValid = false;
					return;
				}

				if( (! this.CaptchaImageSettings.EnableCaseSensitivity && this.Value.ToLowerInvariant().Equals( this.InputValue.ToLowerInvariant() ) )
					|| (this.CaptchaImageSettings.EnableCaseSensitivity && this.Value.Equals( this.InputValue ) ) )
				{
					this.IsValid = true;
				}
				else
				{
					this.IsValid = false;
				}
				
			}
			else if ( this.ProtectionMode == ProtectionMode.InvisibleInputField )
			{
				if ( this.InvisibleTextBoxValue != string.Empty )
					this.IsValid = false;
				else
					this.IsValid = true;
			}
			else
			{
				if ( ! this.Page.IsPostBack )
				{
					this.IsValid = true;
					return;
				}

				int nSecondsSubmit = this.CurrentFormSubmissionTimeoutSeconds;

				if ( this.FormSubmissionTimeoutGuid == string.Empty ) return;

				if ( this.Page.GetType().Name != "IGPage" && !(this.Page.Session[this.FormSubmissionTimeoutGuid] is long) )
				{
					this.IsValid = false;
					return;
				}

				long ticks = (this.Page.GetType().Name == "IGPage") ? 0 : (long)this.Page.Session[this.FormSubmissionTimeoutGuid];
				long val = DateTime.Now.Ticks - ticks;
				TimeSpan seconds = new TimeSpan(val);
				double totalSeconds = seconds.TotalSeconds;

				if ( nSecondsSubmit >= this.FormSubmissionTimeoutSeconds && nSecondsSubmit < totalSeconds )
				{
					this.IsValid = true;
				}
				else
				{
					this.IsValid = false;
				}
			}
		}

		#endregion

		#region State Management 
		/// <summary>
		/// Registers the control as requiring control state.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			if (this.Page != null && ! this.DesignMode )
				this.Page.RegisterRequiresControlState(this);
		}

		/// <summary>
		/// Loads the Control State
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadControlState(object savedState)
		{
			if(savedState != null)
			{
				this._controlState = (object[])savedState;

				if ( this.GetCaptchaSession() != null )
					return;

				this.Value = (string)this._controlState[0];
				this.PreviousValue = (string)this._controlState[1];
			}
		}

		/// <summary>
		/// Saves the Control State
		/// </summary>
		/// <returns>The saved control state.</returns>
		protected override object SaveControlState ( )
		{
			_controlState = new object[2];
			if ( this.GetCaptchaSession() != null )
				return this._controlState;
			this._controlState[0] = this.Value;
			this._controlState[1] = this.PreviousValue;
			return this._controlState;
		}

		private System.Web.SessionState.HttpSessionState GetCaptchaSession()
		{
			if ( this.Page == null || this.Page.GetType().Name == "IGPage" || HttpContext.Current == null )
				return null;
			return HttpContext.Current.Session;
		}

		#endregion
		
		#region Private Members

		private WebTextEditor _textEditor;
		private TextBox _textBox;
		private CaptchaImageSettings _imageSettings;
		private SubmitButton _submitButton;
		private CaptchaImageButton _refreshButton;
		private CaptchaImageButton _audioButton;
		private bool _isValid = false;
		private object[] _controlState;

		internal const string DefaultValidationGroup = "";

		#endregion
	}

    /// <summary>
    /// Contains references to the resources for the 
    /// WebMonthCalendar control
    /// </summary>
    /// <remarks>
    /// These values are used as parameters in JavaScript calls included
    /// in the page that is generated by the WebMonthCalendar ScriptController control.
    /// </remarks>
    class CalendarAssemblyRef
    {
        /// <summary>
        /// javascript reference to behavior
        /// </summary>
        internal const string CalendarTypeName = "Infragistics.Web.UI.WebMonthCalendar";
        internal const string CalendarBehavior = "igCalendar.js";
        internal const string CalendarFolder = "Infragistics.Web.UI.EditorControls.WebMonthCalendar.js";
        internal const string CalendarFolder_release = "Infragistics.Web.UI.EditorControls.WebMonthCalendar.js_obf";
    }

    /// <summary>
    /// Flags that determine auto-postback behavior of calendar.
    /// </summary>
    public class CalendarAutoPostBackFlags
		: Infragistics.Web.UI.Framework.ObjectBase
    {
		#region Constructor
		/// <summary>
		/// Called when a new instance of this class is created.
		/// </summary>
		public CalendarAutoPostBackFlags(bool trackViewState) : base(trackViewState) { }
		#endregion //Constructor

		#region Base class overrides

		#region IsEmpty
		/// <summary>
		/// Returns a value indicating whether all property values are equal to their default values.
		/// </summary>
		/// <remarks>
		/// This is true if none of the properties has been explicitly set.
		/// </remarks>
		public override bool IsEmpty
		{
			get
			{
				return this.SelectionChanged == AutoPostBackFlag.Off
				&& this.VisibleMonthChanged == AutoPostBackFlag.Off
				;
			}
		}
		#endregion //IsEmpty

		#region ToString
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.IsEmpty
				? string.Empty
				: SR.GetString("LD_HasData");
		}
		#endregion //ToString

		#endregion //Base class overrides

		#region Properties

		#region SelectionChanged

		private const string SelectionChangedID = "A";

		/// <summary>
		/// Indicates whether to perform a postback on selection-change.
		/// </summary>
		[LocalizedDescription("LD_CalendarAutoPostBackFlags_SelectionChanged")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag SelectionChanged
		{
			get { return (AutoPostBackFlag)base.GetValue(SelectionChangedID, (int)AutoPostBackFlag.Off); }
			set { base.SetValue(SelectionChangedID, (int)value); }
		}
		#endregion //SelectionChanged

		#region VisibleMonthChanged

		private const string VisibleMonthChangedID = "B";

		/// <summary>
		/// Indicates whether to perform a postback when the visible of month changes.
		/// </summary>
		[LocalizedDescription("LD_CalendarAutoPostBackFlags_VisibleMonthChanged")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag VisibleMonthChanged
		{
			get { return (AutoPostBackFlag)base.GetValue(VisibleMonthChangedID, (int)AutoPostBackFlag.Off); }
			set { base.SetValue(VisibleMonthChangedID, (int)value); }
		}
		#endregion //VisibleMonthChanged

		#endregion //Properties
	}
}
