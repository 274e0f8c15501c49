/*
 * Builds a fixed table of product license descriptors once per type and exposes it through an
 * attribute placed on licensed classes. A static constructor parses a hard-coded version string
 * and derives two two-digit codes from its major and minor parts. It then combines those codes
 * with fixed prefixes, paths and GUIDs to fill the table. Every instance returns that same shared
 * array from LicensedWithProducts, whatever component name it was built with, and the array field
 * is never reassigned after type initialization.
 */
using System;

namespace Infragistics.WebUI.Shared
{

    #region UltraLicenseAttribute class

	/// <summary>
	/// Restricted to class targets; AllowMultiple and Inherited keep their defaults, false and
	/// true.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
	{	
		/// <summary>
		/// Shared by all instances and assigned once by the static constructor, which the runtime
		/// runs before the type is first used, so LicensedWithProducts never reads it before it is
		/// set.
		/// </summary>
		static readonly UltraProductInfoBase[] products;

		#region initialize static  

		/// <summary>
		/// Runs once per AppDomain. An exception here, such as from a malformed version or GUID
		/// string, leaves the type unusable and surfaces as a TypeInitializationException.
		/// </summary>
		static UltraLicenseAttribute()
		{
			// The version is fixed in this string, so the derived codes below change only when
			// this text is edited.
			System.Version assemblyVersion = new System.Version( "16.1.20161.1000" );
			// Major and Minor, 16 and 1 for this string, are passed unchanged as the last two
			// arguments of every table entry.
			byte major = (byte)assemblyVersion.Major;
			byte minor = (byte)assemblyVersion.Minor;

			#region Calculated product version

			// last year ( simplified )
			int year = ( major * 2 + minor - 23 + 14 );
			// With major 16 and minor 1 the sum is 16*2 + 1 - 23 + 14 = 24, so this code is "24".
			// The "00" format pads single digits, so 7 becomes "07", but it does not cut values of
			// 100 or more down to two digits.
			string lastYear         = year.ToString("00");
			// Three less than the value above, so 24 gives "21". Each group below is repeated with
			// this code in place of lastYear and under a different two-digit prefix.
			string lastYear_fullOnly = ( year - 3 ).ToString("00");

			
			#endregion //Calculated product version

			// One product type value is shared by every entry in the table.
			ProductType productType = ProductType.Publish;

			// Groups come in pairs. Within a pair, each path keeps the same GUID and the same
			// name, and only the key string differs: a fixed prefix followed by lastYear in the
			// first group and by lastYear_fullOnly in the second. For version 16.1 the first two
			// groups yield "9124" and "5221". Every entry passes true as its fifth argument, and
			// the array holds 28 entries in the order written.
			products = new UltraProductInfoBase[]{
													new UltraProductInfo("Infragistics Ultimate" , @"Infragistics\NetAdvantage\CLR2x", "91"+lastYear, new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Ultimate" , @"Infragistics\NetAdvantage\CLR3x", "91"+lastYear, new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Ultimate" , @"Infragistics\NetAdvantage\CLR4x", "91"+lastYear, new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, productType, major, minor ),

													new UltraProductInfo("Infragistics Ultimate" , @"Infragistics\NetAdvantage\CLR2x", "52"+lastYear_fullOnly, new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, productType, major, minor ),
													new UltraProductInfo("Infragistics Ultimate" , @"Infragistics\NetAdvantage\CLR3x", "52"+lastYear_fullOnly, new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Ultimate" , @"Infragistics\NetAdvantage\CLR4x", "52"+lastYear_fullOnly, new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, productType, major, minor ),
												
													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x", "47"+lastYear, new System.Guid("{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}"), true, productType, major, minor ),
													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x", "47"+lastYear, new System.Guid("{2504C93F-93A5-49bb-812A-4F8C9E339616}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x", "47"+lastYear, new System.Guid("{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}"), true, productType, major, minor ),

													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x", "26"+lastYear_fullOnly, new System.Guid("{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}"), true, productType, major, minor ),
													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x", "26"+lastYear_fullOnly, new System.Guid("{2504C93F-93A5-49bb-812A-4F8C9E339616}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x", "26"+lastYear_fullOnly, new System.Guid("{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}"), true, productType, major, minor ),

													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\CLR2x", "92"+lastYear, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, productType, major, minor ),
													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\CLR3x", "92"+lastYear, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, productType, major, minor ),

													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\CLR2x", "53"+lastYear_fullOnly, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, productType, major, minor ),
													new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\CLR3x", "53"+lastYear_fullOnly, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, productType, major, minor ),

                                                    new UltraProductInfo("Infragistics Select" , @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + lastYear, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, productType, major, minor),
                                                    new UltraProductInfo("Infragistics Select" , @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + lastYear, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, productType, major, minor),
                                                    new UltraProductInfo("Infragistics Select" , @"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + lastYear, new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, productType, major, minor),

                                                    new UltraProductInfo("Infragistics Select" , @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + lastYear_fullOnly, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, productType, major, minor),
                                                    new UltraProductInfo("Infragistics Select" , @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + lastYear_fullOnly, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, productType, major, minor),
                                                    new UltraProductInfo("Infragistics Select" , @"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + lastYear_fullOnly, new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, productType, major, minor),

                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "94"+lastYear, new System.Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x", "94"+lastYear, new System.Guid("{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x", "94"+lastYear, new System.Guid("{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}"), true, productType, major, minor ),

                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "55"+lastYear_fullOnly, new System.Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x", "55"+lastYear_fullOnly, new System.Guid("{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}"), true, productType, major, minor ),
                                                    new UltraProductInfo("Infragistics Professional" , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x", "55"+lastYear_fullOnly, new System.Guid("{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}"), true, productType, major, minor )
												};
		}
			
		#endregion //initialize static

        /// <summary>
        /// The component name goes only to the base constructor; it does not change which products
        /// are returned.
        /// </summary>
        internal UltraLicenseAttribute(string componentName) : base(componentName)
        {
        }

		#region LicensedWithProducts

		/// <summary>
		/// Returns the shared static array itself, not a copy, so a caller that replaces an element
		/// changes it for every instance and every later caller.
		/// </summary>
		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get
			{				
				return UltraLicenseAttribute.products;
			}
		}

		#endregion //LicensedWithProducts
	}
	#endregion //UltraLicenseAttribute class
}
