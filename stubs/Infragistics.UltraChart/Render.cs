// Stand-in for the renderers of the absent chart engine (Infragistics.UltraChart.Render): the image
// renderer, the PDF-friendly renderer, the Flash container and the SVG attribute writer that the control
// and 067's SvgContainer call. Drawing the scene graph is the engine's work: the image renderer makes an
// image of the chart's size filled with its back color, and no primitive is drawn.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;
using System.Xml;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;

namespace Infragistics.UltraChart.Render
{
    public class ChartRender : IDisposable
    {
        /// <summary>
        /// The last rendered image.
        /// </summary>
        internal Bitmap chartImage = new Bitmap(1, 1);

        public ChartRender(IChartComponent component)
        {
            BackColor = Color.White;
        }

        public event ChartDrawItemEventHandler ChartDrawItem;

        public Color BackColor { get; set; }
        internal SvgContainer SvgContainer { get; set; }
        public FlashContainer FlashContainer { get; set; }

        public void RenderChart(SceneGraph scene, int width, int height)
        {
            RenderChart(scene, new Size(width, height), SizeF.Empty);
        }

        /// <summary>
        /// Renders a scene at a size and, when given, a resolution in dots per inch.
        /// </summary>
        public void RenderChart(SceneGraph scene, Size size, SizeF resolution)
        {
            Bitmap image = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1), PixelFormat.Format32bppArgb);
            if (!resolution.IsEmpty)
                image.SetResolution(resolution.Width, resolution.Height);
            using (Graphics graphics = Graphics.FromImage(image))
                graphics.Clear(BackColor);
            chartImage.Dispose();
            chartImage = image;
        }

        /// <summary>
        /// Gets a copy of the last rendered image, for the caller to keep or dispose.
        /// </summary>
        public Bitmap GetImage()
        {
            return new Bitmap(chartImage);
        }

        public void Dispose()
        {
            chartImage.Dispose();
        }
    }

    /// <summary>
    /// Renders a chart onto a given Graphics (for PDF documents). Drawing the scene is the absent
    /// engine's work, so nothing is drawn.
    /// </summary>
    public class ChartRenderPDF
    {
        public ChartRenderPDF(IChartComponent component)
        {
        }

        public event ChartDrawItemEventHandler ChartDrawItem;

        public void RenderChart(SceneGraph scene, int width, int height, Graphics graphics)
        {
        }
    }

    /// <summary>
    /// Writes a rendered chart as a Flash (SWF) movie. The movie writer is part of the absent engine, so
    /// Flash output is refused.
    /// </summary>
    public class FlashContainer
    {
        public void CreateFile(string secuKey, Infragistics.WebUI.UltraWebChart.UltraChart chart, HtmlTextWriter output, int width, int height, string clientOnMouseClick)
        {
            throw new NotSupportedException("Flash output needs the chart engine's SWF writer, which is not part of this build.");
        }

        public void CloseFile(Stream stream, Infragistics.WebUI.UltraWebChart.UltraChart chart)
        {
            CloseFile(stream, chart, true);
        }

        public void CloseFile(Stream stream, Infragistics.WebUI.UltraWebChart.UltraChart chart, bool closeStream)
        {
            throw new NotSupportedException("Flash output needs the chart engine's SWF writer, which is not part of this build.");
        }
    }

    /// <summary>
    /// Writes SVG attributes.
    /// </summary>
    public static class GraphicsSvg
    {
        /// <summary>
        /// Writes a color attribute as #rrggbb, and its opacity when the color is not opaque.
        /// </summary>
        public static void SetAttribute(string name, Color color, XmlTextWriter writer)
        {
            writer.WriteAttributeString(name, string.Format("#{0:x2}{1:x2}{2:x2}", color.R, color.G, color.B));
            if (color.A < 255)
                writer.WriteAttributeString(name + "-opacity", (color.A / 255.0).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Styles a run of rich label text for an opening or closing tag.
    /// </summary>
    public interface IProcessMatch
    {
        DrawInstruction Process(DrawInstruction instruction, string match);
        DrawInstruction ProcessReverse(DrawInstruction instruction, string match);
    }
}
