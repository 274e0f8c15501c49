/*
 * Supplies the product list that a licensed control is checked against when it is marked with this
 * attribute, as the video player control is with its component name. A static constructor builds
 * the list once from a fixed version string. It derives two two-digit version strings from that
 * version and appends them to two-digit prefixes to form each product key. Every instance forwards
 * its component name to the base class, and LicensedWithProducts hands back the same shared array
 * no matter which control the attribute decorates.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Security.ApplicationBlocks.LicenseManager;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// This class is used whenever one creates a licensed-controls so that once the control is added in a
    /// web page, the license of the control will be checked at runtime.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class )]
    sealed internal class UltraLicenseAttribute : UltraLicenseAttributeBase
    {
        /// <summary>
        /// Filled only by the static constructor and shared by all instances of the attribute, so
        /// every licensed control sees the same product entries.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;

        /// <summary>
        /// The runtime runs this once, before the type is first used, so products is already filled
        /// when any LicensedWithProducts call reads it.
        /// </summary>
        static UltraLicenseAttribute()
        {
            System.Version version = new System.Version( "16.1.20161.1000" );

            // The major and minor parts are narrowed to byte; the parsed values 16 and 1 fit, and
            // the same two numbers are passed to every product entry below.
            byte year = (byte)version.Major;
            byte minorVersion = (byte)version.Minor;

            // Worked through with the parsed version: 16 * 2 + 1 - 23 + 14 = 24.
            int intVer = year * 2 + minorVersion - 23 + 14;
            // The "00" format pads to at least two digits, so 24 gives "24" and a result of 5
            // would give "05"; a result of 100 or more would give three digits and lengthen every
            // key.
            string sVer = intVer.ToString( "00" );
            // With intVer at 24 this gives 21, formatted as "21"; these keys are built from the
            // earlier version number.
            string sVerPrior = ( intVer - 3 ).ToString( "00" );

            // Every entry in the table gets this same product type.
            ProductType productType = ProductType.WebFormsComponent;


            // Entries come in pairs that share a path string and Guid: one key is a prefix plus
            // sVer and the other a different prefix plus sVerPrior, so both key forms are accepted
            // for each path. For example, the first entry's key is "91" + "24" = "9124", and its
            // paired entry's key is "52" + "21" = "5221". All entries carry the current year and
            // minor version, even the ones keyed with sVerPrior.
            products = new Infragistics.Web.UI.Framework.UltraProductInfoBase[]
							{
								new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "91" + sVer, new Guid( "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "91" + sVer, new Guid( "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "91" + sVer, new Guid( "{FF3F5058-C056-4108-A51A-C46E7473A380}" ), true, productType, year, minorVersion ),

				                    new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "52" + sVerPrior, new Guid( "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "52" + sVerPrior, new Guid( "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "52" + sVerPrior, new Guid( "{FF3F5058-C056-4108-A51A-C46E7473A380}" ), true, productType, year, minorVersion ),
								
				                   new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x", "47" + sVer,  new Guid( "{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x", "47" + sVer,  new Guid( "{2504C93F-93A5-49bb-812A-4F8C9E339616}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x", "47" + sVer,   new Guid( "{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}" ), true, productType, year, minorVersion ),
				
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x", "26" + sVerPrior,  new Guid( "{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x", "26" + sVerPrior,  new Guid( "{2504C93F-93A5-49bb-812A-4F8C9E339616}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x", "26" + sVerPrior,   new Guid( "{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}" ), true, productType, year, minorVersion ),
								
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + sVer,  new Guid( "{FCF31B8B-A325-4C88-9D25-889697B7902C}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + sVer,  new Guid( "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}" ), true, productType, year, minorVersion ),
				
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + sVerPrior,  new Guid( "{FCF31B8B-A325-4C88-9D25-889697B7902C}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + sVerPrior,  new Guid( "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}" ), true, productType, year, minorVersion ),
								
				                    new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + sVer,  new Guid( "{65FF9BF3-D092-44AE-8DF9-7538186926DD}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + sVer,  new Guid( "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + sVer,   new Guid( "{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}" ), true, productType, year, minorVersion ),
				
				                    new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + sVerPrior,  new Guid( "{65FF9BF3-D092-44AE-8DF9-7538186926DD}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + sVerPrior,  new Guid( "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + sVerPrior,   new Guid( "{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}" ), true, productType, year, minorVersion ),
				
								new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "94" + sVer,  new Guid( "{97A06D93-5B3B-47F6-9574-8E468CD26A79}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x", "94" + sVer,  new Guid( "{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x", "94" + sVer,   new Guid( "{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}" ), true, productType, year, minorVersion ),
				
				
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "55" + sVerPrior,  new Guid( "{97A06D93-5B3B-47F6-9574-8E468CD26A79}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x", "55" + sVerPrior,  new Guid( "{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}" ), true, productType, year, minorVersion ),
				                    new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x", "55" + sVerPrior,   new Guid( "{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}" ), true, productType, year, minorVersion ),
							};
        }

        /// <summary>
        /// Applied to a control class with that control's name, as in
        /// UltraLicenseAttribute("WebVideoPlayer"); the base class keeps the name, and this
        /// constructor adds no state of its own.
        /// </summary>
        internal UltraLicenseAttribute( string componentName )
            : base( componentName ) { }

        /// <summary>
        /// Overridden to return licensed with products in order to verify a valid license
        /// </summary>
        public override UltraProductInfoBase[] LicensedWithProducts
        {
            // Returns the static array itself rather than a copy, so every attribute instance and
            // every caller gets the same array reference built by the static constructor.
            get
            {
                return products;
            }
        }
    }
}
