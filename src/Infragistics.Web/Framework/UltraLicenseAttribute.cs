/*
 * Declares a class attribute that supplies the list of product entries a component is licensed
 * with. A static constructor builds that list once per application domain from a fixed version
 * string and the values derived from it. LicensedWithProducts hands the same list to every
 * instance, whatever component name it was created with.
 */
using System;

namespace Infragistics.Web.UI.Framework {
    #region UltraLicenseAttribute Class

    /// <summary>
    /// Can be applied to classes only, and is not inherited by any subclass, since it is internal
    /// and sealed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class )]
    internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
    {
        /// <summary>
        /// One array shared by every instance, filled by the static constructor before any member
        /// of the class is used.
        /// </summary>
        static readonly UltraProductInfoBase[ ] products;

        static UltraLicenseAttribute( )
        {
            // Version parses the four dot-separated parts; only Major (16) and Minor (1) are used
            // below.
            Version ver = new Version( "16.1.20161.1000" );
            // Major and minor are narrowed to bytes, the form passed to each product entry.
            byte majorVersion = (byte)ver.Major;
            byte minorVersion = (byte)ver.Minor;
            // Traced: 16 * 2 + 1 - 23 + 14 = 24. A step of one in the minor part adds 1, and a
            // step of one in the major part adds 2.
            int year = ((int)majorVersion * 2 + (int)minorVersion) - 23 + 14;
            // The "00" format pads to at least two digits: 24 gives "24", and a value of 7 would
            // give "07".
            string sYearFor91Products = year.ToString("00");
            // Three less than the value above: 21 gives "21".
            string yearFor52Products = (year - 3).ToString("00");
            // Every entry below shares this product type and the same major and minor bytes.
            ProductType productType = ProductType.WebFormsComponent;

            // 28 entries, each with a name, a backslash-separated key path, a four-character code
            // (a two-digit prefix followed by one of the two suffixes), a Guid, a flag and the
            // shared values. Most key paths appear twice with the same Guid, once with each
            // suffix. With this version the codes look like "9124" and "5221".
            products = new UltraProductInfoBase[] {     
                            new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "91" + sYearFor91Products, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "91" + sYearFor91Products, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "91" + sYearFor91Products, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "52" + yearFor52Products, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "52" + yearFor52Products, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "52" + yearFor52Products, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, productType, majorVersion, minorVersion ),

                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x", "47" + sYearFor91Products, new Guid("{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x", "47" + sYearFor91Products, new Guid("{2504C93F-93A5-49bb-812A-4F8C9E339616}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x", "47" + sYearFor91Products, new Guid("{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x", "26" + yearFor52Products, new Guid("{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x", "26" + yearFor52Products, new Guid("{2504C93F-93A5-49bb-812A-4F8C9E339616}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x", "26" + yearFor52Products, new Guid("{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}"), true, productType, majorVersion, minorVersion ),

                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + sYearFor91Products, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + sYearFor91Products, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + yearFor52Products, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + yearFor52Products, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, productType, majorVersion, minorVersion ),
                                                              
                            new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + sYearFor91Products, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + sYearFor91Products, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + sYearFor91Products, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + yearFor52Products, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + yearFor52Products, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + yearFor52Products, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, productType, majorVersion, minorVersion ),
            
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "94" + sYearFor91Products, new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x", "94" + sYearFor91Products, new Guid("{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x", "94" + sYearFor91Products, new Guid("{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "55" + yearFor52Products, new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x", "55" + yearFor52Products, new Guid("{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}"), true, productType, majorVersion, minorVersion ),
                            new UltraProductInfo( "Infragistics Professional", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x", "55" + yearFor52Products, new Guid("{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}"), true, productType, majorVersion, minorVersion ),

            };
        }

        /// <summary>
        /// Returns the static array itself, not a copy, so every caller sees the same entries.
        /// </summary>
        public override UltraProductInfoBase[ ] LicensedWithProducts
        {
            get { return products; }
        }

        /// <summary>
        /// The component name goes only to the base attribute; the product list does not depend on
        /// it.
        /// </summary>
        internal UltraLicenseAttribute( string componentName ) : base( componentName ) {}
    }
    #endregion // UltraLicenseAttribute Class
}
