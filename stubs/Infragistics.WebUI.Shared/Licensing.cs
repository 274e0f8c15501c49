// Stand-in for the licence types of the absent Infragistics.WebUI.Shared assembly (UltraLicenseProvider,
// UltraLicense, UltraLicenseAttributeBase, UltraProductInfo ...). No licence can be had here: the
// provider always refuses, so LicenseManager.Validate throws for the controls that carry it.
using System;
using System.ComponentModel;

namespace Infragistics.Shared { }

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// Kinds of product a licence key belongs to.
    /// </summary>
    public enum ProductType
    {
        WindowsForms,
        Publish
    }

    /// <summary>
    /// A product a control can be licensed with, known by its key prefix.
    /// </summary>
    public abstract class UltraProductInfoBase
    {
        private string key;

        protected UltraProductInfoBase(string key)
        {
            this.key = key;
        }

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
        public UltraProductInfo(string name, string registryPath, string key, Guid productId, bool isCurrent, ProductType productType, byte year, byte minorVersion)
            : base(key)
        {
        }
    }

    /// <summary>
    /// Names the component a control class is licensed as, and the products that license it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class UltraLicenseAttributeBase : Attribute
    {
        private string componentName;

        protected UltraLicenseAttributeBase(string componentName)
        {
            this.componentName = componentName;
        }

        public string ComponentName
        {
            get { return this.componentName; }
        }

        public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
    }

    /// <summary>
    /// A licence granted to a component.
    /// </summary>
    public class UltraLicense : License
    {
        private string key;

        public UltraLicense(string key)
        {
            this.key = key;
        }

        public override string LicenseKey
        {
            get { return this.key; }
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
    /// Licence provider of the controls. It refuses every request.
    /// </summary>
    public class UltraLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
                throw new LicenseException(type, instance);
            return null;
        }
    }
}
