using System;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Defines a date picker editor for the grid.
    /// </summary>
    public class DatePickerProvider : EditorProvider<WebDatePicker>
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DatePickerProvider() { }

		/// <summary>
		/// Constructor with an id
		/// </summary>
		/// <param name="id"></param>
		public DatePickerProvider(string id)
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
            // we only support DateTime.
            if (t.FullName.Contains("System.DateTime"))
            {
                // Reached for any FullName containing System.DateTime, so Nullable<DateTime>
                // qualifies as well.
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
