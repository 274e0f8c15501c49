using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Serialization;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Event;
using Infragistics.UltraChart.Interactivity;
using Infragistics.UltraChart.Layout;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Resources.Primitives.CoordinateSystem;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.WebUI.Shared;

using Infragistics.WebUI.Design;


namespace Infragistics.WebUI.UltraWebChart
{
	public partial class UltraChart : DataBoundControl, IChartComponent, IPostBackEventHandler, IGetClientSideEvents, IProvideDesignTimeHtml, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, IUltraLicensedComponent
	{
		#region Properties

		/// <summary>
		/// Gets or sets the appearance of the SplineAreaChart, this property is currently reserved for future use.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("SplineAreaChartAppearance")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SplineAreaChartAppearance SplineAreaChart
		{
			// The getter casts the slot at index 22, so anything stored there must be a
			// SplineAreaChartAppearance or this throws InvalidCastException.
			get { return (SplineAreaChartAppearance)chartTypeAppearance[22]; }
			set 
			{
				// A null value is replaced by a fresh default instance, so the getter never
				// returns null once the slot has been set. This is how ResetSplineAreaChart
				// restores the defaults.
				if ( value == null ) 
					value = new SplineAreaChartAppearance(this);
				chartTypeAppearance[22] = value;
				// SetComponent binds the stored appearance to this chart. It runs on the instance
				// just stored, whether that instance was passed in or created for a null.
				chartTypeAppearance[22].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the SplineAreaChart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeSplineAreaChart()
		{
			return SplineAreaChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset SplineAreaChart Appearance to its default values.
		/// </summary>
		public void ResetSplineAreaChart()
		{
			SplineAreaChart = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the radar chart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("SR_2003")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]	
		public RadarChartAppearance RadarChart
		{
			// Slot 19 must hold a RadarChartAppearance for this cast to succeed.
			get { return (RadarChartAppearance)chartTypeAppearance[19]; }
			set 
			{
				if ( value == null ) 
					value = new RadarChartAppearance(this);
				chartTypeAppearance[19] = value;
				chartTypeAppearance[19].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the radar chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeRadarChart()
		{
			return RadarChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset radar chart Appearance to its default values.
		/// </summary>
		public void ResetRadarChart()
		{
			RadarChart = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the Pie3D chart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_18")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public PieChartAppearance PieChart3D
		{
			// This reads and writes the slot indexed by ChartType.PieChart, so whatever PieChart3D
			// stores is what that slot holds.
			get { return (PieChartAppearance)chartTypeAppearance[(int)ChartType.PieChart]; }
			set 
			{
				if ( value == null ) 
					value = new PieChartAppearance(this);
				chartTypeAppearance[(int)ChartType.PieChart] = value;
				chartTypeAppearance[(int)ChartType.PieChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Pie3D chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializePieChart3D()
		{
			return PieChart3D.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Pie3D chart Appearance to its default values.
		/// </summary>
		public void ResetPieChart3D()
		{
			PieChart3D = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the Bar chart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_19_0")] 
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BarChartAppearance BarChart
		{
			get { return (BarChartAppearance)chartTypeAppearance[(int)ChartType.BarChart]; }
			set 
			{
				if ( value == null ) 
					value = new BarChartAppearance(this);
				chartTypeAppearance[(int)ChartType.BarChart] = value;
				chartTypeAppearance[(int)ChartType.BarChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Bar chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeBarChart()
		{
			return BarChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Bar chart Appearance to its default values.
		/// </summary>
		public void ResetBarChart()
		{
			BarChart = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the Bar3D chart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_20")] 
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarChart3DAppearance BarChart3D
		{
			// Slot 8 must hold a BarChart3DAppearance for this cast to succeed.
			get { return (BarChart3DAppearance)chartTypeAppearance[8]; }
			set 
			{
				if ( value == null ) 
					value = new BarChart3DAppearance(this);
				chartTypeAppearance[8] = value;
				chartTypeAppearance[8].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Bar3D chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeBarChart3D()
		{
			return BarChart3D.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Bar3D chart Appearance to its default values.
		/// </summary>
		public void ResetBarChart3D()
		{
			BarChart3D = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the column, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_21")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ColumnChartAppearance ColumnChart
		{
			get { return (ColumnChartAppearance)chartTypeAppearance[(int)ChartType.ColumnChart]; }
			set 
			{
				if ( value == null ) 
					value = new ColumnChartAppearance(this);
				chartTypeAppearance[(int)ChartType.ColumnChart] = value;
				chartTypeAppearance[(int)ChartType.ColumnChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Column chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeColumnChart()
		{
			return ColumnChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Column chart Appearance to its default values.
		/// </summary>
		public void ResetColumnChart()
		{
			ColumnChart = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the Gantt chart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_1040")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GanttChartAppearance GanttChart
		{
			// This property has no setter, so the slot can only be replaced by ResetGanttChart.
			get { return (GanttChartAppearance)chartTypeAppearance[27]; }
		}

		/// <summary>
		/// This method determine if the Gantt chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeGanttChart()
		{
			return GanttChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Gantt chart Appearance to its default values.
		/// </summary>
		public void ResetGanttChart()
		{
			// The fresh instance is stored directly, without SetComponent or an invalidation,
			// unlike the resets that go through a property setter.
			chartTypeAppearance[27] = new GanttChartAppearance(this);
		}

		/// <summary>
		/// Gets or sets the appearance of the column3D, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_22")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ColumnChart3DAppearance ColumnChart3D
		{
			// Slot 9 must hold a ColumnChart3DAppearance for this cast to succeed.
			get { return (ColumnChart3DAppearance)chartTypeAppearance[9]; }
			set 
			{
				if ( value == null ) 
					value = new ColumnChart3DAppearance(this);
				chartTypeAppearance[9] = value;
				chartTypeAppearance[9].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Column3D chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeColumnChart3D()
		{
			return ColumnChart3D.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Column3D chart Appearance to its default values.
		/// </summary>
		public void ResetColumnChart3D()
		{
			ColumnChart3D = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the Area chart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_23")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AreaChartAppearance AreaChart
		{
			get { return (AreaChartAppearance)chartTypeAppearance[(int)ChartType.AreaChart]; }
			set 
			{
				if ( value == null ) 
					value = new AreaChartAppearance(this);
				chartTypeAppearance[(int)ChartType.AreaChart] = value;
				chartTypeAppearance[(int)ChartType.AreaChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Area chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeAreaChart()
		{
			return AreaChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Area chart Appearance to its default values.
		/// </summary>
		public void ResetAreaChart()
		{
			AreaChart = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the Grid, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_24")]
		[TypeConverterAttribute(typeof(ChartTypeAppearance.ChartTypeAppearanceConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.UltraChart.Resources.Editor.GridEditor, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		public ChartGridAppearance Axis
		{
			get { return gridAppearance; }
			set 
			{
				if ( value == null ) 
					value = new ChartGridAppearance(this);
				gridAppearance = value;
				gridAppearance.SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Grid Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeAxis()
		{
			// This reads the field directly. The field is never null after a set, because the Axis
			// setter replaces null with a new ChartGridAppearance.
			return gridAppearance.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Grid Appearance to its default values.
		/// </summary>
		public void ResetAxis()
		{
			// The existing grid appearance is reset in place instead of being replaced, so any
			// code holding the current Axis object still sees the change.
			Axis.Reset();
		}

		/// <summary>
		/// Gets or sets the appearance of the HeatMapChart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_25")] 
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public HeatMapChartAppearance HeatMapChart
		{
			get { return (HeatMapChartAppearance)chartTypeAppearance[(int)ChartType.HeatMapChart]; }
			set 
			{
				if ( value == null ) 
					value = new HeatMapChartAppearance(this);
				chartTypeAppearance[(int)ChartType.HeatMapChart] = value;
				chartTypeAppearance[(int)ChartType.HeatMapChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Heatmap chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeHeatMapChart()
		{
			return HeatMapChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Heatmap chart Appearance to its default values.
		/// </summary>
		public void ResetHeatMapChart()
		{
			HeatMapChart = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the Bubble chart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_26")] 
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BubbleChartAppearance BubbleChart
		{
			get { return (BubbleChartAppearance)chartTypeAppearance[(int)ChartType.BubbleChart]; }
			set 
			{
				if ( value == null ) 
					value = new BubbleChartAppearance(this);
				chartTypeAppearance[(int)ChartType.BubbleChart] = value;
				chartTypeAppearance[(int)ChartType.BubbleChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Bubble chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeBubbleChart()
		{
			return BubbleChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Bubble chart Appearance to its default values.
		/// </summary>
		public void ResetBubbleChart()
		{
			BubbleChart = null;
		}

		/// <summary>
		/// Returns or sets the color used to fill the surface of the item. Value is of type <see cref="System.Drawing.Color"/>
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Win_SR_6")]
		public override Color BackColor
		{
			// The back colour is kept on the border layer rather than on the base control, so
			// reads and writes here always go through borderLayer.
			get { return borderLayer.GetBackgroundColor(); }
			set 
			{ 
				borderLayer.SetBackgroundColor(value);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache); 
			}
		}

		/// <summary>
		/// This method determines whether BackColor property should be serialized or not serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBackColor()
		{
			// The default this is compared against is D_TitleLayerBackgroundColor, the same value
			// ResetBackColor restores. The colour is persisted only when it differs.
			return (BackColor != DefaultConstants.D_TitleLayerBackgroundColor);
		}

		/// <summary>
		/// Calling this functions will clear out the properties value and reset to its orignal value which was the value assigned before using the Serilzed method
		/// </summary>
		public void ResetBackColor()
		{
			BackColor = DefaultConstants.D_TitleLayerBackgroundColor;
		}

		/// <summary>
		/// determains the color of the hairs said to be shown, The Default value is blue.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("SR_45")]
		public Color CrossHairColor
		{
			get
			{
				return crosshairColor;
			}
			set
			{
				// Setting the crosshair colour raises no invalidation, unlike the appearance
				// setters.
				crosshairColor = value;
			}
		}

		/// <summary>
		/// This method determines whether CrossHairColor property should be serialized or not serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCrossHairColor()
		{
			// Blue is the default, so only a non-blue colour is persisted. ResetCrossHairColor
			// restores the same value.
			return !crosshairColor.Equals(Color.Blue);
		}

		/// <summary>
		/// Calling this functions will clear out the properties value and reset to its orignal value which was the value assigned before using the Serilzed method
		/// </summary>
		public void ResetCrossHairColor()
		{
			crosshairColor = Color.Blue;
		}

		/// <summary>
		/// gets or sets the value to determain if the hair are to be shown upon the mouse movement.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_46")]
		public bool EnableCrossHair
		{
			get
			{
				return crosshair;
			}
			set
			{
				// Toggling the crosshair raises no invalidation.
				crosshair = value;
			}
		}

		/// <summary>
		/// This method determines whether EnableCrossHair property should be serialized or not serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeEnableCrossHair()
		{
			// The default is false, so the flag is persisted only when it is enabled.
			return crosshair;
		}

		/// <summary>
		/// Calling this functions will clear out the properties value and reset to its orignal value which was the value assigned before using the Serilzed method
		/// </summary>
		public void ResetEnableCrossHair()
		{
			crosshair = false;
		}


		/// <summary>
		/// Determines or sets the Path for the background image represented by the chart.  If a valid path is given
		/// then the background image will be created and stored into the background image bounds.  The bounds are
		/// equivalent to that of the size of the UltraChart itself.  Please refer to the FileName property on the 
		/// ChartImageStyle.  
		///  
		/// <P>SEE:</P> <see cref="Infragistics.UltraChart.Shared.Styles.ChartImageStyle.FileName"/>
		/// </summary>
		/// <value>Value is of type <see cref="System.String"/></value>
		/// <returns>Value is of type<see cref="System.String"/></returns>

		  
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_28")]
		[Editor("System.Windows.Forms.Design.FileNameEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string BackgroundImageFileName
		{
			get
			{
				return backgroundImageFilename;
			}
			set
			{
				// A null, empty or whitespace-only name clears the background image, and a
				// non-empty name is trimmed before it is stored and loaded.
				if (value != null && value.Trim().Length > 0)
				{
					// The name is stored before the bitmap is loaded, so if loading throws, this
					// field holds the new name while the border layer keeps its previous image.
					backgroundImageFilename = value.Trim();

					try
					{	
						Bitmap bm = new Bitmap(backgroundImageFilename);
						borderLayer.SetBackgroundImage(bm);
					}
					catch(ArgumentException ae)
					{
						// Only an ArgumentException raised by Bitmap itself, such as an unreadable
						// or missing image file, is turned into an InvalidOperationException with
						// a localized message; any other ArgumentException propagates as an
						// ArgumentException.
						if (ae.TargetSite != null
							&& ae.TargetSite.DeclaringType == typeof(Bitmap) )
						{
							throw new InvalidOperationException(SR.GetString("Web_SR_148"));
						}
						else
						{
							throw ae;
						}
					}
				}
				else
				{
					// A cleared name is stored as String.Empty, not null, so
					// ShouldSerializeBackgroundImageFileName still returns true afterwards.
					backgroundImageFilename = String.Empty;
					borderLayer.SetBackgroundImage(null);
				}
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determines whether BackgroundImageFileName property should be serialized or not serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBackgroundImageFileName()
		{
			// This is true for any value the setter stores, including String.Empty. Only
			// ResetBackgroundImageFileName brings the field back to null.
			return backgroundImageFilename!=null;
		}

		/// <summary>
		/// Calling this functions will clear out the properties value and reset to its orignal value which was the value assigned before using the Serilzed method
		/// </summary>
		public void ResetBackgroundImageFileName()
		{
			// This clears only the stored name. The image already handed to the border layer is
			// not removed here, and no invalidation is raised.
			backgroundImageFilename=null;
		}

		/// <summary>
		///  Determines or sets fit style of the background image.  
		/// <P>SEE:</P> <see cref="Infragistics.UltraChart.Shared.Styles.ImageFitStyle"/>
		/// </summary>
		/// <value> Value is of type <see cref="Infragistics.UltraChart.Shared.Styles.ImageFitStyle"/></value>
		/// <returns>Value is of type<see cref="Infragistics.UltraChart.Shared.Styles.ImageFitStyle"/></returns>
		
		  
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_29")]
		public ImageFitStyle BackgroundImageStyle
		{
			get { return borderLayer.BackgroundImageStyle; }
			set
			{
				borderLayer.BackgroundImageStyle = value;
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);  
			}
		}

		/// <summary>
		/// This method determines whether BackgroundImageStyle property should be serialized or not serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBackgroundImageStyle()
		{
			// StretchedFit is the default, matching what ResetBackgroundImageStyle writes back.
			return (borderLayer.BackgroundImageStyle != ImageFitStyle.StretchedFit);
		}

		/// <summary>
		/// Calling this functions will clear out the properties value and reset to its orignal value which was the value assigned before using the Serilzed method
		/// </summary>
		public void ResetBackgroundImageStyle()
		{
			// The reset writes to borderLayer directly rather than through the property setter, so
			// it has to invalidate on its own.
			borderLayer.BackgroundImageStyle = ImageFitStyle.StretchedFit;
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
		}

		/// <summary>
		/// Value determains the Appearance, this property is the appearance pointer connected to the chart rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_30")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WebTooltipAppearance Tooltips
		{
			get { return tooltipAppearance; }
			set 
			{
				if ( value == null ) 
					value = new WebTooltipAppearance(this);
				// The stored tooltip appearance is never null, because a null value becomes a new
				// WebTooltipAppearance. ResetTooltips relies on this.
				tooltipAppearance = value;
				tooltipAppearance.SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the tooltips Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeTooltips()
		{
			// This reads the field, which the setter guarantees is non-null.
			return tooltipAppearance.ShouldSerialize();
		}

		/// <summary>
		/// This method reset tooltips Appearance to its default values.
		/// </summary>
		public void ResetTooltips()
		{
			Tooltips = null;
		}

		/// <summary>
		/// Gets or sets the appearance of the candlechart, this property is the appearance pointer connected to the chart
		/// rendering engine, and is the visual representation to be rendered.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_31")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public CandleChartAppearance CandleChart
		{
			// Slot 14 must hold a CandleChartAppearance for this cast to succeed.
			get { return (CandleChartAppearance)chartTypeAppearance[14]; }
			set 
			{
				if ( value == null ) 
					value = new CandleChartAppearance(this);
				chartTypeAppearance[14] = value;
				chartTypeAppearance[14].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// This method determine if the Candle chart Appearance be serialized
		/// </summary>
		/// <returns></returns> 
		protected bool ShouldSerializeCandleChart()
		{
			return CandleChart.ShouldSerialize();
		}

		/// <summary>
		/// This method reset Candle chart Appearance to its default values.
		/// </summary>
		public void ResetCandleChart()
		{
			CandleChart = null;
		}
		#endregion //Properties

		#region IChartComponent Members
		void IChartComponent.ResetDemoData()
		{
			chartCore.ResetDemoData();
		}

		object IChartComponent.GetProperty(string propName)
		{
			// The property name is passed through unchanged, with this chart as the object it is
			// resolved against.
			return DVS.DigAndGetProperty(propName, this);
		}

		object IChartComponent.SetProperty(string propName, object newValue)
		{
			// The value returned by DVS.DigAndSetProperty is passed back to the caller as is.
			return DVS.DigAndSetProperty(propName, this, newValue);
		}

		void IChartComponent.OnAppearanceChanged()
		{
			
		}

		void IChartComponent.Invalidate(CacheLevel cacheLevel)
		{
			// While the chart is initializing, every invalidation is dropped, including the record
			// of the requested cache level, so property sets made during that phase never mark the
			// core dirty.
			if ( _ChartInitilizing  )
				return;
			
			// The level is stored before the switch and overwrites any earlier request, so the
			// last call wins. For example, LayerLevelCache followed by ImageLevelCache leaves this
			// field at ImageLevelCache, while chartCore.Dirty stays true from the first call.
			this.cacheLevel = cacheLevel;

			switch (cacheLevel)
			{
				// Image and adornment requests only record the level; they leave the layer cache
				// of chartCore untouched.
				case CacheLevel.ImageLevelCache:
				case CacheLevel.AdornmentLayerCache:
					break;

				// LayerLevelCache and any level not listed above force chartCore to rebuild its
				// layers.
				case CacheLevel.LayerLevelCache:
				default:
					chartCore.Dirty = true;  
					break;
			}
		}

		ChartType IChartComponent.ChartType
		{
			get
			{
				// The chart type reported through IChartComponent always comes from getChartType.
				return getChartType(); 
			}
		}

		#endregion IChartComponent Members

	}
}
