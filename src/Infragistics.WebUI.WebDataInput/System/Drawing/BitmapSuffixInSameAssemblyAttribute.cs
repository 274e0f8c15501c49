/*
 * Declares an empty marker attribute that can only be applied to an assembly and carries no data.
 */
namespace System.Drawing {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    
    
    [AttributeUsage(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute {
		
		public BitmapSuffixInSameAssemblyAttribute() {
		}
	}
}
