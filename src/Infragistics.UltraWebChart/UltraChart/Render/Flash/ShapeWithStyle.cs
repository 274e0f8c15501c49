/*
 * Writes a shape's fill style array, its line style array, the bit widths of both style counts,
 * and every added shape record, then aligns to a byte. Styles and records must be added before
 * Set, because their counts and content are written at that point.
 */
using System;
using System.Collections;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for ShapeWithStyle.
	/// </summary>
	internal class ShapeWithStyle : FlashElement
	{
		internal virtual FillStyleArray FillStyles
		{
			get
			{
				return this.fillStyles;
			}
		}

		internal LineStyleArray LineStyles
		{
			get
			{
				return this.lineStyles;
			}
		}

		private ArrayList shapeRecords = new ArrayList();

		internal void AddShapeRecord(ShapeRecord record)
		{
			this.shapeRecords.Add(record);
		}

		internal void Set()
		{
			this.fillStyles.Set();
			this.Set(this.fillStyles);

			this.lineStyles.Set();
			this.Set(this.lineStyles);

			// Each 4-bit field holds the unsigned bit width of that array's style count.
			this.Set(FT.UBN, this.GetNumBits(this.fillStyles.FillStyles.Count, false), 4);
			this.Set(FT.UBN, this.GetNumBits(this.lineStyles.LineStyles.Count, false), 4);

			foreach(ShapeRecord record in this.shapeRecords)
				this.Set(record);

			this.SetAligned();
		}

		private FillStyleArray fillStyles = new FillStyleArray();
		private LineStyleArray lineStyles = new LineStyleArray();
	}
}
