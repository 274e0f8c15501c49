using System;
using System.Reflection;

namespace System.Drawing
{
    /// <summary>
    /// Indicate that this graphics resource is in the same look and feel assembly as this attribute.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly)]
    internal class BitmapSuffixInSameAssemblyAttribute : Attribute
    {
        /// <summary>
        /// Carries no data, so only whether the assembly has this attribute can matter.
        /// </summary>
        public BitmapSuffixInSameAssemblyAttribute() { }
    }
}
