/*
 * Turns a Parameters value into an LW_PARAMETER XML element that the result classes append as
 * child elements.
 */
using System.Xml.Linq;

namespace LWNextGenerationIISO
{
    class CommonFunctions
    {
        internal static XElement CreateParameter(Parameters parameter)
        {
            // parametervalue becomes the element text and the other three fields become
            // attributes; a null name, label or type makes XAttribute throw ArgumentNullException.
            return new XElement("LW_PARAMETER",
                                parameter.parametervalue,
                                new XAttribute("name", parameter.name),
                                new XAttribute("label", parameter.label),
                                new XAttribute("type", parameter.type));
        }

    }

    struct Parameters
    {
        public string name;
        public string label;
        public string type;
        public string parametervalue;

        public Parameters(string name, string label, string type, string parametervalue)
        {
            this.name = name;
            this.label = label;
            this.type = type;
            this.parametervalue = parametervalue;
        }

    }

}
