/*
 * Bold-tag handler for the markup parser. Process returns a copy of the instruction with Bold
 * added to its font style, and ProcessReverse returns a copy that keeps only the italic, underline
 * and strikeout bits, which clears Bold.
 */
using System.Drawing;

namespace Infragistics.UltraChart.Render 
{
	public class BoldText : IProcessMatch 
	{
		public DrawInstruction Process( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;

			xx.Dy = 0 ;
			xx.F = new Font( d.F , fs | FontStyle.Bold ) ;
			
			return xx ;
		}

		public DrawInstruction ProcessReverse( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;

			xx.Dy = 0 ;
			xx.F = new Font( d.F , fs 
				& ( FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout )) ;
			
			return xx ;
		}
	}
}
