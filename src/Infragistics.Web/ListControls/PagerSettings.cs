using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Text;
using System.Security.Permissions;
using Infragistics.Web.UI.Framework;
using Infragistics.Shared;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// Represents a set of pager settings for a WebDropDown.
	/// </summary>

	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class PagerSettings : ObjectBase
	{

		#region Member Variables

		/// <summary>
		/// Stays null when the parameterless constructor is used, so every property accessor then
		/// throws until an owner is set; the designer instance must not read or write properties
		/// before that.
		/// </summary>
		private WebDropDown _webDropDown = null;
		/// <summary>
		/// Keys into the owner's RunBot store. Each key must be unique among everything the owning
		/// WebDropDown stores there, or two properties would overwrite each other.
		/// </summary>
		private const string NEXT_PAGE_TEXT = "P8";
		private const string PREVIOUS_PAGE_TEXT = "P9";
		private const string FIRST_PAGE_TEXT = "P10";
		private const string LAST_PAGE_TEXT = "P11";
		private const string QUICK_PAGES = "P12";

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="owner">The owning WebDropDown</param>
		public PagerSettings( WebDropDown owner )
		{
			this._webDropDown = owner;
		}
		
		/// <summary>
		/// Empty constructor required for Visual Studio
		/// </summary>
        public PagerSettings()
		{

		}
		#endregion // Constructor

		#region Properties

		#region PagerMode
		/// <summary>
		/// Gets/sets the PagerMode for this dropdown.
		/// </summary>
		[DefaultValue(typeof(PagerMode), "Numeric")	]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DD_P_PagerMode")]
		public PagerMode PagerMode
		{ 
			get
			{
				// Key 36 is numeric while the other settings use string keys; the fallback 0 is
				// cast to PagerMode and has to equal Numeric for the DefaultValue attribute and
				// IsEmpty to agree.
				return (PagerMode)this._webDropDown.RunBot.GetValue( 36, 0 );
			}
			set
			{
				this._webDropDown.RunBot.SetValue( 36, value );
			}
		} 
		#endregion // PagerMode

		#region QuickPages
		/// <summary>
		/// Gets/sets the QuickPages value. 
		/// </summary>
		[DefaultValue( 0 )]	
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DD_P_QuickPages")]
		public int QuickPages
		{ 
			get
			{
				// The fallback 0 matches DefaultValue(0); IsEmpty treats 0 as unset, so an
				// explicit 0 is indistinguishable from no value.
				return this._webDropDown.RunBot.GetValue( QUICK_PAGES, 0 );
			}
			set
			{
				this._webDropDown.RunBot.SetValue( QUICK_PAGES, value );
			}

		} 
		#endregion // QuickPages

		#region NextPageText
		/// <summary>
		/// Text for the next page button
		/// </summary>
		[DefaultValue( "&gt;" )]	
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DD_P_NextPageText")]
		public string NextPageText
		{ 
			get
			{
				// The captions are stored HTML-encoded: "&gt;" renders as ">", so the first-page
				// default "&lt;&lt;" shows as "<<".
				return this._webDropDown.RunBot.GetValue( PagerSettings.NEXT_PAGE_TEXT, "&gt;" );
			}
			set
			{
				this._webDropDown.RunBot.SetValue( PagerSettings.NEXT_PAGE_TEXT, value );
			}

		} 
		#endregion // NextPageText

		#region PreviousPageText
		/// <summary>
		/// Text for the previous page button
		/// </summary>
		[DefaultValue( "&lt;" )]	
		[NotifyParentProperty(true)]	
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DD_P_PreviousPageText")]
		public string PreviousPageText
		{ 
			get
			{
				return this._webDropDown.RunBot.GetValue( PagerSettings.PREVIOUS_PAGE_TEXT, "&lt;" );
			}
			set
			{
				this._webDropDown.RunBot.SetValue( PagerSettings.PREVIOUS_PAGE_TEXT, value );
			}

		} 
		#endregion // PreviousPageText

		#region FirstPageText
		/// <summary>
		/// Text for the first page button
		/// </summary>
		[DefaultValue( "&lt;&lt;" )]	
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DD_P_FirstPageText")]
		public string FirstPageText
		{ 
			get
			{
				return this._webDropDown.RunBot.GetValue( PagerSettings.FIRST_PAGE_TEXT, "&lt;&lt;" );
			}
			set
			{
				this._webDropDown.RunBot.SetValue( PagerSettings.FIRST_PAGE_TEXT, value );
			}

		} 
		#endregion // FirstPageText

		#region LastPageText
		/// <summary>
		/// Text for the last page button
		/// </summary>
		[DefaultValue( "&gt;&gt;" )]	
		[NotifyParentProperty(true)]	
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DD_P_LastPageText")]
		public string LastPageText
		{ 
			get
			{
				return this._webDropDown.RunBot.GetValue( PagerSettings.LAST_PAGE_TEXT, "&gt;&gt;" );
			}
			set
			{
				this._webDropDown.RunBot.SetValue( PagerSettings.LAST_PAGE_TEXT, value );
			}

		} 
		#endregion // LastPageText

		#region IsEmpty
		/// <summary>
		/// Returns whether any properties in this object has been explicitly set.
		/// </summary>
       
		public override bool IsEmpty
		{
			get
			{
				// Must match each getter's fallback and each DefaultValue attribute; if a default
				// changes in only one place, IsEmpty goes false for an untouched object and
				// ToString stops returning an empty string.
				return this.QuickPages == 0 && 
					this.PagerMode == Infragistics.Web.UI.ListControls.PagerMode.Numeric	&& 
					this.LastPageText == "&gt;&gt;" &&
					this.FirstPageText == "&lt;&lt;" &&
					this.PreviousPageText == "&lt;" &&
					this.NextPageText == "&gt;";			
			}
		}		
		#endregion // IsEmpty
		#endregion // Properties

		#region Overrides
		/// <summary>
		/// Returns the value used at design-time to represent this instance.
		/// </summary>
		/// <returns>Returns a string representation of this object.</returns>
		public override string ToString()
		{
			// An empty string lets the designer show nothing for an object still at all defaults.
			if( this.IsEmpty )
				return string.Empty;

			string localizedValue = SR.GetString("LD_HasData");
            // A missing or empty resource string falls back to the literal below, so the designer
            // never shows a blank for an object with data.
            if ( null != localizedValue && localizedValue.Length > 0 )
                return localizedValue;

			// return a default string
			return "(Has Data)";
		}
		
		#endregion // Overrides


	}
}
