/*
 * Builds a Pareto chart from the first data series. InitializeColumns turns each data value into a
 * Box column, fills empty values with zero or interpolation depending on the null-handling
 * setting, and then sorts the boxes. FillSceneGraph sets the X and Y ranges, places each box in
 * its X slot, and computes a running cumulative percentage of the column values against the Y2
 * axis. RenderPointsToScene splits those percentage points into runs of empty and non-empty
 * points, and AddLineToScene styles each run as a polyline. Columns is the shared state, so
 * InitializeColumns must run before FillSceneGraph, which reads Columns.Count without a null
 * check.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;


namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Draws a Pareto chart
	/// </summary>
	public class ParetoLayer : ChartLayer
	{
		#region Properties

		/// <summary>
		/// Boxes built by InitializeColumns and given rectangles by FillSceneGraph. After sorting,
		/// list position c is the X-axis slot the box is drawn in.
		/// </summary>
		private PrimitiveCollection _columns;
		internal PrimitiveCollection Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ParetoLayer class
		/// </summary>
		/// <param name="component">The parent component</param>
		public ParetoLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
        }

		#endregion

		#region GetAppearance

		/// <summary>
		/// Falls back to the component's Pareto appearance when the base layer supplies none.
		/// Callers cast the result to ParetoChartAppearance.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance app = base.GetAppearance();
			if (app != null)
			{
				return app;
			}
			return ChartComponent.GetChartAppearance(ChartAppearanceTypes.Pareto);
		}

		#endregion

		private PaintElement GetPE(int colIndex, double val, bool empty, EmptyAppearance emptyApp)
		{
			return GetPE(null, colIndex, val, empty, emptyApp);
		}
		/// <summary>
		/// Returns the empty appearance's paint element only for empty primitives when that option
		/// is enabled. Otherwise the paint is resolved from the primitive's own data point and
		/// series through the base overload.
		/// </summary>
		private PaintElement GetPE(Primitive prim, int colIndex, double val, bool empty, EmptyAppearance emptyApp)
		{
			if (empty && emptyApp != null && emptyApp.EnablePE)
				return emptyApp.PE;
			return GetPE(prim, prim.DataPoint, prim.Series, false);
		}

		/// <summary>
		/// Empty primitives get the empty appearance's line style when it is enabled; every other
		/// primitive gets a new default LineStyle.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.LineStyle GetLineStyle(bool empty, EmptyAppearance emptyApp)
		{
			if (empty && emptyApp != null && emptyApp.EnableLineStyle)
				return emptyApp.LineStyle;
			return new Infragistics.UltraChart.Shared.Styles.LineStyle();
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			DataAppearance da = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			ParetoChartAppearance pa = (ParetoChartAppearance)GetAppearance();

			// Stored on the layer so that AddLineToScene can check for DontPlot.
			this.NullHandling = pa.NullHandling;

			// If a grid was not set then we must apply our axis parameters for scaling
			double minimum = da.MinValue;
			// When UseMinMax is on, only columns whose value lies within MinValue..MaxValue are
			// added to the scene, but every column is still positioned and counted in the sum.
			double maximum = da.MaxValue;
			bool usemmm = da.UseMinMax;

			IAdvanceAxis x = Grid["X"] as IAdvanceAxis;
			IAdvanceAxis y = Grid["Y"] as IAdvanceAxis;
			IAdvanceAxis y2 = Grid["Y2"] as IAdvanceAxis;
			// All three axes are required; if any is missing, only the base scene content is
			// drawn.
			if (x == null || y == null || y2 == null)
				return;

			SeriesCollection sc = data as SeriesCollection;
			IProvideDataPoints idp = null;
			if (sc != null && sc.Count > 0)
				idp = sc[0].GetPoints();


			int count = Columns.Count;
			double maxValue = 0;
			double minValue = 0;

			// For Xaxis calculate maximum and minimum if automatic is selected
			switch (x.RangeType)
			{
				case AxisRangeType.Automatic:

					// Gives one axis unit per column, so column c spans c to c+1. For example, 5
					// columns give a range of 0 to 5.
					x.Maximum = count; // Top of the values
					x.Minimum = 0;  // Bottom is always 0... so start up at 0, to have a bar from 0 to maxValue.

					break;
				case AxisRangeType.Custom:
					// If a custom range has been supplied, use that value
					x.Maximum = x.RangeMax;
					x.Minimum = x.RangeMin;
					break;
			}


			maxValue = 0;
			minValue = 0;

			// For Yaxis calculate maximum and minimum if automatic is selected
			switch (y.RangeType)
			{
				case AxisRangeType.Automatic:

					if (y is Axis && ((Axis)y).GetAppearance() is AxisAppearance)
					{
						AxisAppearance aa = ((Axis)y).GetAppearance() as AxisAppearance;

						// With the Smart tick style, the automatic Y range is left as the axis
						// already has it instead of being taken from the data minimum and maximum.
						if (aa.TickmarkStyle != AxisTickStyle.Smart)
						{
							maxValue = data.GetDataMax();
							y.Maximum = maxValue; // Top of the values
							minValue = data.GetDataMin();
							y.Minimum = minValue; // Bottom of the values
						}
					}
					break;
				case AxisRangeType.Custom:
					// If a custom range has been supplied, use that value
					maxValue = (double)y.RangeMax;
					y.Maximum = maxValue; // Top of the values
					minValue = (double)y.RangeMin;
					y.Minimum = minValue; // Bottom of the values
					break;
			}

			EmptyAppearance ea = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;

			PrimitiveCollection newColumns = Columns;
			double[] values = new double[count];
			double sum = 0;

			// Pixel position of the Y axis minimum, truncated to an int; every box grows from this
			// baseline.
			double yOffset = (int)y.MapMinimum;

			// Half of the ColumnSpacing fraction of one slot's pixel width, trimmed from each side
			// of the box. For example, a 40 px slot with spacing 0.5 gives 40*0.5/2 = 10, leaving
			// a 20 px box.
			int padding = (int)((x.Map(1) - x.Map(0)) * pa.ColumnSpacing / 2d);

			for (int c = 0; c < count; c++)
			{
				int x0 = (int)Math.Round(x.Map(c));
				int x1 = (int)Math.Round(x.Map(c + 1));

				x0 += padding;
				x1 -= padding;

				values[c] = 0;

				if (c < newColumns.Count && newColumns[c] != null && newColumns[c].Value != null)
				{
					// A value that fails to parse leaves values[c] at 0, so that column adds
					// nothing to the sum and gets zero height.
					double.TryParse(newColumns[c].Value.ToString(), System.Globalization.NumberStyles.Any, null, out values[c]);
				}

				sum += values[c];

				int y1 = (int)Math.Round(y.Map(values[c]));

				if (c < newColumns.Count)
				{
					if (newColumns[c] is Box)
					{
						Box b = newColumns[c] as Box;
						// Keeps the rectangle height positive by starting at whichever of y1 and
						// the baseline is higher on screen.
						if (y1 > yOffset)
						{
							b.rect = new Rectangle(x0, (int)yOffset, x1 - x0, (int)(y1 - yOffset));
						}
						else
						{
							b.rect = new Rectangle(x0, y1, x1 - x0, (int)(yOffset - y1));
						}
						b.PE = GetPE(b, c, values[c], b.Empty, ea);
						b.lineStyle = GetLineStyle(b.Empty, ea);
						b.Caps = PCaps.Skin;
						// Empty boxes are still drawn but get no hit testing or tooltip.
						if (!b.Empty)
							b.Caps |= PCaps.HitTest | PCaps.Tooltip;
						if (usemmm)
						{
							if (minimum <= values[c] && maximum >= values[c])
							{
								scene.Add(b);
							}
						}
						else
						{
							scene.Add(b);
						}
					}
				}
			}

			// do the points
			if (x != null && y2 != null && sum != 0)
			{
				// The sum check prevents division by zero in the percentage step, so an all-zero
				// chart gets no line.
				AxisAppearance aa = ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY2) as AxisAppearance;
				if (aa == null || aa.RangeType == AxisRangeType.Automatic)
				{
					// In automatic mode Y2 runs from the axis Zero to 100 percent.
					y2.Minimum = y2.Zero;
					y2.Maximum = 100;
				}
				else
				{
					y2.Minimum = aa.RangeMin;
					y2.Maximum = aa.RangeMax;
				}

				PrimitiveCollection points = new PrimitiveCollection();
				double val = 0;

				for (int col = 0; col < count; col++)
				{
					// Each point sits at the centre of its column slot. The running total turns
					// the values into cumulative percentages: values 6, 3, 1 with sum 10 give 60,
					// 90, 100.
					int xPt = (int)x.Map((col + 0.5));
					double pt = (values[col] / sum) * 100;
					val += pt;
					int yPt = (int)y2.Map(val);

					DataPoint d = new DataPoint(xPt, yPt);
					if (col < newColumns.Count && newColumns[col] != null)
					{
						// Copies the matching box's identity so that tooltips and hit tests on the
						// point refer to the same row, column, data point and series.
						d.Row = newColumns[col].Row;
						d.Column = newColumns[col].Column;
						d.Empty = newColumns[col].Empty;
						d.DataPoint = newColumns[col].DataPoint;
						d.Series = newColumns[col].Series;
					}
					d.Chart = ChartType.ParetoChart;
					d.Layer = this;
					d.Caps = PCaps.Skin;
					d.Value = val;
					if (!d.Empty)
						d.Caps |= PCaps.HitTest | PCaps.Tooltip;
					points.Add(d);
				}

				RenderPointsToScene(pa, scene, points, ea);
			}
		}

		protected virtual void RenderPointsToScene(ParetoChartAppearance paretoApp, SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, EmptyAppearance emptyApp)
		{
			// Bring the OM representing the Pareto line points into a refined state
			// where empty points are in groups.
			if (pointsForLineUnderConstruction.Count > 0)
			{
				// Convert PrimitiveCollection to DataPoint[] array first.
				DataPoint[] pointsForLine = (DataPoint[])pointsForLineUnderConstruction.ToArray(typeof(DataPoint));

				IAdvanceAxis xAxis = Grid["X"] as IAdvanceAxis;

				int i = 0;
				int polyIndx = 0;
				ArrayList polylines = new ArrayList();
				// Splits the points into runs of consecutive points that share the same Empty
				// flag. The inner loop always adds at least one point, because skip becomes true
				// at the last point or where the next point's flag differs.
				while (i < pointsForLine.Length)
				{
					PrimitiveCollection set = new PrimitiveCollection();
					polylines.Add(set);
					bool empty = pointsForLine[i].Empty;
					bool skip = false;
					while (!skip)
					{
						skip = (i == pointsForLine.Length - 1) || (pointsForLine[i].Empty != pointsForLine[i + 1].Empty);
						set.Add(pointsForLine[i]);
						i++;
					}

					if (empty)
					{
						// An empty run is bridged to its neighbours by adding the point before it,
						// found by position in the input collection, and the point after it. For
						// example, flags N N E N give the runs [0,1], [1,2,3] and [3].
						if (polyIndx > 0)
						{
							int s = pointsForLineUnderConstruction.IndexOf(set[0]) - 1;
							set.Insert(0, pointsForLine[s]);
						}
						if (i < pointsForLine.Length)
						{
							set.Add(pointsForLine[i]);
						}
					}

					DataPoint[] points = new DataPoint[set.Count];
					set.CopyTo(points);
					// A one-point run, such as the trailing [3] in that example, produces no
					// polyline.
					if (set.Count != 1)
					{
						Polyline polyLine = new Polyline(points);
						AddLineToScene(polyLine, empty, scene, paretoApp, emptyApp);
					}
					polyIndx++;
				}
			}
		}

		protected virtual void AddLineToScene(Polyline line, bool empty, SceneGraph scene, ParetoChartAppearance paretoApp, EmptyAppearance emptyApp)
		{
			if (empty)
			{
				// DontPlot drops empty runs entirely, leaving a gap in the line.
				if (this.NullHandling == NullHandling.DontPlot)
				{
					return;
				}

				if (emptyApp.EnablePE)
				{
					line.PE = emptyApp.PE.Clone();
				}
				else
				{
					line.PE = paretoApp.LinePE.Clone();
				}

				if (emptyApp.EnableLineStyle)
				{
					line.lineStyle = emptyApp.LineStyle.Clone();
				}
				else
				{
					line.lineStyle = paretoApp.LineStyle.Clone();
				}

				// Collects only the empty points, not the bridging endpoints, as positions for the
				// empty-value markers.
				ArrayList newEmptyPoints = new ArrayList();
				for (int j = 0; j < line.points.Length; j++)
				{
					if (line.points[j] != null)
					{
						if (line.points[j].Empty)
						{
							DataPoint d = new DataPoint(line.points[j].point);
							newEmptyPoints.Add(d);
						}
					}
				}

				if (emptyApp.EnablePoint)
				{
					DataPoint[] marks = new DataPoint[newEmptyPoints.Count];
					newEmptyPoints.CopyTo(marks);

					PointSet emptyPoints;
					// Uses a font character as the marker when Icon is None; otherwise uses the
					// icon at its configured size.
					if (emptyApp.PointStyle.Icon == MarkerType.None)
					{
						emptyPoints = new PointSet(marks, emptyApp.PointStyle.CharacterFont, emptyApp.PointStyle.Character);
					}
					else
					{
						emptyPoints = new PointSet(marks, emptyApp.PointStyle.Icon, emptyApp.PointStyle.IconSize);
					}
					emptyPoints.PE = emptyApp.PointPE.Clone();
					scene.Add(emptyPoints);
				}

				// Empty segments are drawn but cannot be hit or show tooltips.
				line.Caps = PCaps.Skin;
			}
			else
			{
				line.PE = paretoApp.LinePE.Clone();
				line.lineStyle = paretoApp.LineStyle.Clone();
				line.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			}

			line.Chart = Infragistics.UltraChart.Shared.Styles.ChartType.ParetoChart;
			line.Path = Path;
			line.Chart = this.ChartCore.ChartType;
			line.Layer = this;
			// The whole line is reported as row 0, column 0 because it spans all columns.
			line.Column = line.Row = 0;
			scene.Add(line);
		}

		#region GetDataInvalidMessage

		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_1053");
		}

		#endregion

		#region InitializeColumns

		internal void InitializeColumns()
		{
			NullHandling = ((ParetoChartAppearance)GetAppearance()).NullHandling;

			bool interpolated = false;

			Columns = new PrimitiveCollection();
			SeriesCollection sc = data as SeriesCollection;
			ISeries currentSeries = null;
			IProvideDataPoints idp = null;
			if (sc != null && sc.Count > 0)
			{
				currentSeries = sc[0];
				idp = currentSeries.GetPoints();
			}

			// Use DataPoint collection if it is available because by this point, the cache has been filtered and aggregated.
			int colCount = 0;
			// Prefers the data point collection when available; otherwise the count comes from the
			// raw data's columns and values are read from row 0.
			if (idp != null)
			{
				colCount = idp.Count;
			}
			else
			{
				colCount = data.GetColumnCount();
			}

			this.EmptyValues = false;
			for (int n = 0; n < colCount; n++)
			{
				Box box = new Box(Rectangle.Empty);
				NumericDataPoint ndp = null;
				if (idp != null)
				{
					ndp = idp[n] as NumericDataPoint;
					if (ndp != null)
					{
						if (ndp.Empty)
						{
							box.Value = null;
						}
						else
						{
							box.Value = ndp.Value;
						}
					}
				}

				if (ndp == null)
				{
					ndp = new NumericDataPoint();
					// this is here for the pareto chart:
					box.Value = data.GetObjectValue(0, n);
					// Without a numeric data point, a null object value is what marks the column
					// as empty.
					ndp.Empty = (box.Value == null);
				}

				box.Empty = ndp.Empty;
				if (ndp.Empty)
				{
					// Zero stores 0 in the box. Interpolation modes leave the value null and set a
					// flag so InterpolatePrimitives fills it after the loop. Other modes leave it
					// null, which FillSceneGraph draws as zero height.
					switch (NullHandling)
					{
						case NullHandling.Zero:
							this.EmptyValues = true;
							box.Value = 0d;
							break;
						case NullHandling.InterpolateSimple:
						case NullHandling.InterpolateCustom:
							this.EmptyValues = interpolated = true;
							break;
					}
				}
				box.Row = 0;
				box.Column = n;
				box.Layer = this;
				box.Chart = ChartType.ParetoChart;
				box.DataPoint = ndp;
				box.Series = currentSeries;
				Columns.Add(box);

			}
			if (interpolated)
			{
				Columns = InterpolatePrimitives(Columns, typeof(double));
			}

			// Sorting runs after interpolation, so gaps are filled from neighbours in data order.
			// Each box keeps its original Column index.
			SortColumns(Columns);
		}

		private void SortColumns(PrimitiveCollection columnsIn)
		{
			columnsIn.Sort(new PrimitiveComparer(), false);
		}

		#endregion
	}
}
