using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// The class defines the appearance options of the DropIndicator object in the WebDataTree.
	/// <seealso cref="Infragistics.Web.UI.NavigationControls.WebDataTree"/>
	/// </summary>
	public class DropIndicator
	{
		#region Private Members

		/// <summary>
		/// Every setting lives in the owning tree's RunBot store, not in this object, so the
		/// control must be non-null before any property is read or written.
		/// </summary>
		private WebDataTree _control = null;

		/// <summary>
		/// These keys identify the settings inside the tree's RunBot store. Keep them unique across
		/// everything else that writes there, and do not change them, or stored values will no
		/// longer be found.
		/// </summary>
		private const string VisibleID						= "DI01";
		private const string InsertBeforeTextFormatStringID	= "DI02";
		private const string InsertAfterTextFormatStringID	= "DI03";
		private const string InsertBetweenTextFormatStringID= "DI04";
		private const string MoveToTextFormatStringID		= "DI05";
		private const string CopyToTextFormatStringID		= "DI06";
		private const string CssClassID						= "DI07";
		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the instance of the <see cref="DropIndicator"/>.
		/// </summary>
		/// <param name="control">The <see cref="WebDataTree"/> control that contains DropIndicator.</param>
		public DropIndicator( WebDataTree control )
		{
			// The reference is kept, not copied, so settings always read and write the live tree's
			// state.
			this._control = control;
		}

		#endregion //Constructor

		#region Public Properties

		/// <summary>
		/// Gets or sets a Boolean value what defines if the user will see the DropIndicator, while the nodes are dragged.
		/// </summary>
		[Browsable( true )]
		[LocalizedDescription("LD_DT_DDS_P_ShowDropIndicator")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty( true )]
		[DefaultValue( true )]
		public bool Visible
		{
			// When nothing is stored, this returns true, which matches the DefaultValue attribute
			// so the designer does not persist it.
			get { return _control.RunBot.GetValue( VisibleID, true ); }
			set { _control.RunBot.SetValue( VisibleID, value ); }
		}

		/// <summary>
		/// Gets or sets the CSS class used to specify the default CSS class used to render the DropIndicator.
		/// </summary>
		[Browsable( true )]
		[LocalizedDescription("LD_DT_DDS_P_DropIndicatorCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string CssClass
		{
			// When nothing is stored, this returns an empty string, which IsEmpty compares
			// against.
			get { return _control.RunBot.GetValue( CssClassID, "" ); }
			set { _control.RunBot.SetValue( CssClassID, value ); }
		}

		/// <summary>
		/// Gets or sets the text that is displayed by the drop indicator when the node is inserted before another node.
		/// </summary>
		/// <remarks>
		/// Use the "{0}" as a place holder for the dragged node text.
		/// </remarks>
		[Browsable( true )]
		[LocalizedDescription("LD_DT_DI_D_InsertBeforeTextFormatString")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDefaultValue("LD_DT_DD_P_DropIndicatorInsertBeforeTextFormatString")]
		public string InsertBeforeTextFormatString
		{
			// The default is looked up from the resources on every read, so an unset text follows
			// the culture active when it is read. The stored value replaces it only once a value
			// has been set.
			get { return _control.RunBot.GetValue( InsertBeforeTextFormatStringID, SR.GetString( "LD_DT_DD_P_DropIndicatorInsertBeforeTextFormatString" ) ); }
			set { _control.RunBot.SetValue( InsertBeforeTextFormatStringID, value ); }
		}

		/// <summary>
		/// Gets or sets the text that is displayed by the drop indicator when the node is inserted after another node.
		/// </summary>
		/// <remarks>
		/// Use the "{0}" as a place holder for the dragged node text.
		/// </remarks>
		[Browsable( true )]
		[LocalizedDescription("LD_DT_DI_D_InsertAfterTextFormatString")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDefaultValue("LD_DT_DD_P_DropIndicatorInsertAfterTextFormatString")]
		public string InsertAfterTextFormatString
		{
			get { return _control.RunBot.GetValue( InsertAfterTextFormatStringID, SR.GetString( "LD_DT_DD_P_DropIndicatorInsertAfterTextFormatString" ) ); }
			set { _control.RunBot.SetValue( InsertAfterTextFormatStringID, value ); }
		}

		/// <summary>
		/// Gets or sets the text that is displayed by the drop indicator when the node is inserted between two nodes that are checked (multiple node selection mode only).
		/// </summary>
		/// <remarks>
		/// Use the "{0}" as a place holder for the dragged node text.
		/// </remarks>
		[Browsable( true )]
		[LocalizedDescription("LD_DT_DI_D_InsertBetweenTextFormatString")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDefaultValue("LD_DT_DD_P_DropIndicatorInsertBetweenTextFormatString")]
		public string InsertBetweenTextFormatString
		{
			get { return _control.RunBot.GetValue( InsertBetweenTextFormatStringID, SR.GetString( "LD_DT_DD_P_DropIndicatorInsertBetweenTextFormatString" ) ); }
			set { _control.RunBot.SetValue( InsertBetweenTextFormatStringID, value ); }
		}

		/// <summary>
		/// Gets or sets the text that is displayed by the drop indicator when the node is moved to another node.
		/// </summary>
		/// <remarks>
		/// Use the "{0}" as a place holder for the dragged node text.
		/// </remarks>
		[Browsable( true )]
		[LocalizedDescription("LD_DT_DI_D_MoveToTextFormatString")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDefaultValue("LD_DT_DD_P_DropIndicatorMoveToTextFormatString")]
		public string MoveToTextFormatString
		{
			get { return _control.RunBot.GetValue( MoveToTextFormatStringID, SR.GetString( "LD_DT_DD_P_DropIndicatorMoveToTextFormatString") ); }
			set { _control.RunBot.SetValue( MoveToTextFormatStringID, value ); }
		}

		/// <summary>
		/// Gets or sets the text that is displayed by the drop indicator when the node is copied to another node.
		/// </summary>
		/// <remarks>
		/// Use the "{0}" as a place holder for the dragged node text.
		/// </remarks>
		[Browsable( true )]
		[LocalizedDescription("LD_DT_DI_D_CopyToTextFormatString")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[LocalizedDefaultValue("LD_DT_DD_P_DropIndicatorCopyToTextFormatString")]
		public string CopyToTextFormatString
		{
			get { return _control.RunBot.GetValue( CopyToTextFormatStringID, SR.GetString( "LD_DT_DD_P_DropIndicatorCopyToTextFormatString") ); }
			set { _control.RunBot.SetValue( CopyToTextFormatStringID, value ); }
		}

		/// <summary>
		/// Returns a boolean value indicating whether the object has any properties set.
		/// </summary>
		[Browsable( false )]
		public bool IsEmpty
		{
			get
			{
				// This is true only when every property equals its default: Visible is true,
				// CssClass is empty, and each text matches the localized default for the current
				// culture. A text set explicitly to its default still counts as empty.
				return Visible &&
					CssClass == string.Empty &&
					InsertBeforeTextFormatString == SR.GetString( "LD_DT_DD_P_DropIndicatorInsertBeforeTextFormatString" ) &&
					InsertAfterTextFormatString == SR.GetString( "LD_DT_DD_P_DropIndicatorInsertAfterTextFormatString" ) &&
					InsertBetweenTextFormatString == SR.GetString( "LD_DT_DD_P_DropIndicatorInsertBetweenTextFormatString" ) &&
					MoveToTextFormatString == SR.GetString( "LD_DT_DD_P_DropIndicatorMoveToTextFormatString" ) &&
					CopyToTextFormatString == SR.GetString( "LD_DT_DD_P_DropIndicatorCopyToTextFormatString" );
			}
		}

		#endregion //Public Properties

		#region Base Class Overrides

		#region ToString

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// An object with only default settings shows as an empty string. Any other object
			// shows the localized "has data" text instead of its values.
			if( this.IsEmpty )
				return string.Empty;

			return SR.GetString( "LD_HasData" );
		}

		#endregion //ToString

		#endregion //Base Class Overrides
	}
}
