using System;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Defines a slider editor for the grid.
    /// </summary>
    public class SliderProvider : EditorProvider<WebSlider>
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SliderProvider() { }

		/// <summary>
		/// Constructor with an id.
		/// </summary>
		/// <param name="id"></param>
		public SliderProvider(string id)
		{
			// A null or empty id leaves ID unset.
			if (id != null && id.Length > 0)
				this.ID = id;
		}

		/// <summary>
		/// Determines whether the editor is able to edit the specifed type.
		/// </summary>
		/// <param name="t">The type to examine.</param>
		/// <returns></returns>
        protected override bool CanEditType(Type t)
        {
            string typeName = t.FullName;

            // Exact FullName comparisons, so nullable types are rejected. DateTime is accepted
            // alongside the numeric types, and System.SByte is not listed.
            if (typeName == "System.Int16"
                || typeName == "System.Int32"
                || typeName == "System.Int64"
                || typeName == "System.UInt16"
                || typeName == "System.UInt32"
                || typeName == "System.UInt64"
                || typeName == "System.Decimal"
                || typeName == "System.Double"
                || typeName == "System.Single"
                || typeName == "System.Byte"
                || typeName == "System.DateTime")
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Returns the name of the client provider class for this editor.
		/// </summary>
		/// <value></value>
        protected override string ClientObjectClassName
		{ get { return "Infragistics.Web.UI.SliderProvider"; } }
	}
}
