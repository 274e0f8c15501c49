using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// This class is a collection of CssClasses and InlineStyles that represent
	///  a specific existing structure inside of a Tab object.
	/// </summary>
	public class TabItemCssClasses
	{
		#region Constat Members

		/// <summary>
		/// Keys are "TCS" followed by a number from 0 to 30. Reset, IsEmpty and AppendCssForClient
		/// rebuild them as "TCS" + i, so the numbers must stay contiguous and match these names.
		/// </summary>
		private const string CssClassID = "TCS0";
		private const string TailCssClassID = "TCS1";
		private const string CenterCssClassID = "TCS2";
		private const string TextCssClassID = "TCS3";
		private const string MirrorCssClassID = "TCS4";
		private const string MirrorCenterCssClassID = "TCS5";
		private const string HoverCssClassID = "TCS6";
		private const string TailHoverCssClassID = "TCS7";
		private const string CenterHoverCssClassID = "TCS8";
		private const string TextHoverCssClassID = "TCS9";
		private const string MirrorHoverCssClassID = "TCS10";
		private const string MirrorCenterHoverCssClassID = "TCS11";
		private const string SelectedCssClassID = "TCS12";
		private const string TailSelectedCssClassID = "TCS13";
		private const string CenterSelectedCssClassID = "TCS14";
		private const string TextSelectedCssClassID = "TCS15";
		private const string MirrorSelectedCssClassID = "TCS16";
		private const string MirrorCenterSelectedCssClassID = "TCS17";
		private const string ActiveCssClassID = "TCS18";
		private const string TailActiveCssClassID = "TCS19";
		private const string CenterActiveCssClassID = "TCS20";
		private const string TextActiveCssClassID = "TCS21";
		private const string MirrorActiveCssClassID = "TCS22";
		private const string MirrorCenterActiveCssClassID = "TCS23";
		private const string DisabledCssClassID = "TCS24";
		private const string TailDisabledCssClassID = "TCS25";
		private const string CenterDisabledCssClassID = "TCS26";
		private const string TextDisabledCssClassID = "TCS27";
		private const string MirrorDisabledCssClassID = "TCS28";
		private const string MirrorCenterDisabledCssClassID = "TCS29";
		/// <summary>
		/// ImageCssClass is the last key, index 30. AppendCssForClient loops to i &lt; 30, so this
		/// value is never sent to the browser, while Reset and IsEmpty do include it.
		/// </summary>
		private const string ImageCssClassID = "TCS30";
		/// <summary>
		/// Must equal the highest TCS number plus one. Reset and IsEmpty only visit keys below this
		/// count.
		/// </summary>
		private const int NumberOfProps = 31;

		#endregion Constat Members

		#region Member Variables

		/// <summary>
		/// The owner is either a ContentTabItem or a WebTab, and the values are stored in the
		/// owner's state, not here. With a null owner, reads return empty and writes are dropped.
		/// </summary>
		private object _owner;
		/// <summary>
		/// Prefix placed in front of each key so several instances can share one owner's state
		/// without colliding. For example, a prefix of "x" turns "TCS3" into "xTCS3". When null,
		/// the bare key is used.
		/// </summary>
		private string _id;

		#endregion Member Variables

		#region Constructor

		internal TabItemCssClasses( object owner, string id )
		{
			_owner = owner;
			_id = id;
		}

		#endregion Constructor

		#region Base Class Overrides

		/// <summary>
		/// Overriden. Returns a (string) text representation of this instance.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString( )
		{
			// Returns an empty string when nothing is set, otherwise a localized "has data" label.
			// The hard-coded text is used if the resource lookup gives null or empty.
			if ( this.IsEmpty )
			{
				return string.Empty;
			}

			string dataStr = SR.GetString( "LD_HasData" );

			if ( dataStr != null && dataStr.Length > 0 )
			{
				return dataStr;
			}

			return "(Has Data)";
		}

		#endregion Base Class Overrides

		#region Properties

		#region CssClass

		/// <summary>
		/// Gets or sets the name of the Tab CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Center part of the unselected item.
		/// If this property is set, Tail part property should be set also.
		/// If empty, the Tab's CssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_CssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string CssClass
		{

			get
			{
				return GetValue( CssClassID );
			}
			set
			{
				SetValue( CssClassID, value );
			}
		}

		#endregion CssClass

		#region TailCssClass

		/// <summary>
		/// Gets or sets the name of the Tail of Tab CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Tail part of the unselected item.
		/// If this property is set, Center part property should be set also.
		/// If empty, the Tab's TailCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TailCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string TailCssClass
		{
			get
			{
				return GetValue( TailCssClassID );
			}
			set
			{
				SetValue( TailCssClassID, value );
			}
		}

		#endregion TailCssClass

		#region CenterCssClass

		/// <summary>
		/// Gets or sets the name of the Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Center part of the unselected item.
		/// If this property is set, Tail part property should be set also.
		/// If empty, the Tab's CenterCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_CenterCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string CenterCssClass
		{
			get
			{
				return GetValue( CenterCssClassID );
			}
			set
			{
				SetValue( CenterCssClassID, value );
			}
		}

		#endregion CenterCssClass

		#region TextCssClass

		/// <summary>
		/// Gets or sets the name of the Text CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Text part of the unselected item.
		/// If empty, the Tab's TextCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TextCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string TextCssClass
		{
			get
			{
				return GetValue( TextCssClassID );
			}
			set
			{
				SetValue( TextCssClassID, value );
			}
		}

		#endregion TextCssClass

		#region MirrorCssClass

		/// <summary>
		/// Gets or sets the name of the Mirror CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Mirror part of the unselected item.
		/// If this property is set, MirrorCenter part property should be set also.
		/// If empty, the Tab's MirrorCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string MirrorCssClass
		{
			get
			{
				return GetValue( MirrorCssClassID );
			}
			set
			{
				SetValue( MirrorCssClassID, value );
			}
		}

		#endregion MirrorCssClass

		#region MirrorCenterCssClass

		/// <summary>
		/// Gets or sets the name of the Mirror Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Mirror Center part of the unselected item.
		/// If this property is set, Mirror part property should be set also.
		/// If empty, the Tab's MirrorCenterCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorCenterCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string MirrorCenterCssClass
		{
			get
			{
				return GetValue( MirrorCenterCssClassID );
			}
			set
			{
				SetValue( MirrorCenterCssClassID, value );
			}
		}

		#endregion MirrorCenterCssClass

		#region ImageCssClass

		/// <summary>
		/// Gets or sets the name of the Image part CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Image part of the unselected item.
		/// If empty, the Tab's ImageCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_ImageCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string ImageCssClass
		{
			get
			{
				return GetValue( ImageCssClassID );
			}
			set
			{
				SetValue( ImageCssClassID, value );
			}
		}

		#endregion ImageCssClass

		#region HoverCssClass

		/// <summary>
		/// Gets or sets the name of the Hover CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Hover behavior of the unselected item.
		/// If this property is set, Hover Center part property should be set also.
		/// If empty, the Tab's HoverCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_HoverCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string HoverCssClass
		{
			get
			{
				return GetValue( HoverCssClassID );
			}
			set
			{
				SetValue( HoverCssClassID, value );
			}
		}

		#endregion HoverCssClass

		#region TailHoverCssClass

		/// <summary>
		/// Gets or sets the name of the Hover Tail CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Hover Tail part of the unselected item.
		/// If this property is set, Hover Center part property should be set also.
		/// If empty, the Tab's TailHoverCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TailHoverCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string TailHoverCssClass
		{
			get
			{
				return GetValue( TailHoverCssClassID );
			}
			set
			{
				SetValue( TailHoverCssClassID, value );
			}
		}

		#endregion TailHoverCssClass

		#region CenterHoverCssClass

		/// <summary>
		/// Gets or sets the name of the Hover Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Hover Center part of the unselected item.
		/// If this property is set, Hover Tail part property should be set also.
		/// If empty, the Tab's Hover CenterCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_CenterHoverCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string CenterHoverCssClass
		{
			get
			{
				return GetValue( CenterHoverCssClassID );
			}
			set
			{
				SetValue( CenterHoverCssClassID, value );
			}
		}

		#endregion CenterHoverCssClass

		#region TextHoverCssClass

		/// <summary>
		/// Gets or sets the name of the Hover Text CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Hover Text part of the unselected item.
		/// If empty, the Tab's Hover TextCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TextHoverCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string TextHoverCssClass
		{
			get
			{
				return GetValue( TextHoverCssClassID );
			}
			set
			{
				SetValue( TextHoverCssClassID, value );
			}
		}

		#endregion TextHoverCssClass

		#region MirrorHoverCssClass

		/// <summary>
		/// Gets or sets the name of the Hover Mirror CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Hover Mirror part of the unselected item.
		/// If this property is set, Hover Mirror Center part property should be set also.
		/// If empty, the Tab's HoverMirrorCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorHoverCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string MirrorHoverCssClass
		{
			get
			{
				return GetValue( MirrorHoverCssClassID );
			}
			set
			{
				SetValue( MirrorHoverCssClassID, value );
			}
		}

		#endregion MirrorHoverCssClass

		#region MirrorCenterHoverCssClass

		/// <summary>
		/// Gets or sets the name of the Hover Mirror Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Hover Mirror Center part of the unselected item.
		/// If this property is set, Hover Mirror part property should be set also.
		/// If empty, the Tab's MirrorCenterHoverCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorCenterHoverCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string MirrorCenterHoverCssClass
		{
			get
			{
				return GetValue( MirrorCenterHoverCssClassID );
			}
			set
			{
				SetValue( MirrorCenterHoverCssClassID, value );
			}
		}

		#endregion MirrorCenterHoverCssClass

		#region SelectedCssClass

		/// <summary>
		/// Gets or sets the name of the Selected CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Selected behavior of the selected item.
		/// If this property is set, Selected Center part property should be set also.
		/// If empty, the Tab's SelectedCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_SelectedCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string SelectedCssClass
		{
			get
			{
				return GetValue( SelectedCssClassID );
			}
			set
			{
				SetValue( SelectedCssClassID, value );
			}
		}

		#endregion SelectedCssClass

		#region TailSelectedCssClass

		/// <summary>
		/// Gets or sets the name of the Selected Tail CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Selected Tail part of the selected item.
		/// If this property is set, Selected Center part property should be set also.
		/// If empty, the Tab's TailSelectedCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TailSelectedCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string TailSelectedCssClass
		{
			get
			{
				return GetValue( TailSelectedCssClassID );
			}
			set
			{
				SetValue( TailSelectedCssClassID, value );
			}
		}

		#endregion TailSelectedCssClass

		#region CenterSelectedCssClass

		/// <summary>
		/// Gets or sets the name of the Selected Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Selected Center part of the selected item.
		/// If this property is set, Selected Tail part property should be set also.
		/// If empty, the Tab's Selected CenterCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_CenterSelectedCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string CenterSelectedCssClass
		{
			get
			{
				return GetValue( CenterSelectedCssClassID );
			}
			set
			{
				SetValue( CenterSelectedCssClassID, value );
			}
		}

		#endregion CenterSelectedCssClass

		#region TextSelectedCssClass

		/// <summary>
		/// Gets or sets the name of the Selected Text CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Selected Text part of the selected item.
		/// If empty, the Tab's Selected TextCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TextSelectedCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string TextSelectedCssClass
		{
			get
			{
				return GetValue( TextSelectedCssClassID );
			}
			set
			{
				SetValue( TextSelectedCssClassID, value );
			}
		}

		#endregion TextSelectedCssClass

		#region MirrorSelectedCssClass

		/// <summary>
		/// Gets or sets the name of the Selected Mirror CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Selected Mirror part of the selected item.
		/// If this property is set, Selected Mirror Center part property should be set also.
		/// If empty, the Tab's SelectedMirrorCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorSelectedCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string MirrorSelectedCssClass
		{
			get
			{
				return GetValue( MirrorSelectedCssClassID );
			}
			set
			{
				SetValue( MirrorSelectedCssClassID, value );
			}
		}

		#endregion MirrorSelectedCssClass

		#region MirrorCenterSelectedCssClass

		/// <summary>
		/// Gets or sets the name of the Selected Mirror Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Selected Mirror Center part of the selected item.
		/// If this property is set, Selected Mirror part property should be set also.
		/// If empty, the Tab's MirrorCenterSelectedCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorCenterSelectedCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string MirrorCenterSelectedCssClass
		{
			get
			{
				return GetValue( MirrorCenterSelectedCssClassID );
			}
			set
			{
				SetValue( MirrorCenterSelectedCssClassID, value );
			}
		}

		#endregion MirrorCenterSelectedCssClass

		#region ActiveCssClass

		/// <summary>
		/// Gets or sets the name of the Active CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Active behavior of the unselected item.
		/// If this property is set, Active Center part property should be set also.
		/// If empty, the Tab's ActiveCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_ActiveCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string ActiveCssClass
		{
			get
			{
				return GetValue( ActiveCssClassID );
			}
			set
			{
				SetValue( ActiveCssClassID, value );
			}
		}

		#endregion ActiveCssClass

		#region TailActiveCssClass

		/// <summary>
		/// Gets or sets the name of the Tail Active CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Tail Active part of the selected item.
		/// If this property is set, Selected Center part property should be set also.
		/// If empty, the Tab's TailActiveCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TailActiveCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string TailActiveCssClass
		{
			get
			{
				return GetValue( TailActiveCssClassID );
			}
			set
			{
				SetValue( TailActiveCssClassID, value );
			}
		}

		#endregion TailActiveCssClass

		#region CenterActiveCssClass

		/// <summary>
		/// Gets or sets the name of the Active Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Active Center part of the selected item.
		/// If this property is set, Selected Tail part property should be set also.
		/// If empty, the Tab's Active CenterCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_CenterActiveCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string CenterActiveCssClass
		{
			get
			{
				return GetValue( CenterActiveCssClassID );
			}
			set
			{
				SetValue( CenterActiveCssClassID, value );
			}
		}

		#endregion CenterActiveCssClass

		#region TextActiveCssClass

		/// <summary>
		/// Gets or sets the name of the Active Text CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Active Text part of the selected item.
		/// If empty, the Tab's Active TextCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TextActiveCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string TextActiveCssClass
		{
			get
			{
				return GetValue( TextActiveCssClassID );
			}
			set
			{
				SetValue( TextActiveCssClassID, value );
			}
		}

		#endregion TextActiveCssClass

		#region MirrorActiveCssClass

		/// <summary>
		/// Gets or sets the name of the Active Mirror CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Active Mirror part of the selected item.
		/// If this property is set, Selected Mirror Center part property should be set also.
		/// If empty, the Tab's ActiveMirrorCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorActiveCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string MirrorActiveCssClass
		{
			get
			{
				return GetValue( MirrorActiveCssClassID );
			}
			set
			{
				SetValue( MirrorActiveCssClassID, value );
			}
		}

		#endregion MirrorActiveCssClass

		#region MirrorCenterActiveCssClass

		/// <summary>
		/// Gets or sets the name of the Active Mirror Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Active Mirror Center part of the selected item.
		/// If this property is set, Selected Mirror part property should be set also.
		/// If empty, the Tab's MirrorCenterActiveCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorCenterActiveCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string MirrorCenterActiveCssClass
		{
			get
			{
				return GetValue( MirrorCenterActiveCssClassID );
			}
			set
			{
				SetValue( MirrorCenterActiveCssClassID, value );
			}
		}

		#endregion MirrorCenterActiveCssClass

		#region DisabledCssClass

		/// <summary>
		/// Gets or sets the name of the Disabled CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Disabled behavior of the unselected item.
		/// If this property is set, Disabled Center part property should be set also.
		/// If empty, the Tab's DisabledCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_DisabledCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string DisabledCssClass
		{
			get
			{
				return GetValue( DisabledCssClassID );
			}
			set
			{
				SetValue( DisabledCssClassID, value );
			}
		}

		#endregion DisabledCssClass

		#region TailDisabledCssClass

		/// <summary>
		/// Gets or sets the name of the Disabled Tail CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Disabled Tail part of the unselected item.
		/// If this property is set, Disabled Center part property should be set also.
		/// If empty, the Tab's TailDisabledCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TailDisabledCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string TailDisabledCssClass
		{
			get
			{
				return GetValue( TailDisabledCssClassID );
			}
			set
			{
				SetValue( TailDisabledCssClassID, value );
			}
		}

		#endregion TailDisabledCssClass

		#region CenterDisabledCssClass

		/// <summary>
		/// Gets or sets the name of the Disabled Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Disabled Center part of the unselected item.
		/// If this property is set, Disabled Tail part property should be set also.
		/// If empty, the Tab's Disabled CenterCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_CenterDisabledCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string CenterDisabledCssClass
		{
			get
			{
				return GetValue( CenterDisabledCssClassID );
			}
			set
			{
				SetValue( CenterDisabledCssClassID, value );
			}
		}

		#endregion CenterDisabledCssClass

		#region TextDisabledCssClass

		/// <summary>
		/// Gets or sets the name of the Disabled Text CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Disabled Text part of the unselected item.
		/// If empty, the Tab's Disabled TextCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_TextDisabledCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string TextDisabledCssClass
		{
			get
			{
				return GetValue( TextDisabledCssClassID );
			}
			set
			{
				SetValue( TextDisabledCssClassID, value );
			}
		}

		#endregion TextDisabledCssClass

		#region MirrorDisabledCssClass

		/// <summary>
		/// Gets or sets the name of the Disabled Mirror CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Disabled Mirror part of the unselected item.
		/// If this property is set, Disabled Mirror Center part property should be set also.
		/// If empty, the Tab's DisabledMirrorCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorDisabledCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string MirrorDisabledCssClass
		{
			get
			{
				return GetValue( MirrorDisabledCssClassID );
			}
			set
			{
				SetValue( MirrorDisabledCssClassID, value );
			}
		}

		#endregion MirrorDisabledCssClass

		#region MirrorCenterDisabledCssClass

		/// <summary>
		/// Gets or sets the name of the Disabled Mirror Center CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the Disabled Mirror Center part of the unselected item.
		/// If this property is set, Disabled Mirror part property should be set also.
		/// If empty, the Tab's MirrorCenterDisabledCssClass is used.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabItemCssClasses_P_MirrorCenterDisabledCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public virtual string MirrorCenterDisabledCssClass
		{
			get
			{
				return GetValue( MirrorCenterDisabledCssClassID );
			}
			set
			{
				SetValue( MirrorCenterDisabledCssClassID, value );
			}
		}

		#endregion MirrorCenterDisabledCssClass

		#endregion Properties

		#region Methods

		#region Private/Internal Methods

		/// <summary>
		/// The key passed in is unprefixed, and the prefix is added here. Callers must not pass an
		/// already-prefixed key, or the prefix would be doubled.
		/// </summary>
		internal string GetValue( string id )
		{
			if ( _owner == null )
			{
				return string.Empty;
			}
			if ( _id != null )
				id = _id + id;
			
			// A ContentTabItem is read without a default argument, and any other owner is cast to
			// WebTab. An owner of some other type throws InvalidCastException.
			if ( _owner is ContentTabItem )
				return ((ContentTabItem)_owner).GetSubValue( id );
				
			return ((WebTab)_owner).GetSubValue( id, string.Empty );
		}

		/// <summary>
		/// Writes one value through the owner under the prefixed key. Null and empty values are
		/// passed through unchanged, which is how Reset clears an entry.
		/// </summary>
		internal void SetValue( string id, string val )
		{
			if ( _owner == null )
			{
				return;
			}
			//Store the value
			if ( _id != null )
				id = _id + id;
			// Webmethods in 2002 browsers do not like "|", """ and "'" characters.
			// Therefore get rid of them.
			//
			if ( !string.IsNullOrEmpty( val ) )
				val = val.Replace( "|", "" ).Replace( "\"", "" ).Replace( "'", "" ).Replace( ",", " " );

			if ( _owner is ContentTabItem )
				((ContentTabItem)_owner).SetSubValue( id, val );
			else
				((WebTab)_owner).SetSubValue( id, val );
		}

		#endregion Private/Internal Methods

		#region Public Methods

		/// <summary>
		/// Clears out this object's members.
		/// </summary>
		public void Reset( )
		{
			if ( _owner == null )
			{
				return;
			}
			// Clears only the entries that hold a value, so keys that were never set are not
			// written to the owner's state.
			for ( int i = 0; i < NumberOfProps; i++ )
			{
				if ( GetValue( "TCS" + i ).Length > 0 )
				{
					SetValue( "TCS" + i, string.Empty );
				}
			}
		}

		/// <summary>
		/// Returns true of none of the properties have been set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool IsEmpty
		{
			get
			{
				if ( _owner == null )
				{
					return true;
				}
				// Empty means every key from TCS0 to TCS30 reads as a zero-length string. A null
				// owner also counts as empty.
				for ( int i = 0; i < NumberOfProps; i++ )
				{
					if ( GetValue( "TCS" + i ).Length > 0 )
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Appends one record per non-empty class, formatted as "index,propertyNumber|className",
		/// with records separated by "|". For example, tab 2 with TextCssClass "t" produces
		/// "2,3|t". A separator is added only when the builder already has content, so this can
		/// append to output from earlier tabs. Numbers use the invariant culture so the client can
		/// parse them the same way everywhere.
		/// </summary>
		internal void AppendCssForClient( StringBuilder str, int index )
		{
			if ( _owner == null )
			{
				return;
			}
			for ( int i = 0; i < 30; i++ )
			{
				string val = GetValue( "TCS" + i );
				if ( val.Length >= 1 )
				{
					if ( str.Length > 0 )
					{
						str.Append( '|' );
					}
					str.Append( index.ToString( CultureInfo.InvariantCulture ) );
					str.Append( ',' );
					str.Append( i.ToString( CultureInfo.InvariantCulture ) );
					str.Append( '|' );
					str.Append( val );
				}
			}
		}

		#endregion Public Methods

		#endregion Methods
	}	
}
