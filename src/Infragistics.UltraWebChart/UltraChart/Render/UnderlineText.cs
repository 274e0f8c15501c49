/*
 * Underline-tag handler. Process adds Underline to a copy's font style, and ProcessReverse keeps
 * only the bold, italic and strikeout bits. Both reset Dy to 0 so the copy adds no further
 * vertical step.
 */
using System.Drawing ;

namespace Infragistics.UltraChart.Render 
{
	public class UnderlineText : IProcessMatch 
	{
		public DrawInstruction Process( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;

			xx.Dy = 0 ;
			xx.F = new Font( d.F , fs | FontStyle.Underline ) ;
			
			return xx ;
		}

		public DrawInstruction ProcessReverse( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;

			xx.Dy = 0 ;
			xx.F = new Font( d.F , fs 
				& ( FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout )) ;
			
			return xx ;
		}
	}
}
