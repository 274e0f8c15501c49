/*
 * Encodes a curved edge as flag bits 1 then 0, a 4-bit size header, and the signed values x, y, xA
 * and yA sharing one bit width.
 */
using System;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for CurvedEdgeRecord.
	/// </summary>
	internal class CurvedEdgeRecord : ShapeRecord
	{
		internal void Set(int x, int y, int xA, int yA)
		{
			this.Set(FT.UBN, 1, 1);
			this.Set(FT.UBN, 0, 1);

			//Header
			int numBits = Math.Max(this.GetNumBits(x, true), this.GetNumBits(y, true));
			numBits = Math.Max(this.GetNumBits(xA, true), numBits);
			numBits = Math.Max(this.GetNumBits(yA, true), numBits);
			// The header stores the width less two. If GetNumBits gives 8, the header holds 6 and
			// each value is written in 8 bits; widths of 0 or 1 are stored as is and written two
			// bits wider.
			int bitSize = numBits <= 1 ? numBits : numBits - 2;
			this.Set(FT.UBN, bitSize, 4);

			//Content
			bitSize = bitSize + 2;


			this.Set(FT.SBN, x, bitSize);
			this.Set(FT.SBN, y, bitSize);
			this.Set(FT.SBN, xA, bitSize);
			this.Set(FT.SBN, yA, bitSize);
		}
	}
}
