using System.ComponentModel;
using Infragistics.Web.UI.Framework.Resources;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Editing options for tree nodes. Each property is stored in a numbered slot, from 0 to 4.
	/// </summary>
	public class DataTreeNodeEditing : Framework.ObjectBase
	{
		#region Private members

		private WebDataTree _dataTree;

		#endregion

		#region Constructor

		public DataTreeNodeEditing()
		{

		}

		public DataTreeNodeEditing(WebDataTree tree)
		{
			_dataTree = tree;
		}
				
		#endregion

		#region Public properties


		/// <summary>
		/// Gets/Sets whether editing is enabled
		/// </summary>
		[DefaultValue(false),        
		NotifyParentProperty(true),
		LocalizedDescription("LD_DT_NE_Enabled")
		]
		public bool Enabled
		{
			get
			{
				return GetValue(0, false);
			}
			set
			{
				SetValue(0, value);
			}
		}

		/// <summary>
		/// Gets/Sets whether the given node is editable when F2 key is pressed on the node
		/// </summary>
		[DefaultValue(false),
		NotifyParentProperty(true),
		LocalizedDescription("LD_DT_NE_EnableOnF2")
		]
		public bool EnableOnF2
		{
			get
			{
				return GetValue(1, false);
			}
			set
			{
				SetValue(1, value);
			}

		}

		/// <summary>
		/// Gets/Sets whether the given node is editable when double clicked on it.
		/// </summary>
		[DefaultValue(false),
		NotifyParentProperty(true),
		LocalizedDescription("LD_DT_NE_EnableOnDoubleClick")
		]
		public bool EnableOnDoubleClick
		{
			get
			{
				return GetValue(2, false);
			}
			set
			{
				SetValue(2, value);
			}

		}

		/// <summary>
		/// Gets/Sets whether the given node is editable when it is clicked while the node is active.
		/// </summary>
		[DefaultValue(false),
		NotifyParentProperty(true),
		LocalizedDescription("LD_DT_NE_EnableOnSingleClickWhenActive")
		]
		public bool EnableOnSingleClickWhenActive
		{
			// Slot 4 sits after InternalEditorCssClass (slot 3). Slot numbers must stay unique and
			// below PropCount.
			get
			{
				return GetValue(4, false);
			}
			set
			{
				SetValue(4, value);
			}

		}


		/// <summary>
		/// Gets/Sets the css class that will be used to style text box that is used to edit a node
		/// </summary>
		[DefaultValue(""),        
		NotifyParentProperty(true),
		LocalizedDescription("LD_DT_NE_InternalEditorCssClass")
		]
		public string InternalEditorCssClass
		{
			get
			{
				return GetValue(3, string.Empty);
			}
			set
			{
				SetValue(3, value);
			}

		}

		#endregion

		#region Overrides

		protected override	int					PropCount 
		{ 
			// Slots 0 through 4 are used here, so this must stay at least 5.
			get { return 5; } 
		}

		#endregion
	}
}
