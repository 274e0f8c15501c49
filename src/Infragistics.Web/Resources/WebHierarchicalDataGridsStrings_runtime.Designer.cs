using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.Web.UI.Resources
{
	/// <summary>
	/// Strongly-typed access to the runtime strings of the hierarchical data grid.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class WebHierarchicalDataGridsStrings_runtime
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal WebHierarchicalDataGridsStrings_runtime()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if ( resourceMan == null )
				{
					resourceMan = new ResourceManager( "Infragistics.Web.UI.Resources.WebHierarchicalDataGridsStrings_runtime", typeof( WebHierarchicalDataGridsStrings_runtime ).Assembly );
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string LD_WHDG_CollapseBtnToolTip
		{
			get { return ResourceManager.GetString( "LD_WHDG_CollapseBtnToolTip", resourceCulture ); }
		}

		internal static string LD_WHDG_ExpandBtnToolTip
		{
			get { return ResourceManager.GetString( "LD_WHDG_ExpandBtnToolTip", resourceCulture ); }
		}

		internal static string LD_WHDG_IHierarchicalBehaviorAddedSubBand_Exception
		{
			get { return ResourceManager.GetString( "LD_WHDG_IHierarchicalBehaviorAddedSubBand_Exception", resourceCulture ); }
		}

		internal static string LD_WHDG_InitExapndDepthException
		{
			get { return ResourceManager.GetString( "LD_WHDG_InitExapndDepthException", resourceCulture ); }
		}

		internal static string LD_WHDG_RemoveBtnToolTip
		{
			get { return ResourceManager.GetString( "LD_WHDG_RemoveBtnToolTip", resourceCulture ); }
		}

		internal static string LD_WHDG_SortingPagingKeysException
		{
			get { return ResourceManager.GetString( "LD_WHDG_SortingPagingKeysException", resourceCulture ); }
		}

		internal static string WHDG_CG_SetSelfRefException
		{
			get { return ResourceManager.GetString( "WHDG_CG_SetSelfRefException", resourceCulture ); }
		}

		internal static string WHDG_CR_ResizingEnabledException
		{
			get { return ResourceManager.GetString( "WHDG_CR_ResizingEnabledException", resourceCulture ); }
		}

		internal static string WHDG_GroupedSortedException
		{
			get { return ResourceManager.GetString( "WHDG_GroupedSortedException", resourceCulture ); }
		}

		internal static string WHDG_IncompatibleWithMultiHeader
		{
			get { return ResourceManager.GetString( "WHDG_IncompatibleWithMultiHeader", resourceCulture ); }
		}

		internal static string WHDG_LoadOnDemandKeysException
		{
			get { return ResourceManager.GetString( "WHDG_LoadOnDemandKeysException", resourceCulture ); }
		}
	}
}
