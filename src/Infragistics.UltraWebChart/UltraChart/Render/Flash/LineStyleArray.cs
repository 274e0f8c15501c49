/*
 * Collects line styles and writes their count followed by each style in insertion order.
 */
using System;
using System.Collections;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for LineStyleArrays.
	/// </summary>
	internal class LineStyleArray : FlashElement 
	{
		internal ArrayList LineStyles
		{
			get
			{
				return this.lineStyles;
			}
		}

		internal void AddLineStyle(LineStyle lineStyle)
		{
			this.lineStyles.Add(lineStyle);
		}

		internal void Set()
		{
			// Counts of 255 or more are written as the escape byte 0xFF followed by a 16-bit
			// count, so 300 styles give FF then 300, while 254 fits in one byte.
			if (this.lineStyles.Count >= 0xFF)
			{
				this.Set(FT.UI8, 0xFF);
				this.Set(FT.UI16, this.lineStyles.Count);
			}
			else
				this.Set(FT.UI8, this.lineStyles.Count);

			foreach(LineStyle lineStyle in this.lineStyles)
				this.Set(lineStyle);
		}

		private ArrayList lineStyles = new ArrayList();

	}
}
