/*
 * Handles the font tag by swapping the run's brush for one in the colour named in the tag, and by
 * restoring the earlier brush when the closing tag is reached. The brush saved on open is kept in
 * one field, so each opening tag overwrites it.
 */
using System ;
using System.Text.RegularExpressions ;
using System.Drawing ;


namespace Infragistics.UltraChart.Render 
{
	public class FontText : IProcessMatch 
	{
		/// <summary>
		/// The brush in use before the last opening font tag. ProcessReverse puts it back when it
		/// is not null.
		/// </summary>
		private Brush b = null ;
		public DrawInstruction Process( DrawInstruction d, string match ) 
		{
			string rgb = "black" ;
			Color c = Color.Black ;
			// With no color attribute the colour stays black. Otherwise only the word characters
			// after color= are taken.
			if ( Regex.Match( match, "color=\"?(.+?)\"?" ).Success ) 
			{
				rgb = Regex.Match( match, "color=\"?(\\w+)\"?" ).Groups[1].Value ;
			}
			c = Color.FromName( rgb ) ;
			// A 0x prefix marks hex: "0xFF0000" becomes "FF0000" and is read as the HTML colour
			// "#FF0000", replacing the FromName result.
			if ( rgb.IndexOf( "0x" ) == 0 ) 
			{
				rgb = rgb.Substring( 2 );
				c = ColorTranslator.FromHtml( "#" + rgb ) ;
			}
			
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;

			b = xx.B ;
			xx.B = new SolidBrush( c ) ;
			
			xx.Dy = 0 ;
			return xx ;
		}
		public DrawInstruction ProcessReverse( DrawInstruction d, string match ) 
		{
			DrawInstruction xx = (DrawInstruction) d.Clone() ;
			FontStyle fs = d.F.Style ;
			
			if ( b != null ) 
			{
				xx.B = b ;
			}
			
			xx.Dy = 0 ;
			return xx ;
		}

	}
}
