using System;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Defines a date editor for the grid.
    /// </summary>
    public class DateTimeEditorProvider : EditorProvider<WebDateTimeEditor>
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DateTimeEditorProvider() { }
		/// <summary>
		/// Constructor with an id
		/// </summary>
		/// <param name="id"></param>
		public DateTimeEditorProvider(string id)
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
            // ok we only support DateTime.
            if (t.FullName.Contains("System.DateTime"))
            {
                // Substring test, so Nullable<DateTime> is accepted as well as DateTime.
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
