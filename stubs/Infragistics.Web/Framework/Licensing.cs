// Stand-in (stubs/Infragistics.Web): the licence types 063 names. There is no licence key or
// control file here, so the provider always refuses: it grants no licence.
using System;
using System.ComponentModel;

namespace Infragistics.Web.UI.Framework
{
    public enum ProductType
    {
        WebFormsComponent
    }

    public abstract class UltraProductInfoBase
    {
        public abstract string ProductName { get; }
    }

    public class UltraProductInfo : UltraProductInfoBase
    {
        private readonly string _name;

        public UltraProductInfo(string name, string registryPath, string keyPrefix, Guid productId, bool isSuite, ProductType productType, byte majorVersion, byte minorVersion)
        {
            _name = name;
        }

        public override string ProductName
        {
            get { return _name; }
        }
    }

    public abstract class UltraLicenseAttributeBase : Attribute
    {
        private readonly string _componentName;

        protected UltraLicenseAttributeBase(string componentName)
        {
            _componentName = componentName;
        }

        public string ComponentName
        {
            get { return _componentName; }
        }

        public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
    }

    public class UltraLicense : License
    {
        public override string LicenseKey
        {
            // This stub always gives an empty key, whereas a licence granted by the library
            // carries its licence key.
            get { return string.Empty; }
        }

        public override void Dispose()
        {
        }
    }

    public interface IUltraLicensedComponent
    {
        UltraLicense License { get; }
    }

    /// <summary>
    /// Refuses every request: no key exists, so no licence is granted.
    /// </summary>
    public class UltraLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
                throw new LicenseException(type, instance);
            return null;
        }

        public static UltraLicense GetLicense(object instance)
        {
            return null;
        }
    }
}
