namespace Infragistics.Web.UI
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	
	/// <summary>Specifies the default value for a property.</summary>
    /// <seealso cref="DefaultValueAttribute">DefaultValueAttribute</seealso>
	/// <remarks>This attribute is the localizeable version of the .net framework <see cref="DefaultValueAttribute">DefaultValueAttribute</see>.</remarks>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=true)]
	public sealed class LocalizedDefaultValueAttribute : DefaultValueAttribute
	{
		/// <summary>
		/// Caches the looked-up text. An empty string is not null, so a missing key is also cached
		/// after the first read.
		/// </summary>
		string _value;

		/// <summary>Constructs a <see cref="LocalizedDefaultValueAttribute" />.</summary>
		/// <param name="resourceId">The resource id of the value to which the property's default value is initialized.</param>
		public LocalizedDefaultValueAttribute(string resourceId) : base(resourceId)
		{
		}

		/// <summary>Gets the value.</summary>
		/// <value>The actual value, found by looking up the resource id in the resources.</value>
		public override object Value 
		{
			get 
			{
				if ( _value == null )
				{
					// The value is always returned as a string, whatever the type of the property
					// it describes.
					_value = Infragistics.Web.UI.SR.GetString( (string)base.Value);
				}

				return _value;
			}
		}
	}
}
