/*
 * Collects fill styles and writes their count followed by each style in insertion order.
 */
using System;
using System.Collections;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for FillStyleArrays.
	/// </summary>
	internal class FillStyleArray : FlashElement 
	{
		internal ArrayList FillStyles
		{
			get
			{
				return this.fillStyles;
			}
		}

		internal void AddFillStyle(FillStyle fillStyle)
		{
			this.fillStyles.Add(fillStyle);
		}

		internal void Set()
		{
			// Counts of 255 or more are written as the escape byte 0xFF followed by a 16-bit
			// count, so 300 styles give FF then 300, while 254 fits in one byte.
			if (this.fillStyles.Count >= 0xFF)
			{
				this.Set(FT.UI8, 0xFF);
				this.Set(FT.UI16, this.fillStyles.Count);
			}
			else
				this.Set(FT.UI8, this.fillStyles.Count);

			foreach(FillStyle fillStyle in this.fillStyles)
				this.Set(fillStyle);
		}

		private ArrayList fillStyles = new ArrayList();



	}
}
