/*
 * Italic-tag handler. Process adds Italic to a copy's font style, and ProcessReverse keeps only
 * the bold, underline and strikeout bits, which clears Italic. Both reset Dy to 0, so the copy
 * adds no vertical step.
 */
using System.Drawing ;

namespace Infragistics.UltraChart.Render 
{
	public class ItalicText : IProcessMatch 
	{
		public DrawInstruction Process( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;

			xx.Dy = 0 ;
			xx.F = new Font( d.F , fs | FontStyle.Italic ) ;
			
			return xx ;
		}

		public DrawInstruction ProcessReverse( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;

			xx.Dy = 0 ;
			xx.F = new Font( d.F , fs 
				& ( FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout )) ;
			
			return xx ;
		}
	}
}
