/*
 * Holds one styled run of text (font, brush, string, and x and y offsets) for the markup renderer,
 * and can split a run that is too wide. StringFormatParser builds a list of these, asks CanBreakAt
 * and then PleaseBreakAt when a line passes its width limit, and draws each run at its accumulated
 * offsets. The tag handlers clone an instance and change its font, brush or vertical step.
 */
using System ;
using System.Drawing;

namespace Infragistics.UltraChart.Render 
{
	public class DrawInstruction : ICloneable 
	{ 
		/// <summary>
		/// Shallow copy: the clone shares the same Font and Brush objects, so handlers replace F or
		/// B with new objects rather than changing the shared ones.
		/// </summary>
		public object Clone() 
		{
			DrawInstruction d = new DrawInstruction() ;
			d.F = this.F ;
			d.B = this.B ;
			d.Dx = this.Dx ;
			d.Dy = this.Dy ;
			d.S = this.S ;
			return d ;
		}

		private Font _F ;
		private Brush _B ;
		private int _Dx ;
		private int _Dy ;
		private string _S ;

		public Font F 
		{
			get 
			{ return _F ;}
			set 
			{_F = value ;}

		}

		public string S 
		{
			get 
			{ return _S ;}
			set 
			{_S = value ;}

		}

		public Brush B 
		{
			get 
			{ return _B ;}
			set 
			{_B = value ;}
		}

		public int Dx 
		{
			get 
			{ return _Dx ;}
			set 
			{
				_Dx = value ;
			}
		}

		public int Dy 
		{
			get 
			{ return _Dy ;}
			set 
			{_Dy = value ;}
		}

		public SizeF GetSize( Graphics g ) 
		{ 
			return g.MeasureString( S, F );
		}


		/// <summary>
		/// Characters after which word-mode splitting may cut, used only by PleaseBreakAt.
		/// </summary>
		char[] cutChars = new char[] { ' ', '.', ',', ';', ':', '-' } ;

		/// <summary>
		/// Returns false for a null string, a string of fewer than 2 characters, a negative width,
		/// or a string without a space when a word split is asked for. Only the space is checked
		/// here, even though PleaseBreakAt also cuts at punctuation.
		/// </summary>
		public bool CanBreakAt( float at , StringTrimming trimType) 
		{
			if ( S == null )
				return false ;

			if ( S.Length < 2 ) 
				return false ;

			if ( S.IndexOf( " " ) == -1 ) 
				if ( trimType == StringTrimming.EllipsisWord || trimType == StringTrimming.Word )
				return false ;

			if ( at < 0 )
				return false ;

			return true ;
		}
		
		/// <summary>
		/// Shortens this run in place and returns the cut-off tail as a clone, or null if the whole
		/// string fits or the mode is not Character or Word (or their ellipsis forms).
		/// </summary>
		public DrawInstruction PleaseBreakAt( float at , StringTrimming trimType, Graphics g ) 
		{ 
			DrawInstruction remainder = null ;

			switch ( trimType ) 
			{ 
				case StringTrimming.Character :
				case StringTrimming.EllipsisCharacter:
				{
					float width = 0 ;
					string chunk = "" ;
					int charCount = 0 ;
					foreach( char c  in S.ToCharArray() ) 
					{
						// The character that pushes the width past at is still kept. For example,
						// with at = 50 and prefix widths 20, 40, 55, three characters are taken,
						// and the split happens at index 3 when the fourth character is reached.
						if ( width < at ) 
						{ 
							chunk += c.ToString() ;
							charCount ++ ;
							width = g.MeasureString( chunk , F ).Width ;
						} 
						else
						{
							chunk = S.Substring( 0, charCount ) ;
							remainder = (DrawInstruction) this.Clone() ;
							remainder.S = S.Substring( charCount ) ;
							S = chunk ;
							break ;

						}
					}
					break ;
				}
				case StringTrimming.Word :
				case StringTrimming.EllipsisWord:
				{
					float width = 0 ;
					string chunk = "" ;
					int wordBreak = 0 ;
					int charCount = 0 ;
					foreach( char c in S.ToCharArray() )
					{ 
						for ( int i = 0 ; i < cutChars.Length ; i ++ ) 
						{
							if ( cutChars[ i ] == c ) 
							{
								// Records the index of the latest cut character, including the one
								// that triggers the overflow. The tail therefore begins with that
								// separator, and with no separator yet the head is empty and the
								// tail is the whole string.
								wordBreak = charCount ;
								break ;
							}
						}
						if ( width < at ) 
						{ 
							charCount ++ ;
							chunk += c.ToString() ;
							width = g.MeasureString( chunk , F ).Width ;
						} 
						else
						{
							chunk = S.Substring( 0, wordBreak ) ;
							remainder = (DrawInstruction) this.Clone() ;
							remainder.S = S.Substring( wordBreak ) ;
							S = chunk ;
							break ;
						}
					}
					break ;
				}
				default :
					break ;
			}
			return remainder ;
		}

	}
}
