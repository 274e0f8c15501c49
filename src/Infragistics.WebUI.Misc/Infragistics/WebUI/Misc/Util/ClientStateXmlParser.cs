/*
 * Copies client-sent XML state onto an existing object graph. Each attribute of a node is
 * URL-decoded, converted with the matching property's TypeConverter and assigned by name. Each
 * child element recurses into the current value of the property it names. An array target is
 * filled from child nodes that carry Index and Value attributes. A property marked with
 * LinkedEventAttribute is first passed to a control method named by that attribute, and it is set
 * directly only when that method returns false.
 */
using System;
using System.ComponentModel;
using System.Xml;

using System.Web;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc;

namespace Infragistics.WebUI.Misc.Util
{
    #region ClientStateXmlParser
    public class ClientStateXmlParser
    {
        /// <summary>
        /// Static version that assumes no case conversions are required
        /// </summary>
        /// <param name="node"></param>
        /// <param name="currentObj"></param>
        public static void ProcessXmlData(WebControl control, XmlNode node, object currentObj)
        {
            // Passing false means attribute and element names must match property names exactly,
            // letter case included.
            ProcessXmlData(control, node, currentObj, false);
        }

        public static void ProcessXmlData(WebControl control, XmlNode node, object currentObj, bool ignoreCase)
        {
            // A null target ends the recursion quietly, for example when a child element names a
            // property whose current value is null.
            if (node == null || currentObj == null)
            {
                return;
            }

            object val = null;
            if (currentObj is Array)
            {
                // System.Array logic
                Array array = (Array)currentObj;
                foreach (XmlNode childnode in node.ChildNodes)
                {
                    if (childnode != null &&
                        childnode.Attributes != null &&
                        childnode.Attributes["Index"] != null &&
                        childnode.Attributes["Value"] != null)
                    {
                        // Convert.ToInt32 throws on a non-numeric index, and SetValue throws on an
                        // index outside the array's bounds; neither case is skipped.
                        int index = Convert.ToInt32(childnode.Attributes["Index"].Value);
                        val = HttpUtility.UrlDecode(childnode.Attributes["Value"].Value);
                        // When the element type's converter cannot read a string, the decoded
                        // string itself is passed to SetValue.
                        TypeConverter converter = TypeDescriptor.GetConverter(array.GetType().GetElementType());
                        if (converter != null && converter.CanConvertFrom(typeof(string)))
                        {
                            val = converter.ConvertFromString((string)val);
                        }
                        array.SetValue(val, index);
                    }
                }
            }
            else
            {
                // normal public copy logic
                foreach (XmlAttribute a in node.Attributes)
                {
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(currentObj).Find(a.Name, ignoreCase);

                    if (pd != null)
                    {
                        val = HttpUtility.UrlDecode(a.Value);

                        // A property typed as object takes the decoded string as it is, because
                        // the conversion below is skipped for it.
                        if (pd.Converter.CanConvertFrom(typeof(String)) ||
                            pd.PropertyType == typeof(object))
                        {
                            if (pd.PropertyType != typeof(object))
                            {
                                val = pd.Converter.ConvertFromString((string)val);
                            }
                            Attribute linkedEventAttribute = pd.Attributes[typeof(LinkedEventAttribute)];
                            bool assigned = false;
                            if (linkedEventAttribute != null)
                            {
                                // The method is found by name on the control's runtime type and
                                // gets the converted value; it must return a bool, and true means
                                // the value was handled there.
                                System.Reflection.MethodInfo m = control.GetType().GetMethod(((LinkedEventAttribute)linkedEventAttribute).EventName);
                                assigned = (bool)m.Invoke(control, new object[] { val });
                            }
                            if (!assigned)
                            {
                                pd.SetValue(currentObj, val);
                            }
                        }
                    }
                }

                foreach (XmlNode nodeChild in node.ChildNodes)
                {
                    // The property's existing value is filled in place and never replaced, so
                    // read-only sub-objects such as nested styles can still take state.
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(currentObj).Find(nodeChild.Name, ignoreCase);
                    if (pd != null)
                    {
                        ProcessXmlData(control, nodeChild, pd.GetValue(currentObj), ignoreCase);
                    }
                }
            }
        }
    }
    #endregion ClientStateXmlParser

    //region LinkedEventAttributes
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    internal sealed class LinkedEventAttribute : Attribute
    {
        internal string eventName;

        internal LinkedEventAttribute(string eventName)
        {
            this.eventName = eventName;
        }

        internal string EventName { get { return eventName; } }
    }
    //endregion LinkedEventAttributes
}
