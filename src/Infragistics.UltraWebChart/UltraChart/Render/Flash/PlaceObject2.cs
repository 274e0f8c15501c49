using System;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for PlaceObject2.
	/// </summary>
	internal class PlaceObject2 : RecordHeader
	{
		private int clipDepth;
		internal int ClipDepth
		{
			get
			{
				return this.clipDepth;
			}
			set
			{
				this.clipDepth = value;
			}
		}

		/// <summary>
		/// Places a character. Its depth is the same as its ID, so each ID gets its own layer.
		/// </summary>
		internal void Set(int characterID, System.Drawing.Drawing2D.Matrix matrix)
		{
			this.Set(FT.UBN, 0, 1); //Has Clip Actions
			
			// A clip depth of 0 means "no clip", so its field is left out.
			if (this.clipDepth == 0)
				this.Set(FT.UBN, 0, 1); //Has Clip Depth
			else
				this.Set(FT.UBN, 1, 1); //Has Clip Depth

			this.Set(FT.UBN, 0, 1); //Has Name
			this.Set(FT.UBN, 0, 1); //Has Ratio
			this.Set(FT.UBN, 0, 1); //Has Color Transform

			// The matrix flag and the matrix body must agree: an identity matrix sets neither.
			if (matrix.IsIdentity)
				this.Set(FT.UBN, 0, 1); //Has Matrix
			else
				this.Set(FT.UBN, 1, 1); //Has Matrix

			this.Set(FT.UBN, 1, 1); //Has Character
			this.Set(FT.UBN, 0, 1); //Move Object

			this.Set(FT.UI16, characterID);	

			this.Set(FT.UI16, characterID); //Depth
	
			if (!matrix.IsIdentity)
			{
				MatrixFlash matrixFlash = new MatrixFlash();
				matrixFlash.Set(matrix);
				this.Set(matrixFlash);
			}
			
			// Fields must follow the flag order: ID, depth, matrix, clip depth.
			if (this.clipDepth != 0)
				this.Set(FT.UI16, this.clipDepth);		

			this.SetRecordHeader(GeneralRecord.PLACEOBJECT2);
		}
	}
}
