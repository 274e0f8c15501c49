/*
 * Defines an attribute, placed on classes, that carries one flag saying whether band levels are
 * supported. Instances are compared by that flag alone, so preset and newly built instances with
 * the same flag count as equal.
 */
using System;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.GridControls;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    #region BandLevelSupportAttribute

    /// <summary>
    /// Metadata attribute that indicates if the visual component supports band levels or not
    /// 
    /// Used to determine if the GridView component supports band levels
    /// </summary>
    [AttributeUsage( AttributeTargets.Class )]
    internal class BandLevelSupportAttribute : Attribute
    {
        #region Private vars

        /// <summary>
        /// Starts as true, but the only constructor overwrites it with its argument.
        /// </summary>
        bool hasBandLevelSupport = true;

        #endregion // Private vars

        #region Constructor

        public BandLevelSupportAttribute( bool hasBandLevelSupport )
        {
            this.hasBandLevelSupport = hasBandLevelSupport;
        }

        #endregion // Constructor

        #region Properties

        public bool HasBandLevelSupport
        {
            get
            {
                return hasBandLevelSupport;
            }
        }

        #endregion // Properties

        #region Methods and Attribute overrides

        public override bool IsDefaultAttribute()
        {
            return Equals( Default );
        }

        /// <summary>
        /// Returns true for the same instance, or for any BandLevelSupportAttribute whose flag
        /// matches. Null or any other type gives false.
        /// </summary>
        public override bool Equals( object obj )
        {
            if ( obj == this )
            {
                return true;
            }

            BandLevelSupportAttribute att = obj as BandLevelSupportAttribute;
            return ( att != null ) && ( att.HasBandLevelSupport == HasBandLevelSupport );
        }

        #endregion // Methods and Attribute overrides

        #region All

        /// <summary>
        /// Default and Yes both hold true, so they are equal and both report IsDefaultAttribute as
        /// true. No is the one preset that differs.
        /// </summary>
        public static readonly BandLevelSupportAttribute Default = new BandLevelSupportAttribute( true );

        public static readonly BandLevelSupportAttribute No = new BandLevelSupportAttribute( false );

        public static readonly BandLevelSupportAttribute Yes = new BandLevelSupportAttribute( true );

        #endregion //All        
    }

    #endregion // BandLevelSupportAttribute
}
