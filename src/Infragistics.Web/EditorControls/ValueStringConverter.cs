/*
 * Turns slider values into strings for the designer and property grid. Any value that converts to
 * NaN under the slider's value type is shown as an empty string, and every other value uses the
 * standard string conversion.
 */
#region using

using System;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using Infragistics.Web.UI.EditorControls;


#endregion //using

namespace Infragistics.Web.UI.EditorControls 
{
	/// <summary>
	/// Internal class for handling ToString conversion of the slider values
	/// </summary>
	internal class ValueStringConverter : StringConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// Double is used unless the descriptor context's instance is a WebSlider, in which
				// case that slider's value type is used.
				SliderValueType valueType = SliderValueType.Double;

				if (context != null)
				{
					WebSlider editor = context.Instance as WebSlider;
					if (editor != null)
					{
						valueType = editor.ValueType;
					}
				}

				if (double.IsNaN(WebSlider.ObjectToDouble(value, valueType, false)))
				{
					return String.Empty;
				}
			}

			// Non-string targets and non-NaN values fall through to StringConverter.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
