using System;

namespace Infragistics.Web.UI.Framework {
    /// <summary>
    /// An attribute that can be placed on properties to indicate whether the UI should automatically switch to design view
    /// when the property value changes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class SwitchToDesignViewAttribute : Attribute {

        /// <summary>
        /// The constructor always overwrites this initial value. IsAllowed can still change it
        /// afterwards.
        /// </summary>
        private bool allow = true;

        /// <summary>
        /// Constructor!
        /// </summary>
        public SwitchToDesignViewAttribute(bool automatically) {
            this.allow = automatically;
        }

        /// <summary>
        /// Gets whether the IDE devtime code can automatically switch to design view.
        /// </summary>
        public bool IsAllowed {
            get {
                return allow;
            }
            set {
                this.allow = value;
            }
        }
    }
}
