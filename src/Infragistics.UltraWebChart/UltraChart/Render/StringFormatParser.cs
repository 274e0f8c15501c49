/*
 * Draws a string containing simple HTML-like tags (bold, italic, sub, sup, strike, underline, font
 * colour) into a rectangle using GDI+. PaintText cuts the string at recognised tags into a list of
 * DrawInstruction runs, and each tag handler turns the current run into a restyled copy. It then
 * wraps the runs into lines at a fixed width, measures the total height, applies rotation and
 * alignment, and draws each run left to right. The tag table is static and built on the first
 * call.
 */
using System ;
using System.Collections ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Text.RegularExpressions ;
namespace Infragistics.UltraChart.Render 
{
	public class StringFormatParser
	{

		static readonly Font FONT_DEFAULT = new Font("Times New Roman",9 ) ;

		/// <summary>
		/// Maps each tag regex to {direction, handler}: 1 calls Process for an opening tag, and -1
		/// calls ProcessReverse for a closing tag.
		/// </summary>
		public static Hashtable keywords ;
		public static bool keywordsCreated = false ;

		public void PaintText( Graphics g, string s, Infragistics.UltraChart.Shared.Styles.LabelStyle style, Rectangle layoutRectangle ) 
		{
			if ( g == null )
				throw new ArgumentNullException( "g" ) ;

			if ( style == null )
				throw new ArgumentNullException( "style" ) ;

			if ( ! keywordsCreated ) 
			{
				BoldText boldText = new BoldText() ;
				ItalicText italicText = new ItalicText() ;
				SubscriptText subscriptText = new SubscriptText() ;
				SuperscriptText superscriptText = new SuperscriptText() ;
				UnderlineText underlineText = new UnderlineText() ;
				StrikeText strikeText = new StrikeText() ;
				FontText fontText = new FontText() ;
				keywords = new Hashtable() ;

				object[] boldOpen = new object[] { 1, boldText } ;
				// The strong, b and em tags all share the same bold handler.
				keywords[ @"<\ *strong\ *>" ] = boldOpen ;
				keywords[ @"<\ *b\ *>" ] = boldOpen ;
				keywords[ @"<\ *em\ *>" ] = boldOpen ;

				object[] boldClose = new object[] { -1, boldText } ;
				keywords[ @"<\ */\ *strong\ *>" ] = boldClose ;
				keywords[ @"<\ */\ *b\ *>" ] = boldClose ;
				keywords[ @"<\ */\ *em\ *>" ] = boldClose ;

				keywords[ @"<\ *i\ *>" ] = new object[] { 1, italicText } ;
				keywords[ @"<\ */\ *i\ *>" ] = new object[] { -1, italicText } ;
				keywords[ @"<\ *sub\ *>" ] = new object[] { 1, subscriptText } ;
				keywords[ @"<\ */\ *sub\ *>" ] = new object[] { -1, subscriptText } ;
				keywords[ @"<\ *sup\ *>" ] = new object[] { 1, superscriptText } ;
				keywords[ @"<\ */\ *sup\ *>" ] = new object[] { -1, superscriptText } ;
				keywords[ @"<\ *strike\ *>" ] = new object[] { 1, strikeText } ;
				keywords[ @"<\ */\ *strike\ *>" ] = new object[] { -1, strikeText } ;
				keywords[ @"<\ *u\ *>" ] = new object[] { 1, underlineText } ;
				keywords[ @"<\ */\ *u\ *>" ] = new object[] { -1, underlineText } ;
				// Matches both a plain font tag and one with a color attribute. FontText reads the
				// colour from the matched text.
				keywords[ @"<\ *font(\ *color\ *=\ *""?\ *.+?\ *""?)?\ *>" ] = new object[] { 1, fontText } ;
				keywords[ @"<\ */\ *font\ *>" ] = new object[] { -1, fontText } ;
				keywordsCreated = true ;
			}
			
			Brush brush = new SolidBrush( style.FontColor ) ;
			Font font = style.Font ;
			if ( font == null )
				font = FONT_DEFAULT ;
			
			Hashtable collectRanges = new Hashtable() ;
			// Records every "<...>" span by its start index, so the scan below can check at each
			// position whether a tag starts there.
			Regex theRegex = new Regex( @"<.+?>" ) ;
			MatchCollection theMatches = theRegex.Matches( s ) ;
			foreach ( Match aMatch in theMatches )
				foreach ( System.Text.RegularExpressions.Capture aCapture in aMatch.Captures )
					collectRanges[ aCapture.Index ] = aCapture ;
			
			int ptr = 0 ;
			char[] characters = s.ToCharArray() ;
			ArrayList ar = new ArrayList() ;
			DrawInstruction di = new DrawInstruction() ;
			di.B = brush ;
			di.F = font ;
			string bits = "" ;
			while( ptr < characters.Length ) 
			{
				bool matchFound = false ;
				object[] metaData = null ;
				// Hashtable order is not fixed, so the first pattern found to match the tag text
				// wins. A tag that matches no pattern is kept as literal text.
				foreach( string regexPattern in keywords.Keys ) 
				{
					if ( collectRanges[ ptr ] != null )
						if ( matchFound = Regex.Match( ((System.Text.RegularExpressions.Capture)(collectRanges[ ptr ])).Value, regexPattern ).Success ) 
						{
							metaData = (object[]) keywords[ regexPattern ] ;
							break ;
						}
				}
				if ( collectRanges[ ptr ] != null && matchFound ) 
				{
					string theMatchKeyword = ((System.Text.RegularExpressions.Capture)(collectRanges[ ptr ])).Value ;
					ptr += ((System.Text.RegularExpressions.Capture)(collectRanges[ ptr ])).Length ;
					// Closes the current run with the text gathered so far before the tag changes
					// the style. That run is already in the list, so handlers must return a new
					// instance, which they do by cloning.
					di.S = bits ;
					bits = "" ;
					ar.Add( di ) ;
					if ( metaData != null && metaData.Length > 1 ) 
					{
						int direction = (int) metaData[0] ;
						IProcessMatch dispatcher = (IProcessMatch) metaData[1] ;
						if ( direction > 0 ) 
						{
							di = dispatcher.Process( di, theMatchKeyword ) ;
						} 
						else
						{
							di = dispatcher.ProcessReverse( di, theMatchKeyword ) ;
						}
					}
					
				} 
				else
				{
					bits += characters[ ptr ].ToString() ;
					ptr ++ ;
				}
				if ( ptr > characters.Length - 1 )
					break ;
			}
			di.S = bits ;
			ar.Add( di ) ;

			float dyTotal = 0 ;
			float dy = 0 ;
			float minDy = int.MaxValue ;
			float maxDy = int.MinValue ;
			int x = layoutRectangle.Left ;
			int y = layoutRectangle.Top ;
			float totalDx = 0 ;
			float totalDy = 0 ;
			// Fixed line width of 200. maxY holds the running width of the current line, not a
			// height.
			float maxX = 200 ;
			float maxY = 0 ;
			ArrayList splitIndexes = new ArrayList() ;
			splitIndexes.Add( 0 ) ;
			int i = 0 ;
			for ( ; i < ar.Count ; i++ ) 
			{
				DrawInstruction x1 = (DrawInstruction) ar[ i ] ;
				SizeF size = x1.GetSize( g ) ;
				dyTotal += x1.Dy ;
				dy =  dyTotal + ( x1.Dy < 0 ? 0 : size.Height ) ;
				maxY += size.Width ;
				if ( maxY > maxX ) 
				{
					// delta is the part of this run that still fits. For example, running width
					// 230 with a run width of 80 gives an overflow of 30, so 50 can still fit.
					float delta = maxY - maxX ;
					delta = size.Width - delta ;

					DrawInstruction broken = null ;
					if ( x1.CanBreakAt( delta, StringTrimming.Word ) ) 
					{
						broken = x1.PleaseBreakAt( delta, StringTrimming.Word, g ) ;
					} 
					else if ( x1.CanBreakAt( delta, StringTrimming.Character ) ) 
					{
						broken = x1.PleaseBreakAt( delta, StringTrimming.Character, g ) ;
					}
					if ( broken != null ) 
					{
						if ( i + 1 == ar.Count ) 
						{
							ar.Add( broken ) ;
						}
						else
						{
							// The tail becomes the next run and starts a new line. i-- re-measures
							// the shortened run.
							ar.Insert( i + 1, broken ) ;
						}
						splitIndexes.Add( i + 1 ) ;
						i -- ;
					}
					// Setting it to minus the shortened width makes the re-measure add back to 0,
					// so the next line counts from the tail. With no split the width just restarts
					// at 0.
					maxY = broken != null ? - x1.GetSize( g ).Width : 0 ;
				}
			}
			int start = 0 ;
			int end = ar.Count ;
			// For each line, adds the vertical spread of its runs to totalDy. The min and max are
			// not reset between lines.
			for (i=0; i < splitIndexes.Count; i++) 
			{
				start = (int) splitIndexes[ i ] ;
				if ( i + 1 < splitIndexes.Count ) 
				{
					end = (int) splitIndexes[ i + 1 ] ;
				}
				else
				{
					end = ar.Count ;
				}
				dy = 0 ;
				dyTotal = 0 ;

				for (int j = start; j < end; j++) 
				{
					DrawInstruction x1 = (DrawInstruction) ar[ j ] ;
					SizeF size = g.MeasureString( x1.S, x1.F ) ;
					totalDx += size.Width ;
					dyTotal += x1.Dy ;
					dy =  dyTotal + ( x1.Dy < 0 ? 0 : size.Height ) ;
					if ( dy > maxDy ) 
						maxDy = dy ;

					if ( dy < minDy ) 
						minDy = dy ;
				}
				totalDy += maxDy - minDy ;
			}
			// Horizontal alignment uses the fixed wrap width, not the measured text width.
			totalDx = maxX ;

			bool switchedCoords = false ;
			switch( style.Orientation )
			{ 
				case Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing  :
					// Each rotation turns about (x, y): move to the origin, rotate, then move
					// back, all appended after any existing transform.
					g.TranslateTransform( -x, -y, MatrixOrder.Append ) ;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.RotateTransform( -90, MatrixOrder.Append ) ;
					g.TranslateTransform( x, y, MatrixOrder.Append ) ;
					break ;
				case Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalRightFacing :
					g.TranslateTransform( -x, -y, MatrixOrder.Append ) ;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.RotateTransform( 90, MatrixOrder.Append ) ;
					g.TranslateTransform( x, y, MatrixOrder.Append ) ;
					switchedCoords = true ;
					break ;
				case Infragistics.UltraChart.Shared.Styles.TextOrientation.Custom :
					g.TranslateTransform( -x, -y, MatrixOrder.Append ) ;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.RotateTransform( -style.RotationAngle , MatrixOrder.Append ) ;
					g.TranslateTransform( x, y, MatrixOrder.Append ) ;
					break ;										
			}
			// Together with the vertical cases below, the net shift is 0 for Center, -totalDy/2
			// for Near, and +totalDy/2 for Far.
			y += (int) ( totalDy / 2 ) ;


			int hAlign = (int)style.HorizontalAlign;
			int vAlign = (int)style.VerticalAlign;
			if ( switchedCoords )
				hAlign = 2 - hAlign ;
			switch ( hAlign ) 
			{
				case (int)StringAlignment.Center : 
					x -= (int) (totalDx / 2)  ;
					break ;
				case (int)StringAlignment.Far : 
					x -= (int) totalDx  ;
					break ;
				case (int)StringAlignment.Near :
				default :
					break ;
			}

			switch ( vAlign ) 
			{
				case (int)StringAlignment.Center : 
					y -= (int) ( totalDy / 2 ) ;
					break ;
				case (int)StringAlignment.Near : 
					y -= (int) totalDy ;
					break ;
				case (int)StringAlignment.Far : 
				default :
					break ;
			}





			for ( i = 0 ; i < splitIndexes.Count ; i ++ ) 
			{
				start = (int) splitIndexes[ i ] ;
				if ( i + 1 < splitIndexes.Count ) 
				{
					end = (int) splitIndexes[ i + 1 ] ;
				}
				else
				{
					end = ar.Count ;
				}

				int xx = x ;
				// Lines are set a fixed 30 units apart, whatever the font size.
				int yy = y + i * 30 ;
				for ( int j = start ; j < end ; j ++ ) 
				{
					DrawInstruction dii = (DrawInstruction) ar[ j ] ;
					xx += dii.Dx ;
					// Dy adds up, so a sub or sup shift stays until its closing tag applies the
					// opposite step.
					yy += dii.Dy ;
					// Empty runs, such as the one before a leading tag, are skipped.
					if ( dii.S != null && dii.S.Length > 0 ) 
					{
						g.DrawString( dii.S, dii.F, dii.B, xx, yy ) ;
						SizeF siz =  g.MeasureString( dii.S, dii.F ) ;
						xx += (int) siz.Width ;
					}
				}
			}
			// Sets the transform back to identity, which also drops any transform the caller had
			// set before the call.
			g.ResetTransform() ;
			
			
		}
		
	}
}
