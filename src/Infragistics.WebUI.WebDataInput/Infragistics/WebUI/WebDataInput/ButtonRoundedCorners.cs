/*
 * Stores a button's rounded-corner settings (rendering type, maximum size, edge sizes and image
 * URLs) as entries keyed "R0" to "R14" in the owner's StateBag, so the class itself keeps only the
 * owner link and an image count. Getters fall back to defaults when a key is missing or holds
 * another type, and image setters also ask the owner to refresh its designer. HasData compares
 * every value against those defaults, and Reset removes all fifteen keys. Without an owner, every
 * read sees a fresh empty bag and writes are lost.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Collections.Generic;

using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;




namespace Infragistics.WebUI.WebDataInput
{
	/// <summary>
	/// Summary description for RoundedCorners.
	/// </summary>
	public class ButtonRoundedCorners
	{

		#region Private Members

		/// <summary>
		/// Keys are "R" plus an index, which ImageAt and Reset rebuild from numbers, so the image
		/// keys must stay R0 upward in this order and no key may be renumbered.
		/// </summary>
		private		static	readonly	string	ImageUrlID						=	"R0";
		private		static	readonly	string	HoverImageUrlID					=	"R1";
		private		static	readonly	string	FocusImageUrlID					=	"R2";
		private		static	readonly	string	PressedImageUrlID				=	"R3";
		private		static	readonly	string	DisabledImageUrlID				=	"R4";
		/// <summary>
		/// The checked-state image keys R5 to R9 have no properties here; this class reaches them
		/// only through ImageAt and Reset, and through HasData when numberOfImages is above 5.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected	const		string	CheckedImageUrlID				=	"R5";
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected	const		string	CheckedHoverImageUrlID			=	"R6";
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected	const		string	CheckedFocusImageUrlID			=	"R7";
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected	const		string	CheckedPressedImageUrlID		=	"R8";
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected	const		string	CheckedDisabledImageUrlID		=	"R9";
		private		static	readonly	string	RenderingTypeID					=	"R10";
		private		static	readonly	string	MaxWidthID						=	"R11";
		private		static	readonly	string	MaxHeightID						=	"R12";
		private		static	readonly	string	WidthOfRightEdgeID				=	"R13";
		private		static	readonly	string	HeightOfBottomEdgeID			=	"R14";
		/// <summary>
		/// Must equal the number of keys R0 to R14 so that Reset clears every one of them.
		/// </summary>
		private		static	readonly	int		NumOfProps						=	15;

		// struct constants
		public		const		int		DefMaxWidth								=	180;
		public		const		int		DefMaxHeight							=	30;
		/// <summary>
		/// Fallback for both edge properties; it must agree with their DefaultValue(3), because
		/// HasData treats equality with it as unchanged.
		/// </summary>
		private		static	readonly	int		DefSizeOfEdges							=	3;

		// a link to the StateBag which is the core of this class
		protected	WebImageButton	owner = null;
		/// <summary>
		/// Bounds the HasData image scan: with 5, only keys R0 to R4 are checked.
		/// </summary>
		protected	int				numberOfImages = 5;

		#endregion Private Members	

		#region Constructors & Finalizers

		internal ButtonRoundedCorners(WebImageButton owner) 
		{
			this.owner = owner;
			numberOfImages = 5;
		}

		#endregion Constructors & Finalizers

		#region Event Handlers & Overrides

		/// <summary>
		/// Reads through owner.GetBag; with a null owner, each access builds a new empty StateBag,
		/// so reads return defaults and writes are discarded.
		/// </summary>
		private StateBag ViewState
		{
			get
			{
				if (owner != null)
					return owner.GetBag();
				return new StateBag();
			}
		}

		[NotifyParentProperty(true), DefaultValue(ButtonRoundedCornersType.Auto)
		, LocalizedDescription("LD_RoundedCorners_RenderingType")]
		public ButtonRoundedCornersType RenderingType 
		{
			get
			{
				object stored = ViewState[RenderingTypeID];
				// A missing key gives null, which fails the type test and returns Auto; in the int
				// getters below, a value of another type also silently reads as the default.
				return stored is ButtonRoundedCornersType ? (ButtonRoundedCornersType)stored : ButtonRoundedCornersType.Auto;
			}
			set
			{ 
				ViewState[RenderingTypeID] = value; 
			}
		}

		[NotifyParentProperty(true), DefaultValue(DefMaxWidth)
		, LocalizedDescription("LD_RoundedCorners_MaxWidth")]
		public int MaxWidth 
		{
			get
			{
				object stored = ViewState[MaxWidthID];
				return stored is int ? (int)stored : DefMaxWidth;
			}
			set
			{
				// No range check is made, so zero or negative sizes are stored as given.
				ViewState[MaxWidthID] = value; 
			}
		}

		[NotifyParentProperty(true), DefaultValue(DefMaxHeight)
		, LocalizedDescription("LD_RoundedCorners_MaxHeight")]
		public int MaxHeight 
		{
			get
			{
				object stored = ViewState[MaxHeightID];
				return stored is int ? (int)stored : DefMaxHeight;
			}
			set
			{
				ViewState[MaxHeightID] = value; 
			}
		}

		[NotifyParentProperty(true), DefaultValue(3)
		, LocalizedDescription("LD_RoundedCorners_WidthOfRightEdge")]
		public int WidthOfRightEdge 
		{
			get
			{
				object stored = ViewState[WidthOfRightEdgeID];
				return stored is int ? (int)stored : DefSizeOfEdges;
			}
			set
			{
				ViewState[WidthOfRightEdgeID] = value; 
			}
		}

		[NotifyParentProperty(true), DefaultValue(3)
		, LocalizedDescription("LD_RoundedCorners_HeightOfBottomEdge")]
		public int HeightOfBottomEdge
		{
			get
			{
				object stored = ViewState[HeightOfBottomEdgeID];
				return stored is int ? (int)stored : DefSizeOfEdges;
			}
			set
			{ 
				ViewState[HeightOfBottomEdgeID] = value; 
			}
		}
		

		[NotifyParentProperty(true), DefaultValue("")
		, LocalizedDescription("LD_RoundedCorners_ImageUrl")
		, Editor("Infragistics.WebUI.Design.FilePathUIEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
		public String ImageUrl
		{
			get
			{
				return GetProp(ImageUrlID);
			}
			set
			{ 
				SetProp(ImageUrlID, value); 
			}
		}

		[NotifyParentProperty(true), DefaultValue("")
		, LocalizedDescription("LD_RoundedCorners_HoverImageUrl")
		, Editor("Infragistics.WebUI.Design.FilePathUIEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
		public String HoverImageUrl
		{
			get
			{
				return GetProp(HoverImageUrlID);
			}
			set
			{ 
				SetProp(HoverImageUrlID, value); 
			}
		}

		[NotifyParentProperty(true), DefaultValue("")
		, LocalizedDescription("LD_RoundedCorners_FocusImageUrl")
		, Editor("Infragistics.WebUI.Design.FilePathUIEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
		public String FocusImageUrl
		{
			get 
			{
				return GetProp(FocusImageUrlID); 
			}
			set 
			{ 
				SetProp(FocusImageUrlID, value); 
			}
		}
		[NotifyParentProperty(true), DefaultValue("")
		, LocalizedDescription("LD_RoundedCorners_PressedImageUrl")
		, Editor("Infragistics.WebUI.Design.FilePathUIEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
		public String PressedImageUrl
		{
			get 
			{ 
				return GetProp(PressedImageUrlID); 
			}
			set 
			{ 
				SetProp(PressedImageUrlID, value); 
			}
		}
		[NotifyParentProperty(true), DefaultValue("")
		, LocalizedDescription("LD_RoundedCorners_DisabledImageUrl")
		, Editor("Infragistics.WebUI.Design.FilePathUIEditor, " + AssemblyRef.Design, typeof(UITypeEditor))]
		public String DisabledImageUrl
		{
			get 
			{ 
				return GetProp(DisabledImageUrlID);
			}
			set 
			{ 
				SetProp(DisabledImageUrlID, value); 
			}
		}

		protected string 	GetProp(string id)
		{
			object o = ViewState[id];
			// Returns the empty string for a missing key, matching DefaultValue(""), whereas
			// ImageAt returns null in the same case.
			return o is string ? (string)o : string.Empty;
		}

		protected void 	SetProp(string id, string val)
		{
			ViewState[id] = val;
			if (owner != null)
			{
				// Only the image URL setters notify the designer; the size and rendering-type
				// setters write the bag directly.
				owner.UpdateDesigner("RoundedCorners");
			}
		}

		internal string ImageAt(int i)
		{
			// The key is built from the index, so i = 3 reads "R3", the PressedImageUrl entry; the
			// result is null when the key is absent or holds a non-string.
			return ViewState["R"+i] as string;
		}
		
		public override string ToString()
		{
			return RenderingType.ToString();
		}

		/// <summary>
		/// True as soon as any scalar differs from its default, e.g. MaxWidth 200 against 180, or
		/// any of the first numberOfImages URLs is non-empty.
		/// </summary>
		internal bool	HasData() 
		{
			if (MaxHeight != DefMaxHeight || MaxWidth != DefMaxWidth || HeightOfBottomEdge != DefSizeOfEdges 
					|| WidthOfRightEdge != DefSizeOfEdges || RenderingType != ButtonRoundedCornersType.Auto) 
				return true;
			string s;
			for (int i = 0; i < numberOfImages; i++)
			{
				if ((s = ImageAt(i)) != null && s.Length > 0)
					return true;
			}
			return false;
		}


		public void Reset()
		{
			for (int i = 0; i < NumOfProps; i++)
			{
				// After this, every getter returns its default and HasData returns false.
				ViewState.Remove("R"+i);
			}
		}

		#endregion Event Handlers & Overrides

	}
}
