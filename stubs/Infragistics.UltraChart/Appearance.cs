// Stand-in for the appearance classes of the absent chart engine (Infragistics.UltraChart.Resources.Appearance):
// each appearance holds the values set on it, tells its chart that it changed, and reports whether any
// value differs from the default.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// The appearances a chart hands out by kind.
    /// </summary>
    public enum ChartAppearanceTypes
    {
        Area, AxisX, AxisY, AxisX2, AxisY2, AxisZ, AxisZ2, Bar, Border, Bubble, Color, Column3D, Bar3D, Column, Data, HeatMap,
        Legend, Line, Pie, Radar, Scatter, TitleBottom, TitleLeft, TitleRight, TitleTop, Tooltip, Candle, View3D, Axis, Stack,
        Doughnut, Spline, SplineArea, ColumnLine, ScatterLine, Skin, Annotations, Effects, Override, Gantt, Section508, Polar,
        Empty, Pareto, Series, Composite, BoxChart, Probability, Point3D, Funnel, Funnel3D, Pyramid, Pyramid3D, Cone3D,
        SplineArea3D, Spline3D, Histogram, TreeMap,

        // The control also indexes its chart-type appearance array with these two: they are the slots of
        // the chart types of the same name.
        ColumnLineChart = (int)ChartType.ColumnLineChart,
        ScatterLineChart = (int)ChartType.ScatterLineChart
    }

    /// <summary>
    /// Marks the namespace for the designer's type lookups.
    /// </summary>
    public class _PlaceHolder
    {
    }

    /// <summary>
    /// A group of chart settings; the values set are kept by name, sub-groups are made on first use.
    /// </summary>
    public abstract class ChartAppearance
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, ChartAppearance> parts = new Dictionary<string, ChartAppearance>();
        private IChartComponent component;

        protected ChartAppearance()
        {
        }

        protected ChartAppearance(IChartComponent component)
        {
            this.component = component;
        }

        public IChartComponent ChartComponent
        {
            get { return component; }
        }

        public void SetComponent(IChartComponent component)
        {
            this.component = component;
            foreach (ChartAppearance part in parts.Values)
                part.SetComponent(component);
        }

        protected T Get<T>(string name, T defaultValue)
        {
            object value;
            return values.TryGetValue(name, out value) ? (T)value : defaultValue;
        }

        /// <summary>
        /// Keeps a value and tells the chart that its drawing is stale.
        /// </summary>
        protected void Set(string name, object value)
        {
            values[name] = value;
            if (component != null)
                component.Invalidate(CacheLevel.LayerLevelCache);
        }

        protected T Part<T>(string name) where T : ChartAppearance, new()
        {
            ChartAppearance part;
            if (!parts.TryGetValue(name, out part))
            {
                parts[name] = part = new T();
                part.SetComponent(component);
            }
            return (T)part;
        }

        /// <summary>
        /// Gets whether a value was set here or in a sub-group.
        /// </summary>
        public virtual bool ShouldSerialize()
        {
            if (values.Count > 0)
                return true;
            foreach (ChartAppearance part in parts.Values)
                if (part.ShouldSerialize())
                    return true;
            return false;
        }

        public virtual void Reset()
        {
            values.Clear();
            foreach (ChartAppearance part in parts.Values)
                part.Reset();
        }
    }

    /// <summary>
    /// Settings of one chart type.
    /// </summary>
    public class ChartTypeAppearance : ChartAppearance
    {
        public ChartTypeAppearance() { }
        public ChartTypeAppearance(IChartComponent component) : base(component) { }

        public class ChartTypeAppearanceConverter : ExpandableObjectConverter
        {
        }
    }

    public class LineChartAppearance : ChartTypeAppearance
    {
        public LineChartAppearance() { }
        public LineChartAppearance(IChartComponent component) : base(component) { }
        public int Thickness { get { return Get("Thickness", 2); } set { Set("Thickness", value); } }
        public bool HighLightLines { get { return Get("HighLightLines", false); } set { Set("HighLightLines", value); } }
    }

    public class ScatterChartAppearance : ChartTypeAppearance
    {
        public ScatterChartAppearance() { }
        public ScatterChartAppearance(IChartComponent component) : base(component) { }
        public bool ConnectWithLines { get { return Get("ConnectWithLines", false); } set { Set("ConnectWithLines", value); } }
        public SymbolIcon Icon { get { return Get("Icon", SymbolIcon.Circle); } set { Set("Icon", value); } }
        public SymbolIconSize IconSize { get { return Get("IconSize", SymbolIconSize.Medium); } set { Set("IconSize", value); } }
    }

    public class CompositeChartAppearance : ChartTypeAppearance
    {
        private readonly ArrayList chartAreas = new ArrayList();

        public CompositeChartAppearance() { }
        public CompositeChartAppearance(IChartComponent component) : base(component) { }
        public ArrayList ChartAreas { get { return chartAreas; } }
        public SeriesCollection Series { get { return Part<SeriesCollection>("Series"); } }
    }

    public class AreaChartAppearance : ChartTypeAppearance { public AreaChartAppearance() { } public AreaChartAppearance(IChartComponent c) : base(c) { } }
    public class BarChartAppearance : ChartTypeAppearance { public BarChartAppearance() { } public BarChartAppearance(IChartComponent c) : base(c) { } }
    public class BarChart3DAppearance : ChartTypeAppearance { public BarChart3DAppearance() { } public BarChart3DAppearance(IChartComponent c) : base(c) { } }
    public class BoxChartAppearance : ChartTypeAppearance { public BoxChartAppearance() { } public BoxChartAppearance(IChartComponent c) : base(c) { } }
    public class BubbleChartAppearance : ChartTypeAppearance { public BubbleChartAppearance() { } public BubbleChartAppearance(IChartComponent c) : base(c) { } }
    public class CandleChartAppearance : ChartTypeAppearance { public CandleChartAppearance() { } public CandleChartAppearance(IChartComponent c) : base(c) { } }
    public class ColumnChartAppearance : ChartTypeAppearance { public ColumnChartAppearance() { } public ColumnChartAppearance(IChartComponent c) : base(c) { } }
    public class ColumnChart3DAppearance : ChartTypeAppearance { public ColumnChart3DAppearance() { } public ColumnChart3DAppearance(IChartComponent c) : base(c) { } }
    public class ColumnLineChartAppearance : ChartTypeAppearance { public ColumnLineChartAppearance() { } public ColumnLineChartAppearance(IChartComponent c) : base(c) { } }
    public class Cone3DAppearance : ChartTypeAppearance { public Cone3DAppearance() { } public Cone3DAppearance(IChartComponent c) : base(c) { } }
    public class DoughnutChartAppearance : ChartTypeAppearance { public DoughnutChartAppearance() { } public DoughnutChartAppearance(IChartComponent c) : base(c) { } }
    public class Funnel3DAppearance : ChartTypeAppearance { public Funnel3DAppearance() { } public Funnel3DAppearance(IChartComponent c) : base(c) { } }
    public class FunnelChartAppearance : ChartTypeAppearance { public FunnelChartAppearance() { } public FunnelChartAppearance(IChartComponent c) : base(c) { } }
    public class GanttChartAppearance : ChartTypeAppearance { public GanttChartAppearance() { } public GanttChartAppearance(IChartComponent c) : base(c) { } }
    public class HeatMapChartAppearance : ChartTypeAppearance { public HeatMapChartAppearance() { } public HeatMapChartAppearance(IChartComponent c) : base(c) { } }
    public class HistogramChartAppearance : ChartTypeAppearance { public HistogramChartAppearance() { } public HistogramChartAppearance(IChartComponent c) : base(c) { } }
    public class ParetoChartAppearance : ChartTypeAppearance { public ParetoChartAppearance() { } public ParetoChartAppearance(IChartComponent c) : base(c) { } }
    public class PieChartAppearance : ChartTypeAppearance { public PieChartAppearance() { } public PieChartAppearance(IChartComponent c) : base(c) { } }
    public class PointChart3DAppearance : ChartTypeAppearance { public PointChart3DAppearance() { } public PointChart3DAppearance(IChartComponent c) : base(c) { } }
    public class PolarChartAppearance : ChartTypeAppearance { public PolarChartAppearance() { } public PolarChartAppearance(IChartComponent c) : base(c) { } }
    public class ProbabilityChartAppearance : ChartTypeAppearance { public ProbabilityChartAppearance() { } public ProbabilityChartAppearance(IChartComponent c) : base(c) { } }
    public class Pyramid3DAppearance : ChartTypeAppearance { public Pyramid3DAppearance() { } public Pyramid3DAppearance(IChartComponent c) : base(c) { } }
    public class PyramidChartAppearance : ChartTypeAppearance { public PyramidChartAppearance() { } public PyramidChartAppearance(IChartComponent c) : base(c) { } }
    public class RadarChartAppearance : ChartTypeAppearance { public RadarChartAppearance() { } public RadarChartAppearance(IChartComponent c) : base(c) { } }
    public class ScatterLineAppearance : ChartTypeAppearance { public ScatterLineAppearance() { } public ScatterLineAppearance(IChartComponent c) : base(c) { } }
    public class SplineAreaChartAppearance : ChartTypeAppearance { public SplineAreaChartAppearance() { } public SplineAreaChartAppearance(IChartComponent c) : base(c) { } }
    public class SplineAreaChart3DAppearance : ChartTypeAppearance { public SplineAreaChart3DAppearance() { } public SplineAreaChart3DAppearance(IChartComponent c) : base(c) { } }
    public class SplineChartAppearance : ChartTypeAppearance { public SplineChartAppearance() { } public SplineChartAppearance(IChartComponent c) : base(c) { } }
    public class SplineChart3DAppearance : ChartTypeAppearance { public SplineChart3DAppearance() { } public SplineChart3DAppearance(IChartComponent c) : base(c) { } }
    public class TreeMapChartAppearance : ChartTypeAppearance { public TreeMapChartAppearance() { } public TreeMapChartAppearance(IChartComponent c) : base(c) { } }

    public class StackAppearance : ChartAppearance { public StackAppearance() { } public StackAppearance(IChartComponent c) : base(c) { } }
    public class View3DAppearance : ChartAppearance { public View3DAppearance() { } public View3DAppearance(IChartComponent c) : base(c) { } }
    public class DrillDownAppearance : ChartAppearance { public DrillDownAppearance() { } public DrillDownAppearance(IChartComponent c) : base(c) { } }
    public class LegendAppearance : ChartAppearance { public LegendAppearance() { } public LegendAppearance(IChartComponent c) : base(c) { } }
    public class SkinAppearance : ChartAppearance { }
    public class EmptyAppearance : ChartAppearance { }

    public class BorderAppearance : ChartAppearance
    {
        public BorderAppearance() { }
        public BorderAppearance(IChartComponent c) : base(c) { }
        public Color Color { get { return Get("Color", Color.Black); } set { Set("Color", value); } }
        public int Thickness { get { return Get("Thickness", 1); } set { Set("Thickness", value); } }
        public int CornerRadius { get { return Get("CornerRadius", 0); } set { Set("CornerRadius", value); } }
    }

    public class ColorAppearance : ChartAppearance
    {
        public ColorAppearance() { }
        public ColorAppearance(IChartComponent c) : base(c) { }
        public Color[] CustomPalette { get { return Get<Color[]>("CustomPalette", null); } set { Set("CustomPalette", value); } }
        public ColorModels ModelStyle { get { return Get("ModelStyle", ColorModels.LinearRange); } set { Set("ModelStyle", value); } }
        public SkinAppearance Skin { get { return Part<SkinAppearance>("Skin"); } }
    }

    public class AnnotationsAppearance : ChartAppearance
    {
        private readonly ArrayList annotations = new ArrayList();

        public AnnotationsAppearance() { }
        public AnnotationsAppearance(IChartComponent c) : base(c) { }
        public ArrayList Annotations { get { return annotations; } }
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
    }

    public class EffectsAppearance : ChartAppearance
    {
        private readonly ArrayList effects = new ArrayList();

        public EffectsAppearance() { }
        public EffectsAppearance(IChartComponent c) : base(c) { }
        public ArrayList Effects { get { return effects; } }
        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
    }

    public class OverrideAppearance : ChartAppearance
    {
        private readonly ArrayList overrides = new ArrayList();

        public OverrideAppearance() { }
        public OverrideAppearance(IChartComponent c) : base(c) { }
        public ArrayList Overrides { get { return overrides; } }
        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
    }

    public class WebTooltipAppearance : ChartAppearance
    {
        public WebTooltipAppearance() { }
        public WebTooltipAppearance(IChartComponent c) : base(c) { }
        public TooltipDisplay Display { get { return Get("Display", TooltipDisplay.MouseMove); } set { Set("Display", value); } }
        public TooltipStyle Format { get { return Get("Format", TooltipStyle.DataValue); } set { Set("Format", value); } }
        public string FormatString { get { return Get("FormatString", "<DATA_VALUE>"); } set { Set("FormatString", value); } }
        public bool EnableFadingEffect { get { return Get("EnableFadingEffect", false); } set { Set("EnableFadingEffect", value); } }
        public TooltipOverflow Overflow { get { return Get("Overflow", TooltipOverflow.None); } set { Set("Overflow", value); } }
        public Color BackColor { get { return Get("BackColor", Color.White); } set { Set("BackColor", value); } }
        public Color BorderColor { get { return Get("BorderColor", Color.Black); } set { Set("BorderColor", value); } }
        public Color FontColor { get { return Get("FontColor", Color.Black); } set { Set("FontColor", value); } }
    }

    public class DataAppearance : ChartAppearance
    {
        private object dataSource;

        public DataAppearance() { }
        public DataAppearance(IChartComponent c) : base(c) { }

        public object DataSource { get { return dataSource; } set { dataSource = value; SetDirty(true); } }
        public string DataMember { get { return Get("DataMember", string.Empty); } set { Set("DataMember", value); } }
        public bool UseMinMax { get { return Get("UseMinMax", false); } set { Set("UseMinMax", value); } }
        public bool ZeroAligned { get { return Get("ZeroAligned", true); } set { Set("ZeroAligned", value); } }
        public EmptyAppearance EmptyStyle { get { return Part<EmptyAppearance>("EmptyStyle"); } }

        /// <summary>
        /// Gets the data read by the last DataBind, or null before it.
        /// </summary>
        public ChartData BoundData { get; private set; }

        public bool Dirty { get; private set; }

        public void SetDirty(bool dirty)
        {
            Dirty = dirty;
        }

        /// <summary>
        /// Reads the data source into the chart's data.
        /// </summary>
        public void DataBind()
        {
            BoundData = ChartData.Read(dataSource, DataMember);
            SetDirty(true);
            if (ChartComponent != null)
                ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
        }

        /// <summary>
        /// The data is read once at DataBind and no handler is attached to the source's tables, so
        /// there is none to remove.
        /// </summary>
        public void RemoveTableEventHandlers()
        {
        }
    }

    public class Section508WebAppearance : ChartAppearance
    {
        public Section508ChartImage ChartImage { get { return Part<Section508ChartImage>("ChartImage"); } }
        public Section508ChartItems ChartItems { get { return Part<Section508ChartItems>("ChartItems"); } }
        public Section508ChartMisc ChartMisc { get { return Part<Section508ChartMisc>("ChartMisc"); } }
    }

    public class Section508ChartImage : ChartAppearance
    {
        public string AltAttribute { get { return Get("AltAttribute", string.Empty); } set { Set("AltAttribute", value); } }
        public string DescriptionLinkTag { get { return Get("DescriptionLinkTag", string.Empty); } set { Set("DescriptionLinkTag", value); } }
        public string LongDescAttribute { get { return Get("LongDescAttribute", string.Empty); } set { Set("LongDescAttribute", value); } }
        public string TitleAttribute { get { return Get("TitleAttribute", string.Empty); } set { Set("TitleAttribute", value); } }
        public string ScrollImageAltAttribute { get { return Get("ScrollImageAltAttribute", string.Empty); } set { Set("ScrollImageAltAttribute", value); } }
    }

    public class Section508ChartItems : ChartAppearance
    {
        public string TitleFormatString { get { return Get("TitleFormatString", string.Empty); } set { Set("TitleFormatString", value); } }
        public string LongDescUrl { get { return Get("LongDescUrl", string.Empty); } set { Set("LongDescUrl", value); } }
        public string AltTextFormatString { get { return Get("AltTextFormatString", string.Empty); } set { Set("AltTextFormatString", value); } }
    }

    public class Section508ChartMisc : ChartAppearance
    {
        public string CrossHairHorizontalAltAttribute { get { return Get("CrossHairHorizontalAltAttribute", string.Empty); } set { Set("CrossHairHorizontalAltAttribute", value); } }
        public string CrossHairVerticalAltAttribute { get { return Get("CrossHairVerticalAltAttribute", string.Empty); } set { Set("CrossHairVerticalAltAttribute", value); } }
    }

    public class TitleAppearance : ChartAppearance
    {
        private TextOrientation orientation;

        public TitleAppearance() { }

        public TitleAppearance(IChartComponent c, TitleLocation location, TextOrientation orientation) : base(c)
        {
            // Kept as the default, not set: the chart's engine may not exist yet when the titles are made.
            Location = location;
            this.orientation = orientation;
        }

        public TitleLocation Location { get; private set; }

        public void SetTitleLocation(TitleLocation location)
        {
            Location = location;
        }

        public TextOrientation Orientation { get { return Get("Orientation", orientation); } set { Set("Orientation", value); } }
        public string Text { get { return Get("Text", string.Empty); } set { Set("Text", value); } }
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
        public StringAlignment HorizontalAlign { get { return Get("HorizontalAlign", StringAlignment.Near); } set { Set("HorizontalAlign", value); } }
        public Font Font { get { return Get<Font>("Font", null); } set { Set("Font", value); } }
        public int Extent { get { return Get("Extent", 0); } set { Set("Extent", value); } }
    }

    public class ChartGridAppearance : ChartAppearance
    {
        public ChartGridAppearance() { }
        public ChartGridAppearance(IChartComponent c) : base(c) { }
        public AxisAppearance X { get { return Part<AxisAppearance>("X"); } }
        public AxisAppearance Y { get { return Part<AxisAppearance>("Y"); } }
        public AxisAppearance Z { get { return Part<AxisAppearance>("Z"); } }
        public AxisAppearance X2 { get { return Part<AxisAppearance>("X2"); } }
        public AxisAppearance Y2 { get { return Part<AxisAppearance>("Y2"); } }
        public AxisAppearance Z2 { get { return Part<AxisAppearance>("Z2"); } }
    }

    public class AxisAppearance : ChartAppearance
    {
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
        public int Extent { get { return Get("Extent", 0); } set { Set("Extent", value); } }
        public int LineThickness { get { return Get("LineThickness", 1); } set { Set("LineThickness", value); } }
        public double RangeMin { get { return Get("RangeMin", 0.0); } set { Set("RangeMin", value); } }
        public double RangeMax { get { return Get("RangeMax", 0.0); } set { Set("RangeMax", value); } }
        public AxisRangeType RangeType { get { return Get("RangeType", AxisRangeType.Automatic); } set { Set("RangeType", value); } }
        public AxisLabelAppearance Labels { get { return Part<AxisLabelAppearance>("Labels"); } }
        public GridlinesAppearance MajorGridLines { get { return Part<GridlinesAppearance>("MajorGridLines"); } }
        public GridlinesAppearance MinorGridLines { get { return Part<GridlinesAppearance>("MinorGridLines"); } }
        public ScrollScaleAppearance ScrollScale { get { return Part<ScrollScaleAppearance>("ScrollScale"); } }
    }

    public class AxisLabelAppearance : ChartAppearance
    {
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
        public Font Font { get { return Get("Font", SystemFonts.DefaultFont); } set { Set("Font", value); } }
        public Color FontColor { get { return Get("FontColor", Color.Black); } set { Set("FontColor", value); } }
        public TextOrientation Orientation { get { return Get("Orientation", TextOrientation.Horizontal); } set { Set("Orientation", value); } }
        public string ItemFormatString { get { return Get("ItemFormatString", "<ITEM_LABEL>"); } set { Set("ItemFormatString", value); } }
        public AxisItemLabelFormat ItemFormat { get { return Get("ItemFormat", AxisItemLabelFormat.ItemLabel); } set { Set("ItemFormat", value); } }
        public LabelLayoutAppearance Layout { get { return Part<LabelLayoutAppearance>("Layout"); } }
    }

    public class LabelLayoutAppearance : ChartAppearance
    {
        public AxisLabelLayoutBehaviors Behavior { get { return Get("Behavior", AxisLabelLayoutBehaviors.None); } set { Set("Behavior", value); } }
    }

    public class GridlinesAppearance : ChartAppearance
    {
        public int Thickness { get { return Get("Thickness", 1); } set { Set("Thickness", value); } }
        public LineDrawStyle DrawStyle { get { return Get("DrawStyle", LineDrawStyle.Dot); } set { Set("DrawStyle", value); } }
    }

    /// <summary>
    /// The part of an axis a scrolled chart shows.
    /// </summary>
    public class ScrollScaleAppearance : ChartAppearance
    {
        public int Width { get { return Get("Width", 0); } set { Set("Width", value); } }
    }

    /// <summary>
    /// Helpers over the plot areas of a composite chart.
    /// </summary>
    public static class ChartArea
    {
        /// <summary>
        /// Scales the extents of the given titles from one resolution to another, and hands back each
        /// appearance with the extent it had so that the caller can restore it. Null titles are skipped;
        /// the areas of this stand-in hold no axes of their own.
        /// </summary>
        public static void ScaleExtents(SizeF normalDpi, SizeF targetDpi, ArrayList chartAreas, TitleAppearance left, TitleAppearance top,
            TitleAppearance bottom, TitleAppearance right, out List<Tuple<ChartAppearance, int>> actualValues)
        {
            actualValues = new List<Tuple<ChartAppearance, int>>();
            foreach (TitleAppearance title in new[] { left, top, bottom, right })
            {
                if (title == null)
                    continue;
                actualValues.Add(Tuple.Create((ChartAppearance)title, title.Extent));
                float scale = title.Location == TitleLocation.Left || title.Location == TitleLocation.Right
                    ? targetDpi.Width / normalDpi.Width
                    : targetDpi.Height / normalDpi.Height;
                title.Extent = (int)Math.Round(title.Extent * scale);
            }
        }
    }
}
