using System;


namespace Infragistics.Web.UI
{
    /// <exclude/>
    /// <summary>
    /// Attribute to indicates whether a property should be displayed in a property browser. Enables attribute object to be visible or hidden.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class BandEditorBrowsableAttribute : Attribute
    {
        /// <summary>
        /// Defaults to true, which matches the shared Default instance, Yes.
        /// </summary>
        private bool browsable = true;

        ///<summary>Initializes a new instance of the BandEditorBrowsableAttribute class using a Browsable property.</summary>
        ///<param name="browsable">If attribute is to be visable in the banding wizard, true; Attribute object is not checked hidden in the banding wizard, false.</param>
        public BandEditorBrowsableAttribute(bool browsable)
        {
            this.browsable = browsable;
        }

        /// <summary>
        /// Specifies the default BandEditorBrowsableAttribute state that is attribute is visable in banding wizard..
        /// </summary>
        public static readonly BandEditorBrowsableAttribute
            Yes = new BandEditorBrowsableAttribute(true);

        /// <summary>
        /// Specifies that BandEditorBrowsableAttribute is not checked hidden in the banding wizard.
        /// </summary>
        public static readonly BandEditorBrowsableAttribute
            No = new BandEditorBrowsableAttribute(false);

        /// <summary>
        /// Specifies the default value for the BandEditorBrowsableAttribute, which is Yes.
        /// </summary>
        public static readonly BandEditorBrowsableAttribute
            Default = Yes;

        ///<summary>Tests whether the objects for this instance of BandEditorBrowsableAttribute are equal.</summary>
        ///<param name="obj">The System.Object to compare against the current instance for equality.</param>
        ///<returns>A Boolean value; true if the values of the obj parameter are equal to the values for the current instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            BandEditorBrowsableAttribute other = obj as BandEditorBrowsableAttribute;
            // Compares only the Browsable flag, so any two instances that have the same flag are
            // treated as equal.
            return (other != null) && other.Browsable == this.browsable;
        }

        /// <summary>
        /// Returns the hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        ///<returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Uses the same flag as Equals, so equal instances always produce the same hash code.
            return this.browsable.GetHashCode();
        }

        /// <summary>
        /// Determines whether the current BandEditorBrowsableAttribute instance is the
        /// default state for a BandEditorBrowsableAttribute type object.
        /// </summary>
        /// <returns>
        /// true if this instance equals the default state; otherwise, false.
        /// </returns>
        public override bool IsDefaultAttribute()
        {
            // Returns true only when Browsable is true.
            return this.Equals(Default);
        }

        /// <summary>
        /// Gets whether the member is visible in the banding wizard.
        /// </summary>
        /// <value>
        /// true if the member is browsable; otherwise, false.
        /// </value>
        public bool Browsable { get { return this.browsable; } }
    }
}
