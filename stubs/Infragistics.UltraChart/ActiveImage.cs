// Stand-in for the image-map types of the absent chart engine (Infragistics.UltraChart.Render.ActiveImage)
// that the control and 067's ActiveImageRender fill: an HTML image map of the chart's data items, its
// areas, the tooltip style and the script syntax 067's CIMEventDelegate writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Render.ActiveImage
{
    /// <summary>
    /// A layer of a chart as the image map names it.
    /// </summary>
    public interface CIMLayer
    {
        string LayerID { get; }
    }

    /// <summary>
    /// An HTML image map over a rendered chart: one area per data item.
    /// </summary>
    public class CIMMap
    {
        private readonly ArrayList shapes = new ArrayList();
        private readonly ArrayList listener = new ArrayList();
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        public object this[int index]
        {
            get { return shapes[index]; }
        }

        public int Count
        {
            get { return shapes.Count; }
        }

        /// <summary>
        /// Gets the event delegates listening to the map.
        /// </summary>
        public ArrayList Listener
        {
            get { return listener; }
        }

        public bool ClientSide { get; set; }
        public bool ServerSide { get; set; }
        public string EnginePrefix { get; private set; }
        public int EventMask { get; private set; }
        public IChartData Data { get; private set; }

        public void Add(CIMShape shape)
        {
            shapes.Add(shape);
        }

        public void Clear()
        {
            shapes.Clear();
        }

        public void setEnginePrefix(string prefix)
        {
            EnginePrefix = prefix;
        }

        /// <summary>
        /// Sets the mouse events (CIMEventDelegate.MOUSE_OVER ...) the map passes on.
        /// </summary>
        public void setPVCEventMask(int mask)
        {
            EventMask = mask;
        }

        public void setData(IChartData data)
        {
            Data = data;
        }

        public void setAttribute(string name, string value)
        {
            attributes[name] = value;
        }

        public override string ToString()
        {
            StringBuilder html = new StringBuilder("<map");
            foreach (KeyValuePair<string, string> attribute in attributes)
                html.Append(' ').Append(attribute.Key).Append("=\"").Append(System.Web.HttpUtility.HtmlAttributeEncode(attribute.Value)).Append('"');
            html.Append(">\n");
            foreach (CIMShape shape in shapes)
                html.Append(shape).Append('\n');
            return html.Append("</map>").ToString();
        }
    }

    /// <summary>
    /// An area of the image map.
    /// </summary>
    public class CIMShape
    {
        public const int RECT = 0;
        public const int CIRCLE = 1;
        public const int POLY = 2;

        private readonly int shape;
        private int[] coords = new int[0];
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        public int row;
        public int column;

        public CIMShape(int shape)
        {
            this.shape = shape;
        }

        public CIMShape(Polygon polygon) : this(POLY)
        {
            List<int> points = new List<int>();
            foreach (Point point in polygon.points)
            {
                points.Add(point.X);
                points.Add(point.Y);
            }
            coords = points.ToArray();
        }

        /// <summary>
        /// Makes the polygon of a pie slice: the outer arc from the start angle through the sweep (in
        /// degrees), then back along the inner arc, or through the center when there is none.
        /// </summary>
        public CIMShape(int x, int y, int radiusX, int radiusY, int innerRadiusX, int innerRadiusY, float startAngle, float sweep) : this(POLY)
        {
            List<int> points = new List<int>();
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / 10));
            for (int i = 0; i <= steps; i++)
                AddArcPoint(points, x, y, radiusX, radiusY, startAngle + sweep * i / steps);
            if (innerRadiusX > 0 || innerRadiusY > 0)
            {
                for (int i = steps; i >= 0; i--)
                    AddArcPoint(points, x, y, innerRadiusX, innerRadiusY, startAngle + sweep * i / steps);
            }
            else
            {
                points.Add(x);
                points.Add(y);
            }
            coords = points.ToArray();
        }

        private static void AddArcPoint(List<int> points, int x, int y, int radiusX, int radiusY, double degrees)
        {
            double radians = degrees * Math.PI / 180;
            points.Add(x + (int)Math.Round(radiusX * Math.Cos(radians)));
            points.Add(y + (int)Math.Round(radiusY * Math.Sin(radians)));
        }

        public string LayerID { get; set; }

        /// <summary>
        /// Gets or sets the primitive the area stands for.
        /// </summary>
        public object Value { get; set; }

        public void setCoords(params int[] coords)
        {
            this.coords = coords;
        }

        public void setAttribute(string name, object value)
        {
            attributes[name] = Convert.ToString(value);
        }

        public override string ToString()
        {
            StringBuilder html = new StringBuilder("<area shape=\"");
            html.Append(shape == RECT ? "rect" : shape == CIRCLE ? "circle" : "poly");
            html.Append("\" coords=\"").Append(string.Join(",", Array.ConvertAll(coords, c => c.ToString()))).Append('"');
            foreach (KeyValuePair<string, string> attribute in attributes)
                html.Append(' ').Append(attribute.Key).Append("=\"").Append(System.Web.HttpUtility.HtmlAttributeEncode(attribute.Value)).Append('"');
            return html.Append(" />").ToString();
        }
    }

    /// <summary>
    /// The look of a chart's tooltips.
    /// </summary>
    public class CIMTooltip
    {
        private readonly WebTooltipAppearance appearance;

        public CIMTooltip() : this(new WebTooltipAppearance())
        {
        }

        public CIMTooltip(WebTooltipAppearance appearance)
        {
            this.appearance = appearance;
        }

        /// <summary>
        /// Gets the CSS style of the tooltip box.
        /// </summary>
        public string getStyle()
        {
            return "background-color:" + ColorTranslator.ToHtml(appearance.BackColor)
                + ";border:1px solid " + ColorTranslator.ToHtml(appearance.BorderColor)
                + ";color:" + ColorTranslator.ToHtml(appearance.FontColor) + ";";
        }
    }

    public enum ScriptLanguage
    {
        JavaScript
    }

    /// <summary>
    /// The syntax of client script in the script language.
    /// </summary>
    public class ScriptConstants
    {
        public ScriptLanguage Language { get; set; }

        public string getName() { return "JavaScript"; }
        public string getTagBegin() { return "<script type=\"text/javascript\">"; }
        public string getTagEnd() { return "</script>"; }
        public string getFuncOpen(string name, string arguments) { return "function " + name + "(" + arguments + ") {"; }
        public string getFuncClose() { return "}"; }
    }
}
