using System;

using System.Reflection;

using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
    #region FileUploadClientEvents

    /// <summary>
    /// Client-side event support for <see cref="WebUpload"/> instances.
    /// </summary>
	public class FileUploadClientEvents : ClientControlClientEventsBase
	{
        #region Constants

        /// <summary>
        /// These ids index into the names registered in the constructor. Each value must equal the
        /// position of its event in _namesLocal, for example FileSelected is 1 and OnFormDataSubmit
        /// is 9.
        /// </summary>
        private const int FileSelectingID	    = 0;
        private const int FileSelectedID	    = 1;
        private const int FileUploadingID       = 2;
        private const int FileUploadedID	    = 3;
        private const int FileUploadAbortedID	= 4;
        private const int CancelAllClickedID	= 5;
        private const int OnErrorID             = 6;
        private const int FileExtensionsValidatingID = 7; //for drop zone

        /// <summary>
        /// Ids 8 and 9 follow 7 so that the properties and the names array stay aligned.
        /// </summary>
        private const int OnXHRLoadID = 8;
        private const int OnFormDataSubmitID = 9;
        #endregion //Constants

        #region Private
        /// <summary>
        /// Reference to the <see cref="WebUpload"/> control.
        /// </summary>
        private WebUpload _fileUpload;

        /// <summary>
        /// This count is 8, while _namesLocal lists 10 names. It is not read anywhere in this
        /// class.
        /// </summary>
        private const int NumberOfPropertiesLocal = 8;


        /// <summary>
        /// The order here defines the property ids above. Inserting a name in the middle shifts
        /// every later id and renames the client events it maps to.
        /// </summary>
        private static string[] _namesLocal = new String[] { 
            "FileSelecting", "FileSelected", "FileUploading", "FileUploaded", 
            "FileUploadAborted", "CancelAllClicked", "OnError", "FileExtensionsValidating",
            "OnXHRLoad","OnFormDataSubmit"
        };
        #endregion // Private

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FileUploadClientEvents"/> class.
        /// </summary>
        /// <param name="owner">The file upload.</param>
        /// <param name="trackViewState">if set to <c>true</c> track view state.</param>
        public FileUploadClientEvents(WebUpload owner, bool trackViewState)
            : base(owner, trackViewState)
		{
            // The names are added to those of the base class. The base class uses them to emit the
            // client event options for each property that is set.
            this.AddNames(_namesLocal);

            this._fileUpload = owner;
        }
        #endregion Constructor

        #region Properties

        #region Public Properties

        #region FileSelectingClientSideEvent

        /// <summary>
        /// Gets or sets the client side event handler to execute on a file selection.
        /// </summary>
        /// <value>
        /// The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        ///     <br /><strong>eventArgs</strong> - jQuery.Event.
        ///     <br /><strong>infoObject</strong> - An object exposing information about a potential file selection.
        /// </value>
        [LocalizedDescription("LD_E_UF_FileSelecting")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string FileSelecting
        {
            // This returns an empty string when unset, which matches the DefaultValue("")
            // attribute.
            get { return this.GetProperty(FileSelectingID); }
            set { this.SetProperty(FileSelectingID, value); }
        }
        #endregion // FileSelectingClientSideEvent

        #region FileSelectedClientSideEvent

        /// <summary>
        /// Gets or sets the client side event handler to execute when a file has been selected.
        /// </summary>
        /// <value>The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        /// <br /><strong>eventArgs</strong> - jQuery.Event.
        /// <br /><strong>infoObject</strong> - An object exposing information about a file.</value>
        [LocalizedDescription("LD_E_UF_FileSelected")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string FileSelected
        {
            get { return this.GetProperty(FileSelectedID); }
            set { this.SetProperty(FileSelectedID, value); }
        }

        #endregion // FileSelectedClientSideEvent

        #region FileUploadingClientSideEvent

        /// <summary>
        /// Gets or sets the client side event handler to execute on a file being uploaded.
        /// </summary>
        /// <value>
        /// The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        ///     <br /><strong>eventArgs</strong> - jQuery.Event.
        ///     <br /><strong>infoObject</strong> - An object exposing information about a file.
        /// </value>
        [LocalizedDescription("LD_E_UF_FileUploading")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string FileUploading
        {
            get { return this.GetProperty(FileUploadingID); }
            set { this.SetProperty(FileUploadingID, value); }
        }
        #endregion // FileUploadingClientSideEvent

        #region FileUploadedClientSideEvent

        /// <summary>
        /// Gets or sets the client side event handler to execute after a file is uploaded.
        /// </summary>
        /// <value>
        /// The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        ///     <br /><strong>eventArgs</strong> - jQuery.Event.
        ///     <br /><strong>infoObject</strong> - An object exposing information about a file.
        /// </value>
        [LocalizedDescription("LD_E_UF_FileUploaded")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string FileUploaded
        {
            get { return this.GetProperty(FileUploadedID); }
            set { this.SetProperty(FileUploadedID, value); }
        }
        #endregion // FileUploadedClientSideEvent

        #region FileUploadAbortedClientSideEvent

        /// <summary>
        /// Gets or sets the client side event handler to execute after a file upload is aborted.
        /// </summary>
        /// <value>
        /// The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        ///     <br /><strong>eventArgs</strong> - jQuery.Event.
        ///     <br /><strong>infoObject</strong> - An object exposing information about a file.
        /// </value>
        [LocalizedDescription("LD_E_UF_FileUploadAborted")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string FileUploadAborted
        {
            get { return this.GetProperty(FileUploadAbortedID); }
            set { this.SetProperty(FileUploadAbortedID, value); }
        }
        #endregion // FileUploadAbortedClientSideEvent

        #region FileExtensionsValidatingClientSideEvent
        /// <summary>
        /// Gets or sets the client side event handler used to validate the extension of a file.
        /// </summary>
        [LocalizedDescription("LD_E_UF_FileExtensionsValidating")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string FileExtensionsValidating
        {
            get { return this.GetProperty(FileExtensionsValidatingID); }
            set { this.SetProperty(FileExtensionsValidatingID, value); }
        }
        #endregion FileExtensionsValidatingClientSideEvent

        #region CancelAllClickedClientSideEvent
        /// <summary>
        /// Gets or sets the client side event script to execute when the file queue is cancelled by the user.
        /// </summary>
        /// <value>
        /// The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        ///     <br /><strong>eventArgs</strong> - jQuery.Event.
        ///     <br /><strong>infoObject</strong> - An object exposing information about a file.
        /// </value>
        [LocalizedDescription("LD_E_UF_CancelAllClicked")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string CancelAllClicked
        {
            get { return this.GetProperty(CancelAllClickedID); }
            set { this.SetProperty(CancelAllClickedID, value); }
        }
        #endregion

        #region OnErrorClientSideEvent

        /// <summary>
        /// Gets or sets the client side event handler to execute when the there exists a problem with the file.
        /// </summary>
        /// <value>
        /// The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        ///     <br /><strong>eventArgs</strong> - jQuery.Event.
        ///     <br /><strong>infoObject</strong> - An object exposing information about a file.
        /// </value>
        [LocalizedDescription("LD_E_UF_OnError")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string OnError
        {
            get { return this.GetProperty(OnErrorID); }
            set { this.SetProperty(OnErrorID, value); }
        }
        #endregion // OnErrorClientSideEvent

        #region OnXHRLoadClientSideEvent
        /// <summary>
        /// Gets or sets the client side event handler to execute when something is delivered back from the handler and finished processing.
        /// </summary>
        /// <value>
        /// The name of a JavaScript function or any JavaScript code. The following event arguments are passed along:
        ///     <br /><strong>eventArgs</strong> - jQuery.Event.
        ///     <br /><strong>infoObject</strong> - An object exposing information about a file.
        /// </value>
        [LocalizedDescription("LD_E_UF_OnXHRLoad")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string OnXHRLoad
        {
            get { return this.GetProperty(OnXHRLoadID); }
            set { this.SetProperty(OnXHRLoadID, value); }
        }
        #endregion // OnXHRLoadClientSideEvent

        #region OnFormDataSubmitClientSideEvent
        /// <summary>
        /// Gets or sets the client side event handling code to execute when the file is about to start uploading.
        /// </summary>
        [LocalizedDescription("LD_E_UF_OnFormDataSubmit")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        public string OnFormDataSubmit
        {
            get { return this.GetProperty(OnFormDataSubmitID); }
            set { this.SetProperty(OnFormDataSubmitID, value); }
        }
        #endregion OnFormDataSubmitClientSideEvent

        #endregion Public Properties



        #endregion Properties
    }
    #endregion //FileUploadClientEvents

    #region FileUploadExtension
    /// <summary>
    /// Represents an extension of a file for a <see cref="WebUpload"/> control.
    /// </summary>
    public class FileUploadExtension : ClientObjectBase
    {
        #region Private Members

        /// <summary>
        /// "ue0" is the key the value is stored under. Renaming it changes the client option key
        /// that is emitted.
        /// </summary>
        private string EXTENSION_PROP = "ue0";

        #endregion //Private Members

        #region Public Properties

        /// <summary>
        /// Gets or sets the extension of this <see cref="FileUploadExtension"/>.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_UF_E_Extension")]
        [Editor("Infragistics.Web.UI.jQuery.Design.ExtensionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string Extension
        {
            get { return this.GetValue(EXTENSION_PROP, ""); }
            set { this.SetValue(EXTENSION_PROP, value); }
        }
        #endregion //Public Properties

        #region Overrides

        #region OnRender

        #region ToOption
        /// <summary>
        /// Returns the client-side option corresponding to this extension.
        /// By default, this function wraps the Extension property in single quotes.
        /// 
        /// Override this function if you need something different.
        /// </summary>
        /// <returns></returns>
        protected override string ToOption()
        {
            // The extension is wrapped in quotes with no escaping, so a value that contains a
            // single quote produces broken script.
            return "'" + this.Extension + "'";
        }
        #endregion //ToOption

        #endregion //OnRender

        #endregion //Overrides

    }
    #endregion //FileUploadExtension
}
