using System;
using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web;
using Infragistics.Web.UI.Framework.EmbeddedResources;
using System.Drawing.Design;
using System.Collections;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
    /// The jQuery WebUpload widget is an input managing control used for picking up and uploading files, identified by a plain HTML input of type attribute 'file', to a server. The WebUpload control is incapable of handling the upload itself and requires an endpoint implementation retains the uploaded file. The endpoint can be an user specified endpoint or the default ASPX based implementation that comes as part of this control.
    /// </summary>
	[ParseChildren(true)]
    [PersistChildren(false)]
    
    [LicenseProvider(typeof(global::Infragistics.Web.UI.Framework.UltraLicenseProvider))]

    [Designer("Infragistics.Web.UI.jQuery.Design.WebUploadDesigner,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [global::System.Drawing.ToolboxBitmap(typeof(WebUpload), "WebUpload.png")]	
	[Infragistics.Web.UI.Framework.UltraLicenseAttribute("WebUpload")]
	public class WebUpload : ClientControlMain
	{
        #region Events
        #region Declaration
        /// <summary>
        /// Represents the event that is raised when an upload operation in the current control is starting.
        /// </summary>
        [LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_UploadStarting")]
        public event EventHandler<UploadStartingEventArgs> UploadStarting
        {
            // Handlers are kept in the control's Events list under a string key. They are handed
            // to the upload manager during pre-render.
            add { this.Events.AddHandler(eventsUploadStarting, value); }
            remove { this.Events.RemoveHandler(eventsUploadStarting, value); }
        }
		/// <summary>
        /// Represents the event that is raised when an upload operation is ending or about to end.
        /// </summary>
        [LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_UploadFinishing")]
		public event EventHandler<UploadFinishingEventArgs> UploadFinishing
        {
            add { this.Events.AddHandler(eventsUploadFinishing, value); }
            remove { this.Events.RemoveHandler(eventsUploadFinishing, value); }
        }
		/// <summary>
        /// If the control is set in 'Single' mode (FileUploadMode property), this event indicates the uploading of a single file that the user already stated for upload. When multiple files are uploaded the event is raised for each of them.
        /// </summary>
        public event EventHandler<FileUploadingEventArgs> FileUploading
        {
            add { this.Events.AddHandler(eventsFileUploading, value); }
            remove { this.Events.RemoveHandler(eventsFileUploading, value); }
        }
		/// <summary>
        /// Represents the event that is raised when an upload operation is finished.
        /// </summary>
        [LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_UploadFinished")]
		public event EventHandler<UploadFinishedEventArgs> UploadFinished
        {
            add { this.Events.AddHandler(eventsUploadFinished, value); }
            remove { this.Events.RemoveHandler(eventsUploadFinished, value); }
        }
        #endregion // Declaration
        #endregion

        #region Private Prop Strings

        /// <summary>
        /// Each string is the storage key for one property value. The keys must stay distinct from
        /// one another, because two properties sharing a key would overwrite each other's values.
        /// </summary>
        private string WIDTH_PROP = "uf0";
        private string HEIGHT_PROP = "uf1";
        private string AUTO_SUBMIT_PROP = "uf2";
        private string MODE_PROP = "uf3";
        private string MAX_SIM_UPLOADS_PROP = "uf4";
        private string FILESIZEMETRIC_PROP = "ufa";
        private string SHOW_FILE_EXT_ICON_PROP = "ufb";
        private string UploadUrl_PROP = "ufc";
        private string ProgressUrl_PROP = "ufd";
        private string MaxUploadedFiles_PROP = "uf5";
        private string MultipleFiles_PROP = "uf17";
        private string LABEL_BROWSE_BUTTON_PROP = "uf6";
        private string LabelAddButton_PROP = "ufe";
        private string labelClearAllButton_PROP = "ufg";
        private string labelSummaryTemplate_PROP = "ufh";
        private string labelSummaryProgressBarTemplate_PROP = "ufi";
        private string labelShowDetails_PROP = "ufj";
        private string labelHideDetails_PROP = "ufk";
        private string labelSummaryProgressButtonCancel_PROP = "ufl";
        private string labelSummaryProgressButtonContinue_PROP = "ufm";
        private string labelSummaryProgressButtonDone_PROP = "ufn";
        private string labelProgressBarFileNameContinue_PROP = "ufo";
        private string errorMessageMaxFileSizeExceeded_PROP = "ufp";
        private string errorMessageGetFileStatus_PROP = "ufq";
        private string errorMessageCancelUpload_PROP = "ufr";
        private string errorMessageNoSuchFile_PROP = "ufs";
        private string errorMessageOther_PROP = "uft";
        private string errorMessageValidatingFileExtension_PROP = "ufu";
        private string errorMessageAJAXRequestFileSize_PROP = "ufv";
        private string errorMessageMaxUploadedFiles_PROP = "ufw";
        private string errorMessageMaxSimultaneousFiles_PROP = "ufx";
        private string FILESIZEDECIMALDISPLAY_PROP = "ufy";
        private string ClientControlId_PROP = "uf16";
        #endregion //Private Prop Strings
        #region Private Event Fields

        /// <summary>
        /// These strings are the keys into the Events handler list. Each add accessor and
        /// BindEventHandlersToUploadProgressManager must use the same field, or the handlers will
        /// not be found.
        /// </summary>
        private string eventsUploadStarting = "upload_starting";
        private string eventsUploadFinishing = "upload_finishing";
        private string eventsUploadFinished = "upload_finished";
        private string eventsFileUploading = "file_uploading";
        #endregion // Private Event Fields

        #region Instance Variables
        /// <summary>
        /// MaxFileSize reads its value through this key. When it is unset, the getter returns -1.
        /// </summary>
        string MAX_FILE_SIZE_PROP = "uf18"; 
        private FileUploadExtensionCollection _allowedExtensions;
		private FileUploadExtensionIconCollection _extensionIcons;
		#endregion // Instance Variables

		#region Properties
		/// <summary>
		/// Gets or sets the width of the control.
		/// </summary>
		[DefaultValue(typeof(Unit), "")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_Width")]
		[WidgetOption()]
		public override Unit Width
		{
			get { return this.GetValue<Unit>(WIDTH_PROP, Unit.Empty); }
			set { this.SetValue(WIDTH_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the height of the control.
		/// </summary>
		[DefaultValue(typeof(Unit), "")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_Height")]
		[WidgetOption()]
		public override Unit Height
		{
			get { return this.GetValue<Unit>(HEIGHT_PROP, Unit.Empty); }
			set { this.SetValue(HEIGHT_PROP, value); }
		}
		/// <summary>
		/// Gets or sets a value that indicates whether the file upload starts automatically. (AutoStartUpload property)
		/// </summary>
		[DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_AutoStartUpload")]
		[WidgetOption("autostartupload")]
		public bool AutoStartUpload
		{
			get { return this.GetValue<bool>(AUTO_SUBMIT_PROP, false); }
			set { this.SetValue(AUTO_SUBMIT_PROP, value); }
		}
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_UF_MaxFileSize")]
        [WidgetOption("maxFileSize")]
        public int MaxFileSize
        {
            // The getter falls back to -1, but the attribute above declares a default of false.
            // The two do not match.
            get { return this.GetValue<int>(MAX_FILE_SIZE_PROP, -1); }
            set { this.SetValue(MAX_FILE_SIZE_PROP, value); }
        }
		/// <summary>
		/// Gets and sets the mode that the upload controller works in.
		/// </summary>
		[DefaultValue(FileUploadMode.Single)]
        [LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_Mode")]
		[WidgetOption()]
		public FileUploadMode Mode
		{
			// The non-generic GetValue is cast here; the stored value must be a FileUploadMode.
			get { return (FileUploadMode)this.GetValue(MODE_PROP, FileUploadMode.Single); }
			set { this.SetValue(MODE_PROP, value); }
		}

		/// <summary>
		/// Gets and sets the maximum number of files that can be uploaded simultaneously.
		/// </summary>
		[DefaultValue(1)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_MaxSimultaneousFilesUploads")]
		[WidgetOption()]
		public int MaxSimultaneousFilesUploads
		{
			get { return this.GetValue<int>(MAX_SIM_UPLOADS_PROP, 1); }
			set { this.SetValue(MAX_SIM_UPLOADS_PROP, value); }
		}

		/// <summary>
		/// Gets the collection of allow extension items.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_UF_AllowedExtensions")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Infragistics.Web.UI.jQuery.Design.ExtensionItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public FileUploadExtensionCollection AllowedExtensions
		{
			get
			{
				// The collection is created on first access. If view state tracking has already
				// started, it starts tracking at once, so that changes made later in this request
				// are saved.
				if (_allowedExtensions == null)
				{
					_allowedExtensions = new FileUploadExtensionCollection();
					if (IsTrackingViewState)
					{
						((IStateManager)_allowedExtensions).TrackViewState();
					}
				}
				return _allowedExtensions;
			}
		}

		/// <summary>
		/// Gets and sets a boolean value indicating whether an icon should be shown for the files listed in the upload summary.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_ShowFileExtensionIcon")]
		[WidgetOption()]
		public bool ShowFileExtensionIcon
		{
			get { return this.GetValue<bool>(SHOW_FILE_EXT_ICON_PROP, true); }
			set { this.SetValue(SHOW_FILE_EXT_ICON_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the file size metric.
		/// </summary>
		[DefaultValue(SizeMetric.Auto)]
        [LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_FileSizeMetric")]
		[WidgetOption()]
		public SizeMetric FileSizeMetric
		{
			get { return (SizeMetric)this.GetValue(FILESIZEMETRIC_PROP, SizeMetric.Auto); }
			set { this.SetValue(FILESIZEMETRIC_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the upload URL.
		/// </summary>
		[DefaultValue("ig_fua34sf345sdf13sdf3454erdsf2345asd3425df5235d54df345.aspx")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_UploadUrl")]
		[WidgetOption()]
		public string UploadUrl
		{
			// This default is the page name used for the built-in upload endpoint. Setting
			// UploadUrl points the widget at a different endpoint instead.
			get { return this.GetValue<string>(UploadUrl_PROP, "ig_fua34sf345sdf13sdf3454erdsf2345asd3425df5235d54df345.aspx"); }
			set { this.SetValue(UploadUrl_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the max uploaded files.
		/// </summary>
		[DefaultValue(-1)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_MaxUploadedFiles")]
		[WidgetOption()]
		public int MaxUploadedFiles
		{
			// A value of -1 is the default when the property is unset.
			get { return this.GetValue<int>(MaxUploadedFiles_PROP, -1); }
			set { this.SetValue(MaxUploadedFiles_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the upload input multiple attribute.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_MultipleFiles")]
		[WidgetOption("multipleFiles")]
		public bool MultipleFiles
		{
			get { return this.GetValue<bool>(MultipleFiles_PROP, false); }
			set { this.SetValue(MultipleFiles_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the progress URL.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_ProgressUrl")]
		[WidgetOption()]
		public string ProgressUrl
		{
			// This getter's default is not declared with a DefaultValue attribute.
			get { return this.GetValue<string>(ProgressUrl_PROP, "IGUploadStatusHandler.ashx"); }
			set { this.SetValue(ProgressUrl_PROP, value); }
		}
		/// <summary>
		/// Gets the file extension icons.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_UF_FileExtensionIcons")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Infragistics.Web.UI.jQuery.Design.ExtensionIconsItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public FileUploadExtensionIconCollection FileExtensionIcons
		{
			get
			{
				if (_extensionIcons == null)
				{
					_extensionIcons = new FileUploadExtensionIconCollection();
					if (IsTrackingViewState)
					{
						((IStateManager)_extensionIcons).TrackViewState();
					}
				}
				return _extensionIcons;
			}
		}
		/// <summary>
		/// Gets or sets the text that is to be used as the the browse button's label.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelUploadButton")]
		[WidgetOption()]
		public string LabelUploadButton
		{
			get { return this.GetValue<string>(LABEL_BROWSE_BUTTON_PROP, ""); }
			set { this.SetValue(LABEL_BROWSE_BUTTON_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the label for the add button.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelAddButton")]
		[WidgetOption()]
		public string LabelAddButton
		{
			get { return this.GetValue<string>(LabelAddButton_PROP, ""); }
			set { this.SetValue(LabelAddButton_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the label for the clear button.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelClearAllButton")]
		[WidgetOption()]
		public string LabelClearAllButton
		{
			get { return this.GetValue<string>(labelClearAllButton_PROP, ""); }
			set { this.SetValue(labelClearAllButton_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the label for the formatted summary message.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelSummaryTemplate")]
		[WidgetOption()]
		public string LabelSummaryTemplate
		{
			get { return this.GetValue<string>(labelSummaryTemplate_PROP, ""); }
			set { this.SetValue(labelSummaryTemplate_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the formated text for the overall progress bar values.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelSummaryProgressBarTemplate")]
		[WidgetOption()]
		public string LabelSummaryProgressBarTemplate
		{
			get { return this.GetValue<string>(labelSummaryProgressBarTemplate_PROP, ""); }
			set { this.SetValue(labelSummaryProgressBarTemplate_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the text for the show details button
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelShowDetails")]
		[WidgetOption()]
		public string LabelShowDetails
		{
			get { return this.GetValue<string>(labelShowDetails_PROP, ""); }
			set { this.SetValue(labelShowDetails_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the text for the hide details button
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelHideDetails")]
		[WidgetOption()]
		public string LabelHideDetails
		{
			get { return this.GetValue<string>(labelHideDetails_PROP, ""); }
			set { this.SetValue(labelHideDetails_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the label for the cancel button in the overall upload progress bar.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelSummaryProgressButtonCancel")]
		[WidgetOption()]
		public string LabelSummaryProgressButtonCancel
		{
			get { return this.GetValue<string>(labelSummaryProgressButtonCancel_PROP, ""); }
			set { this.SetValue(labelSummaryProgressButtonCancel_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the text for the continue button in the overall upload progress bar.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelSummaryProgressButtonContinue")]
		[WidgetOption()]
		public string LabelSummaryProgressButtonContinue
		{
			get { return this.GetValue<string>(labelSummaryProgressButtonContinue_PROP, ""); }
			set { this.SetValue(labelSummaryProgressButtonContinue_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the text for the done button in the overall upload progress bar
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelSummaryProgressButtonDone")]
		[WidgetOption()]
		public string LabelSummaryProgressButtonDone
		{
			get { return this.GetValue<string>(labelSummaryProgressButtonDone_PROP, ""); }
			set { this.SetValue(labelSummaryProgressButtonDone_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the text for the resume button in the progress bar in the upload summary
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_LabelProgressBarFileNameContinue")]
		[WidgetOption()]
		public string LabelProgressBarFileNameContinue
		{
			get { return this.GetValue<string>(labelProgressBarFileNameContinue_PROP, ""); }
			set { this.SetValue(labelProgressBarFileNameContinue_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for maximum file size exceeded.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageMaxFileSizeExceeded")]
		[WidgetOption()]
		public string ErrorMessageMaxFileSizeExceeded
		{
			get { return this.GetValue<string>(errorMessageMaxFileSizeExceeded_PROP, ""); }
			set { this.SetValue(errorMessageMaxFileSizeExceeded_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for get file status.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageGetFileStatus")]
		[WidgetOption()]
		public string ErrorMessageGetFileStatus
		{
			get { return this.GetValue<string>(errorMessageGetFileStatus_PROP, ""); }
			set { this.SetValue(errorMessageGetFileStatus_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for cancel upload.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageCancelUpload")]
		[WidgetOption()]
		public string ErrorMessageCancelUpload
		{
			get { return this.GetValue<string>(errorMessageCancelUpload_PROP, ""); }
			set { this.SetValue(errorMessageCancelUpload_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for no such file.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageNoSuchFile")]
		[WidgetOption()]
		public string ErrorMessageNoSuchFile
		{
			get { return this.GetValue<string>(errorMessageNoSuchFile_PROP, ""); }
			set { this.SetValue(errorMessageNoSuchFile_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for other error.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageOther")]
		[WidgetOption()]
		public string ErrorMessageOther
		{
			get { return this.GetValue<string>(errorMessageOther_PROP, ""); }
			set { this.SetValue(errorMessageOther_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message validating file extension.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageValidatingFileExtension")]
		[WidgetOption()]
		public string ErrorMessageValidatingFileExtension
		{
			get { return this.GetValue<string>(errorMessageValidatingFileExtension_PROP, ""); }
			set { this.SetValue(errorMessageValidatingFileExtension_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for AJAX request file size.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageAJAXRequestFileSize")]
		[WidgetOption()]
		public string ErrorMessageAJAXRequestFileSize
		{
			get { return this.GetValue<string>(errorMessageAJAXRequestFileSize_PROP, ""); }
			set { this.SetValue(errorMessageAJAXRequestFileSize_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for maximum uploaded files.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageMaxUploadedFiles")]
		[WidgetOption()]
		public string ErrorMessageMaxUploadedFiles
		{
			get { return this.GetValue<string>(errorMessageMaxUploadedFiles_PROP, ""); }
			set { this.SetValue(errorMessageMaxUploadedFiles_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the error message for maximum simultaneous files.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_P_UF_ErrorMessageMaxSimultaneousFiles")]
		[WidgetOption()]
		public string ErrorMessageMaxSimultaneousFiles
		{
			get { return this.GetValue<string>(errorMessageMaxSimultaneousFiles_PROP, ""); }
			set { this.SetValue(errorMessageMaxSimultaneousFiles_PROP, value); }
		}
		/// <summary>
		/// Gets or sets the file size decimal display.
		/// </summary>
		[DefaultValue(2)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_UF_FileSizeDecimalDisplay")]
		[WidgetOption()]
		public int FileSizeDecimalDisplay
		{
			get { return this.GetValue<int>(FILESIZEDECIMALDISPLAY_PROP, 2); }
			set { this.SetValue(FILESIZEDECIMALDISPLAY_PROP, value); }
		}

        /// <summary>
        /// Specifies the ID of the ClientControl wrapper object for this peice of viewstate.
        /// </summary>
        /// <remarks>
        /// This propertyis needed within the internal classes, which control to save the status of in the server session. 
        /// </remarks>
        private string ClientControlId
        {
            get
            {
                // The value is stored with the other properties under ClientControlId_PROP,
                // through SetValue.
                string clientControlId = this.GetValue<string>(ClientControlId_PROP, string.Empty);
                if (string.IsNullOrEmpty(clientControlId))
                {
                    // An empty stored value is treated as unset, so a new id is generated and
                    // stored. Because OnPreRender assigns an empty string, this branch runs again
                    // on each render.
                    clientControlId = GenerateClientId();
                    this.SetValue(ClientControlId_PROP, clientControlId);
                }

                return clientControlId;
            }
            set
            {
                this.SetValue(ClientControlId_PROP, value);
            }
        }

        #region ClientEvents
        /// <summary>
        /// Gets the client-side event handlers that execute the attached script.
        /// </summary>
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ClientEvents")]
        public FileUploadClientEvents ClientEvents
        {
            get
            {
                return (FileUploadClientEvents)GetClientEventsObject();
            }

        }

        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="ClientEvents"/> instance.
        /// </summary>
        protected override ClientControlClientEventsBase CreateClientEvents()
        {
            // The events object receives the current tracking flag, so it records changes only
            // once tracking has begun.
            return new FileUploadClientEvents(this, this.IsTrackingViewState);
        }
        #endregion //ClientEvents

        #endregion

        #region Base Class Override

        /// <summary>
        /// Gets the client-side widget name.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Retrieves the name of the jQuery widget that is attached to the DOM element that will be creating this HtmlControl client side.
        /// In the OnPreRender() call the StartupScript will be rendered and later will use this property.
        /// </para>
        /// </remarks>
        protected internal override string WidgetName
        {
            get { return "igUpload"; }
        }

        /// <summary>
        /// Gets the relative path to the design-time icon.
        /// </summary>
        protected override string DesignTimeImgSrc
        {
            get
            {
                // The designer icon is served as an embedded web resource of this type, and its
                // name is taken from a localized resource string.
                return this.Page.ClientScript.GetWebResourceUrl(this.GetType(), SR.GetString("LD_UF_DesignTimeUrl"));
            }
        }

        /// <summary>
        /// Raises the PreRender event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // Clearing the stored id makes the ClientControlId getter build a fresh one on the
            // next read, so the id used to register server handlers below and the one written into
            // the client options come from the same request.
            ClientControlId = "";
            // Handlers are copied to the upload manager here, after page code has had the chance
            // to attach them and before the options are rendered. Handlers attached after this
            // point are not registered for this request.
            BindEventHandlersToUploadProgressManager();
            base.OnPreRender(e);
        }

        /// <summary>
        /// Writes the options.
        /// </summary>
        protected override string WriteOptions()
        {
            // initialize base options
            string opts = base.WriteOptions();

            //allowed extensions
            if (this._allowedExtensions != null && this.AllowedExtensions.Count > 0)
            {
                // A comma is added only when earlier options exist, so the options string never
                // starts with a separator.
                if (opts.Length > 0)
                {
                    opts += ",";
                }

                opts += string.Format("allowedExtensions:{0}", ((IJQueryOption)this.AllowedExtensions).ToOption());
            }

            //FileExtensionIcons
            if (this._extensionIcons != null && this.FileExtensionIcons.Count > 0)
            {
                if (opts.Length > 0)
                {
                    opts += ",";
                }

                opts += string.Format("fileExtensionIcons:{0}", ((IJQueryOption)this.FileExtensionIcons).ToOption());
            }
            

            if (opts.Length > 0)
            {
                opts += ",";
            }
            // controlId is always written, even when no other option exists. Reading
            // ClientControlId here generates the id if it is still empty, and that id must match
            // the key used in BindEventHandlersToUploadProgressManager.
            opts += string.Format("controlId:'{0}'", this.ClientControlId);

            return opts;
        }

        /// <summary>
        /// Saves the view state of this instance.
        /// </summary>
        protected override object SaveViewState()
        {
            // The order is fixed: base state, then icons, then extensions. LoadViewState reads the
            // entries by index 0, 1 and 2, so the two methods must change together.
            return new ArrayList
            {
                //save the control base viewstate
                base.SaveViewState(),
                //save the viewstate for the main prop holding member
                (this._extensionIcons != null) ? ((IStateManager)this._extensionIcons).SaveViewState() : null,
                (this._allowedExtensions != null) ? ((IStateManager)this._allowedExtensions).SaveViewState() : null,
			};
        }

        /// <summary>
        /// Loads the view state.
        /// </summary>
        /// <param name="savedState">State of the saved.</param>
        protected override void LoadViewState(Object savedState)
        {
            // This cast expects the three-element ArrayList produced by SaveViewState.
            ArrayList list = (ArrayList)savedState;

            //load the base viewstate
            base.LoadViewState(list[0]);

            //load the sompard list's viewstate
            if (list[1] != null)
            {
                ((IStateManager)this.FileExtensionIcons).LoadViewState(list[1]);
            }
            if (list[2] != null)
            {
                ((IStateManager)this.AllowedExtensions).LoadViewState(list[2]);
            }
        }

        /// <summary>
        /// Enables a server control to track changes to its view state.
        /// </summary>
        protected override void TrackViewState()
        {
            base.TrackViewState();

            // Only collections that already exist are told to start tracking. Collections created
            // later start tracking in their getters.
            if (this._extensionIcons != null)
            {
                ((IStateManager)this._extensionIcons).TrackViewState();
            }
            if (this._allowedExtensions != null)
            {
                ((IStateManager)this._allowedExtensions).TrackViewState();
            }
        }

        #endregion Base Class Override

        protected override void OnInit(EventArgs e)
        {
            // The session is not available at design time, so it is only read when the page is
            // running.
            if (!DesignMode)
            {
                string currentSessionId = this.Page.Session.SessionID;
            }
            base.OnInit(e);
        }

        /// <summary>
        /// If the control has event handlers attached to the server-side event, we need to attach the event handlers used to handle the events in the UploadProgressManager.
        /// </summary>
        private void BindEventHandlersToUploadProgressManager()
        {
            // Events holds one combined multicast delegate for each key, or null when nothing is
            // attached. Only events that have handlers are registered with the manager, keyed by
            // ClientControlId.
            Delegate handlers = this.Events[this.eventsUploadStarting];
            if (handlers != null)
            {
                // The cast is valid because the UploadStarting add accessor only stores
                // EventHandler<UploadStartingEventArgs> under this key.
                UploadProgressManager.Instance.AddStartingUploadEventHandler(this.ClientControlId, (EventHandler<UploadStartingEventArgs>)handlers);
            }
            //upload_finishing event
            handlers = this.Events[this.eventsUploadFinishing];
            if (handlers != null)
            {
                UploadProgressManager.Instance.AddFinishingUploadEventHandler(this.ClientControlId, (EventHandler<UploadFinishingEventArgs>)handlers);
            }

            //upload_finished event
            handlers = this.Events[this.eventsUploadFinished];
            if (handlers != null)
            {
                UploadProgressManager.Instance.AddFinishedUploadEventHandler(this.ClientControlId, (EventHandler<UploadFinishedEventArgs>)handlers);
            }

            //fileuploading event
            handlers = this.Events[this.eventsFileUploading];
            if (handlers != null)
            {
                UploadProgressManager.Instance.AddFileUploadingEventHandler(this.ClientControlId, (EventHandler<FileUploadingEventArgs>)handlers);
            }
        }

        /// <summary>
        /// Generates the client id for this instance.
        /// </summary>
        private string GenerateClientId()
        {
            // The id is built from up to three parts: the hash of the request URL, then ClientID,
            // then the session id. For example, a URL hash of 12345, a ClientID of "WebUpload1"
            // and a session id of "abc" give "12345_WebUpload1_abc". A part that cannot be read is
            // left out.
            int? hashedUrlId = null;

            string id, sessId;
            try
            {
                if (this.Page != null && this.Page.Session != null)
                {
                    sessId = this.Page.Session.SessionID;
                }
                else
                {
                    // With no page or session there is no session id, so no session suffix is
                    // added.
                    sessId = null;
                }
            }
            catch (Exception)
            {
                // If reading the session throws, the result is an empty string, which leaves out
                // the suffix in the same way as null.
                sessId = string.Empty;
            }

            try
            {
                // Any failure while reading the request URL drops only the hash prefix; the id is
                // still built from ClientID.
                hashedUrlId = this.Context.Request.Url.GetHashCode();
            }
            catch (Exception)
            {
                hashedUrlId = null;
            }

            id = this.ClientID;

            if (hashedUrlId != null)
            {
                id = string.Format("{0}_{1}", hashedUrlId, id);
            }

            if (!string.IsNullOrEmpty(sessId))
            {
                id = string.Format("{0}_{1}", id, sessId);
            }

            return id;
        }
    }
}
