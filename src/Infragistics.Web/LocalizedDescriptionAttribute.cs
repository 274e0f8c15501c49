using System;
using System.ComponentModel;


namespace Infragistics.Web.UI
{
    /// <summary>Causes properties to appear with a localized comment.</summary>
    /// <example>Since DescriptionAttribute uses the attribute default value paradigm, you can only set the description to one value without localization.
    /// To account for this, use the LocalizedDescriptionAttribute in place of the standard DescriptionAttribute.
    /// <code language="c#">
    /// // Adding a LocalizedDescriptionAttribute to your MyTemperature property 
    /// // will cause it to appear with a decription of "MyTemperature is the declaration for..." even in the localized UI.
    /// [LocalizedDescription("LD_MyTemperature")]
    /// public int MyTemperature
    /// {
    ///		get
    ///		{
    ///			return this.myTemperature;
    ///		}
    ///		set
    ///		{
    ///			this.myTemperature = value;
    ///		}
    ///	}
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Keeps the resource lookup to a single time per attribute instance. After that,
        /// DescriptionValue holds the localized text in place of the key.
        /// </summary>
        private bool isLoaded;

        ///<summary>Constructor for LocalizedDescriptionAttribute object.</summary>
        ///<param name="description">Description for given attribute.</param>
        public LocalizedDescriptionAttribute(string description) : base(description) { }

        ///<summary>Gets the localized description.</summary>
        public override string Description
        {
            get
            {
                if (!this.isLoaded)
                {
                    // The flag is set before the lookup. If the lookup throws, later reads return
                    // the key rather than trying again.
                    this.isLoaded = true;
                    // A key that is not found yields an empty string, so the property will show no
                    // description at all.
                    this.DescriptionValue = Infragistics.Web.UI.SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
