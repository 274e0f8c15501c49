using System;
using System.Web.UI;
using Infragistics.Web.UI.EditorControls;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Provides an editor that renders a textbox for the provider
    /// </summary>
    public class TextBoxProvider : EditorProvider<TextBoxEditor>
	{
        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        public TextBoxProvider() { }
		/// <summary>
		/// Constructor with an id.
		/// </summary>
		/// <param name="id"></param>
		public TextBoxProvider(string id)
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
            // Accepts every type, so this provider can be assigned to any column.
            return true;
        }
	}
}
