namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// Use for the TextAlignment property of the tab strips. Not used by grids.
	/// </summary>
    public enum TextAlignment 
    { 
		/// <summary>
		/// Left. 
		/// </summary>
        Left, 
		
		/// <summary>
		/// Center. 
		/// </summary>
		Center, 
		
		/// <summary>
		/// Right. 
		/// </summary>
		Right 
    }

	/// <summary>
	/// ShowOverflow property.
	/// </summary>
    public enum OverflowType 
    { 
		/// <summary>
		/// NotSet
		/// </summary>
        NotSet, 
		
		/// <summary>
		/// Visible
		/// </summary>
		Visible, 
		
		/// <summary>
		/// Scroll
		/// </summary>
		Scroll, 
		
		/// <summary>
		/// Hidden
		/// </summary>
		Hidden, 
		
		/// <summary>
		/// Auto
		/// </summary>
		Auto 
    }

	/// <summary>
	/// Display
	/// </summary>
	public enum Display
    { 
		/// <summary>
		/// NotSet
		/// </summary>
        NotSet, 
	
		/// <summary>
		/// Block
		/// </summary>
		Block, 

		/// <summary>
		/// Inline
		/// </summary>
		Inline, 

		/// <summary>
		/// None
		/// </summary>
		None 
	}

	/// <summary>
	/// Specifies the type of animation to use when expanding Office 2000 and Outlook toolbar sections.
	/// </summary>

	public enum ExpandEffect
    { 
		/// <summary>
		/// Use no animation when expanding office 2000 sections.
		/// </summary>
        None, 
		
		/// <summary>
		/// Use a slide animation effect whe expanding office 2000 sections.
		/// </summary>
		Slide
	}

}
