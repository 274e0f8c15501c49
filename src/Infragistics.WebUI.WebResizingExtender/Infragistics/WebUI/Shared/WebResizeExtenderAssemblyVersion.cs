using System;


namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// This type contains version constants for Infragistics.WebUI.WebResizingExtender.v16.1.
    /// </summary>
    /// <remarks>
    /// This type contains version constants for the Infragistics.WebUI.WebResizingExtender.v16.1 assembly. These constants exist to support rare situations where Infragistics Support Engineers need to know which version of the assembly the customer was using, particularly in situations where there are multiple versions of the assembly in the Global Assembly Cache (GAC).
    /// </remarks>
    public class WebResizeExtenderAssemblyVersion
    {
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string EndCopyrightYear = "2016";
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string SatelliteContractVersion = "16.1.0.0";
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string ProductName = "Infragistics ASP.NET";
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string MajorMinor = "16.1";
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string Build = "20161";
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string Revision = "1000";
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string Version = "16.1.20161.1000";
        /// <summary>
        /// Infragistics version constant.
        /// </summary>
        public const string CLR = "4";

    }
}
