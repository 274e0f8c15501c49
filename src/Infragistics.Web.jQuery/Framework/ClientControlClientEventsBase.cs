using System;
using System.Collections;
using System.Text;

using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.Framework
{
	/// <summary>
	/// Base class for all client sites that wrap client side events
	/// </summary>
	public abstract class ClientControlClientEventsBase : ClientObjectBase
	{
		protected const int NumberOfProperties = 0;

		#region Members

		/// <summary>
		/// Index in this list is the id passed to GetProperty and SetProperty, so names must be
		/// added in the same order as the ids subclasses use.
		/// </summary>
		private ArrayList _nameList = new ArrayList();

		#endregion // Members

		#region Constructor

		/// <summary>
		///  Constructor
		/// </summary>
		protected ClientControlClientEventsBase( ClientControlMain owner, bool trackViewState  ) : base( trackViewState )
		{
			this._control = owner;
		}

		#endregion // Constructor

		#region  FX Methods - Needs to be protected because this class  are subclassed Properites per implementations

		#region AddNames

		/// <summary>
		/// Used to add names to the list of client-side events on first load.
		/// (Only needs to be done once!)
		/// </summary>
		protected void AddNames( string[] propNames  )
		{
			// Names are appended, never replaced; calling this twice duplicates every entry and
			// shifts nothing, so it belongs in one-time setup.
			for( int i = 0; i < propNames.Length; i++ )
			{
				this._nameList.Add( propNames[i] );
			}
		}

		#endregion // AddNames

		#region GetClientEventNameList

		/// <summary>
		/// Gets the list containing the client-side names of the events 
		/// specified at runtime. 
		/// </summary>
		protected virtual System.Collections.ArrayList GetClientEventNameList()
		{
			// we return the name list here, but subclasses may override the method.
			return this._nameList;
		}

		#endregion // GetClientEventNameList

		#region GetProperty
		
		/// <summary>
		/// Used to get the client-side event name of the specified ID.
		/// </summary>
		protected string GetProperty( int id )
		{
			ArrayList nameArray = this.GetClientEventNameList();
			// Valid ids run from 0 to Count - 1; anything else throws rather than reading an
			// unrelated key.
			if ( id >= nameArray.Count || id < 0 )
			{
				throw new ArgumentException( string.Format( SR.GetString( "LE_CE_GetProperty" ), id ) );
			}

			// An event never set reads back as an empty string, which IsEmpty and ToOption treat
			// as unset.
			return this.GetValue( (string)nameArray[id], string.Empty );
		}

		#endregion // GetProperty

		#region SetProperty

		/// <summary>
		/// Used to set the value of the specified client-side event. 
		/// </summary>
		protected void SetProperty( int id, string value )
		{
			ArrayList nameArray = this.GetClientEventNameList();
			if ( id >= nameArray.Count || id < 0 )
			{
				throw new ArgumentException( string.Format( SR.GetString( "LE_CE_SetProperty" ), id ) );
			}

			// Trimmed before the check so surrounding whitespace is neither rejected as a space
			// nor stored.
			value = value.Trim();
			// These characters would break the "name:value" list that ToOption writes into the
			// widget options, so the value is refused rather than stored.
			if ( value.IndexOfAny( _illegalChars ) >= 0 )
			{
				throw new ArgumentException( SR.GetString( "LE_CE_InvalidChars" ), value );
			}

			this.SetValue( (string)nameArray[id], value );
		}

		#endregion // SetProperty

		#endregion // FX Methods - Needs to be protected because this class  are subclassed Properites per implementations

		#region Base Class Overrides

		#region IsEmpty

		/// <summary>
		/// Whether no events have been set. 
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				int max = this.GetClientEventNameList().Count;
				// Walks ids from Count - 1 down to 0 and stops at the first non-empty handler.
				while( max-- > 0  )
				{
					if ( this.GetProperty( max ).Length > 0 ) 
					{ 
						return false;
					}
				}

				return true;
			}
		}
		
		#endregion // IsEmpty

		#region ToString

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        public override string ToString()
		{
			if ( this.IsEmpty )
			{
				return string.Empty;
			}

			return SR.GetString( "LD_HasData" ) ?? "(Has Data)";
		}

		#endregion // ToString

		#region ToOption

		/// <summary>
		/// Emits "name:handler" pairs joined by commas, e.g. "Click" set to "onClick" gives
		/// "click:onClick"; unset events are skipped.
		/// </summary>
		protected override string ToOption()
		{
			if ( this.IsEmpty )
			{
				return string.Empty;
			}

			
			Type t = this.GetType();
			string streamString = string.Empty;

			foreach ( string optionName in GetClientEventNameList() )
			{
				// Reflection looks up a public property whose name equals the stored event name,
				// so each name in the list needs a matching property or this yields null and the
				// next line throws.
				var option      = t.GetProperty( optionName );
				var optionValue = option.GetValue( this, null ).ToString();

				if ( !string.IsNullOrEmpty( optionValue ) )
				{
					if ( streamString.Length > 0 )
						streamString += ",";

					// All events should be camel cased, starting with the lowercase
					streamString += string.Format( "{0}:{1}", ( optionName[0].ToString().ToLower() + optionName.Substring( 1 ) ), optionValue );
				}
			}
			
			return streamString;
		}

		/// <summary>
		/// Characters that are illegal in event names. 
		/// </summary>
		private static char[] _illegalChars = new char[] { ' ', ',', ';', ':', '\'', '"', '(', '[' };

		#endregion // ToOption

		#endregion // Base Class Overrides
	}
}
