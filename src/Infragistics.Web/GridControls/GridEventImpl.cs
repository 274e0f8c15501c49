/*
 * Defines attributes that tie a grid behavior to its type and to a designer, plus event-argument
 * classes that hand rendering writers or a string builder to event handlers. The attributes only
 * store what their constructors receive and expose it through read-only properties. The two
 * cancelable argument classes inherit a Cancel flag from CancelEventArgs, which starts false and
 * can be set by a handler.
 */
namespace Infragistics.Web.UI.GridControls{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Resources;
	using System.Security.Permissions;
	using System.Text;
	using System.Web;
	using System.Web.Configuration;
	using System.Web.Script.Services;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Xml;
	using System.Xml.Schema;

	#region Class GridBehaviorAttribute

    /// <summary>
    /// Holds the behavior type given to its constructor; nothing checks it for null.
    /// </summary>
    public class GridBehaviorAttribute : Attribute
    {
		private System.Type _behaviorType;

        public GridBehaviorAttribute(System.Type behaviorType)
        {
            _behaviorType = behaviorType;
        }

		public System.Type BehaviorType
		{
			get { return _behaviorType; }
		}
    }

    #endregion //Class GridBehaviorAttribute

    #region Class GridBehaviorDesignerAttribute

    public class GridBehaviorDesignerAttribute : Attribute
    {
		#region Member Variables

		private Type _designerType;
        private string _designerTypeName;

		#endregion //Member Variables

        /// <summary>
        /// Each constructor fills only one field, so the other property stays null and readers must
        /// test both DesignerType and DesignerTypeName.
        /// </summary>
        public GridBehaviorDesignerAttribute(Type designerType)
        {
            _designerType = designerType;
        }

        public GridBehaviorDesignerAttribute(string designerTypeName)
        {
			_designerTypeName = designerTypeName;
        }

		public Type DesignerType
		{
			get { return _designerType; }
		}

        public string DesignerTypeName
        {
			get { return _designerTypeName; }
        }
    }

    #endregion //Class GridBehaviorDesignerAttribute

    #region Class RenderEventArgs

    public class RenderEventArgs : EventArgs
    {
		private HtmlTextWriter	_writer;
		private XmlTextWriter	_xmlWriter;

        /// <summary>
        /// With this overload XmlWriter is null, so handlers needing XML output must check it
        /// first.
        /// </summary>
        public RenderEventArgs(HtmlTextWriter writer)
        {
			_writer = writer;
        }

		/// <summary>
		/// Carries both an HTML writer and an XML writer, for handlers that may write to either
		/// one.
		/// </summary>
		public RenderEventArgs(HtmlTextWriter writer, XmlTextWriter xmlWriter)
		{
			_writer = writer;
			_xmlWriter = xmlWriter;
		}

		public HtmlTextWriter Writer
		{
			get { return _writer; }
		}

		public XmlTextWriter XmlWriter
		{
			get { return _xmlWriter; }
		}
    }

    #endregion //Class RenderEventArgs

    #region Class RenderingEventArgs

    /// <summary>
    /// Unlike RenderEventArgs, this class exposes a Cancel flag and offers no XML writer.
    /// </summary>
    public class RenderingEventArgs : CancelEventArgs
    {
		private HtmlTextWriter	_writer;

        public RenderingEventArgs(HtmlTextWriter writer)
        {
			_writer = writer;
        }

        public HtmlTextWriter Writer
        {
			get { return _writer; }
        }
    }

    #endregion //Class RenderingEventArgs

	#region ClientRecordTemplateRenderingEventArgs Class

	/// <summary>
	/// Arguments passed when a record template is rendered on the client.
	/// </summary>
	public class ClientRecordTemplateRenderingEventArgs : CancelEventArgs
	{
		private StringBuilder _strBuilder;

		/// <summary>
		/// Creates a new instance of the <see cref="ClientRecordTemplateRenderingEventArgs"/>
		/// </summary>
		/// <param name="strBuilder">The <see cref="StringBuilder"/> that contains the client rendering of the row.</param>
		public ClientRecordTemplateRenderingEventArgs( StringBuilder strBuilder )
		{
			// The builder is held by reference, so text a handler appends through
			// RowTemplateBuilder changes the caller's own builder.
			this._strBuilder = strBuilder;
		}

		/// <summary>
		/// Returns the <see cref="StringBuilder"/> that contains the client rendering of the row.
		/// </summary>
		public StringBuilder RowTemplateBuilder
		{
			get
			{
				return this._strBuilder;
			}
		}
	}

	#endregion ClientRecordTemplateRenderingEventArgs Class
}
