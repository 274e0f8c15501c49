using System;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Defines a mask editor for the grid.
    /// </summary>
    public class MaskEditorProvider : EditorProvider<WebMaskEditor>
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public MaskEditorProvider() { }
		/// <summary>
		/// Constructor with an id
		/// </summary>
		/// <param name="id"></param>
		public MaskEditorProvider(string id)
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
            // ok we only support text
            if (t.FullName == "System.String")
                return true;

            // Any type other than exactly System.String ends here, including nullable value types.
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
