namespace Infragistics.WebUI.UltraWebChart 
{
	using System;
	using System.Web.UI;
	using System.ComponentModel;

	
	/// <summary>
	/// Helper class for the designer.
	/// </summary>
	/// <exclude/>
	[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never) ]
	public class DesignUtil
	{
		/// <summary>
		/// Get type of PlaceHolder for Resources.Appearance namespaces.
		/// </summary>
		public static Type GetResourcesAppearancePlaceHolderType()
		{
			// Returns a type from the Resources.Appearance assembly, which gives the designer a
			// handle to that assembly.
			return typeof(Infragistics.UltraChart.Resources.Appearance._PlaceHolder);
		}

		/// <summary>
		/// Get type of PlaceHolder for Data namespaces.
		/// </summary>
		public static Type GetDataPlaceHolderType()
		{
			// Returns a type from the Data assembly, in the same way as for the appearance
			// namespace.
			return typeof(Infragistics.UltraChart.Data._PlaceHolder);
		}
	}
}
