using System;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using System.Web.UI;
using Infragistics;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework.Data;
using DataBinding = Infragistics.Web.UI.Framework.Data.DataBinding;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Represents the binding of a <see cref="NavItem"/> to the fields of a data item.
	/// </summary>
	public class NavItemBinding : DataBinding
	{
		#region Constants

		/// <summary>
		/// These keys are private to this binding's own state, separate from the NavItem keys.
		/// </summary>
		private const string TEXTFORMATSTRING = "n1";
		private const string NAVIGATEURLFORMATSTRING = "n2";
		private const string TEXT = "n3";
		private const string DEFAULTTEXT = "n4";
		private const string NAVIGATEURL = "n5";
		private const string TARGET = "n6";

		#endregion //Constants	

		#region Private members

		private readonly bool _isDesignMode			 = false;

		private PropertyDescriptor _textDescriptor;
		private PropertyDescriptor _valueDescriptor;
		private PropertyDescriptor _toolTipDescriptor;
		private PropertyDescriptor _keyDescriptor;
		private PropertyDescriptor _targetDescriptor;
		private ArrayList _navigateUrlDescriptors;

		#endregion //Private members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="NavItemBinding"/>
		/// </summary>
		public NavItemBinding()
		{
			// With no current HttpContext the binding is treated as design time, and BindValue
			// then sets only Text.
			this._isDesignMode = System.Web.HttpContext.Current == null;
		}

		/// <summary>
		/// Initializes a new <see cref="NavItemBinding"/>
		/// </summary>
		public NavItemBinding(HierarchicalDataBoundControlMain control)
		{
			// A null control counts as runtime, not design mode.
			this._isDesignMode = control != null && control.IsDesignMode;
		}

		#endregion //Constructor

		#region Properties

		#region DefaultText

		/// <summary>
		/// Gets or sets the default text that will be assigned to a NavItem from a bound collection
		/// if a value for the text is not found during the binding process.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[LocalizedDescription("LD_NIB_P_DefaultText")]
		public string DefaultText
		{
			get
			{
				return this.GetValue(DEFAULTTEXT, string.Empty);
			}
			set
			{
				this.SetValue( DEFAULTTEXT, value );
			}
		}

		#endregion //DefaultText

		#region TextFormatString

		/// <summary>
		/// Gets or sets the format string to apply to the text of item as they are bound.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[LocalizedDescription("LD_NIB_P_TextFormatString")]
		public string TextFormatString
		{
			get
			{
				return this.GetValue(TEXTFORMATSTRING, string.Empty);
			}
			set
			{
				this.SetValue( TEXTFORMATSTRING, value );
			}
		}

		#endregion //TextFormatString

		#region NavigateUrlFormatString

		/// <summary>
		/// Gets or sets the format string to apply to the Url of item as they are bound.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[LocalizedDescription("LD_NIB_P_NavigateUrlFormatString")]
		public string NavigateUrlFormatString
		{
			get
			{
				return this.GetValue(NAVIGATEURLFORMATSTRING, string.Empty);
			}
			set
			{
				this.SetValue( NAVIGATEURLFORMATSTRING, value );
			}
		}

		#endregion //NavigateUrlFormatString

		#region TextField

		/// <summary>
		/// Gets or sets the property to use the value of the text for an item from.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_NIB_P_TextField")]
		public string TextField
		{
			get
			{
				return this.GetValue(TEXT, string.Empty);
			}
			set
			{
				this.SetValue( TEXT, value );
			}
		}

		#endregion //TextField

		#region NavigateUrlFields

		/// <summary>
		/// Gets or sets the properties to use the value of the NavigateUrl for an item from.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_NIB_P_NavigateUrlFields")]
		public string NavigateUrlFields
		{
			get
			{
				return this.GetValue(NAVIGATEURL, string.Empty);
			}
			set
			{
				this.SetValue( NAVIGATEURL, value );
			}
		}

		#endregion //NavigateUrlFields

		#region TargetField

		/// <summary>
		/// Gets or sets the properties to use the value of the Target for an item from.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_NIB_P_TargetField")]
		public string TargetField
		{
			get
			{
				return this.GetValue(TARGET, string.Empty);
			}
			set
			{
				this.SetValue( TARGET, value );
			}
		}

		#endregion //TargetField

		#region ValueField
		/// <summary>
		/// Gets or sets the property to use the value of Value for an item from.
		/// </summary>
		[DefaultValue("")]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_NIB_P_ValueField")]
		public string ValueField
		{
			get
			{
				return this.GetValue( Infragistics.Web.UI.Framework.NavItemProps.Value.ToString(), string.Empty );
			}
			set
			{
				this.SetValue( Infragistics.Web.UI.Framework.NavItemProps.Value.ToString(), value );
			}
		}

		#endregion //ValueField

		#region ToolTipField
		/// <summary>
		/// Gets or sets the property to use the value of the ToolTip for an item from.
		/// </summary>
		[DefaultValue("")]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_NIB_P_ToolTipField")]
		public string ToolTipField
		{
			get
			{
				return this.GetValue( NavItem.ToolTipID, string.Empty );
			}
			set
			{
				this.SetValue( NavItem.ToolTipID, value );
			}

		}
		#endregion //ToolTipField

		#endregion //Properties	

		#region Methods

		#region PreBind
		/// <summary>
		/// Performs initialization that must occur before performing bind actions.
		/// </summary>
		protected override void PreBind( PropertyDescriptorCollection descriptors )
		{
			// Descriptors are resolved once per bind with case-insensitive lookup; a field name
			// that is not found leaves its descriptor null, so that value is skipped.
			if ( !string.IsNullOrEmpty( this.TextField ) )
				this._textDescriptor = descriptors.Find( this.TextField, true );

			if ( !string.IsNullOrEmpty( this.ValueField ) )
				this._valueDescriptor = descriptors.Find( this.ValueField, true );

			if ( !string.IsNullOrEmpty( this.ToolTipField ) )
				this._toolTipDescriptor = descriptors.Find( this.ToolTipField, true );

			if ( !string.IsNullOrEmpty( this.KeyField ) )
				this._keyDescriptor = descriptors.Find(this.KeyField, true);

			if( !string.IsNullOrEmpty( this.TargetField ) )
				this._targetDescriptor = descriptors.Find( this.TargetField, true );

			// Split always returns at least one entry, so the list is always created, even when
			// the fields string is empty.
			string [] navigateUrlFields = this.NavigateUrlFields.Split( ',' );
			if (navigateUrlFields.Length > 0)
			{
				this._navigateUrlDescriptors = new ArrayList( 2 );
				foreach( string field in navigateUrlFields )
				{
					// Names are not trimmed, so "Id, Name" looks for a field called " Name".
					PropertyDescriptor d = descriptors.Find( field.ToString(), true );
					if ( d != null )
						this._navigateUrlDescriptors.Add( d );
				}
			}
		}

		#endregion //PreBind

		#region BindValue

		/// <summary>
		/// Binds the provided value to the webobject.
		/// </summary>
		/// <param name="webObject"></param>
		/// <param name="value"></param>
		protected override void BindValue(IDataObject webObject, object value)
		{
			NavItem webItem = (NavItem)webObject;

			if ( this._textDescriptor != null )
			{
				object v = this._textDescriptor.GetValue( value );
				// A null or empty text falls back to DefaultText, and the format string is applied
				// to either one.
				if (v != null && !string.IsNullOrEmpty( v.ToString() ))
				{
					if (!string.IsNullOrEmpty(this.TextFormatString))
						webItem.Text = string.Format(CultureInfo.CurrentCulture, this.TextFormatString, v.ToString() );
					else
						webItem.Text = v.ToString();
				}
				else if ( !string.IsNullOrEmpty( this.DefaultText ) )
				{
					if (!string.IsNullOrEmpty(this.TextFormatString))
						webItem.Text = string.Format(CultureInfo.CurrentCulture, this.TextFormatString, this.DefaultText );
					else
						webItem.Text = this.DefaultText;
				}
			}
			else if (!string.IsNullOrEmpty( this.DefaultText ))
				webItem.Text = this.DefaultText;
			else
				webItem.Text = value.ToString();

			// The below will be taken care of on the client
			if ( this._isDesignMode )
				return;
			
			if ( this._valueDescriptor != null )
			{
				object v = this._valueDescriptor.GetValue( value );
				webItem.Value = v != null ? v.ToString() : null;
			}

			if ( this._toolTipDescriptor != null )
			{
				object v = this._toolTipDescriptor.GetValue( value );
				webItem.ToolTip = v != null ? v.ToString() : null;
			}

			if ( this._keyDescriptor != null )
			{
				object v = this._keyDescriptor.GetValue( value );
				webItem.Key = v != null ? v.ToString() : null;
			}

			if (this._targetDescriptor != null)
			{
				object v = this._targetDescriptor.GetValue( value );
				webItem.Target = v != null ? v.ToString() : null;
			}

			if ( this._navigateUrlDescriptors != null )
			{
				ArrayList a = new ArrayList( 2 );
				foreach( PropertyDescriptor d in this._navigateUrlDescriptors )
				{
					// Field values are collected in the order of NavigateUrlFields, so "{0}" in
					// the format string is the first listed field.
					object v = d.GetValue(value);
					a.Add( v != null ? v.ToString() : null );
				}

				if (!string.IsNullOrEmpty(this.NavigateUrlFormatString))
				{
					try
					{
						// A format string that refers to more arguments than there are fields
						// throws FormatException, which leaves NavigateUrl unchanged.
						webItem.NavigateUrl = string.Format(CultureInfo.CurrentCulture, this.NavigateUrlFormatString, a.ToArray() );
					}
					catch ( FormatException )
					{
						// do nothing
					}
				}
				else if ( a.Count == 1 && a[0] is string  )
				{
					webItem.NavigateUrl = (string)a[0];
				}
			}
		}

		#endregion //BindValue

		#endregion //Methods
	}
}
