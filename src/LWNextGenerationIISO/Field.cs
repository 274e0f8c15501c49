/*
 * Holds a single piece of text behind a settable Text property.
 */
using System;

namespace LWNextGenerationIISO
{
    public class Field
    {
        private string text;
        public Field()
        {
            text = "";
        }
        public Field(string fieldText)
        {
            // A null or empty argument is skipped, so text stays null, whereas the parameterless
            // constructor sets it to an empty string.
            if (!String.IsNullOrEmpty(fieldText))
            {                
                text = fieldText;
            }
        }
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }
}
