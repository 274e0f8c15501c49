// Stand-in for the scene graph of the absent chart engine (Infragistics.UltraChart.Core.Primitives): the
// primitives a drawn chart is made of, with the fields the control, its image-map writer and page 030
// read and set. The engine makes and draws them; here they only hold their values.
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Render.ActiveImage;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
    /// <summary>
    /// What a primitive takes part in.
    /// </summary>
    [System.Flags]
    public enum PCaps
    {
        None = 0,
        HitTest = 1,
        Tooltip = 2,
        DrillDown = 4,
        Data = 8
    }

    /// <summary>
    /// The names the image-map and SVG writers test primitive capabilities by.
    /// </summary>
    public static class PrimitiveCaps
    {
        public const PCaps CanHitTest = PCaps.HitTest;
        public const PCaps CanDrillDown = PCaps.DrillDown;
        public const PCaps Data = PCaps.Data;
    }

    /// <summary>
    /// How a primitive's outline is drawn.
    /// </summary>
    public class PaintElement
    {
        public Color Stroke { get; set; } = Color.Black;
        public int StrokeWidth { get; set; } = 1;
    }

    public abstract class Primitive
    {
        private PaintElement pe = new PaintElement();

        public PaintElement PE
        {
            get { return pe; }
            set { pe = value; }
        }

        public PCaps Caps { get; set; }

        /// <summary>
        /// Gets or sets the data value or values the primitive draws.
        /// </summary>
        public object Value { get; set; }

        public int Row { get; set; }
        public int Column { get; set; }
        public ChartType Chart { get; set; }
        public CIMLayer Layer { get; set; }
        public DataPoint DataPoint { get; set; }
        public Hashtable Tags { get; set; }

        /// <summary>
        /// Gets or sets the path of the chart part (an axis ...) the primitive belongs to.
        /// </summary>
        public string Path { get; set; }
    }

    /// <summary>
    /// One data item drawn at a point.
    /// </summary>
    public class DataPoint : Primitive
    {
        public Point point;
        public int hitTestRadius;
        public string Label { get; set; }
    }

    public class Line : Primitive
    {
        public Point p1;
        public Point p2;
    }

    public class Box : Primitive
    {
        public Rectangle rect;
    }

    public class Ellipse : Primitive
    {
        public Point p1;
        public Point p2;
    }

    public class Polygon : Primitive
    {
        public Point[] points;
        public DataPoint[] DataPoints;

        public Polygon(Point[] points)
        {
            this.points = points;
        }
    }

    public class Polyline : Primitive
    {
        public DataPoint[] points;
    }

    public class PointSet : Primitive
    {
        public DataPoint[] points;
    }

    /// <summary>
    /// A slice of a pie or doughnut.
    /// </summary>
    public class Wedge : Primitive
    {
        public Point Center;
        public int Radius;
        public int RadiusInner;
        public float startAngle;
        public float angleSweep;
    }

    public class Text : Primitive
    {
        private readonly string text;

        public Rectangle bounds;
        public LabelStyle labelStyle;

        public Text(Rectangle bounds, string text, LabelStyle labelStyle)
        {
            this.bounds = bounds;
            this.text = text;
            this.labelStyle = labelStyle;
        }

        public Point RotationOrigin { get; set; }

        public string GetTextString()
        {
            return text;
        }
    }

    /// <summary>
    /// Changes the clipping of the primitives drawn after it.
    /// </summary>
    public class GraphicsContext : Primitive
    {
        private readonly Rectangle clipBounds;
        private readonly bool resetClip;

        public GraphicsContext(Rectangle clipBounds, bool resetClip)
        {
            this.clipBounds = clipBounds;
            this.resetClip = resetClip;
        }

        public Rectangle GetClipBounds() { return clipBounds; }
        public bool GetResetClip() { return resetClip; }
    }

    /// <summary>
    /// The primitives of a drawn chart, in drawing order.
    /// </summary>
    public class SceneGraph : IProvidePrimitives, IEnumerable
    {
        private readonly ArrayList primitives = new ArrayList();

        public int Count
        {
            get { return primitives.Count; }
        }

        public Primitive this[int index]
        {
            get { return (Primitive)primitives[index]; }
        }

        public void Add(Primitive primitive)
        {
            primitives.Add(primitive);
        }

        public IEnumerator GetEnumerator()
        {
            return primitives.GetEnumerator();
        }
    }

    /// <summary>
    /// A 3D transform, as a 4x4 matrix.
    /// </summary>
    public class Matrix3D
    {
        private readonly float[,] m = new float[4, 4];

        public void unit()
        {
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    m[row, column] = row == column ? 1f : 0f;
        }

        public void scale(float x, float y, float z)
        {
            for (int column = 0; column < 4; column++)
            {
                m[0, column] *= x;
                m[1, column] *= y;
                m[2, column] *= z;
            }
        }
    }
}

namespace Infragistics.UltraChart.Shared.Render
{
    /// <summary>
    /// A primitive drawn as a graphics path. (Kept out of Core.Primitives, where its name would clash
    /// with System.IO.Path in the control's files.)
    /// </summary>
    public class Path : Infragistics.UltraChart.Core.Primitives.Primitive
    {
        public GraphicsPath GraphicsPath { get; set; }
    }
}
