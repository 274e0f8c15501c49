using System;
using System.ComponentModel;
using System.Resources;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A subclass of CategoryAttribute that hooks up the SR layer
	/// to identify strings from the Resource file and to load
	/// them as Http localized pages for the PropertyGrid and
	/// other Http UI visible through Design or Runtime, within
	/// the Asp.NET environment.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)] 
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute 
	{
        /// <summary>
        /// Construct a new instance of the custom Http Category attribute object
        /// </summary>
        /// <param name="category"></param>
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

        /// <summary>
        /// Evaluates the localization of a string specified for a category attribute.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
		protected override string GetLocalizedString(string value) 
		{
			// The category text is used as a resource key. Because SR.GetString returns an empty
			// string rather than null, a missing key gives an empty category.
			return SR.GetString(value);
		}
	}


	/// <summary>
	/// A subclass of DescriptionAttribute that hooks up the SR layer
	/// to identify strings from the Resource file and to load
	/// them as Http localized pages for the PropertyGrid and
	/// other Http UI visible through Design or Runtime, within
	/// the Asp.NET environment.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)] 
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Makes the resource lookup happen only on the first read.
		/// </summary>
		private bool loaded = false;

        /// <summary>
        /// Construct a new instance of the custom Http Description attribute object
        /// </summary>
        /// <param name="description"></param>
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

        /// <summary>
        /// Overrides the Description type and adds the Localization of the text specified by the base type
        /// </summary>
		public override string Description 
		{
			get 
			{
				if (!loaded) 
				{
					// Set before the lookup so the lookup is not repeated even if it returns an
					// empty string.
					loaded = true;
                    // Before this assignment base.Description still holds the key passed to the
                    // constructor. Afterwards it holds the looked-up text, or an empty string if
                    // the key is missing.
                    DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
