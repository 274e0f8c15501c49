using System.Drawing;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for LineStyle.
	/// </summary>
	internal class LineStyle : FlashElement
	{
		/// <summary>
		/// Width is multiplied by 20 before it is written, so a width of 2 is written as 40.
		/// </summary>
		internal void Set(int width, Color color)
		{
			this.Set(FT.UI16, width * 20);
			this.Set(FT.RGBA, color);
		}
	}
}
