using System;
using System.ComponentModel;


namespace Infragistics.Web.UI
{
    /// <summary>Causes properties to appear with a localized category.</summary>
    /// <example>Since CategoryAttribute uses the attribute default value paradigm, you can only set the category to one value without localization.
    /// To account for this, use the LocalizedCategoryAttribute in place of the standard CategoryAttribute.
    /// <code language="c#">
    /// // Adding a LocalizedCategoryAttribute to your MyTemperature property 
    /// // will cause it to appear in a "Temperature" category even in the localized UI.
    /// [LocalizedCategory("LC_Temperature")]
    /// public int MyTemperature
    /// {
    ///		get
    ///		{
    ///			return this.myTemperature;
    ///		}
    ///  }
    ///  </code>
    /// </example>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        ///<summary>Constructor for LocalizedCategoryAttribute object.</summary>
        ///<param name="category">Category for the property.</param>
        public LocalizedCategoryAttribute(string category) : base(category) { }

        ///<summary>Looks up the localized name of the category.</summary>
        ///<param name="value">string value</param>
        ///<returns>The localized category name.</returns>
        protected override string GetLocalizedString(string value)
        {
            // The base class passes the category key it was given. A missing key comes back as an
            // empty string rather than the key itself.
            return Infragistics.Web.UI.SR.GetString(value);
        }
    }
}
