/*
 * Writes a string as one UI8 field per character code followed by a zero terminator, so "ab" takes
 * three fields.
 */
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for FlashString.
	/// </summary>
	internal class FlashString : FlashElement
	{
		internal void Set(string text)
		{
			foreach(char letter in text.ToCharArray())
				this.Set(FT.UI8, (int)letter);

			this.Set(FT.UI8, 0);
		}
	}
}
