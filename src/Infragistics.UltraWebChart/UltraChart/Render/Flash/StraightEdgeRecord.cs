/*
 * Encodes a straight edge with both deltas: flag bits 1 and 1, a 4-bit width stored less two, one
 * more set bit, then the signed x and y.
 */
using System;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for StraightEdgeRecord.
	/// </summary>
	internal class StraightEdgeRecord : ShapeRecord
	{
		internal void Set(int x, int y)
		{
			this.Set(FT.UBN, 1, 1);
			this.Set(FT.UBN, 1, 1);

			//Header
			int numBits = Math.Max(this.GetNumBits(x, true), this.GetNumBits(y, true));
			// As in the curved edge, a width of 8 is stored as 6 and the values are written at 8
			// bits.
			int bitSize = numBits <= 1 ? numBits : numBits - 2;
			this.Set(FT.UBN, bitSize, 4);
			this.Set(FT.UBN, 1, 1);

			//Content
			bitSize = bitSize + 2;


			this.Set(FT.SBN, x, bitSize);
			this.Set(FT.SBN, y, bitSize);
		}
	}
}
