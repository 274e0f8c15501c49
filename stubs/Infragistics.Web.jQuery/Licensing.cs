// Stand-in for the absent licence classes of the jQuery controls' framework (UltraLicenseProvider,
// UltraProductInfoBase, UltraProductInfo). No licence can be had here: the provider always refuses.
using System;
using System.ComponentModel;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// A product a control can be licensed with, known by its key prefix.
    /// </summary>
    public abstract class UltraProductInfoBase
    {
        private string key;

        protected UltraProductInfoBase( string key )
        {
            this.key = key;
        }

        /// <summary>
        /// Gets the key prefix of the product.
        /// </summary>
        public string Key
        {
            get { return this.key; }
        }
    }

    /// <summary>
    /// A product of one version of the suite.
    /// </summary>
    public class UltraProductInfo : UltraProductInfoBase
    {
        public UltraProductInfo( string name, string registryPath, string key, Guid productId, bool isCurrent, ProductType productType, byte year, byte minorVersion )
            : base( key )
        {
        }

        /// <summary>
        /// Gets the products of newer versions: none is known here.
        /// </summary>
        public UltraProductInfoBase[] AllNewerProducts
        {
            get { return new UltraProductInfoBase[ 0 ]; }
        }
    }

    /// <summary>
    /// Licence provider of the controls. It refuses every request.
    /// </summary>
    public class UltraLicenseProvider : LicenseProvider
    {
        public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
        {
            if ( allowExceptions )
                throw new LicenseException( type, instance );
            return null;
        }

        /// <summary>
        /// Gets the licence of a control: none, it is refused.
        /// </summary>
        public static UltraLicense GetLicense( object component )
        {
            return null;
        }
    }
}
