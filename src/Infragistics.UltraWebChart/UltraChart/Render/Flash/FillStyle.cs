/*
 * Encodes one fill style as a solid colour, an image fill that refers to an image character ID, or
 * a gradient laid over a rectangle. Each overload writes its type byte first. The image and
 * gradient forms follow it with a matrix, and the gradient form then adds its colour records.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for FillStyle.
	/// </summary>
	internal class FillStyle : FlashElement
	{
		internal void Set(Color color)
		{
			this.Set(FT.UI8, 0x00); // Solid Color
			this.Set(FT.RGBA, color);
		}

		internal void Set(int imageID)
		{
			MatrixFlash matrix = new MatrixFlash();
			Matrix trans = new Matrix();
			// The image fill uses a fixed uniform scale with no rotation or translation.
			trans.Scale(19.9f, 19.9f);
			matrix.Set(trans);
			this.Set(FT.UI8, 0x40);
			this.Set(FT.UI16, imageID);
			this.Set(matrix);
		}

		internal void Set(Infragistics.UltraChart.Shared.Styles.GradientStyle gradientStyle, Color color1, Color color2, RectangleF rectangle)
		{
			Gradient gradient = new Gradient();
			MatrixFlash matrix = new MatrixFlash();
			Matrix trans = new Matrix();
			// Matrix.Scale and Rotate prepend by default, so the scaling and rotation added below
			// act about the origin before this translation moves the gradient to the rectangle's
			// centre. A rectangle (0,0,200,100) gives a translation of (100,50).
			trans.Translate(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
			// Width and height are shrunk by this fixed factor before serving as the scale; the
			// translation above already used the unshrunk values.
			float scale = 0.00061037018951994380863219256495302f;
			rectangle.Width *= scale;
			rectangle.Height *= scale;
			
			if (gradientStyle == Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal)
			{
				this.Set(FT.UI8, 0x10); // Linear Gradient
				trans.Scale(rectangle.Width, rectangle.Width);
				gradient.AddGradientRecord(color1, 0);
				gradient.AddGradientRecord(color2, 255);				
			}
			else if (gradientStyle == Infragistics.UltraChart.Shared.Styles.GradientStyle.Vertical)
			{
				this.Set(FT.UI8, 0x10); // Linear Gradient
				trans.Scale(rectangle.Height, rectangle.Height);
				trans.Rotate(90);				
				gradient.AddGradientRecord(color1, 0);
				gradient.AddGradientRecord(color2, 255);
			}
			else if ((gradientStyle == Infragistics.UltraChart.Shared.Styles.GradientStyle.BackwardDiagonal) || (gradientStyle == default(Infragistics.UltraChart.Shared.Styles.GradientStyle)))
			{
				this.Set(FT.UI8, 0x10); // Linear Gradient
				float size = Math.Max(rectangle.Height, rectangle.Width);
				trans.Scale(size, size);
				trans.Rotate(-45);				
				gradient.AddGradientRecord(color1, 0);
				gradient.AddGradientRecord(color2, 255);
			}
			else if (gradientStyle == Infragistics.UltraChart.Shared.Styles.GradientStyle.ForwardDiagonal)
			{
				this.Set(FT.UI8, 0x10); // Linear Gradient
				float size = Math.Max(rectangle.Height, rectangle.Width);
				trans.Scale(size, size);
				trans.Rotate(45);				
				gradient.AddGradientRecord(color1, 0);
				gradient.AddGradientRecord(color2, 255);
			}
			else if (gradientStyle == Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalBump)
			{
				this.Set(FT.UI8, 0x10); // Linear Gradient
				trans.Scale(rectangle.Width, rectangle.Width);
				// Bump styles put color2 at both ends and color1 at the middle ratio of 128.
				gradient.AddGradientRecord(color2, 0);
				gradient.AddGradientRecord(color1, 128);
				gradient.AddGradientRecord(color2, 255);
			}
			else if (gradientStyle == Infragistics.UltraChart.Shared.Styles.GradientStyle.VerticalBump)
			{
				this.Set(FT.UI8, 0x10); // Linear Gradient
				trans.Scale(rectangle.Height, rectangle.Height);
				trans.Rotate(90);				
				gradient.AddGradientRecord(color2, 0);
				gradient.AddGradientRecord(color1, 128);
				gradient.AddGradientRecord(color2, 255);
			}
		
			else
			{
				// Any style not matched above falls through to a radial gradient.
				this.Set(FT.UI8, 0x12); // Radial Gradient
				float size = Math.Max(rectangle.Height, rectangle.Width);
				trans.Scale(size, size);
				gradient.AddGradientRecord(color1, 0);
				gradient.AddGradientRecord(color2, 255);
			}
			
			matrix.Set(trans);
			this.Set(matrix);
			gradient.Set();
			this.Set(gradient);
		}
	}
}
