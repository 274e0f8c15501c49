// Stand-in for the namespaces of absent suite assemblies that 064's files import but take no type from.
namespace Infragistics.Shared { }
namespace Infragistics.Framework.Licensing { }
namespace Infragistics.Security.ApplicationBlocks.LicenseManager { }
namespace Infragistics.Web.UI.Framework.EmbeddedResources { }
namespace Infragistics.Web.UI.jQuery.Resources { }
