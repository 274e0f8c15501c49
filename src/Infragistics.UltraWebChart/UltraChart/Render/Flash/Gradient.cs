/*
 * Holds colour and ratio pairs in the order added and writes them as a count byte followed by a
 * ratio byte and an RGBA colour per record.
 */
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for Gradient.
	/// </summary>
	internal class Gradient : FlashElement
	{
		/// <summary>
		/// Kept equal to the length of both lists, and written by Set as the record count.
		/// </summary>
		int numOfRecord = 0;
		ArrayList colors = new ArrayList();
		ArrayList ratios = new ArrayList();

		internal void AddGradientRecord(Color color, int ratio)
		{
			this.colors.Add(color);
			this.ratios.Add(ratio);
			++this.numOfRecord;
		}

			internal void Set()
		{
			this.Set(FT.UI8, this.numOfRecord);

			for (int i = 0; i < this.numOfRecord; ++i)
			{
				this.Set(FT.UI8, (int)this.ratios[i]);
				this.Set(FT.RGBA, (Color)this.colors[i]);
			}
		

		}

	}
}
