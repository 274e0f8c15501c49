using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Determines if the control or items will cause a postback instead of a callback.
	/// </summary>
	public class ExplorerBarAutoPostBackFlags : ObjectBase
	{
        #region Fields

        /// <summary>
        /// These single-letter keys name the two flags in the view-state store; changing one would
        /// stop previously saved values from being read back.
        /// </summary>
        private const string ItemClickID = "A";
		private const string ItemSelectedID = "B";

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the flags.
		/// </summary>
		/// <param name="trackViewState">bool indicating whether to persist changes to ViewState</param>
		public ExplorerBarAutoPostBackFlags(bool trackViewState): base(trackViewState)
		{
		}

        /// <summary>
        /// Initializes a new instance of the flags.
        /// </summary>
        public ExplorerBarAutoPostBackFlags()
            : base()
        {
        }


        /// <summary>
        /// Initializes a new instance of the ViewState object that tracks viewstate and has specified flags.
        /// </summary>
        /// <param name="itemClick">AutoPostBackFlag.On to cause ItemClick to do a postback.  AutoPostBackFlag.Off to cause a callback.</param>
        /// <param name="itemSelected">AutoPostBackFlag.On to cause ItemSelected to do a postback.  AutoPostBackFlag.Off to cause a callback.</param>
        public ExplorerBarAutoPostBackFlags(AutoPostBackFlag itemClick, AutoPostBackFlag itemSelected)
        {
            // This constructor calls the parameterless base constructor, so the setters run while
            // Owner is still null and nothing is pushed to the inner tree yet.
            this.ItemClick = itemClick;
            this.ItemSelected = itemSelected;
        }
		#endregion Constructor

		#region Public Methods

		/// <summary>
		/// Determines if the current object is empty.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// ItemClick is compared against the integer 0, which the getters also use as the
				// stored default; the object counts as empty only while both flags hold that
				// default.
				return ItemClick == 0 && ItemSelected == AutoPostBackFlag.Off ;
			}
		}

		/// <summary>
		/// Gets or sets if the ItemClick event should cause a postback.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When an ExplorerBarItem is clicked, by default the browser will do an
		/// xml http request and call the server asynchronously.  This has the 
		/// behavior of not refreshing the current page but if the server needs
		/// to interface with the client, you can not use javascript.
		/// </para>
		/// <para class="note">
		/// <b>Note: </b> When a callback event occurs, the page event lifecycle is not honored.  This
		/// means you will not be able to programmatically change the default values and show it to the user.
		/// </para>
		/// </remarks>
		/// <value>
		/// Default Value: "Off"
		/// Allowed Values: Off = if ItemClick should do a callback which will not refresh the page.  
		/// On = if ItemClick should cause a postback.
		/// </value>
		[
		DefaultValue(AutoPostBackFlag.Off),
		NotifyParentProperty(true),
        LocalizedDescription("LD_EB_APF_P_ItemClick")
		]
		public AutoPostBackFlag ItemClick
		{
			get
			{
				// The flag is stored as an int and cast back here; 0 is returned when nothing has
				// been saved.
				return (AutoPostBackFlag)this.GetValue(ItemClickID, 0);
			}
			set
			{

				// The value is saved first, so it is kept even when no owner is attached to mirror
				// it.
				this.SetValue( ItemClickID, (int) value );

				// update the tree autopostback flags
				if ( this.Owner != null )
				{
					// ItemClick is mirrored into the inner tree's NodeClick flag so the tree posts
					// back or calls back the same way as the bar.
					this.Owner.InternalTree.AutoPostBackFlags.NodeClick = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets AutoPostBack for the item select event.  When explorerBar items are
		/// changed then a postback is issued to inform that the item has been changed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When an explorerBar item has its selection status changed, by default the browser will do an
		/// xml http request and call the server asynchronously.  This has the 
		/// behavior of not refreshing the current page but if the server needs
		/// to interface with the client, you can not use javascript.
		/// </para>
		/// </remarks>
		/// <value>
		/// Default Value: "Off"
		/// Allowed Values: Off = if ItemSelected should do a callback which will not refresh the page.  
		/// On = if ItemSelected should call the server through postback.
		/// </value>
		[
		DefaultValue(AutoPostBackFlag.Off),
		NotifyParentProperty(true),
        LocalizedDescription("LD_EB_APF_P_ItemSelected")
		]
		public AutoPostBackFlag ItemSelected
		{
			get
			{
				return (AutoPostBackFlag)this.GetValue(ItemSelectedID, 0);
			}
			set
			{
				this.SetValue(ItemSelectedID, (int) value );

				// update the tree autopostback flags
				if ( this.Owner != null )
				{
					// ItemSelected is mirrored into the tree's SelectionChanged flag; without an
					// owner only the local value changes.
					this.Owner.InternalTree.AutoPostBackFlags.SelectionChanged = value;
				}
			}
		}
		#endregion Public Methods 

        #region IProperty Members

        /// <summary>
        /// Owner is assigned from outside this class; until it is set, the setters do not reach the
        /// inner tree.
        /// </summary>
        internal WebExplorerBar Owner
		{
			get;
			set;
		}

        #endregion
    }
}
