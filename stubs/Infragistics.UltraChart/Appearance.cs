// Stand-in for the appearance classes of the absent chart engine (Infragistics.UltraChart.Resources.Appearance):
// each appearance holds the values set on it in a property bag, and reports whether any is set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
    public enum ChartAppearanceTypes
    {
        Annotations, Area, Axis, AxisX, AxisX2, AxisY, AxisY2, AxisZ, AxisZ2, Bar, Bar3D, Border, BoxChart, Bubble, Candle, Color,
        Column, Column3D, ColumnLine, ColumnLineChart, Composite, Cone3D, Data, Doughnut, Effects, Empty, Funnel, Funnel3D, Gantt,
        HeatMap, Histogram, Legend, Line, Override, Pareto, Pie, Point3D, Polar, Probability, Pyramid, Pyramid3D, Radar, Scatter,
        ScatterLine, ScatterLineChart, Section508, Series, Skin, Spline, Spline3D, SplineArea, SplineArea3D, Stack, TitleBottom,
        TitleLeft, TitleRight, TitleTop, Tooltip, TreeMap, View3D
    }

    /// <summary>
    /// Marks the namespace for the designer's type lookups.
    /// </summary>
    public class _PlaceHolder
    {
    }

    /// <summary>
    /// A group of chart settings; the values set are kept by name.
    /// </summary>
    public abstract class ChartAppearance
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();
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
        }

        protected T Get<T>(string name, T defaultValue)
        {
            object value;
            return values.TryGetValue(name, out value) ? (T)value : defaultValue;
        }

        /// <summary>
        /// Gets a sub-object, created on first use.
        /// </summary>
        protected T GetObject<T>(string name) where T : new()
        {
            object value;
            if (!values.TryGetValue(name, out value))
                values[name] = value = new T();
            return (T)value;
        }

        protected void Set(string name, object value)
        {
            values[name] = value;
            if (component != null)
                component.Invalidate(CacheLevel.LayerLevelCache);
        }

        /// <summary>
        /// Gets whether any value was set.
        /// </summary>
        public virtual bool ShouldSerialize()
        {
            return values.Count > 0;
        }

        public virtual void Reset()
        {
            values.Clear();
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
        public CompositeChartAppearance() { }
        public CompositeChartAppearance(IChartComponent component) : base(component) { }
        public ArrayList ChartAreas { get { return GetObject<ArrayList>("ChartAreas"); } }
        public Infragistics.UltraChart.Data.SeriesCollection Series { get { return GetObject<Infragistics.UltraChart.Data.SeriesCollection>("Series"); } }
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
        public SkinAppearance Skin { get { return GetObject<SkinAppearance>("Skin"); } }
    }

    public class SkinAppearance : ChartAppearance
    {
    }

    public class AnnotationsAppearance : ChartAppearance
    {
        public AnnotationsAppearance() { }
        public AnnotationsAppearance(IChartComponent c) : base(c) { }
        public ArrayList Annotations { get { return GetObject<ArrayList>("Annotations"); } }
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
    }

    public class EffectsAppearance : ChartAppearance
    {
        public EffectsAppearance() { }
        public EffectsAppearance(IChartComponent c) : base(c) { }
        public ArrayList Effects { get { return GetObject<ArrayList>("Effects"); } }
        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
    }

    public class OverrideAppearance : ChartAppearance
    {
        public OverrideAppearance() { }
        public OverrideAppearance(IChartComponent c) : base(c) { }
        public ArrayList Overrides { get { return GetObject<ArrayList>("Overrides"); } }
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
        public EmptyAppearance EmptyStyle { get { return GetObject<EmptyAppearance>("EmptyStyle"); } }

        /// <summary>
        /// Gets the rows bound by the last DataBind.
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
            BoundData = ChartData.From(dataSource, DataMember);
            SetDirty(true);
        }

        public void RemoveTableEventHandlers()
        {
        }
    }

    public class EmptyAppearance : ChartAppearance
    {
    }

    public class Section508WebAppearance : ChartAppearance
    {
        public Section508ChartImage ChartImage { get { return GetObject<Section508ChartImage>("ChartImage"); } }
        public Section508ChartItems ChartItems { get { return GetObject<Section508ChartItems>("ChartItems"); } }
        public Section508ChartMisc ChartMisc { get { return GetObject<Section508ChartMisc>("ChartMisc"); } }
    }

    public class Section508ChartImage
    {
        public string AltAttribute { get; set; } = string.Empty;
        public string DescriptionLinkTag { get; set; } = string.Empty;
    }

    public class Section508ChartItems
    {
        public string TitleFormatString { get; set; } = string.Empty;
        public string LongDescUrl { get; set; } = string.Empty;
        public string AltTextFormatString { get; set; } = string.Empty;
    }

    public class Section508ChartMisc
    {
        public string CrossHairHorizontalAltAttribute { get; set; } = string.Empty;
        public string CrossHairVerticalAltAttribute { get; set; } = string.Empty;
    }

    public class TitleAppearance : ChartAppearance
    {
        public TitleAppearance() { }

        public TitleAppearance(IChartComponent c, TitleLocation location, TextOrientation orientation) : base(c)
        {
            SetTitleLocation(location);
            Orientation = orientation;
        }

        public TitleLocation Location { get; private set; }

        public void SetTitleLocation(TitleLocation location)
        {
            Location = location;
        }

        public TextOrientation Orientation { get { return Get("Orientation", TextOrientation.Horizontal); } set { Set("Orientation", value); } }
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
        public AxisAppearance X { get { return GetObject<AxisAppearance>("X"); } }
        public AxisAppearance Y { get { return GetObject<AxisAppearance>("Y"); } }
        public AxisAppearance Z { get { return GetObject<AxisAppearance>("Z"); } }
        public AxisAppearance X2 { get { return GetObject<AxisAppearance>("X2"); } }
        public AxisAppearance Y2 { get { return GetObject<AxisAppearance>("Y2"); } }
        public AxisAppearance Z2 { get { return GetObject<AxisAppearance>("Z2"); } }
    }

    public class AxisAppearance : ChartAppearance
    {
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
        public int Extent { get { return Get("Extent", 0); } set { Set("Extent", value); } }
        public double RangeMin { get { return Get("RangeMin", 0.0); } set { Set("RangeMin", value); } }
        public double RangeMax { get { return Get("RangeMax", 0.0); } set { Set("RangeMax", value); } }
        public AxisRangeType RangeType { get { return Get("RangeType", AxisRangeType.Automatic); } set { Set("RangeType", value); } }
        public AxisLabelAppearance Labels { get { return GetObject<AxisLabelAppearance>("Labels"); } }
        public GridlinesAppearance MajorGridLines { get { return GetObject<GridlinesAppearance>("MajorGridLines"); } }
        public GridlinesAppearance MinorGridLines { get { return GetObject<GridlinesAppearance>("MinorGridLines"); } }
    }

    public class AxisLabelAppearance : ChartAppearance
    {
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
        public Font Font { get { return Get("Font", SystemFonts.DefaultFont); } set { Set("Font", value); } }
        public Color FontColor { get { return Get("FontColor", Color.Black); } set { Set("FontColor", value); } }
        public TextOrientation Orientation { get { return Get("Orientation", TextOrientation.Horizontal); } set { Set("Orientation", value); } }
        public string ItemFormatString { get { return Get("ItemFormatString", "<ITEM_LABEL>"); } set { Set("ItemFormatString", value); } }
        public AxisItemLabelFormat ItemFormat { get { return Get("ItemFormat", AxisItemLabelFormat.ItemLabel); } set { Set("ItemFormat", value); } }
        public LabelLayoutAppearance Layout { get { return GetObject<LabelLayoutAppearance>("Layout"); } }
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
    /// Extents of a chart area.
    /// </summary>
    public static class ChartArea
    {
    }
}
