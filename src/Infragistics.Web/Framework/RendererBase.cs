using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.Framework
{
    public class RendererBase
    {
        #region Members
        internal RunBot _runBot;
        internal StyleBot _styleBot;
        internal WebControl _control;

        #region Constants
        public const string ClientAttributeAddress = "adr";
		public const string ClientAttributeObject = "obj";
		public const string ClientAttributeMarker = "mkr";
		public const string ClientAttributeNoWalk = "nw";

		public const string ClientAttributeMain = "CtlMain";
		public const string ClientValueForLayoutAttributeMain = "layout";


		public const string ClientStateIDSuffix = "_clientState";

		public const string quotes = "\"";
		public const string space = " ";
		public const string comma = ",";
		public const string dash = "-";
		public const string semicolon = ";";
		public const string colon = ":";
		public const string forwardSlash = "/";
		public const string period = ".";
        #endregion //Constants

        #endregion //Members

        #region Constructor and related methods

        public RendererBase()
        {
        }

        #endregion //Constructor and related methods


        #region Properties

        protected RunBot RunBot
        {
            get { return _runBot; }
        }
        protected StyleBot StyleBot
        {
            get { return _styleBot; }
        }
        protected WebControl Control
        {
            get { return _control; }
        }

        public Page Page
        {
            get { return _control.Page; }
        }
        public string ClientID
        {
            get { return _control.ClientID; }
        }


        public string UniqueID
        {
            get { return _control.UniqueID; }
        }

        /// <summary>
        /// This is true whenever there is no current HTTP context, not only in a designer, so
        /// rendering outside a request also skips the hidden field.
        /// </summary>
        public bool DesignMode
        {
            get
            {
                return System.Web.HttpContext.Current == null;
            }
        }
        #endregion //Properties

        #region Rendering

        #region RenderContents
        protected internal virtual void RenderContents(HtmlTextWriter writer)
        {
            RenderClientStateField(writer);
        }

        /// <summary>
        /// Renders &lt;input type="hidden"&gt; whose id and name are both ClientID plus
        /// "_clientState", so the posted value arrives under the same key.
        /// </summary>
        protected void RenderClientStateField(System.Web.UI.HtmlTextWriter writer)
        {
            if (this.DesignMode)
            {
                return;
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            string id = _control.ClientID + ClientStateIDSuffix;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, id);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, RunBot.GetClientStateString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

        }
        #endregion RenderContents
        #region Render Helper Methods
        protected void NewLine(HtmlTextWriter writer)
        {
        }

        protected void AddXAttribute(HtmlTextWriter writer, string attributes)
        {
            AddXAttribute(writer, attributes, null);
        }

        protected void AddXAttribute(HtmlTextWriter writer, string attribute, string value)
        {
          RunBot.AddXAttribute(writer, attribute, value); 
        }

        protected void AddXAttributeToClassName(HtmlTextWriter writer, string className, string attribute, string val)
        {
            RunBot.AddXAttributeToClassName(writer, className, attribute, val);
        }

        #endregion

		#region Add Attributes for WebControls

		/// <summary>
		/// Writes the base WebControl properties and styles and attributes to the output stream that
		/// make up an HTML element tag.
		/// </summary>
		/// <param name="writer">
		/// The <see cref="System.Web.UI.HtmlTextWriter"/> that represents the output stream to render
		/// HTML content on the client.
		/// </param>
		/// <remarks><para>Descendants can override this method to add additional attributes and styles.</para></remarks>
		protected virtual void AddAttributesToRender(HtmlTextWriter writer)
		{
		    // Properties, then style, then other attributes. That order decides which comes first
		    // when the same attribute name is added twice.
		    AddStandardPropertiesToRender(writer);
		    AddStyleAttributeToRender(writer);
		    AddStandardAttributesToRender(writer);
		}


		/// <summary>
		/// Adds the properties of the WebControl, that determine it's runtime behavior and state,
		/// to the output stream.
		/// </summary>
		/// <param name="writer">
		/// The <see cref="System.Web.UI.HtmlTextWriter"/> that represents the output stream to render
		/// HTML content on the client.
		/// </param>
		/// <remarks><para>
		/// Writes the id, access key, disabled state, tab index and tool tip of the control.
		/// </para></remarks>
		protected virtual void AddStandardPropertiesToRender(HtmlTextWriter writer)
		{
			if (Control.ID != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, Control.ClientID);

			string accessKey = Control.AccessKey;
			if (accessKey.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, accessKey);

			if (!Control.Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");

			int tabIndex = Control.TabIndex;
			// A tab index of 0 is the default and is left out; the number is written with the
			// invariant culture so it is the same in any locale.
			if (tabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex,
					tabIndex.ToString(NumberFormatInfo.InvariantInfo)); 

			string tooltip = Control.ToolTip;
			if (tooltip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, tooltip);
		}

		/// <summary>
		/// Adds the style attribute content of the WebControl to the output stream.
		/// </summary>
		/// <param name="writer">
		/// The <see cref="System.Web.UI.HtmlTextWriter"/> that represents the output stream to render
		/// HTML content on the client.
		/// </param>
		/// <remarks><para>
		/// The control style and the CSS styles of the control's attributes are written, while the
		/// CSS class of the control is left out.
		/// </para></remarks>
		protected virtual void AddStyleAttributeToRender(HtmlTextWriter writer)
		{
            // Clear any class that maybe set on the control and allow outer controls to attach it to the wrapper.
            string tempCssClass= Control.CssClass;
            // CssClass is blanked only while ControlStyle renders, so the class is not written on
            // this element. It is restored afterwards so the control's own value does not change.
            Control.CssClass = string.Empty;
            if (Control.ControlStyleCreated && !Control.ControlStyle.IsEmpty)
                Control.ControlStyle.AddAttributesToRender(writer, Control);

			CssStyleCollection styleCollection = Control.Attributes.CssStyle;
			foreach (string styleKey in styleCollection.Keys)
			{
				writer.AddStyleAttribute(styleKey, styleCollection[styleKey]);
			}
            Control.CssClass = tempCssClass;
		}

		/// <summary>
		/// Adds the standard attributes of the WebControl to the output stream.
		/// </summary>
		/// <param name="writer">
		/// The <see cref="System.Web.UI.HtmlTextWriter"/> that represents the output stream to render
		/// HTML content on the client.
		/// </param>
		/// <remarks><para>
		/// This method invokes the <see cref="AddStandardAttributesToRender(HtmlTextWriter, AttributeCollection)"/>
		/// method, passing the <see cref="WebControl.Attributes"/> object.
		/// </para></remarks>
		protected virtual void AddStandardAttributesToRender(HtmlTextWriter writer)
		{
			AddStandardAttributesToRender(writer, Control.Attributes);
		}
		/// <summary>
		/// Adds the HTML attributes of the specified attribute collection and to the output stream.
		/// </summary>
		/// <param name="writer">
		/// The <see cref="System.Web.UI.HtmlTextWriter"/> that represents the output stream to render
		/// HTML content on the client.
		/// </param>
		/// <param name="attrs">
		/// A specified <see cref="System.Web.UI.AttributeCollection"/>
		/// </param>
		/// <remarks><para>
		/// The style and class attributes are skipped.
		/// </para></remarks>
		protected virtual void AddStandardAttributesToRender(HtmlTextWriter writer,
			AttributeCollection attrs)
		{
			foreach (string key in attrs.Keys)
			{
				// The comparison ignores case under the invariant culture, so "Style" or "class"
				// are skipped too; style and class are handled elsewhere.
				string tmpKey = key.ToUpper(CultureInfo.InvariantCulture);
				if (tmpKey != "STYLE" && tmpKey != "CLASS")
				{
                    writer.AddAttribute(key, attrs[key]);
				}
			}
		}

		#endregion //Add Attributes for WebControls

        #endregion //Rendering
    }//end RendererBase
}//end namespace
