using System.ComponentModel;
using Infragistics.WebUI.WebDataInput;

namespace Infragistics.WebUI.WebDataInput
{
	// Moved the SR class to this small designer proxy class so we can decorate the sr class with 
	// [EditorBrowsable( EditorBrowsableState.Never )] so this class appears in intellisense
	// list. There is a bug in intellesense whereby components having classes with the EditorBrowsable
	// also having different classes with EditorBrowsable( EditorBrowsableState.Never ) property
	// as well as there are a few enums with that EditorBrowsable property in that assembly 
	// causes the strings to not appear in the intellisense list (even though the properties
	// of type DesignerProxy.SR will appear). Couldn't figure out what's causing it to fail though.
	// Apparenlty it has something to do with the order in which the classes appear in an assembly,
	// perhaps the metadata that makes them appear in a certain order. In any case adding a new
	// class where the sr resource class goes along while still being decorated with the same
	// EditorBrowsable( EditorBrowsableState.Never ) attribute makes the strings appear in the
	// properties window (they would not appear inside the WebDataInput assembly).
	[EditorBrowsable( EditorBrowsableState.Never )]
	[Browsable( false )]
	public static class DesignerProxy
	{
		#region SR

		/// <summary>
		/// Hidden from IntelliSense and the property grid, matching the outer class, as the note
		/// above requires.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public static class SR
		{
			[EditorBrowsable( EditorBrowsableState.Never )]
			[Browsable( false )]
			public static string GetString( string name )
			{
				// Passes the lookup straight through, so a missing name behaves exactly as it does
				// in the inner SR.GetString.
				return Infragistics.WebUI.WebDataInput.SR.GetString( name );
			}
		}

		#endregion //SR
	}
}
