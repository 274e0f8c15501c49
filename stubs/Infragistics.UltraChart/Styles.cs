// Stand-in for the style enums and the label style of the absent chart engine
// (Infragistics.UltraChart.Shared.Styles): the values 067 and page 030 name.
using System.Drawing;

namespace Infragistics.UltraChart.Shared.Styles
{
    /// <summary>
    /// Kinds of chart. The control keeps one appearance per kind in an array indexed by these values and
    /// reads some slots by number (LineChart 3, ScatterChart 6, GanttChart 27 ...), so the order is the
    /// order the control's ChartType setter lists them in.
    /// </summary>
    public enum ChartType
    {
        ColumnChart, BarChart, AreaChart, LineChart, PieChart, BubbleChart, ScatterChart, HeatMapChart, BarChart3D,
        ColumnChart3D, AreaChart3D, LineChart3D, HeatMapChart3D, PieChart3D, CandleChart, StackBarChart, StackColumnChart,
        Stack3DColumnChart, Stack3DBarChart, RadarChart, DoughnutChart, SplineChart, SplineAreaChart, ColumnLineChart,
        ScatterLineChart, StepLineChart, StepAreaChart, GanttChart, PolarChart, ParetoChart, StackAreaChart, StackLineChart,
        StackSplineChart, StackSplineAreaChart, Composite, DoughnutChart3D, CylinderStackColumnChart3D,
        CylinderStackBarChart3D, CylinderColumnChart3D, CylinderBarChart3D, BoxChart, ProbabilityChart, PointChart3D,
        BubbleChart3D, FunnelChart, FunnelChart3D, PyramidChart, PyramidChart3D, ConeChart3D, SplineChart3D,
        SplineAreaChart3D, HistogramChart, TreeMapChart,
        Funnel3D = FunnelChart3D,
        Pyramid3D = PyramidChart3D,
        Cone3D = ConeChart3D
    }

    /// <summary>
    /// How much of a drawn chart a change makes stale.
    /// </summary>
    public enum CacheLevel
    {
        ImageLevelCache,
        AdornmentLayerCache,
        LayerLevelCache
    }

    public enum TitleLocation { Top, Left, Right, Bottom }

    public enum TextOrientation { Horizontal, VerticalLeftFacing, VerticalRightFacing, Custom }

    public enum GradientStyle { None }

    public enum TooltipStyle { None, DataValue, SeriesLabel }

    public enum TooltipDisplay { Never, MouseMove, MouseClick }

    public enum TooltipOverflow { None }

    public enum SymbolIcon { Circle, SolidDiamond }

    public enum SymbolIconSize { Medium, Smaller2 }

    public enum LineDrawStyle { Solid, Dot }

    public enum ColorModels { LinearRange, CustomLinear }

    public enum AxisRangeType { Automatic, Custom }

    public enum AxisItemLabelFormat { ItemLabel, ItemPlusSeriesPlusGroup }

    public enum AxisLabelLayoutBehaviors { None, Rotate }

    /// <summary>
    /// The output a chart is rendered to.
    /// </summary>
    public enum RenderingType { Image, File, StreamingServer, Svg, Flash }

    /// <summary>
    /// Directions a chart larger than its control scrolls in; the control scrolls only below DiagonalReverse.
    /// </summary>
    public enum ScrollType { Horizontal, Vertical, Diagonal, DiagonalReverse }

    public enum ImageFitStyle { StretchedFit }

    /// <summary>
    /// Where a rendered chart image is kept until the browser asks for it.
    /// </summary>
    public enum ImageDeploymentScenario { Session, FileSystem }

    /// <summary>
    /// How a label is written.
    /// </summary>
    public class LabelStyle
    {
        public Font Font { get; set; }
        public Color FontColor { get; set; } = Color.Black;
        public TextOrientation Orientation { get; set; }
        public int RotationAngle { get; set; }
        public int Dx { get; set; }
        public int Dy { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
    }
}
