using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Client data bot for handling data types and conversions. 
    /// </summary>
    public class ClientDataBot
    {
		/// <summary>
		/// Converts the specified object to the generic type.
		/// </summary>
		public static T ChangeType<T>(object value)
		{
			// The cast throws if the converted value is null and T is a value type.
			return (T)ChangeType(value, typeof(T));
		}

		/// <summary>
		/// Gets the object of the value type from the specifed object
		/// </summary>
		/// <param name="value">Object instance that's being converted</param>
		/// <param name="toType">The type to convert to</param>
		/// <returns>object value</returns>
		/// <remarks>Framework bug (2003) ChangeType doesnt work with Nullable types,
		/// must explicity pass underlying type to avoid InvalidCastException</remarks>
		public static object ChangeType(object value, Type toType)
		{
			if (toType == null)
				throw new ArgumentNullException(SR.GetString("DB_EX_ConvertTypeNull"));

			// Null in gives null out for every target type.
			if (value == null)
				return null;

			Type fromType = value.GetType();
			if (toType.Equals(fromType))
				return value;

			// Nullable targets convert to their underlying type, e.g. int? becomes int.
			if (toType.IsGenericType && toType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
			{
				NullableConverter converter = new NullableConverter(toType);
				toType = converter.UnderlyingType;
			}

			if (typeof(Guid) == toType)
			{
				// Guids are built only from strings; any other source type throws
				// InvalidCastException.
				if (typeof(string) != fromType)
				{
					throw new InvalidCastException();
				}

				return new Guid(value.ToString());
			}

			// Enums parse from the value's text, so both names and numeric strings are accepted.
			if (toType.IsEnum)
				return Enum.Parse(toType, value.ToString());

			return Convert.ChangeType(value, toType);
		}

        /// <summary>
        /// Provides support to check if value1 is greater than value2, in its Object data type.
        /// </summary>
        /// <param name="value1">First object</param>
        /// <param name="value2">The object to be compared with value1</param>
        /// <returns>Returns a positive value if value1 is greater than value2. returns a negative value if value1 is less than value2</returns>
		public static int Compare( object value1, object value2 )
        {
			// Null and DBNull rank equal to each other and below everything else.
			if (value1 == null || value1 is DBNull)
			{
				if (value2 == null || value2 is DBNull)
				{
					return 0;
				}
			}
        
			if (value1 == null || value1 is DBNull)
				return -1;
			if (value2 == null || value2 is DBNull)
				return 1;        
    
			Type t = value1.GetType();
			if ( typeof(Guid) == t )
			{
				return ((Guid)value1).CompareTo(ChangeType(value2, t));
			}

            // value2 is first converted to value1's type, so 5 compared with "5" returns 0; a
            // failed conversion throws.
            return System.Collections.Comparer.Default.Compare( value1, ChangeType( value2, t ) );
        }
    }
}
