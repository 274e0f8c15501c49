using System;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Defines an editor for interacting with percentages.
    /// </summary>
    public class PercentEditorProvider : EditorProvider<WebPercentEditor>
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PercentEditorProvider() { }
		/// <summary>
		/// Constructor with an id
		/// </summary>
		/// <param name="id"></param>
		public PercentEditorProvider(string id)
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

            // Substring tests on FullName, so Nullable forms of the listed numeric types are
            // accepted as well.
            if (typeName.Contains("System.Double")
                || typeName.Contains("System.Single")
                || typeName.Contains("System.Decimal")
                || typeName.Contains("System.Int32")
                || typeName.Contains("System.Int16")
                || typeName.Contains("System.Int64")
                || typeName.Contains("System.UInt16")
                || typeName.Contains("System.UInt32")
                || typeName.Contains("System.UInt64")
                || typeName.Contains("System.Byte")
                || typeName.Contains("System.SByte"))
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
        {
            get
            {
                // Uses the shared text editor client class.
                return "Infragistics.Web.UI.TextEditorProvider";
            }
        }
	}
}
