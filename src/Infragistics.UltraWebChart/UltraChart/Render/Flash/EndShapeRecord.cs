namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for EndShapeRecord.
	/// </summary>
	internal class EndShapeRecord : ShapeRecord
	{
		/// <summary>
		/// An end-of-shape record is all zero bits. It must follow the last edge.
		/// </summary>
		internal void Set()
		{
			this.Set(FT.UBN, 0, 1);
			this.Set(FT.UBN, 0, 5);
		}
	}
}
