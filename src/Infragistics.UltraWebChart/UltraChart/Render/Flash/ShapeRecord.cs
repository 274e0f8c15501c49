namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for ShapeRecord.
	/// </summary>
	internal class ShapeRecord : FlashElement
	{

	}
}
