// Stand-in for the layers of the absent chart engine (Infragistics.UltraChart.Core.Layers): the chart,
// title, border and adornment layers the ChartCore holds, and the tooltip helpers the control calls.
// The engine's layers lay out and draw their part of the chart; these keep what the control sets on them.
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Render.ActiveImage;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
    public interface ILayer
    {
        ChartCore ChartCore { get; set; }
        IChartComponent ChartComponent { get; set; }
    }

    /// <summary>
    /// A part of a chart drawn on its own; the primitives it draws name it by its LayerID.
    /// </summary>
    public class Layer : ILayer, CIMLayer
    {
        public Layer(IChartComponent component, ChartCore core, string layerID)
        {
            ChartComponent = component;
            ChartCore = core;
            LayerID = layerID;
        }

        public ChartCore ChartCore { get; set; }
        public IChartComponent ChartComponent { get; set; }
        public string LayerID { get; private set; }

        public IChartData GetData()
        {
            return ChartCore.GetCurrentDataRef();
        }
    }

    /// <summary>
    /// The plot of a chart. Grid holds its axes by name ("X", "Y", "X2" ...); the stand-in draws none.
    /// </summary>
    public class ChartLayer : Layer
    {
        private readonly Hashtable grid = new Hashtable();

        public ChartLayer(IChartComponent component, ChartCore core) : base(component, core, "Chart") { }

        public Hashtable Grid
        {
            get { return grid; }
        }
    }

    public class TitleLayer : Layer
    {
        public TitleLayer(IChartComponent component, ChartCore core) : base(component, core, "Title") { }
    }

    public class AdornmentLayer : Layer
    {
        public AdornmentLayer(IChartComponent component, ChartCore core) : base(component, core, "Adornment") { }
    }

    /// <summary>
    /// The background and border of a chart.
    /// </summary>
    public class BorderLayer : Layer
    {
        private Color backgroundColor = DefaultConstants.D_TitleLayerBackgroundColor;
        private Bitmap backgroundImage;

        public BorderLayer(IChartComponent component, ChartCore core) : base(component, core, "Border") { }

        public ImageFitStyle BackgroundImageStyle { get; set; }

        public Color GetBackgroundColor() { return backgroundColor; }
        public void SetBackgroundColor(Color color) { backgroundColor = color; }
        public void SetBackgroundImage(Bitmap image) { backgroundImage = image; }
    }

    /// <summary>
    /// Fills tooltip format strings for a primitive.
    /// </summary>
    public class TooltipLayer
    {
        /// <summary>
        /// Gets the tooltip of a primitive: the format string with the primitive's row, column and value.
        /// </summary>
        public static string GetTooltip(ChartCore core, IChartComponent component, Primitive primitive, string format)
        {
            core.Environment[KeyWords.DATA_ROW] = primitive.Row;
            core.Environment[KeyWords.DATA_COLUMN] = primitive.Column;
            core.Environment[KeyWords.DATA_VALUE] = primitive.Value;
            return LabelFormatter.replaceKeywords(core.Environment, GetTooltipFormat(component.ChartType, primitive, core, format));
        }

        /// <summary>
        /// Gets the format of a chart type's tooltips. The chart-type keywords (percentages of pies and
        /// funnels ...) are worked out by the absent engine, so every chart type uses the format as given.
        /// </summary>
        public static string GetTooltipFormat(ChartType chartType, Primitive primitive, ChartCore core, string format)
        {
            return format;
        }

        public static string DoMultiValueLabellingForPieChartsToolTips(ChartCore core, string format, Primitive primitive)
        {
            return GetTooltipFormat(ChartType.PieChart, primitive, core, format);
        }

        public static string DoMultiValueLabellingForFunnelChartsTooltips(ChartCore core, string format, Primitive primitive)
        {
            return GetTooltipFormat(ChartType.FunnelChart, primitive, core, format);
        }
    }
}
