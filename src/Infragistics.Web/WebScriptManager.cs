/*
 * Extends ASP.NET's ScriptManager. In design mode only, it pre-registers every name from
 * ScriptManagerHelper.ReferencesList as a ScriptReference against the assembly of the control's
 * type. It also requests a license in the constructor and releases it in Dispose. CDN settings are
 * exposed through a lazily created object.
 */
using System;
using System.Web.UI;
using System.ComponentModel;

namespace Infragistics.Web.UI
{
    using System.Resources;
    using System.Reflection;
    using System.Web;
    using System.Drawing;
    using Infragistics.Web.UI.Framework;

    /// <summary>
    /// Class used for handling common scripts handling
    /// </summary>
    [ToolboxData(@"<{0}:WebScriptManager runat=""server""></{0}:WebScriptManager>")]
    [ToolboxBitmap(typeof(WebScriptManager),"Framework.ScriptManager.WebScriptManager.png")]
    [Designer("Infragistics.Web.UI.Design.WebScriptManagerDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [UltraLicense("WebScriptManager")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    public class WebScriptManager : System.Web.UI.ScriptManager, IUltraLicensedComponent
    {
        /// <summary>
        /// Null until the InfragisticsCDN getter first runs.
        /// </summary>
        private InfragisticsCDN _infragisticsCDN;
        /// <summary>
        /// Null when the license lookup threw NullReferenceException, and again after Dispose.
        /// </summary>
        private UltraLicense license;

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public WebScriptManager()
        {
            // Site cannot be set yet inside the constructor. So with a live HttpContext this is
            // false, and only a context-free run adds the 55 references.
            if(ScriptManagerHelper.IsInDesignMode(this))
            {
                // GetType() returns the runtime type, so a subclass in another assembly would name
                // that assembly instead.
                String assemblyName = this.GetType().Assembly.FullName;
                foreach (String item in ScriptManagerHelper.ReferencesList)
                {
                    this.Scripts.Add(new ScriptReference(item, assemblyName));
                }
            }

            // A NullReferenceException from the lookup is swallowed, leaving license null. Dispose
            // and the License getter both accept null.
            try
            {
                license = UltraLicenseProvider.GetLicense( this );
            }
            catch (NullReferenceException)
            {
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the InfragisticsCDN settings. Used for advanced CDN configuration.
        /// </summary>        
        [TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_WSM_P_InfragisticsCDN")]
        public InfragisticsCDN InfragisticsCDN
        {
            get
            {
                // There is no setter, so inner-property markup fills the instance created here.
                if (this._infragisticsCDN == null)
                {
                    this._infragisticsCDN = new InfragisticsCDN();
                }

                return this._infragisticsCDN;
            }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Called when script references are resolved.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResolveScriptReference(ScriptReferenceEventArgs e)
        {
            // Adds no behavior beyond the base resolution.
            base.OnResolveScriptReference(e);
        }

        /// <summary>
        /// Releases resources used by the <see cref="WebScriptManager"/>.
        /// </summary>
        public override void Dispose()
        {
            if ( this.license != null )
            {
                this.license.Dispose();
                // Clearing the field makes a repeated Dispose skip the license.
                this.license = null;
            }

            base.Dispose ();
        }
        #endregion Overrides

        #region IUltraLicensedComponent Members

        /// <summary>
        /// An explicit implementation, so it is reachable only through an IUltraLicensedComponent
        /// reference.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

		#endregion
	}   
}
