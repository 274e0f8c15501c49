/*
 * Encodes a style change that moves the pen to (x, y) and selects a fill style and a line style.
 * Six leading flag bits are followed by a 5-bit width, both signed coordinates, one bit for fill
 * style 0 and one bit for the line style.
 */
using System;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for StyleChangeRecord.
	/// </summary>
	internal class StyleChangeRecord : ShapeRecord
	{
		private int lineStyle = 0;
		internal int LineStyle
		{
			set
			{
				this.lineStyle = value;
			}
		}

		private int fillStyle0 = 0;
		private int fillStyle1 = 0;
		/// <summary>
		/// Stores the same index in both fill fields.
		/// </summary>
		internal int FillStyle
		{
			set
			{
				this.fillStyle0 = value;
				this.fillStyle1 = value;
			}
		}

		/// <summary>
		/// The index fields are one bit each, so only style indices 0 or 1 can be expressed.
		/// </summary>
		internal void Set(int x, int y)
		{
			this.Set(FT.UBN, 0, 1);
			this.Set(FT.UBN, 0, 1);
			this.Set(FT.UBN, 1, 1);
			this.Set(FT.UBN, 0, 1);
			this.Set(FT.UBN, 1, 1);
			this.Set(FT.UBN, 1, 1);


			
			//Header
			int numBits = Math.Max(this.GetNumBits(x, true), this.GetNumBits(y, true));
			// Unlike the edge records, the width is written as is, with nothing subtracted.
			this.Set(FT.UBN, numBits, 5);
			this.Set(FT.SBN, x, numBits);
			this.Set(FT.SBN, y, numBits);

			//Fill Style 0
			this.Set(FT.UBN, this.fillStyle0, 1);

			//Line Style
			this.Set(FT.UBN, this.lineStyle, 1);
		}
	}
}
