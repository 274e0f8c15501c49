using System.Reflection;
using System;

[assembly: System.Security.AllowPartiallyTrustedCallers()]

namespace System.Drawing
{
    /// <summary>
    /// Indicates that all bitmaps for classes in this assembly should be looked for in this assembly, instead of where the 
    /// class is.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Assembly)]
    internal class BitmapSuffixInSameAssemblyAttribute: Attribute
    {
        /// <summary>
        /// Creates a new BitmapSuffixInSameAssemblyAttribute.
        /// </summary>
        public BitmapSuffixInSameAssemblyAttribute()
        {
        }
    }
}
