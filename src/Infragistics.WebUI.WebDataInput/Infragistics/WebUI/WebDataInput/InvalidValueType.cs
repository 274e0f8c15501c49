using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebDataInput
{
	#region InvalidValueType

	/// <summary>
	/// Specifies when a currency editor will render itself with invalid value status
	/// </summary>
	public enum InvalidValueType
	{
		/// <summary>
		/// The currency editor will be in an invalid status.
		/// </summary>
		Invalid = 0,

		/// <summary>
		/// The currency editor will be in an invalid status when its value is out of the minimum and maximum values range
		/// </summary>
		MinMaxLimit = 1,
                
		/// <summary>
		/// The currency editor will be in an invalid status when the value is too long for the field.
		/// </summary>
		FieldValue = 2
	}
	#endregion // InvalidValueType
}
