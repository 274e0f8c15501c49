/*
 * Encodes a GDI+ Matrix as a bit-packed transform: an optional scale pair, an optional rotate/skew
 * pair and an always-present translation, then pads to a byte boundary.
 */
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for Matrix.
	/// </summary>
	internal class MatrixFlash : FlashElement 
	{
		internal void Set(System.Drawing.Drawing2D.Matrix matrix)
		{
			int numBits = 0;

			// The scale block (M11, M22) is written only when either value differs from 1, behind
			// a flag bit and a 5-bit width that fits the larger magnitude.
			if ((matrix.Elements[0] != 1f) || (matrix.Elements[3] != 1f))
			{
				this.Set(FT.UBN, 1, 1);

				numBits = this.GetNumBits(System.Math.Abs(matrix.Elements[0]));
				numBits = System.Math.Max(numBits, this.GetNumBits(System.Math.Abs(matrix.Elements[3])));

				this.Set(FT.UBN, numBits, 5);
				this.Set(FT.FBN, matrix.Elements[0], numBits);
				this.Set(FT.FBN, matrix.Elements[3], numBits);
			}
			else
				this.Set(FT.UBN, 0, 1);
		
			// The rotate/skew block (M12, M21) likewise appears only when either value is
			// non-zero.
			if ((matrix.Elements[1] != 0f) || (matrix.Elements[2] != 0f))
			{
				this.Set(FT.UBN, 1, 1);

				numBits = this.GetNumBits(System.Math.Abs(matrix.Elements[1]));
				numBits = System.Math.Max(numBits, this.GetNumBits(System.Math.Abs(matrix.Elements[2])));

				this.Set(FT.UBN, numBits, 5);
				this.Set(FT.FBN, matrix.Elements[1], numBits);
				this.Set(FT.FBN, matrix.Elements[2], numBits);
			}
			else
				this.Set(FT.UBN, 0, 1);
		
			// Offsets are multiplied by 20 and truncated, so dx 12.5 and dy -3 become 250 and -60,
			// written as signed values at a shared width.
			numBits = this.GetNumBits((int)(System.Math.Abs(matrix.Elements[4]) * 20), true);
			numBits = System.Math.Max(numBits, this.GetNumBits((int)(System.Math.Abs(matrix.Elements[5]) * 20), true));
			this.Set(FT.UBN, numBits, 5);
			this.Set(FT.SBN, (int)(matrix.Elements[4] * 20), numBits);
			this.Set(FT.SBN, (int)(matrix.Elements[5] * 20), numBits);
			this.SetAligned();
		}
	}
}
