/*
 * Writes one button record: four zero bits, four one-bit state flags, the character ID twice (the
 * second as the depth), then the placement matrix.
 */
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for ButtonRecord.
	/// </summary>
	internal class ButtonRecord : FlashElement
	{
		internal void Set(int characterID, System.Drawing.Drawing2D.Matrix matrix, bool overState)
		{
			//Set to 0
			this.Set(FT.UBN, 0, 4);

			//Over state  
			if (overState)
			{
				// The flag pattern is 1,0,1,0 when overState is set and 1,1,0,1 otherwise.
				this.Set(FT.UBN, 1, 1); 
				this.Set(FT.UBN, 0, 1); //HitTest
				this.Set(FT.UBN, 1, 1);
				this.Set(FT.UBN, 0, 1); 
			}
			else
			{
				this.Set(FT.UBN, 1, 1); 
				this.Set(FT.UBN, 1, 1);
				this.Set(FT.UBN, 0, 1); //HitTest
				this.Set(FT.UBN, 1, 1);
			}

			this.Set(FT.UI16, characterID);	
			this.Set(FT.UI16, characterID); //Depth

			MatrixFlash matrixFlash = new MatrixFlash();
			matrixFlash.Set(matrix);
			this.Set(matrixFlash);
		}
	}
}
