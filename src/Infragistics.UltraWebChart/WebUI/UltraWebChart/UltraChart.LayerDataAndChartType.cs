/*
 * Supports the chart control's server-side output with client script data, size handling and
 * chart-type selection. The two script builders walk the same shape map and pick primitives that
 * support hit testing or tooltips. Each picked primitive becomes one JavaScript array entry, keyed
 * by layer, a chart-specific suffix and its data-source row and column. The size, chart-type and
 * appearance setters push values into the chart core or its appearance slots and invalidate the
 * layer-level cache for pixel sizes and every accepted type or appearance change. The label-bounds
 * and parent-color helpers read the rendered scene and the control tree.
 */
namespace Infragistics.WebUI.UltraWebChart
{
	using System;
	using System.Text;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Render.ActiveImage;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Serializers;
	using Infragistics.UltraChart.Shared.Events;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Data;

	using Infragistics.WebUI.Shared;	
	using Infragistics.WebUI.Design;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Shared.Serializers;
    using System.IO;

	#region UltraChart

	/// <summary>
	/// This control combines core charting capability with a rich feature set and intuitive API.
	/// </summary>
	/// <example>
	/// <p class="body">You declare an UltraChart control in the tag prefix/content format like so:</p>
	///     <pre>
	///         &lt;ignig:UltraWebChart id="UltraWebChart1" runat="server"
	///      BorderWidth="0px"
	///      Background-ImageUrl="FX_4.gif"
	///     Background-RepeatBehavior="TileBoth"&gt;
	///      &lt;Axis&gt;
	///          &lt;Z Visible="False" RangeType="Automatic" RangeMin="0" RangeMax="0"&gt;
	///              &lt;MajorGridLines Visible="true" Color="Black"></MajorGridLines>
	///          &lt;/Z&gt;
	///          &lt;Y2 Visible="False" RangeType="Automatic" RangeMin="0" RangeMax="0"&gt;
	///              &lt;MajorGridLines Visible="true" Color="Black"></MajorGridLines>
	///          &lt;/Y2&gt;
	///          &lt;X2 Visible="False" RangeType="Automatic" RangeMin="0" RangeMax="0"&gt;
	///              &lt;MajorGridLines Visible="true" Color="Black"></MajorGridLines>
	///          &lt;/X2&gt;
	///          &lt;Y Visible="True" RangeType="Automatic" RangeMin="0" RangeMax="0"&gt;
	///              &lt;MajorGridLines Visible="true" Color="Black"></MajorGridLines>
	///          &lt;/Y&gt;
	///          &lt;X Visible="True" RangeType="Automatic" RangeMin="0" RangeMax="0"&gt;
	///              &lt;MajorGridLines Visible="true" Color="Black"></MajorGridLines>
	///          &lt;/X&gt;
	///      &lt;/Axis&gt;
	///         &lt;/ignig:UltraChart&gt;
	///         </pre>
	/// </example>
	public partial class UltraChart: DataBoundControl, IChartComponent, IPostBackEventHandler, IGetClientSideEvents, IProvideDesignTimeHtml,
		Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, IUltraLicensedComponent
	{
		/// <summary>
		/// Widens rect horizontally so it covers every visible X and X2 axis label in the scroll
		/// scene, then trims its right edge back to the core's newWidth. Only X and Width change; Y
		/// and Height come back as passed in. If neither X nor X2 labels are visible, the rectangle
		/// is returned untouched and no clamp is applied.
		/// </summary>
		private System.Drawing.Rectangle InflateScrollGridLayerWithGridLabelsPositions(System.Drawing.Rectangle rect)
		{
			Axis axisX;
			Axis axisX2;

			// The paths of these two axes are the prefixes used below to tell which text
			// primitives belong to the X or X2 axis.
			axisX = (Axis)this.ChartCore.GetChartLayer().Grid["X"];
			axisX2 = (Axis)this.ChartCore.GetChartLayer().Grid["X2"];

			if (((AxisAppearance)this.chartCore.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX)).Labels.Visible ||
				((AxisAppearance)this.chartCore.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX2)).Labels.Visible)
			{
				// Access to the scene/primitives
				foreach (Primitive p in this.chartCore.ScrollScene)
				{
					// Only text primitives with a scene path can be matched to an axis; other
					// primitives and text without a path are skipped.
					if (!(p is Text) || p.Path == null)
						continue;

					// Primitives that belong to the grid axis?
					if (p.Path.StartsWith(axisX.Path) || p.Path.StartsWith(axisX2.Path))
					{
						Text t = (Text)p;

						// Text that is one pixel wide or high, or smaller, is treated as not drawn
						// and adds no corners.
						if (t.bounds.Width > 1 && t.bounds.Height > 1) // ignore invisible rectangles
						{
							Point[] points;

							// A label with a custom angle that is not a multiple of 90 has its
							// four bounding corners rotated, so a 45-degree label extends rect by
							// its tilted footprint. Angles such as 0, 90 or -180 fall through to
							// the unrotated path below.
							if (t.labelStyle.Orientation == TextOrientation.Custom && Math.Abs(t.labelStyle.RotationAngle) % 90 != 0)
							{
								Rectangle rcBounds = t.bounds;

								// top-left, top-right, bottom-left and bottom-right points
								points = new Point[] { 
                            new Point(rcBounds.Left, rcBounds.Top), 
                            new Point(rcBounds.Right, rcBounds.Top), 
                            new Point(rcBounds.Left, rcBounds.Bottom), 
                            new Point(rcBounds.Right, rcBounds.Bottom)  
                        };

								int angle = t.labelStyle.RotationAngle;
								Point rotationOrigin = new Point();

								// An empty RotationOrigin means the label turns about the centre
								// of its bounds: bounds at (10, 20) sized 80 by 14 give an origin
								// of (50, 27).
								Point testRotationOrigin = t.RotationOrigin;
								if (testRotationOrigin.IsEmpty)
								{
									testRotationOrigin = rcBounds.Location;
									rotationOrigin.X = testRotationOrigin.X + (rcBounds.Width / 2);

									testRotationOrigin = rcBounds.Location;
									rotationOrigin.Y = testRotationOrigin.Y + (rcBounds.Height / 2);
								}
								else
								{
									testRotationOrigin = t.RotationOrigin;
									rotationOrigin.X = testRotationOrigin.X;

									testRotationOrigin = t.RotationOrigin;
									rotationOrigin.Y = testRotationOrigin.Y;
								}

								// The matrix rotates by the negated angle about the origin, then
								// shifts by the label's Dx and Dy offsets, so the corners reflect
								// both the rotation and the offset. The points are transformed in
								// place and the matrix is disposed afterwards.
								using (Matrix transform = new Matrix())
								{
									transform.RotateAt(-angle, new Point(rotationOrigin.X, rotationOrigin.Y), MatrixOrder.Append);
									transform.Translate(t.labelStyle.Dx, t.labelStyle.Dy, MatrixOrder.Append);
									transform.TransformPoints(points);
								}
							}
							else
							{
								Rectangle rcBounds = t.bounds;

								// The bounds can be wider than the text itself, so the measured
								// text width is used to centre a tighter box. Example: bounds 100
								// wide and text 60 wide give shrink 40 and an inflate of -20 per
								// side, leaving a 60-wide box. Text wider than the bounds gives a
								// negative shrink, and the box grows instead.
								SizeF size = Platform.GetLabelSizePixels(t.GetTextString(), t.labelStyle, t.labelStyle.Font, Rectangle.Empty);

								int shrink = Convert.ToInt32(Math.Ceiling(rcBounds.Width - size.Width));
								rcBounds.Inflate(-shrink / 2, 0);

								points = new Point[] { 
                            new Point(rcBounds.Left, rcBounds.Top), 
                            new Point(rcBounds.Right, rcBounds.Top), 
                            new Point(rcBounds.Left, rcBounds.Bottom), 
                            new Point(rcBounds.Right, rcBounds.Bottom)  
                        };
							}

							// adjust the width as necessary
							foreach (Point p2 in points)
							{
								// A corner left of rect moves the left edge out while the right
								// edge stays fixed: rect X 50 width 200 and a corner at x 30
								// become X 30 width 220. A corner past the right edge only extends
								// Width.
								if (p2.X < rect.X)
								{
									int xAddition = rect.X - p2.X;

									rect.X = p2.X;
									rect.Width += xAddition;
								}
								else if (p2.X > rect.Right)
								{
									rect.Width += p2.X - rect.Right;
								}
							}
						}
					}
				}

				// Only the right edge is clamped to the core's newWidth; a left edge that a label
				// pushed below zero is kept.
				if (rect.Right > chartCore.newWidth)
				{
					rect.Width -= (rect.Right - chartCore.newWidth);
				}
			}

			return rect;
		}

		/// <summary>
		/// Returns the first background colour declared on a control. Inline style keys are checked
		/// for background-color before attributes are checked for bgcolor, and both names match
		/// without regard to case. Color.Empty means neither was found, which GetParentBackColor
		/// takes as its signal to keep climbing.
		/// </summary>
		private Color GetControlColor(CssStyleCollection style, System.Web.UI.AttributeCollection attributes)
		{
			foreach (string s in style.Keys)
			{
				if (s.ToLower() == "background-color")
				{
					return ColorTranslator.FromHtml(style[s]);
				}
			}

			foreach (string s in attributes.Keys)
			{
				if (s.ToLower() == "bgcolor")
				{
					return ColorTranslator.FromHtml(attributes[s]);
				}
			}

			return Color.Empty;
		}
		/// <summary>
		/// Finds the nearest ancestor that declares a background colour, returning Color.Empty if
		/// none does.
		/// </summary>
		private Color GetParentBackColor()
		{
			Color ret = Color.Empty;

			Control parent = this.Parent;

			// The loop stops at the first ancestor that yields a non-empty colour, so the closest
			// declared colour wins over any outer one.
			while (parent != null && ret == Color.Empty)
			{
				if (parent is WebControl)
				{
					WebControl wc = (WebControl)parent;

					// A transparent BackColor does not count as a real colour, so the control's
					// style and attributes are checked instead.
					if (wc.BackColor != Color.Empty && wc.BackColor != Color.Transparent)
					{
						ret = wc.BackColor;
					}
					else
					{
						ret = this.GetControlColor(wc.Style, wc.Attributes);
					}
				}
				else if (parent is HtmlControl)
				{
					HtmlControl hc = (HtmlControl)parent;

					ret = this.GetControlColor(hc.Style, hc.Attributes);
				}

				// Ancestors that are neither a WebControl nor an HtmlControl add nothing and are
				// passed over.
				parent = parent.Parent;
			}

			return ret;
		}

		/// <summary>
		/// Builds a script that fills the client array ED with one entry per primitive in map that
		/// supports hit testing and carries a value. Each key is the layer ID, an optional
		/// chart-specific suffix, then _row_col. Each value is row&amp;column&amp;value&amp;row
		/// label&amp;column label&amp;layer ID. Example: layer L1, row 2, column 3, value 10 gives
		/// ED["L1_2_3"] = "2&amp;3&amp;10&amp;..." with the labels and layer ID URL-encoded at the
		/// end. Primitives that share a key produce repeated assignments, and the script keeps the
		/// last one in map order.
		/// </summary>
		private string GetLayerEventData()
		{
			// The literal must stay as it is, because the entry count is later inserted at a fixed
			// offset inside its parentheses.
			StringBuilder strLayerMetaData = new StringBuilder("var ED = new Array();\n");
			int count = 0;

			for (int i = 0; i < map.Count; ++i)
			{
				Primitive prim = (Primitive)((CIMShape)map[i]).Value;

				if (null != prim && (prim.Caps & PCaps.HitTest) != 0 && prim.Value != null)
				{
					count++;
					ChartDataEventArgs args = chartCore.GetChartInfoFromPrimitive(prim);

					strLayerMetaData.Append("ED[\"");
					strLayerMetaData.Append(prim.Layer.LayerID);

					// Suffixes keep keys apart where one cell yields several primitives. A Pareto
					// data point gets P and a Pareto box gets B; a Gantt primitive gets a dash
					// plus the time entry index from its tags.
					switch (prim.Chart)
					{
						case ChartType.ParetoChart:
							if (prim is DataPoint)
								strLayerMetaData.Append("P");
							else if (prim is Box)
								strLayerMetaData.Append("B");
							break;
						case ChartType.GanttChart:
							strLayerMetaData.Append("-" + prim.Tags["TIME_ENTRY_INDEX"].ToString());
							break;
					}

					// When the current data is filtered, row and column are mapped back to the
					// source data's numbering so the client reports real cells. With rows and
					// columns swapped, the primitive's column becomes the real row and its row
					// becomes the real column.
					IChartDataFilter dataFilter = chartCore.GetCurrentDataRef() as IChartDataFilter;
					int nRow = prim.Row;
					int nColumn = prim.Column;
					if (dataFilter != null)
					{
						if (dataFilter.GetSwapRowsAndColumns())
						{
							nRow = dataFilter.GetRealRowNumber(prim.Column);
							nColumn = dataFilter.GetRealColumnNumber(prim.Row);
						}
						else
						{
							nRow = dataFilter.GetRealRowNumber(prim.Row);
							nColumn = dataFilter.GetRealColumnNumber(prim.Column);
						}
					}

					strLayerMetaData.Append("_");
					strLayerMetaData.Append(nRow);
					strLayerMetaData.Append('_');
					strLayerMetaData.Append(nColumn);
					strLayerMetaData.Append("\"] = \"");

					strLayerMetaData.Append(nRow);
					strLayerMetaData.Append("&");
					strLayerMetaData.Append(nColumn);
					strLayerMetaData.Append("&");

					// An array value is written as its elements joined by a vertical bar, for
					// example 1|2|3; any other value is appended as its string form.
					if (prim.Value is System.Array)
					{
						System.Collections.ArrayList arr = new System.Collections.ArrayList((System.Array) prim.Value);
						int nLength = arr.Count;

						for	(int n = 0; n < nLength; ++n)
						{
							strLayerMetaData.Append(arr[n]);

							if (n != nLength - 1)
								strLayerMetaData.Append("|");
						}
					}
					else
					{
						strLayerMetaData.Append(prim.Value);
					}

					// The labels and layer ID are URL-encoded, so an ampersand or quote in them
					// cannot split the fields or end the script string early.
					strLayerMetaData.Append("&");
					strLayerMetaData.Append(System.Web.HttpUtility.UrlEncode(args.RowLabel));
					strLayerMetaData.Append("&");
					strLayerMetaData.Append(System.Web.HttpUtility.UrlEncode(args.ColumnLabel));
					strLayerMetaData.Append("&");
					strLayerMetaData.Append(System.Web.HttpUtility.UrlEncode(prim.Layer.LayerID));
					strLayerMetaData.Append("\";\n");
				}
			}

			// Offset 19 falls just after the opening parenthesis of the array constructor, so with
			// five entries the first line becomes var ED = new Array(5);.
			strLayerMetaData.Insert(19, count);
			return strLayerMetaData.ToString();
		}

		/// <summary>
		/// Produces the tooltip format for one primitive. It starts from the tooltip appearance
		/// format string and lets the pie, scatter, area, bubble, heat map, funnel-family and Gantt
		/// types rewrite it. Types without a case keep the format as it was. Every result then has
		/// its keywords replaced from the chart core's environment.
		/// </summary>
		private string GetChartSpecificTooltipFormat(ChartType chart, Primitive prim)
		{
			string format = this.tooltipAppearance.FormatString;

			// A composite chart has no format rules of its own, so the primitive's own chart type
			// picks the branch.
			if (chart == ChartType.Composite)
				chart = prim.Chart;

			switch (chart)
			{
				case ChartType.PieChart:
				case ChartType.PieChart3D:
				case ChartType.DoughnutChart3D:
					format = TooltipLayer.DoMultiValueLabellingForPieChartsToolTips(this.chartCore,format, prim);
					break;
				case ChartType.ScatterChart:
				case ChartType.ProbabilityChart:
					format = this.DrawScatterSpecificToolTips(format, prim);
					break;
				case ChartType.AreaChart:
                case ChartType.SplineAreaChart:
					format = this.DrawAreaSpecificToolTips(format, prim);
					break;
				case ChartType.BubbleChart:
					format = this.DrawBubbleSpecificToolTips(format, prim);
					break;

				case ChartType.HeatMapChart:
					format = this.DrawHeatMapSpecificToolTips(format, prim);
					break;
				case ChartType.FunnelChart:
				case ChartType.FunnelChart3D:
				case ChartType.PyramidChart:
				case ChartType.PyramidChart3D:
				case ChartType.ConeChart3D:
					format = TooltipLayer.DoMultiValueLabellingForFunnelChartsTooltips(this.chartCore, format, prim);
					break;
				case ChartType.GanttChart:
					format = this.DrawGanttSpecificToolTips(format, prim);
					break;
			}
			return LabelFormatter.replaceKeywords(chartCore.Environment, format);
		}

		/// <summary>
		/// Builds the TD tooltip array the same way GetLayerEventData builds ED, from primitives
		/// that support tooltips and carry a value. It uses the same key scheme and the same real
		/// row and column mapping. Each value is the finished tooltip text built with the Tooltips
		/// format string, not the delimited data fields.
		/// </summary>
		private string GetLayerTooltipData()
		{
			StringBuilder strLayerTooltipData = new StringBuilder("var TD = new Array();\n");
			int count = 0;

			for (int i = 0; i < map.Count; ++i)
			{
				Primitive prim = (Primitive)((CIMShape)map[i]).Value;

				if (null != prim && (prim.Caps & PCaps.Tooltip) != 0 && prim.Value != null)
				{
					count++;
					strLayerTooltipData.Append("TD[\"");
					strLayerTooltipData.Append(prim.Layer.LayerID);

					switch (prim.Chart)
					{
						case ChartType.ParetoChart:
							if (prim is DataPoint)
								strLayerTooltipData.Append("P");
							else if (prim is Box)
								strLayerTooltipData.Append("B");
							break;
						case ChartType.GanttChart:
							strLayerTooltipData.Append("-" + prim.Tags["TIME_ENTRY_INDEX"].ToString());
							break;
					}

					IChartDataFilter dataFilter = chartCore.GetCurrentDataRef() as IChartDataFilter;
					int nRow = prim.Row;
					int nColumn = prim.Column;
					if (dataFilter != null)
					{
						if (dataFilter.GetSwapRowsAndColumns())
						{
							nRow = dataFilter.GetRealRowNumber(prim.Column);
							nColumn = dataFilter.GetRealColumnNumber(prim.Row);
						}
						else
						{
							nRow = dataFilter.GetRealRowNumber(prim.Row);
							nColumn = dataFilter.GetRealColumnNumber(prim.Column);
						}
					}

					strLayerTooltipData.Append("_");
					strLayerTooltipData.Append(nRow);
					strLayerTooltipData.Append('_');
					strLayerTooltipData.Append(nColumn);
					strLayerTooltipData.Append("\"] = \"");

					// Line breaks become <BR> and double quotes become &quot; so the tooltip fits
					// inside one double-quoted script string on one line.
					strLayerTooltipData.Append(TooltipLayer.GetTooltip(this.ChartCore, this, prim, this.Tooltips.FormatString).Replace("\r\n", "<BR>").Replace("\r", "<BR>").Replace("\n", "<BR>").Replace("\"", "&quot;"));
					strLayerTooltipData.Append("\";\n");
				}
			}

			// As with the event array, the count lands inside the constructor's parentheses at
			// offset 19.
			strLayerTooltipData.Insert(19, count);
			return strLayerTooltipData.ToString();
		}

		#region UltraChartPageName Property

		/// <summary>
		/// Use this property to change the location and/or name of the ImagePipe page that will produce the charts images.
		/// It must belong to the same namespace as the page that declares the control.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("Web_SR_64"), Infragistics.UltraChart.Resources.LocalizedCategory("Web_SR_1")]
		public string ImagePipePageName
		{
			get
			{
				return imagePipePageName;
			}
			set
			{
				imagePipePageName = value;
			}
		}

		/// <summary>
		/// Serializes this instance.
		/// </summary>
		protected bool ShouldSerializeImagePipePageName()
		{
			// The name is persisted only when it differs from the default that
			// ResetImagePipePageName restores.
			return imagePipePageName != "ImagePipe.aspx";
		}

		/// <summary>
		/// Resets this instance to the default.
		/// </summary>
		public void ResetImagePipePageName()
		{
			imagePipePageName = "ImagePipe.aspx";
		}

		/// <summary>
		/// Serializes this instance.
		/// </summary>
		protected bool ShouldSerializeImagePipeName()
		{
			return imagePipePageName != "ImagePipe.aspx";
		}

		#endregion		

		#region Width
		/// <summary>
		/// Width of the chart canvas.
		/// </summary>
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "400px")]
		public override Unit Width
		{
			get
			{
				// An unset width reads back as the default chart width in pixels rather than as an
				// empty unit.
				return (base.Width.IsEmpty) ? Unit.Pixel(DefaultConstants.D_ChartSize.Width) : base.Width;
			}

			set
			{
				// Only a non-empty pixel width updates WidthInPix and invalidates the layer cache.
				// Percentages, other unit types and empty values are stored on the base control
				// without invalidating.
				if (value.Type != UnitType.Pixel)
					base.Width = value;
				else if (value.IsEmpty)
					base.Width = value;
				else
				{
					// The cast drops any fraction, so 400.7px is stored and applied as 400 pixels.
					WidthInPix = (int)value.Value;
					base.Width = Unit.Pixel(WidthInPix);
					((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
				}
			}
		}
		/// <summary>
		/// Serializes the Width property.
		/// </summary>
		protected bool ShouldSerializeWidth()
		{
			// The getter's default is compared here, so an unset width or an explicit default
			// width is not persisted.
			return Width != Unit.Pixel(DefaultConstants.D_ChartSize.Width);
		}
		/// <summary>
		/// Resets the Width property.
		/// </summary>
		public void ResetWidth()
		{
			Width = Unit.Pixel(DefaultConstants.D_ChartSize.Width);
		}
		#endregion
		#region Height

		/// <summary>
		/// Height of the chart canvas.
		/// </summary>
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "300px")]
		public override Unit Height
		{
			get
			{
				return (base.Height.IsEmpty) ? Unit.Pixel(DefaultConstants.D_ChartSize.Height) : base.Height;
			}
			set
			{
				if (value.Type != UnitType.Pixel)
					base.Height = value;
				else if (value.IsEmpty)
					base.Height = value;
				else
				{
					// The Width setter's rules apply here too: only a non-empty pixel height
					// updates HeightInPix and invalidates the cache, and any fraction is dropped.
					HeightInPix = (int)value.Value;
					base.Height = Unit.Pixel(HeightInPix);
					((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
				}
			}
		}
		/// <summary>
		/// Serializes the Height property.
		/// </summary>
		protected bool ShouldSerializeHeight()
		{
			return Height != Unit.Pixel(DefaultConstants.D_ChartSize.Height);
		}
		/// <summary>
		/// Resets the Height property.
		/// </summary>
		public void ResetHeight()
		{
			Height = Unit.Pixel(DefaultConstants.D_ChartSize.Height);
		}
		#endregion

		#region LabelHash
		/// <summary>
		/// (Experimental) the lookup for each separate label on the entire chart. Set this
		/// prior to generating the chart, and then subsequently retrieve it after the chart
		/// has completed generating it. this will retrieve all the areas such that you have
		/// the location of each and every label.
		/// </summary>
		[Browsable(false), Infragistics.UltraChart.Resources.LocalizedDescription("Web_SR_5"), Infragistics.UltraChart.Resources.LocalizedCategory("Web_SR_1"), DefaultValue((string)null)]
		public System.Collections.Hashtable LabelHash
		{
			get
			{				
				// Reads and writes the chart core's table directly; this control keeps no copy.
				return this.chartCore.LabelHash;
			}
			set
			{
				this.chartCore.LabelHash = value;
			}
		}
		#endregion

		#region ChartType
		/// <summary>
		/// Use this property to set the type of chart to be created by the control.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("Web_SR_6"), Infragistics.UltraChart.Resources.LocalizedCategory("Web_SR_1"),
		RefreshProperties(RefreshProperties.All), Editor("Infragistics.UltraChart.Design.ChartTypeEditor, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public ChartType ChartType
		{
			get
			{
				return this.chartCore.ChartType;
			}
			set
			{
				// Only the listed ChartType values are accepted; any other value throws an
				// ArgumentException before any state changes.
				switch (value)
				{
					case ChartType.ColumnChart:
					case ChartType.BarChart:
					case ChartType.AreaChart:
					case ChartType.LineChart:
					case ChartType.PieChart:
					case ChartType.BubbleChart:
					case ChartType.ScatterChart:
					case ChartType.HeatMapChart:
					case ChartType.BarChart3D:
					case ChartType.ColumnChart3D:
					case ChartType.AreaChart3D:
					case ChartType.LineChart3D:
					case ChartType.HeatMapChart3D:
					case ChartType.PieChart3D:
					case ChartType.CandleChart:
					case ChartType.StackBarChart:
					case ChartType.StackColumnChart:
					case ChartType.Stack3DColumnChart:
					case ChartType.Stack3DBarChart:
					case ChartType.RadarChart:
					case ChartType.DoughnutChart:
					case ChartType.SplineChart:
					case ChartType.SplineAreaChart:
					case ChartType.ColumnLineChart:
					case ChartType.ScatterLineChart:
					case ChartType.StepLineChart:
					case ChartType.StepAreaChart:
					case ChartType.GanttChart:
					case ChartType.PolarChart:
					case ChartType.ParetoChart:
					case ChartType.StackAreaChart:
                    case ChartType.StackLineChart:
                    case ChartType.StackSplineChart:
                    case ChartType.StackSplineAreaChart:
					case ChartType.Composite:
					case ChartType.DoughnutChart3D:
					case ChartType.CylinderStackColumnChart3D:
					case ChartType.CylinderStackBarChart3D:
					case ChartType.CylinderColumnChart3D:
					case ChartType.CylinderBarChart3D:
					case ChartType.BoxChart:
					case ChartType.ProbabilityChart:
					case ChartType.PointChart3D:
					case ChartType.BubbleChart3D:
					case ChartType.FunnelChart:
					case ChartType.FunnelChart3D:
					case ChartType.PyramidChart:
					case ChartType.PyramidChart3D:
					case ChartType.ConeChart3D:
				    case ChartType.SplineChart3D:
					case ChartType.SplineAreaChart3D:
				    case ChartType.HistogramChart:
				    case ChartType.TreeMapChart:
					{
						this.chartType = value;

						this.chartCore.ChartType = value;
						// The chart layer is read again after the core's type is set, so it
						// reflects the new chart type rather than the old one.
						this.chartLayer = this.chartCore.GetChartLayer();

						InitializeChartTypeAppearance(value);

						((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);

						// The stacking transform is reset to identity on every accepted type
						// change, so a previous type's scale never carries over. Stacked 3D types
						// then get a quarter scale: Y for Stack3DBarChart and X for
						// Stack3DColumnChart.
						this.stackXform.unit();
						if (value == ChartType.Stack3DBarChart)
						{
							this.stackXform.scale(1.0f, 0.25f, 1.0f);
						}
						if (value == ChartType.Stack3DColumnChart)
						{
							this.stackXform.scale(0.25f, 1.0f, 1.0f);
						}

						// The event and OnUpdated fire on every accepted set, even when the value
						// equals the current type.
						if (ChartTypeChanged != null)
						{
							ChartTypeChanged(this, new EventArgs());
						}
						OnUpdated();
						break;
					}
					default:
						throw new ArgumentException("Your values should only be from the enum from ChartType");
				}
			}
		} // ChartType

		/// <summary>
		/// Serializes the ChartType property.
		/// </summary>
		protected bool ShouldSerializeChartType()
		{
			// ColumnChart is the default type, which ResetChartType restores through the
			// validating setter.
			return this.ChartType != ChartType.ColumnChart;
		} 

		/// <summary>
		/// Resets the ChartType property.
		/// </summary>
		public void ResetChartType()
		{
			this.ChartType = ChartType.ColumnChart;
		}
		#endregion ChartType

		#region Chart-specific appearance properties
		/// <summary>
		/// A collection of chart-type-specific style parameters customizable by using this property.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("ColumnLineChart"),
		Infragistics.UltraChart.Resources.LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnLineChartAppearance ColumnLineChart
		{
			get
			{
				return (ColumnLineChartAppearance)this.chartTypeAppearance[(int)ChartAppearanceTypes.ColumnLineChart];
			}

			set
			{
				// A null value, as passed by ResetColumnLineChart, is replaced with a fresh
				// default appearance bound to this control.
				if (value == null)
					value = new ColumnLineChartAppearance(this);

				this.chartTypeAppearance[(int)ChartAppearanceTypes.ColumnLineChart] = value;
				// SetComponent ties the stored appearance back to this chart, and the layer cache
				// is invalidated after the swap.
				this.chartTypeAppearance[(int)ChartAppearanceTypes.ColumnLineChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Serializes the ColumnLineChart property.
		/// </summary>
		protected bool ShouldSerializeColumnLineChart()
		{
			// Defers to the appearance object's own check of whether any of its settings differ
			// from their defaults.
			return this.ColumnLineChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ColumnLineChart property.
		/// </summary>
		public void ResetColumnLineChart()
		{
			this.ColumnLineChart = null;
		}

		/// <summary>
		/// A collection of chart-type-specific style parameters customizable by using this property.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("ScatterLineChartAppearance"),
		Infragistics.UltraChart.Resources.LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ScatterLineAppearance ScatterLineChart
		{
			get
			{
				return (ScatterLineAppearance)this.chartTypeAppearance[(int)ChartAppearanceTypes.ScatterLineChart];
			}

			set
			{
				// A null value is handled as in ColumnLineChart: a new default appearance is
				// created, stored in its slot and bound to this control.
				if (value == null)
					value = new ScatterLineAppearance(this);

				this.chartTypeAppearance[(int)ChartAppearanceTypes.ScatterLineChart] = value;
				this.chartTypeAppearance[(int)ChartAppearanceTypes.ScatterLineChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Serializes the ScatterLineChart property.
		/// </summary>
		protected bool ShouldSerializeScatterLineChart()
		{
			return this.ScatterLineChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ScatterLineChart property.
		/// </summary>
		public void ResetScatterLineChart()
		{
			this.ScatterLineChart = null;
		}

		/// <summary>
		/// Returns true for exactly six types: BarChart3D, ColumnChart3D, AreaChart3D, LineChart3D,
		/// HeatMapChart3D and PieChart3D. Other 3D types, such as Stack3DColumnChart or
		/// DoughnutChart3D, return false.
		/// </summary>
		private bool Is3D(ChartType typ)
		{
			switch (typ)
			{
				case ChartType.BarChart3D:
				case ChartType.ColumnChart3D:
				case ChartType.AreaChart3D:
				case ChartType.LineChart3D:
				case ChartType.HeatMapChart3D:
				case ChartType.PieChart3D:
					return true;

			}
			return false;
		}
		/// <summary>
		/// The type argument is not read; the call only refreshes the component designer.
		/// </summary>
		private void InitializeChartTypeAppearance(ChartType type)
		{
			UpdateComponentDesigner();
		}


		#endregion

		#region View3DAppearance
		/// <summary>
		/// A collection of 3D perspective parameters.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("Web_SR_7"), Infragistics.UltraChart.Resources.LocalizedCategory("Web_SR_1"), 
		NotifyParentProperty(true), TypeConverter(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.UltraChart.Resources.Editor.View3DEditor, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public View3DAppearance Transform3D
		{
			get
			{
				return this.view3dAppearance;
			}
			set
			{
				this.view3dAppearance = value;
				// A null value is stored as given, with no component binding, and the cache is
				// still invalidated.
				if (value != null)
					value.SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// Serializes the Transform3D property.
		/// </summary>
		protected bool ShouldSerializeTransform3D()
		{
			return this.view3dAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Resets the Transform3D property.
		/// </summary>
		public void ResetTransform3D()
		{
			// Reset builds a fresh 3D view bound to this control and invalidates the layer cache
			// so the default perspective takes effect.
			this.view3dAppearance = new View3DAppearance(this);
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
		}
		#endregion
	}
	#endregion // UltraChart
}
