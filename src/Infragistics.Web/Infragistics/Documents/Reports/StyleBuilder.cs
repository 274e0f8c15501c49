/*
 * Builds one block of CSS declarations, one per line, turning colors, enums, units and border
 * settings into CSS text. The typed AddStyle overloads skip empty or NotSet values and pass the
 * rest to AddStyle(name, value), which writes a tab-indented "name: value;" line. ToString returns
 * everything added so far.
 */
using System;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

namespace Infragistics.Documents.Reports
{
	class StyleBuilder
	{
        StringBuilder styles = new System.Text.StringBuilder();

        /// <summary>
        /// Raw declaration text is appended as given. A semicolon is added only if the trimmed text
        /// does not already end with one, and null or empty input adds nothing.
        /// </summary>
        public void AddStyle(string style)
        {
            if (!string.IsNullOrEmpty(style))
            {
                styles.Append(style);
                if (!style.TrimEnd().EndsWith(";"))
                {
                    styles.Append(";");
                }
                styles.Append(Environment.NewLine);
            }
        }
        
        public void AddStyle(string name, string value)
        {
            styles.Append("\t" + name + ": " + value + ";" + Environment.NewLine);
        }

        public void AddStyle(string name, Color value)
        {
            if (!value.IsEmpty)
                AddStyle(name, GetColorValue(value));
        }

        /// <summary>
        /// Enum names become lowercase CSS keywords with underscores turned into hyphens, so a
        /// member named Inline_Block becomes inline-block. NotSet is skipped, as is any value with
        /// no defined name, because Enum.GetName returns null for it.
        /// </summary>
        public void AddStyle(string name, Enum value)
        {
            string enumStringValue = GetEnumValue(value);
            if (value != null && !string.IsNullOrEmpty(enumStringValue) && enumStringValue != "NotSet")
            {
                string stringValue = enumStringValue.Replace("_", "-").ToLower();
                AddStyle(name, stringValue);
            }
        }

        public void AddStyle(string name, Unit value)
        {
            if (!value.IsEmpty)
                AddStyle(name, value.ToString());
        }

        public void AddStyle(string name, object value)
        {
            // If we're attempting to apply a certain property on an element, we want to apply it even if it's empty. Otherwise
            // some inherited property may be applied that we don't want.
            if (value != null)
                AddStyle(name, value.ToString());
            else
                AddStyle(name, string.Empty);
        }

        /// <summary>
        /// When style, width and color are all set, one shorthand "name: style width color" is
        /// written. Otherwise each part that is set becomes its own -style, -color or -width
        /// declaration, and nothing is written if every part is unset.
        /// </summary>
        public void AddBorder(string borderName, BorderStyle borderStyle, Unit width, Color color)
        {
            string styleValue = GetEnumValue(borderStyle);
            string colorValue = GetColorValue(color);

            if (borderStyle != BorderStyle.NotSet && !width.IsEmpty && !color.IsEmpty)
            {
                AddStyle(borderName, styleValue + " " + width.ToString() + " " + colorValue);
                return;
            }

            if (borderStyle != BorderStyle.NotSet)
                AddStyle(borderName + "-style", styleValue);

            if (!color.IsEmpty)
                AddStyle(borderName + "-color", colorValue);

            if (!width.IsEmpty)
                AddStyle(borderName + "-width", width);
        }

        public bool HasStyles
        {
            get { return styles.Length > 0; }
        }

        public override string ToString()
        {
            return styles.ToString();
        }

        private string GetEnumValue(Enum value)
        {
            return Enum.GetName(value.GetType(), value);
        }

        private string GetColorValue(Color value)
        {
            return ColorTranslator.ToHtml(value);
        }
	}
}
