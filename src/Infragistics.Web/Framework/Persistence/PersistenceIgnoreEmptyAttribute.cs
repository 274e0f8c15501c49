/*
 * Attribute allowed once per property or field carrying one flag, IgnoreEmpty; the parameterless
 * constructor leaves it true and the other constructor sets it explicitly.
 */
using System;

namespace Infragistics.Web.UI.Framework.Persistence
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PersistenceIgnoreEmptyAttribute : Attribute
    {
        private bool ignoreEmpty = true;

        public PersistenceIgnoreEmptyAttribute()
        {
        }

        public PersistenceIgnoreEmptyAttribute(bool ignoreEmpty)
        {
            this.ignoreEmpty = ignoreEmpty;
        }

        public bool IgnoreEmpty
        {
            get { return ignoreEmpty; }
        }
    }
}
