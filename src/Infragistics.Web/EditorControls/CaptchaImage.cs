/*
 * Draws a captcha bitmap from CaptchaImageSettings and caches it until the settings text changes.
 * GenerateCaptchaImage fills the background first. For each character of the text it then builds a
 * glyph path in its own horizontal slot, warps it through ApplyWarpToChar, optionally rotates it
 * and fills it. Afterwards it scatters small ellipses and random curves over the whole image
 * according to the background and line noise levels. All randomness comes from the settings'
 * Random instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

/// <exclude /> 
namespace Infragistics.Web.UI.EditorControls
{
	public class CaptchaImage
    {
		#region Members

		private CaptchaImageSettings _imageSettings;
		private Bitmap _currentImage;
		private string _currentText = string.Empty;

		#endregion Members

		public CaptchaImage( CaptchaImageSettings settings )
		{
			this._imageSettings = settings;
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_P_Image" )]
		public Bitmap Image
		{
			get
			{
				// Rebuilds only when no image exists yet or the text has changed since the last
				// build; a null text is stored as empty.
				if ( this._currentImage == null || !this._currentText.Equals( this._imageSettings.Text ) )
				{
					this._currentText = this._imageSettings.Text == null ? string.Empty : this._imageSettings.Text;
					this._currentImage = this.GenerateCaptchaImage();
				}

				return this._currentImage;
			}
		}

		#region Private Methods

		private Bitmap GenerateCaptchaImage()
		{
			// Width and height are truncated to whole pixels, and the canvas below covers the same
			// area.
			Bitmap result = new Bitmap( ( int )this._imageSettings.Width.Value, ( int )this._imageSettings.Height.Value, PixelFormat.Format32bppPArgb );
			Graphics graph = Graphics.FromImage( result );
			graph.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle canvas = new Rectangle( 0, 0, ( int )this._imageSettings.Width.Value, ( int )this._imageSettings.Height.Value );

			// Both hatch colors are the same, so the fill is in effect solid; the text brush works
			// the same way.
			HatchBrush backgroundBrush = new HatchBrush( HatchStyle.DashedHorizontal, this._imageSettings.BackgroundColor, this._imageSettings.BackgroundColor );
			graph.FillRectangle( backgroundBrush, canvas );

			HatchBrush textBrush = new HatchBrush( HatchStyle.NarrowHorizontal, this._imageSettings.TextColor, this._imageSettings.TextColor );
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;
			Font font = new Font( this._imageSettings.FontName, ( float )this._imageSettings.FontSize, this._imageSettings.FontStyle );

			int i = 0;
			double charWidth = 0;
			// Each character gets an equal slot: a width of 200 and a TextLength of 5 give 40
			// pixels, so character 2 starts at x = 80. The loop walks Text, so the slots fill the
			// width only when TextLength equals the text's length.
			charWidth = ( int )this._imageSettings.Width.Value / this._imageSettings.TextLength;
			foreach ( Char c in this._imageSettings.Text )
			{
				// With random fonts on, each character gets a family chosen from the fonts
				// installed on the server.
				FontFamily[] fontFamilies = new InstalledFontCollection().Families;
				if ( this._imageSettings.EnableRandomFonts )
				{
					int fontIndex = this._imageSettings.Random.Next( fontFamilies.Length );
					font = new Font( fontFamilies[ fontIndex ], ( float )this._imageSettings.FontSize, this._imageSettings.FontStyle );
				}

				Rectangle charCanvas = new Rectangle( Convert.ToInt32( i * charWidth ), 0, Convert.ToInt32( charWidth ), ( int )this._imageSettings.Height.Value );

				GraphicsPath path = new GraphicsPath();
				// The glyph is placed in its slot left-aligned and vertically centred, using the
				// format set above.
				path.AddString( c.ToString(), font.FontFamily, ( int )font.Style, font.Size, charCanvas, format );

				ApplyWarpToChar( charCanvas, path );

				if ( this._imageSettings.RotationNoise != NoiseLevel.None )
				{
					int minRandom = 0;
					int maxRandom = 0;

					switch ( _imageSettings.RotationNoise )
					{
						case NoiseLevel.VeryLow:
							minRandom = -3;
							maxRandom = 3;
							break;
						case NoiseLevel.Low:
							minRandom = -5;
							maxRandom = 5;
							break;
						case NoiseLevel.Medium:
							minRandom = -7;
							maxRandom = 7;
							break;
						case NoiseLevel.High:
							minRandom = -10;
							maxRandom = 10;
							break;
						case NoiseLevel.VeryHigh:
							minRandom = -15;
							maxRandom = 15;
							break;
					}

					Matrix rotationMatrix = new Matrix();
					// Next excludes its upper bound, so VeryLow yields whole degrees from -3 to 2.
					// Matrix.Rotate turns about the image origin rather than the character, so
					// characters further right also shift vertically.
					rotationMatrix.Rotate( ( float )this._imageSettings.Random.Next( minRandom, maxRandom ) );

					path.Transform( rotationMatrix );
				}

				graph.FillPath( textBrush, path );
				i++;
			}

			// apply additional noise
			int noisesHeightOffset = 0;
			// Density is pixels per ellipse, so smaller values mean more noise; the default
			// applies only when there is no noise, and then no ellipses are drawn.
			int noisesDensity = 100;

			switch ( this._imageSettings.BackgroundNoise )
			{
				case NoiseLevel.VeryLow:
					noisesHeightOffset = 20;
					noisesDensity = 60;
					break;
				case NoiseLevel.Low:
					noisesHeightOffset = 30;
					noisesDensity = 50;
					break;
				case NoiseLevel.Medium:
					noisesHeightOffset = 40;
					noisesDensity = 30;
					break;
				case NoiseLevel.High:
					noisesHeightOffset = 55;
					noisesDensity = 23;
					break;
				case NoiseLevel.VeryHigh:
					noisesHeightOffset = 65;
					noisesDensity = 15;
					break;
			}

			if ( this._imageSettings.BackgroundNoise != NoiseLevel.None )
			{
				int maxSize = Math.Max( canvas.Width, canvas.Height );
				int halfCircleHeightOffset = noisesHeightOffset / 10;

				// A 200×50 image at Medium gives 10000 / 30 = 333 ellipses, each 0 to 3 pixels
				// across, because Next(40 / 10) stays below 4.
				int elCount = ( canvas.Width * canvas.Height ) / noisesDensity;

				for ( int i2 = 0; i2 < elCount; i2++ )
				{
					graph.FillEllipse( textBrush,
						this._imageSettings.Random.Next( canvas.Width ),
						this._imageSettings.Random.Next( canvas.Height ),
						this._imageSettings.Random.Next( halfCircleHeightOffset ),
						this._imageSettings.Random.Next( halfCircleHeightOffset ) );
				}
			}

			// apply additional lines to the captcha image

			if ( this._imageSettings.LinesNoise != NoiseLevel.None )
			{
				int linesCount = 0;

				switch ( this._imageSettings.LinesNoise )
				{
					case NoiseLevel.VeryLow:
						linesCount = 1;
						break;
					case NoiseLevel.Low:
						linesCount = 2;
						break;
					case NoiseLevel.Medium:
						linesCount = 3;
						break;
					case NoiseLevel.High:
						linesCount = 4;
						break;
					case NoiseLevel.VeryHigh:
						linesCount = 5;
						break;
				}

				using ( Pen linePen = new Pen( textBrush, 1 ) )
				{
					for ( int i2 = 0; i2 < linesCount; i2++ )
					{
						// More lines also mean more points per curve: VeryHigh draws 5 curves of 4
						// points each, while VeryLow and Low use 2 points.
						int curvePoints = linesCount > 2 ? linesCount - 1 : 2;
						PointF[] curve = new PointF[ curvePoints ];

						for ( int j = 0; j < curve.Length; j++ )
						{
							curve[ j ] = new PointF( this._imageSettings.Random.Next( canvas.Width ), this._imageSettings.Random.Next( canvas.Height ) );
							// A tension of 1.5 gives a looser spline than DrawCurve's default.
							graph.DrawCurve( linePen, curve, 1.5f );
						}
					}
				}
			}

			textBrush.Dispose();
			backgroundBrush.Dispose();
			graph.Dispose();
			font.Dispose();

			// The bitmap is returned undisposed; the Image property keeps it as the cached image.
			return result;
		}

		/// <summary>
		/// Maps the character's slot onto a random quadrilateral through a perspective warp.
		/// widthDevider sets the size of the band each corner may move within, and heightDevider
		/// sets how far that band reaches outside the slot.
		/// </summary>
		private void ApplyWarpToChar( Rectangle canvas, GraphicsPath path )
		{
			// warp each char

			if ( this._imageSettings.FontWarping != NoiseLevel.None )
			{
				Matrix warpMatrix = new Matrix();
				float widthDevider = 0;
				float heightDevider = 0;

				switch ( this._imageSettings.FontWarping )
				{
					case NoiseLevel.VeryLow:
						widthDevider = 10;
						heightDevider = 1;
						break;
					case NoiseLevel.Low:
						widthDevider = 5;
						heightDevider = 1.3f;
						break;
					case NoiseLevel.Medium:
						widthDevider = 4.5f;
						heightDevider = 1.4f;
						break;
					case NoiseLevel.High:
						widthDevider = 4f;
						heightDevider = 1.5f;
						break;
					case NoiseLevel.VeryHigh:
						widthDevider = 2.5f;
						heightDevider = 1.7f;
						break;
				}

				// Both margins are divided by widthDevider. For a 40×50 slot at x = 80 at Medium:
				// warpWidth = round(40/4.5) = 9, warpHeight = round(50/4.5) = 11, left = 80 −
				// round(12.6) = 67, right = 120 + 13 = 133, top = −15 clamped to 0, and bottom =
				// 65 clamped to 50.
				int warpHeight = Convert.ToInt32( canvas.Height / widthDevider );
				int warpWidth = Convert.ToInt32( canvas.Width / widthDevider );
				int left = canvas.Left - Convert.ToInt32( warpWidth * heightDevider );
				int top = canvas.Top - Convert.ToInt32( warpHeight * heightDevider );
				int right = canvas.Left + canvas.Width + Convert.ToInt32( warpWidth * heightDevider );
				int bottom = canvas.Top + canvas.Height + Convert.ToInt32( warpHeight * heightDevider );

				// Clamping keeps the box the corners are picked from inside the image bounds.
				if ( right > ( int )this._imageSettings.Width.Value )
					right = ( int )this._imageSettings.Width.Value;

				if ( bottom > ( int )this._imageSettings.Height.Value )
					bottom = ( int )this._imageSettings.Height.Value;

				if ( left < 0 )
					left = 0;

				if ( top < 0 )
					top = 0;

				// Each corner is picked within its band at the matching edge of the extended box,
				// with Next excluding the upper bound.
				PointF leftTop = new PointF( this._imageSettings.Random.Next( left, left + warpWidth ), this._imageSettings.Random.Next( top, top + warpHeight ) );
				PointF rightTop = new PointF( this._imageSettings.Random.Next( right - warpWidth, right ), this._imageSettings.Random.Next( top, top + warpHeight ) );
				PointF leftBottom = new PointF( this._imageSettings.Random.Next( left, left + warpWidth ), this._imageSettings.Random.Next( bottom - warpHeight, bottom ) );
				PointF rightBottom = new PointF( this._imageSettings.Random.Next( right - warpWidth, right ), this._imageSettings.Random.Next( bottom - warpHeight, bottom ) );

				PointF[] destPoints = new PointF[] { leftTop, rightTop, leftBottom, rightBottom, };

				path.Warp( destPoints, canvas, warpMatrix, WarpMode.Perspective, 0 );
			}
		}

		#endregion // Private Methods
	}
}
