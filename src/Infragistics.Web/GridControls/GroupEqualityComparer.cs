using System;
using System.Collections.Generic;
using System.Collections;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Provides base implementation for custom comparer's used for grouping values together.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class GroupEqualityComparer<T> : IGroupEqualityComparer, IEqualityComparer
    {
        #region GroupEqualityComparer<T> Members

        /// <summary>
        /// When overriden in derived classes determines by the given generic types whether to the equal are not.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public abstract bool Equals( T x, T y );

        /// <summary>
        /// When overriden in derived classes returns a string representation of text to be used for a given value for grouping.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public abstract string GroupName( T value );

        #endregion



        #region IGroupEqualityComparer Members

        /// <summary>
        /// Returns the group name given the value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string IGroupEqualityComparer.GroupName( object value )
        {
            // A null value is passed on as default(T): null for reference types, zero or false for
            // value types.
            if ( value == null )
                return GroupName( default( T ) );

            // A non-null value that is not a T throws InvalidCastException.
            return GroupName( ( T )value );
        }

        #endregion

        #region IEqualityComparer Members

        /// <summary>
        /// Overriden internally to call the typed version of the method
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        bool IEqualityComparer.Equals( object x, object y )
        {
            if ( null == x && null == y )
                return true;

            // Null equals only null, so the typed Equals never receives null from here.
            if ( null == x || null == y )           
                return false;

            return Equals( ( T )x, ( T )y );
        }

        /// <summary>
        /// Overriden internally for backwards compat
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        int IEqualityComparer.GetHashCode( object obj )
        {
            if ( null == obj )
                return 0;

            // The typed Equals alone decides equality, so every value shares one hash and
            // hash-based lookups fall back to Equals to form the groups.
            return 0;
        }

        #endregion
    }
}
