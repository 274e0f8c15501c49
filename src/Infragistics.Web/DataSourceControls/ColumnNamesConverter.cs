/*
 * Converts between a delimited string and an array of column names, the conversion DataRelation's
 * ParentColumns and ChildColumns properties declare. Parsing splits on the first character of the
 * culture's list separator and trims each name, while formatting joins with the whole separator
 * string.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Web.UI.DataSourceControls
{
	public class ColumnNamesConverter : TypeConverter
	{
		#region TypeConverter Interface Methods

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			if ( sourceType == typeof( string ) )
			{
				return true;
			}

			return false;
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			string strVal = value as string;
			
			if ( strVal != null )
			{
				// An empty string yields an empty array instead of a one-element array holding an
				// empty name.
				if ( strVal.Length == 0 )
					return new string[] { };

				// With a "," separator, "id, name" splits into "id" and " name", and the loop
				// below trims these to "id" and "name".
				string [] items = strVal.Split( new char[] { culture.TextInfo.ListSeparator[ 0 ] } );
				for ( int i = 0; i < items.Length; i++ )
				{
					items[ i ] = items[ i ].Trim();
				}	
				
				return items;
			}

			throw GetConvertFromException( value );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) )
			{
				string [] val = value as string[];
				// A null or non-array value formats as an empty string.
				if ( val == null )
					return string.Empty;

				return string.Join( culture.TextInfo.ListSeparator, val );
			}

			throw GetConvertToException( value, destinationType );
		}

		#endregion

	}
}
