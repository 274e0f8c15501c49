// Stand-in for the core of the absent chart engine (Infragistics.UltraChart.Core): the ChartCore that the
// control sizes, fills and asks for its scene, and the axis types the control and page 030 read. The
// engine lays out and draws the chart; this stand-in keeps the chart's state, draws an empty scene with no
// axes and hands it to the chart's FillSceneGraph handlers, and answers from the data bound to the chart.
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
    public delegate ChartType ChartTypeAccessor();

    public static class DefaultConstants
    {
        public static readonly Size D_ChartSize = new Size(400, 300);
        public static readonly Color D_TitleLayerBackgroundColor = Color.White;
    }

    /// <summary>
    /// An axis of a drawn chart, mapping data values to pixels.
    /// </summary>
    public interface IAdvanceAxis
    {
        double MapMinimum { get; }
        double MapMaximum { get; }
        double Map(object value);
    }

    /// <summary>
    /// An axis of a drawn chart; its primitives' paths start with its path.
    /// </summary>
    public class Axis
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// Anything that hands out the primitives of a drawn chart.
    /// </summary>
    public interface IProvidePrimitives
    {
    }

    /// <summary>
    /// The scroll bar drawn inside a chart larger than its control.
    /// </summary>
    public class ScrollBar
    {
    }

    public class ChartCore
    {
        private readonly IChartComponent component;
        private readonly Hashtable environment = new Hashtable();
        private readonly ChartLayer chartLayer;
        private readonly TitleLayer titleLayer;
        private readonly BorderLayer borderLayer;
        private readonly AdornmentLayer adornmentLayer;
        private readonly ScrollBar scrollBar = new ScrollBar();

        public int newWidth;
        public int newHeight;

        public ChartCore(IChartComponent component)
        {
            this.component = component;
            chartLayer = new ChartLayer(component, this);
            titleLayer = new TitleLayer(component, this);
            borderLayer = new BorderLayer(component, this);
            adornmentLayer = new AdornmentLayer(component, this);
            LayerHash = new Hashtable();
            DataBindNotCalledMessage = SR.GetString("Web_SR_36");
            Dirty = true;
        }

        public IChartComponent ChartComponent
        {
            get { return component; }
        }

        /// <summary>
        /// Gets the values label and tooltip format strings are filled from (DATA_VALUE, ITEM_LABEL ...).
        /// </summary>
        public Hashtable Environment
        {
            get { return environment; }
        }

        public ChartType ChartType { get; set; }
        public ScrollType ScrollType { get; set; }
        public bool Dirty { get; set; }
        public Hashtable LabelHash { get; set; }
        public Hashtable LayerHash { get; set; }
        public string DataBindNotCalledMessage { get; set; }
        public Bitmap SkinImage { get; set; }

        public ScrollBar ChartScrollBar
        {
            get { return scrollBar; }
        }

        public SceneGraph SceneGraph { get; private set; }
        public SceneGraph BaseScene { get; private set; }
        public SceneGraph ScrollScene { get; private set; }

        public bool Is3D
        {
            get { return ChartType.ToString().Contains("3D"); }
        }

        /// <summary>
        /// Gets the area of the plot. No layout is made here: the plot, the titles and the scrolled chart
        /// all take the whole chart.
        /// </summary>
        public Rectangle GridLayerBounds
        {
            get { return new Rectangle(0, 0, newWidth, newHeight); }
        }

        public Rectangle TitleLayerBounds
        {
            get { return GridLayerBounds; }
        }

        public Rectangle ScrollGridLayerBounds
        {
            get { return GridLayerBounds; }
        }

        public ChartLayer GetChartLayer() { return chartLayer; }
        public TitleLayer GetTitleLayer() { return titleLayer; }
        public BorderLayer GetBorderLayer() { return borderLayer; }
        public AdornmentLayer GetAdornmentLayer() { return adornmentLayer; }

        public void SetSize(int width, int height)
        {
            if (width != newWidth || height != newHeight)
                Dirty = true;
            newWidth = width;
            newHeight = height;
        }

        public void SetSceneGraph(SceneGraph sceneGraph)
        {
            SceneGraph = sceneGraph;
        }

        public void Invalidate()
        {
            Dirty = true;
        }

        public void ResizeAllLayers()
        {
            Dirty = true;
        }

        /// <summary>
        /// The layers of a composite chart are made by the absent engine; there are none to prepare.
        /// </summary>
        public void InitializeLayersAndLegendsForCompositeChart()
        {
        }

        /// <summary>
        /// The engine's sample data is absent; the chart shows only the data bound to it.
        /// </summary>
        public void ResetDemoData()
        {
        }

        /// <summary>
        /// Draws the chart when it changed: a new scene with no axes, which the chart's FillSceneGraph
        /// handlers may add primitives to.
        /// </summary>
        public void DrawChart()
        {
            if (!Dirty && SceneGraph != null)
                return;
            SceneGraph = new SceneGraph();
            component.OnFillSceneGraph(new FillSceneGraphEventArgs(SceneGraph, this, chartLayer.Grid));
            Dirty = false;
        }

        /// <summary>
        /// Draws the chart for a page. The whole chart fits its control, so the base and scrolled scenes
        /// are the drawn scene and no scrolling is needed.
        /// </summary>
        public bool DrawChartWeb()
        {
            DrawChart();
            BaseScene = ScrollScene = SceneGraph;
            return false;
        }

        /// <summary>
        /// Gets the data bound to the chart, empty before DataBind.
        /// </summary>
        public IChartData GetCurrentDataRef()
        {
            ChartData data = ((DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data)).BoundData;
            return data ?? new ChartData();
        }

        /// <summary>
        /// Gets the last drawn primitive at a point: a box containing it or a data point within its
        /// hit-test radius.
        /// </summary>
        public Primitive GetChartPrimitiveFromPoint(Point point)
        {
            if (SceneGraph == null)
                return null;
            for (int i = SceneGraph.Count - 1; i >= 0; i--)
            {
                Box box = SceneGraph[i] as Box;
                if (box != null && box.rect.Contains(point))
                    return box;
                DataPoint dataPoint = SceneGraph[i] as DataPoint;
                if (dataPoint != null)
                {
                    int dx = point.X - dataPoint.point.X, dy = point.Y - dataPoint.point.Y;
                    if (dx * dx + dy * dy <= dataPoint.hitTestRadius * dataPoint.hitTestRadius)
                        return dataPoint;
                }
            }
            return null;
        }

        /// <summary>
        /// Describes the data item a primitive draws: its row and column, its value and the labels of
        /// its row and column in the bound data.
        /// </summary>
        public ChartDataEventArgs GetChartInfoFromPrimitive(Primitive primitive)
        {
            if (primitive == null)
                return null;
            ChartData data = (ChartData)GetCurrentDataRef();
            double value = primitive.Value is IConvertible ? Convert.ToDouble(primitive.Value) : 0.0;
            return new ChartDataEventArgs(primitive.Row, primitive.Column, value,
                primitive.Layer == null ? null : primitive.Layer.LayerID,
                data.GetRowLabel(primitive.Row), data.GetColumnLabel(primitive.Column));
        }
    }
}
