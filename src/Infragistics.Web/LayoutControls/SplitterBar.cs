using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Infragistics.Web.UI;
using System.Web;

namespace Infragistics.Web.UI.LayoutControls 
{
	#region SplitterBar

	/// <summary>
	/// Class that represents the splitter bar which is used to resize and collapse the panes.
	/// </summary>
	public class SplitterBar : ObjectBase
	{
		/// <summary>
		/// The short keys below name the slots that hold each property's value in the view state
		/// bag, so renaming one makes state saved under the old key unreadable.
		/// </summary>
		private const string CssClassID = "CB";
		private const string HoverCssClassID = "CBH";
		private const string PressedCssClassID = "CBP";
		private const string ShadowCssClassID = "CBS";
		private const string ShadowLimitCssClassID = "CBL";
		private const string CollapseButtonCssClassID = "CBC";
		private const string ThicknessCssClassID = "CBT";

		private SplitterButton _previousPaneButton;
		private SplitterButton _nextPaneButton;

		#region Constructors

		public SplitterBar(bool trackViewState) : base(trackViewState) { }

		#endregion // Constructors

		#region Public Properties

		/// <summary>
		/// Returns or sets the css class that will be applied to the box that represents the splitter bar.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_CssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string CssClass
		{
			get { return base.GetValue<string>(CssClassID, string.Empty); }
			set { base.SetValue(CssClassID, value); }
		}
		
		/// <summary>
		/// Returns or sets the css class that will be applied to the box that represents the splitter bar when the mouse
		/// cursor is hovering over it.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_HoverCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HoverCssClass
		{
			get { return base.GetValue<string>(HoverCssClassID, string.Empty); }
			set { base.SetValue(HoverCssClassID, value); }
		}

		/// <summary>
		/// Returns or sets the css class that will be applied to the box that represents the splitter bar when the bar
		/// has focus and starts being dragged.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_PressedCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string PressedCssClass
		{
			get { return base.GetValue<string>(PressedCssClassID, string.Empty); }
			set { base.SetValue(PressedCssClassID, value); }
		}
	
		/// <summary>
		/// Returns or sets the css class that will be applied to the shadow box that appears while dragging the
		/// splitter bar.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_ShadowCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ShadowCssClass
		{
			get { return base.GetValue<string>(ShadowCssClassID, string.Empty); }
			set { base.SetValue(ShadowCssClassID, value); }
		}
	
		/// <summary>
		/// Returns or sets the css class that will be applied to the shadow box that appears while dragging the
		/// splitter bar, after the maximum number of resizable panes has been reached.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_ShadowLimitCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ShadowLimitCssClass
		{
			get { return base.GetValue<string>(ShadowLimitCssClassID, string.Empty); }
			set { base.SetValue(ShadowLimitCssClassID, value); }
		}

		/// <summary>
		/// Returns or sets the css class that will be applied to the buttons used to collapse the previous and next
		/// pane from the splitter bar.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_CollapseButtonCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string CollapseButtonCssClass
		{
			get { return base.GetValue<string>(CollapseButtonCssClassID, string.Empty); }
			set { base.SetValue(CollapseButtonCssClassID, value); }
		}

		/// <summary>
		/// Returns or sets the css class that will be applied to the splitter bar width or height, depending on the
		/// orientation of the splitter.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_ThicknessCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ThicknessCssClass
		{
			get { return base.GetValue<string>(ThicknessCssClassID, string.Empty); }
			set { base.SetValue(ThicknessCssClassID, value); }
		}

		/// <summary>
		/// Returns an object that represents the properties of the button used to collapse the previous pane from the splitter bar.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_CollapsePreviousPaneButton")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public SplitterButton CollapsePreviousPaneButton
		{
			get
			{
				// The button is created on first access and starts tracking view state if this bar
				// already tracks it, so changes made after tracking began are saved.
				if (this._previousPaneButton == null)
					this._previousPaneButton = new SplitterButton(IsTrackingViewState);

				return this._previousPaneButton;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCollapsePreviousPaneButton()
		{
			// A button that was never created, or that holds only defaults, is left out of markup
			// and designer serialization.
			return this._previousPaneButton != null && !this._previousPaneButton.IsEmpty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCollapsePreviousPaneButton()
		{
			// Reset only goes ahead when there is something to clear, so a reset does not create a
			// button that was never used.
			if (ShouldSerializeCollapsePreviousPaneButton())
				CollapsePreviousPaneButton.Reset();
		}

		/// <summary>
		/// Returns an object that represents the properties of the button used to collapse the next pane from the splitter bar.
		/// </summary>
		[LocalizedDescription("LD_SplitterBar_P_CollapseNextPaneButton")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public SplitterButton CollapseNextPaneButton
		{
			get
			{
				if (this._nextPaneButton == null)
					this._nextPaneButton = new SplitterButton(IsTrackingViewState);

				return this._nextPaneButton;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCollapseNextPaneButton()
		{
			return this._nextPaneButton != null && !this._nextPaneButton.IsEmpty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCollapseNextPaneButton()
		{
			if (ShouldSerializeCollapseNextPaneButton())
				CollapseNextPaneButton.Reset();
		}

		/// <summary>
		/// The bar counts as empty only when the base state is empty, every css class is blank and
		/// neither collapse button holds data.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				if (!base.IsEmpty)
					return false;

				return this.CssClass.Length == 0 && this.HoverCssClass.Length == 0 && this.PressedCssClass.Length == 0 &&
					this.ShadowCssClass.Length == 0 && this.ShadowLimitCssClass.Length == 0 && this.CollapseButtonCssClass.Length == 0 && 
					this.ThicknessCssClass.Length == 0 && !ShouldSerializeCollapseNextPaneButton() && !ShouldSerializeCollapsePreviousPaneButton();
			}
		}
		
		public override string ToString()
		{
			string localValue;

			if (this.IsEmpty)
				return string.Empty;

			// If the localized text is missing or blank, a fixed English string is shown instead.
			localValue = SR.GetString("LD_HasData");
			return localValue != null && localValue.Length != 0 ? localValue : "(Has Data)";
		}

		#endregion // Public Properties

		#region State Management

		protected override void LoadViewState(object state)
		{
			// VS#38982: handle the case where the object was saved in the view state envelope
			object baseState = state;
			// An array means the state carries child button state, saved as [base, previous
			// button, next button]; any other value is the base state on its own.
			object[] stateList = state as object[];
			if (stateList != null)
			{
				// An array shorter than three slots does not match that layout and is ignored as a
				// whole, including its base state.
				if (stateList.Length < 3)
					return;

				baseState = stateList[0];
				if (stateList[1] != null)
					((IStateManager)this.CollapsePreviousPaneButton).LoadViewState(stateList[1]);
				if (stateList[2] != null)
					((IStateManager)this.CollapseNextPaneButton).LoadViewState(stateList[2]);
			}
			if (baseState != null)
				base.LoadViewState(baseState);
		}

		protected override object SaveViewState()
		{
			object pState = null, nState = null;
			object baseState = base.SaveViewState();

			if (this._previousPaneButton != null)
				pState = ((IStateManager)this._previousPaneButton).SaveViewState();
			if (this._nextPaneButton != null)
				nState = ((IStateManager)this._nextPaneButton).SaveViewState();

			// The three-slot array is only written when a button has changed, which keeps the
			// saved state small; LoadViewState tells the two forms apart by the array check.
			if (pState != null || nState != null)
				return new object[] { baseState, pState, nState };

			return baseState;
		}

		/// <summary>
		/// Both buttons are created here and told to track before the base starts, so no later
		/// change to them is lost.
		/// </summary>
		protected override void TrackViewState()
		{
			((IStateManager)this.CollapsePreviousPaneButton).TrackViewState();
			((IStateManager)this.CollapseNextPaneButton).TrackViewState();
			base.TrackViewState();
		}

		/// <summary>
		/// The buttons are reset before the bar's own values are cleared.
		/// </summary>
		internal override void Reset()
		{
			this.ResetCollapsePreviousPaneButton();
			this.ResetCollapseNextPaneButton();
			base.Reset();
		}
		#endregion // State Management
	}
	#endregion // SplitterBar
}
