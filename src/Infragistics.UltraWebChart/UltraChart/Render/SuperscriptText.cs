/*
 * Superscript-tag handler. Opening gives the copy a step of 5 up and a font 1 unit smaller, and
 * closing steps 5 back down and grows the font by 1. Because Dy adds up during drawing, the two
 * steps cancel.
 */
using System.Drawing ;

namespace Infragistics.UltraChart.Render 
{
	public class SuperscriptText : IProcessMatch 
	{
		public DrawInstruction Process( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;

			xx.Dy = -5 ;
			xx.F = new Font( d.F.FontFamily , d.F.Size - 1 , d.F.Style ) ;
			
			return xx ;
		}

		public DrawInstruction ProcessReverse( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;

			xx.Dy = 5 ;
			xx.F = new Font( d.F.FontFamily , d.F.Size + 1 , d.F.Style ) ;
			
			return xx ;
		}

	}
}
