using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection.Emit;
using System.Resources;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using System.Globalization;
using System.Web.SessionState;

using Infragistics.Framework.Licensing;

namespace Infragistics.Web.UI.Framework
{
	/// <summary>
	/// Renders an empty div with the control's id and registers startup script that turns it into
	/// the jQuery UI widget named by WidgetName.
	/// </summary>
	public abstract class ClientControlMain : WebControl, INamingContainer, IUltraLicensedComponent
	{
		#region Members

		/// <summary>
		/// non serialized - the client side events
		/// </summary>
		private ClientControlClientEventsBase _clientEvents;		//Necessary for Control template
		private UltraLicense license;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Class constructor
		/// </summary>
		public ClientControlMain()
		{ 
			// A NullReferenceException from the license lookup is swallowed, leaving license null;
			// Dispose and the License property both accept that.
			try
			{
				license = UltraLicenseProvider.GetLicense(this);
			}
			catch(NullReferenceException)
			{
			}
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region Render

		/// <summary>
		/// Outputs the Page code to the page.
		/// </summary>
		/// <param name="writer">The HtmlTextWriter that allows to write the actual HTML code.</param>
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			// DesignMode here means no HttpContext, so outside a request a placeholder image is
			// drawn instead of the widget div.
			if (DesignMode)
				RenderDesignHtml(writer);
			else
				RenderHtml(writer);
		}

		#endregion // Render

		#region OnLoad

		/// <summary>
		/// Raises the Load event.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
		}
		#endregion // OnLoad

		#region OnPreRender

		/// <summary>
		/// Called when needed to add any startup script to the page.
		/// </summary>
		protected override void OnPreRender( System.EventArgs e )
		{
			base.OnPreRender( e );

			if ( this.Page != null )
			{
				// The type name goes into each error text so a missing script library reports
				// which control needed it.
				string name = GetType().Name;
				string script = "if (typeof (jQuery) === \"undefined\" ) {throw new Error(\"" + string.Format(Infragistics.Web.UI.SR.GetString("FX_LE_NoJQuery"), name) + "\");}";
				script += "if (typeof (jQuery.ui) === \"undefined\" ) {throw new Error(\"" + string.Format(Infragistics.Web.UI.SR.GetString("FX_LE_NoJQueryUI"), name) + "\");}";
				script += "if (typeof (jQuery.ui." + WidgetName + ") === \"undefined\" ) {throw new Error(\"" + string.Format(Infragistics.Web.UI.SR.GetString("FX_LE_NoJQueryIG"), name ) + "\");}";

				// Keyed by type and ClientID, so each control instance registers its script once
				// even if PreRender repeats; the checks run before the widget call so a missing
				// library fails with a readable error.
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), this.ClientID, script + LoadingScript(), true);
			}
		}
		#endregion // OnPreRender

		#region OnInit
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			ImportManager manager = new ImportManager(this);
			manager.EnsureInitialized(this);
		}
		#endregion // OnInit

		#region SaveViewState

		/// <summary>
		/// Class implementation of SaveViewState which collects the base view state
		/// and the state of the client side events. Persisted via ViewState.
		/// </summary>
		protected override object SaveViewState()
		{
			// Slot 0 holds the base state and slot 1 the client events state; LoadViewState reads
			// the same positions, so both must change together.
			ArrayList lstState = new ArrayList();

			lstState.Add(base.SaveViewState());
			// GetClientEventsObject creates the events object on first use, so saving can
			// instantiate it.
			lstState.Add(this.GetClientEventsObject() != null ? ((System.Web.UI.IStateManager)this.GetClientEventsObject()).SaveViewState() : null);

			return lstState;
		}

		#endregion // SaveViewState

		#region LoadViewState

		/// <summary>
		/// Loads the base ViewState and the state of the client side events
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			ArrayList lstState = (ArrayList) savedState;
			
			// Assumes savedState is the two-item list from SaveViewState; any other shape fails
			// the cast.
			base.LoadViewState(lstState[0]);

			// Null in slot 1 means no events state was saved, so the events object is not created
			// just to load nothing.
			if (lstState[1] != null)
			{ 
				((System.Web.UI.IStateManager)this.GetClientEventsObject()).LoadViewState(lstState[1]);
			}
		}

		#endregion // LoadViewState

		#region TrackViewState

		/// <summary>
		/// Starts tracking ViewState changes of the control and of its client side events.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();

			// Only an existing events object is told to track; one created later tracks from its
			// own constructor when asked to.
			if (_clientEvents != null)
			{
				((System.Web.UI.IStateManager)_clientEvents).TrackViewState();
			}
		}

		#endregion // TrackViewState

		#endregion // Base Class Overrides

		#region Virtual Methods

		#region RenderHtml

		/// <summary>
		/// Client side widgets need to render a div on the server which will get 
		/// initialized client side.
		/// </summary>
		/// <param name="writer">An HtmlTextWriter instance that writes the HTML element, its
		/// attributes and styles onto the resulting page</param>
		protected virtual void RenderHtml(HtmlTextWriter writer)
		{

			// write the easy ones first
			if (!string.IsNullOrEmpty(this.ClientID))
			{
				// Each attribute is written only when set, so unset properties leave styling to
				// CSS.
				writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
			}

			if (!string.IsNullOrEmpty(this.CssClass))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass);
			}

			if (!string.IsNullOrEmpty(this.AccessKey))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, this.AccessKey);
			}

			// this needs to be wrapped in an if since an empty width property is "0px" and that gets
			// output and would override css props
			if (!this.BorderWidth.IsEmpty)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, this.BorderWidth.ToString());
			}

			if (!this.BorderColor.IsEmpty)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor, System.Drawing.ColorTranslator.ToHtml(this.BorderColor));
			}

			// Compared by name, so any value other than NotSet is written.
			if (this.BorderStyle.ToString() != System.Web.UI.WebControls.BorderStyle.NotSet.ToString())
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, this.BorderStyle.ToString());
			}

			if (!string.IsNullOrEmpty(this.Font.Name))
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, this.Font.Name);
			}

			if (!this.Font.Size.IsEmpty)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, this.Font.Size.ToString());
			}

			// Zero is the unset TabIndex and is left out; the number is written with invariant
			// digits.
			if(this.TabIndex != 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, this.TabIndex.ToString(NumberFormatInfo.InvariantInfo));
			}

			if (!string.IsNullOrEmpty(this.ToolTip))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Title, this.ToolTip);
			}

			// and output it all
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.RenderEndTag();
		}
		#endregion // RenderHtml

		#region LoadingScript

		/// <summary>
		/// Gets the script to initialize the control.
		/// </summary>
		public virtual string LoadingScript()
		{

			// The widget is built on document ready, and again after every partial postback when
			// the ASP.NET AJAX request manager is present, because an update panel replaces the
			// div.
			string script = "$(function(){" +
				"$('#" + this.ClientID + "')." + this.WidgetName + "({" + WriteOptions() + "}); " +
				"if (typeof(Sys) !== \"undefined\" && typeof(Sys.WebForms) !== \"undefined\") {" +
				"(Sys.WebForms.PageRequestManager.getInstance()).add_endRequest(function() {" +
				"$('#" + this.ClientID + "')." + this.WidgetName + "({" + WriteOptions() + "});});} });";
			return script;
		}

		#endregion // LoadingScript

		#region WriteOptions
		/// <summary>
		/// Writes out all the options for the client side object
		/// </summary>
		protected virtual string WriteOptions()
		{
			// Disabled controls start the list with "disabled:true" ahead of any property options.
			string streamString = (!this.Enabled) ? "disabled:true" : string.Empty ;
            // look through all the properties
            PropertyInfo[] infos = GetType().GetProperties();
            
            JavaScriptSerializer serializer = new JavaScriptSerializer();

			string eventScript = string.Empty;

			foreach (PropertyInfo propInfo in infos)
			{
				// check to see if its one we want to add to the array
				object[] os = propInfo.GetCustomAttributes( typeof( WidgetOption ), true );
				if ( os.Length > 0 )
				{
					// get out the default value, but use IComparable if you can
					object[] defaultValues = propInfo.GetCustomAttributes( typeof( DefaultValueAttribute ), true );
					// A property without a DefaultValue attribute is always written; with one, it
					// is written only when it differs.
					bool propertySetToNonDefaultValue = ( defaultValues.Length == 0 );
					object propertyValue = propInfo.GetValue( this, null );
					Type tProp = propInfo.PropertyType;

					if ( !propertySetToNonDefaultValue )
					{
						DefaultValueAttribute defaultValue = defaultValues[ 0 ] as DefaultValueAttribute;
						// Comparable values use ClientDataBot.Compare, Units compare by value, and
						// other types compare the converted objects by reference.
						if ( ( ( propertyValue is IComparable ) && ClientDataBot.Compare( propertyValue, defaultValue.Value ) != 0 ) || ( !( propertyValue is IComparable) && !(propertyValue is Unit) && ClientDataBot.ChangeType( propertyValue, propInfo.PropertyType ) != ClientDataBot.ChangeType( defaultValue.Value, propInfo.PropertyType ) ) || 
							(propertyValue is Unit && (Unit)propertyValue != (Unit)defaultValue.Value))
						{
							propertySetToNonDefaultValue = true;
						}
					}

					if ( propertySetToNonDefaultValue )
					{
						if ( streamString.Length > 0 )
						{
							streamString += ",";
						}

                        // An explicit OptionName wins; otherwise the property name is lower-cased
                        // at its first letter, e.g. "MaxLength" becomes "maxLength".
                        string optionName = string.IsNullOrEmpty(  ((WidgetOption)os[0]).OptionName) ? toJQueryOptionName(propInfo.Name) : ((WidgetOption)os[0]).OptionName;


                        string optionValue = "";

						if ( propertyValue == null )
						{
							optionValue = "null";
						}
						else if ( propertyValue is IJQueryOption )
						{
							// Nested option objects write their own raw script text, which is not
							// passed through the serializer.
							optionValue = ( (IJQueryOption)propertyValue).ToOption();
						}
						else if ( propertyValue is Unit )
						{

							if ( (Unit)propertyValue == Unit.Empty )
							{
								// An empty Unit is written as JSON null so the widget keeps its
								// own sizing.
								optionValue = serializer.Serialize(null);
							}
							else
							{
								optionValue = serializer.Serialize(propertyValue.ToString());
							}
						}
						else
						{
							if ( tProp.IsEnum ) 
							{
								// Enum values go out as lower-case names, e.g. "Horizontal"
								// becomes "horizontal".
								propertyValue = propertyValue.ToString().ToLower() ;
							}
							optionValue = serializer.Serialize(propertyValue);
						}

						// Each entry takes the form "name : value"; entries are joined by commas
						// with no trailing comma.
						streamString += string.Format( "{0} : {1}", optionName, optionValue );
					}
				}
			}

			// Event handlers come last, after a ", " separator when property options precede them.
			eventScript = BindEvents();
			// add the event info after serializing it
			if ( !string.IsNullOrEmpty( eventScript ) )
			{
				if ( streamString.Length <= 0 )
				{
					streamString = string.Format( "{0}", eventScript );
				}
				else
				{
					streamString = string.Format( "{0}, {1}", streamString, eventScript );
				}
			}

			return streamString;

		}
		

        /// <summary>
        /// Converts CSharp property convention to JS property convention
        /// </summary>
        protected string toJQueryOptionName( string propertyName )
        {
            // Throws on an empty name; only the first character changes case.
            return propertyName.Substring( 0, 1).ToLowerInvariant() + propertyName.Substring (1);
        }
		#endregion // WriteOptions

		#region  BindEvents

		protected virtual string BindEvents()
		{
			ClientControlClientEventsBase clientEvents = this.GetClientEventsObject();
			string eventScript = string.Empty;
			// Events are omitted when there is no events object or every handler is empty.
			if ( ( clientEvents != null ) && ( !clientEvents.IsEmpty ) )
			{
				eventScript += ( (IJQueryOption)clientEvents ).ToOption();
			}
			return eventScript;
		}
		#endregion // BindEvents

		#region RenderDesignHtml
		protected virtual void RenderDesignHtml(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);

			// The placeholder gets a size only when one is set, so it follows the designed width
			// and height.
			if (this.Width != Unit.Empty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString());

			if (this.Height != Unit.Empty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.Height.ToString());

			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			writer.AddAttribute(HtmlTextWriterAttribute.Src, this.DesignTimeImgSrc);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();

			
			writer.RenderEndTag();
		}
        #endregion //RenderDesignHtml

        #region GetCssFiles

        /// <summary>
        /// This method can be overridden to add css file references to the collection.
        /// </summary>
        /// <param name="cssFiles">The collection that receives the css file references.</param>
        protected virtual void GetCssFiles( List<string> cssFiles)
        {
        }
        #endregion //GetCssFiles

        #endregion // Virtual Methods

        #region Abstract Methods

		/// <summary>
		/// Used verbatim as the jQuery UI widget name in both the existence check and the init
		/// call; the empty base value produces no usable widget.
		/// </summary>
		protected internal virtual string WidgetName
		{
			get
			{
				return "";
			}
		}

		protected virtual string DesignTimeImgSrc
		{
			get
			{
				return "";
			}
		}
        #endregion // Abstract Methods

        #region FX Implementation

        #region ViewState Helpers

        #region Define Private Members

        /// <summary>
        /// Indicates whether the control is used outside of an HTTP request.
        /// </summary>
        protected bool DesignMode 
        {
            get 
            { 
                // True whenever there is no current HTTP request, not only inside a visual
                // designer.
                return HttpContext.Current == null;
            }
        }

        #endregion

        #region HasValue
        /// <summary>
        /// Provides support to check existence of a viewstate.
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <returns>Bool indicating existence.</returns>
        protected internal virtual bool HasValue( string id )
        {
            return ViewState[ id ] != null;
        }
        #endregion HasValue

        #region GetValue

        /// <summary>
        /// Provides support to get the state object for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">Object default value.</param>
        /// <returns>Object value</returns>
        protected internal virtual object GetValue( string id, object def )
        {
            object val = ViewState[ id ];

            if ( val == null )
            {
                return def;
            }

            return val;
        }

        /// <summary>
        /// Provides support to get the String for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">String default value.</param>
        /// <returns>String value</returns>
        protected internal virtual string GetValue( string id, string def )
        {
            object val = ViewState[ id ];

            // A stored value of another type yields the default instead of throwing; the typed
            // overloads below follow the same rule.
            if ( ! ( val is string ) )
            {
                return def;
            }

            return (string)val;
        }

        /// <summary>
        /// Provides support to get the Int for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">Int default value.</param>
        /// <returns>int value</returns>
        protected internal virtual int GetValue( string id, int def )
        {
            // Starts from the default so a missing key or a failed cast both return it.
            object val = def;
            
            try
            {
                object value = ViewState[id];
                if (value != null)
                {
                    val = (int)value;
                }
            }
            catch (InvalidCastException)
            {
            }

            return  (int)val;
        }

        /// <summary>
        /// Provides support to get the double for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">Double default value.</param>
        /// <returns>Double value</returns>
        protected internal virtual double GetValue( string id, double def )
        {
            object val = ViewState[ id ];

            if ( ! ( val is double ) )
            {
                return def ;
            }

            return (double)val;
        }

        /// <summary>
        /// Provides support to get the bool for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">Bool default value.</param>
        /// <returns>Bool value</returns>
        protected internal virtual bool GetValue( string id, bool def )
        {
            object val = ViewState[ id ];

            if ( ! ( val is bool ) )
            {
                return def; 
            }

            return (bool)val;
        }

        /// <summary>
        /// Provides support to get the DateTime for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">DataTime default value.</param>
        /// <returns>DataTime value</returns>
        protected internal virtual DateTime GetValue( string id, DateTime def )
        {
            object val = ViewState[ id ];

            if ( ! ( val is DateTime ) )
            {
                return def;
            }

            return (DateTime)val;
        }

        /// <summary>
        /// Provides support to get the TimeSpan for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">TimeSpan default value.</param>
        /// <returns>TimeSpan value</returns>
        protected internal virtual TimeSpan GetValue( string id, TimeSpan def )
        {
            object val = ViewState[ id ];

            if ( ! ( val is TimeSpan ) )
            {
                return def;
            }

            return (TimeSpan)val;
        }

        /// <summary>
        /// Provides support to get the Color for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">Color default value.</param>
        /// <returns>Color value</returns>
        protected internal virtual Color GetValue( string id, Color def )
        {
            object val = ViewState[ id ];

            if ( ! ( val is Color ) )
            {
                return def;
            }

            return (Color)val;
        }

        /// <summary>
        /// Provides support to get the Guid for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="def">Guid default value.</param>
        /// <returns>Guid value</returns>
        protected internal virtual Guid GetValue( string id, Guid def )
        {
            object val = ViewState[ id ];

            if ( ! ( val is Guid ) )
            {
                return def;
            }

            return (Guid)val;
        }


        /// <summary>
        /// Provides support to Get the Unit framework object.
        /// </summary>
        /// <param name="id">The object's ViewState Key.</param>
        /// <param name="def">The default object if nothing exists in ViewState.</param>
        /// <returns>Unit value.</returns>
        protected internal virtual Unit GetValue(string id, Unit def)
        {
            object val = ViewState[id];

            if (!(val is Unit))
            {
                return def;
            }

            return (Unit)val;
        }

        /// <summary>
        /// Gets the value stored under the key, or the default when none of type T is there.
        /// </summary>
        protected internal virtual T GetValue<T>(string id, T def)
        {
            object val = ViewState[id];
            return val is T ? (T)val : def;
        }
        #endregion GetValue

        #region SetValue
        /// <summary>
        /// Provides support to set the object for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="value">Object value</param>
        protected virtual void SetValue( string id, object value )
        {
            // Always raises OnPropertyChange, even when the value is unchanged.
            this.ViewState[ id ] = value;
            this.OnPropertyChange( id, value );
        }

        /// <summary>
        /// Provides support to set the object for the instance. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        /// <param name="value">Object value</param>
        /// <param name="defaultValue">Object default value</param>
        protected virtual void SetValue( string id, object value, object defaultValue )
        {
            // The previous value is read before overwrite so change is judged against it, or
            // against defaultValue when nothing was stored.
            object val = ViewState[ id ];
            ViewState[ id ] = value;
			// A missing old value counts as equal to defaultValue, so setting the default into an
			// empty slot raises no change.
			if ( ( val != null && !val.Equals( value ) ) || ( val == null && ( defaultValue == null ? value != null : !defaultValue.Equals( value ) ) ) )
            {
                this.OnPropertyChange( id, value );
            }
        }

        /// <summary>
        /// Virtual method implemented by parent controls to act on State changes. 
        /// </summary>
        /// <param name="id">ViewState key.</param>
        protected virtual void OnPropertyChange( string id, object value )
        {
        }

        /// <summary>
        /// Virtual method implemented by parent controls to act on State changes. 
        /// </summary>
        protected virtual void OnPropertyChange( int index, object value )
        {
        }
        #endregion SetValue
        #endregion ViewState Helpers

        /// <summary>
        /// Performs common dispose tasks.
        /// </summary>
        public override void Dispose()
        {
            if (this.license != null)
            {
                this.license.Dispose();
                // Nulled after disposal so a second Dispose skips it.
                this.license = null;
            }

            // Call the base dispose method.
            base.Dispose();
        }

        #region IUltraLicensedComponent    Members

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion

        #region ClientEvents

        /// <summary>
        /// Indicate if client events have been created
        /// </summary>
        private bool HasClientEvents { get { return this._clientEvents != null; } }

        /// <summary>
        /// Creates the collection object for client side events 
        /// </summary>
        protected virtual ClientControlClientEventsBase CreateClientEvents()
        {
            // Null means the control has no client events; BindEvents and SaveViewState both
            // handle that.
            return null;
        }

        /// <summary>
        /// Returns the client event object 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ClientControlClientEventsBase GetClientEventsObject()
        {
            if (this._clientEvents == null)
            {
                // Created lazily and cached, so CreateClientEvents runs at most once per control
                // unless it returns null.
                this._clientEvents = this.CreateClientEvents();
            }

            return this._clientEvents;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeClientEvents()
        {
            // Design-time serialization is wanted only when an events object exists and at least
            // one handler is set.
            return this.HasClientEvents && this._clientEvents.IsEmpty == false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetClientEvents()
        {
            if (this.ShouldSerializeClientEvents())
            {
                this._clientEvents.Reset();
            }
        }
        #endregion // ClientEvents

        #endregion // FX Implementation

    }

    /// <summary>Attribute used to indicate a Widget property for the specified widget name within jQuery
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    class WidgetOption : Attribute
    {
        private string _optionName;

        /// <summary>Constructs an instance of the WidgetOption Attribute
        /// </summary>
        public WidgetOption()
        {
        }

        /// <summary>Constructs an instance of the WidgetOption Attribute containing optionName
        /// </summary>
        public WidgetOption(string optionName)
        {
            _optionName = optionName;
        }

        /// <summary>The name of the Property within jQuery
        /// </summary>
        public string OptionName
        {
            get
            {
                return _optionName;
            }
        }
    }
}
