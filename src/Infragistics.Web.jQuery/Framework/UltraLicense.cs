using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Security.ApplicationBlocks.LicenseManager;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// This class is used when one is generating a licensed control so that once
    /// the control is added in a web page, the developer will be notified in case
    /// he doesn't have a valid license.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class UltraLicense : System.ComponentModel.License
    {
        UltraProductInfoBase productInfo;
		string key;
		string componentName;

        /// <summary>
        /// With this overload the key stays null, so LicenseKey falls back to productInfo.Key.
        /// </summary>
        internal UltraLicense( string componentName, UltraProductInfoBase productInfo )
        {
            this.productInfo = productInfo;
			this.componentName = componentName;
        }

		internal UltraLicense( string componentName, UltraProductInfoBase productInfo, string key )
		{
			this.productInfo = productInfo;
			this.key = key;
			this.componentName = componentName;
		}

        /// <summary>
        /// Gets the information on the license.
        /// </summary>
        public UltraProductInfoBase ProductInfo
        {
            get
            {
                return this.productInfo;
            }
        }

        /// <summary>
        /// Gets the component name.
        /// </summary>
        public string ComponentName
        {
            get
            {
                return this.componentName;
            }
        }


		/// <summary>
		/// Gets the license key.
		/// </summary>
		public override string LicenseKey
		{
			get
			{
				// An explicit key passed to the three-argument constructor takes precedence.
				// Otherwise the product's own key is used, which requires productInfo to be
				// non-null.
				if(key != null)
					return key;
		
				return productInfo.Key;
			}
		}

		/// <summary>
		/// Disposes of the license.
		/// </summary>
		public override void Dispose( )
		{
		}
	}
}
