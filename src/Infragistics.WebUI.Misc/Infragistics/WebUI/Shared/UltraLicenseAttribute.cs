using System;
using System.Runtime.CompilerServices;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// <see cref="UltraLicenseAttributeBase"/> for the Misc product.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
	{
		/// <summary>
		/// Returns the products that this assembly is licensed with.
		/// </summary>
        public override UltraProductInfoBase[] LicensedWithProducts
		{
			// Returns the same array instance on every call, so any change to an element is seen
			// by every caller.
			get { return products; }
		}

		#region DO NOT TOUCH THIS!

		private static readonly UltraProductInfoBase[] products;

		static UltraLicenseAttribute()
		{
			// Major and Minor from this version feed both the index codes and every product entry
			// below.
			Version publishVersion = new Version("16.1.20161.1000");
			// The byte cast wraps any part above 255; here 16 and 1 fit unchanged.
			byte Major = (byte)publishVersion.Major;
			byte Minor = (byte)publishVersion.Minor;
			// For 16.1 this gives 16 * 2 + 1 - 23 + 14 = 24.
			int VersionCheckIndex = Major * 2 + Minor - 23 + 14;
			// The "00" format pads to at least two digits, so 24 gives "24" and 5 would give "05";
			// values of 100 or more give three digits.
			string minBoundaryVersionIndex = VersionCheckIndex.ToString("00");
			// 24 - 3 = 21 gives "21", so later entries carry codes such as "5221" next to "9124".
			string maxBoundaryVersionIndex = (VersionCheckIndex - 3).ToString("00");

			// Each path and GUID pair appears twice, once with a code built from the first index
			// and once with a code built from the second. The array order is the order returned by
			// LicensedWithProducts.
			products = new UltraProductInfoBase[]
			{

				new UltraProductInfo(
				"Infragistics Ultimate"
				, @"Infragistics\NetAdvantage\CLR2x"
				, @"91" + minBoundaryVersionIndex
				, new Guid(@"{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}")       //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Ultimate"
				, @"Infragistics\NetAdvantage\CLR3x"
				, @"91" + minBoundaryVersionIndex
				, new Guid(@"{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}")       //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Ultimate"
				, @"Infragistics\NetAdvantage\CLR4x"
				, @"91" + minBoundaryVersionIndex
				, new Guid(@"{FF3F5058-C056-4108-A51A-C46E7473A380}")       //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Ultimate"
				, @"Infragistics\NetAdvantage\CLR2x"
				, @"52" + maxBoundaryVersionIndex
				, new Guid(@"{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}")       //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Ultimate"
				, @"Infragistics\NetAdvantage\CLR3x"
				, @"52" + maxBoundaryVersionIndex
				, new Guid(@"{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}")       //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Ultimate"
				, @"Infragistics\NetAdvantage\CLR4x"
				, @"52" + maxBoundaryVersionIndex
				, new Guid(@"{FF3F5058-C056-4108-A51A-C46E7473A380}")       //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x"
				,@"47" + minBoundaryVersionIndex
        , new Guid(@"{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}")   //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x"
				,@"47" + minBoundaryVersionIndex
        , new Guid(@"{2504C93F-93A5-49bb-812A-4F8C9E339616}")   //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x"
				,@"47" + minBoundaryVersionIndex
        , new Guid(@"{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}")   //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x"
				,@"26" + maxBoundaryVersionIndex
        , new Guid(@"{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}")   //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x"
				,@"26" + maxBoundaryVersionIndex
        , new Guid(@"{2504C93F-93A5-49bb-812A-4F8C9E339616}")   //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x"
				,@"26" + maxBoundaryVersionIndex
        , new Guid(@"{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}")   //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Professional"
				, @"Infragistics\NetAdvantage\Net\CLR2x"
				, @"92" + minBoundaryVersionIndex
				, new Guid(@"{FCF31B8B-A325-4C88-9D25-889697B7902C}")       //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Professional"
				, @"Infragistics\NetAdvantage\Net\CLR3x"
				, @"92" + minBoundaryVersionIndex
				, new Guid(@"{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}")       //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Professional"
				, @"Infragistics\NetAdvantage\Net\CLR2x"
				, @"53" + maxBoundaryVersionIndex
				, new Guid(@"{FCF31B8B-A325-4C88-9D25-889697B7902C}")       //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
				"Infragistics Professional"
				, @"Infragistics\NetAdvantage\Net\CLR3x"
				, @"53" + maxBoundaryVersionIndex
				, new Guid(@"{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}")       //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
        new UltraProductInfo(
        "Infragistics Select"
        , @"Infragistics\NetAdvantage\Net\Full\CLR2x"
				,@"93" + minBoundaryVersionIndex
        , new Guid(@"{65FF9BF3-D092-44AE-8DF9-7538186926DD}")   //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
,			
        new UltraProductInfo(
        "Infragistics Select"
        , @"Infragistics\NetAdvantage\Net\Full\CLR3x"
				,@"93" + minBoundaryVersionIndex
        , new Guid(@"{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}")   //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
        new UltraProductInfo(
        "Infragistics Select"
        , @"Infragistics\NetAdvantage\Net\Full\CLR4x"
				,@"93" + minBoundaryVersionIndex
        , new Guid(@"{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}")   //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
        new UltraProductInfo(
        "Infragistics Select"
        , @"Infragistics\NetAdvantage\Net\Full\CLR2x"
				,@"54" + maxBoundaryVersionIndex
        , new Guid(@"{65FF9BF3-D092-44AE-8DF9-7538186926DD}")   //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
        new UltraProductInfo(
        "Infragistics Select"
        , @"Infragistics\NetAdvantage\Net\Full\CLR3x"
				,@"54" + maxBoundaryVersionIndex
        , new Guid(@"{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}")   //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
        new UltraProductInfo(
        "Infragistics Select"
        , @"Infragistics\NetAdvantage\Net\Full\CLR4x"
				,@"54" + maxBoundaryVersionIndex
        , new Guid(@"{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}")   //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x"
				,@"94"+ minBoundaryVersionIndex
        ,new Guid(@"{97A06D93-5B3B-47F6-9574-8E468CD26A79}")   //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x"
				,@"94"+ minBoundaryVersionIndex
        ,new Guid(@"{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}")   //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x"
				,@"94"+ minBoundaryVersionIndex
        ,new Guid(@"{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}")   //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x"
				,@"55" + maxBoundaryVersionIndex
        ,new Guid(@"{97A06D93-5B3B-47F6-9574-8E468CD26A79}")   //Client File Id (GUID for .NET 2.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x"
				,@"55" + maxBoundaryVersionIndex
        ,new Guid(@"{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}")   //Client File Id (GUID for .NET 3.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	,			
				new UltraProductInfo(
        "Infragistics Professional"
        , @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x"
				,@"55" + maxBoundaryVersionIndex
        ,new Guid(@"{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}")   //Client File Id (GUID for .NET 4.0 CLR)
				, true
				, ProductType.WindowsForms, Major, Minor)
	};
}

/// <summary>
/// Only the component name varies per use; the product list is shared by every instance.
/// </summary>
internal UltraLicenseAttribute(string componentName)
    : base(componentName)
{ }

		#endregion DO NOT TOUCH THIS!
	}
}
