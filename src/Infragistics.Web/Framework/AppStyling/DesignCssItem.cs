/*
 * Holds one design-time CSS declaration and its sort order, adding a trailing semicolon when the
 * value lacks one.
 */
using System; 

namespace Infragistics.Web.UI.Framework.AppStyling
{
    class DesignCssItem
    {
        internal String Value;
        internal Int32 Order;

        internal DesignCssItem(String val, Int32 order)
        {
            if (val[val.Length - 1] != ';') val += ";";
            this.Value = val;
            this.Order = order;
        }
    }
}
