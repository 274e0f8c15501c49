/*
 * Data-free marker attribute, allowed once per property or field; only its presence matters.
 */
using System;

namespace Infragistics.Web.UI.Framework.Persistence
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PersistenceIgnoreAttribute: Attribute
    {
        public PersistenceIgnoreAttribute()
        {
        }
    }
}
