using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.UltraWebChart.WebChartHelper;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Render.ActiveImage;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Shared;


namespace Infragistics.WebUI.UltraWebChart
{
    /// <summary>
    /// Class used to create web based chart controls.
    /// </summary>
	[ToolboxData("<{0}:UltraChart runat=server></{0}:UltraChart>")]
	[ToolboxBitmap(typeof (UltraChart), "UltraChart.png")]
	[DefaultProperty("ChartType")]
	[DefaultEvent("ChartDataClicked")]
	[LicenseProvider(typeof (UltraLicenseProvider))]
	[UltraLicense("UltraWebChart")]
	[Designer("Infragistics.UltraChart.Design.UltraWebChartDesigner, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[Browsable(true)]
	[IntellisenseTargetNamespaceAttribute("http://schemas.chartcontrols.example/ASPNET/WebControls/WebChart")]
	public partial class UltraChart : DataBoundControl, IChartComponent, IPostBackEventHandler, IGetClientSideEvents, IProvideDesignTimeHtml, ISupportPresetSerialization, IUltraLicensedComponent
	{
		private XmlDocument filterDoc;
		private bool _IsSavingPreset;
		private bool _ChartInitilizing;
		private UltraWebChartDVS dvs;
		private UltraLicense license;
		private ChartCore chartCore;
		private ChartLayer chartLayer;
		private TitleLayer titleLayer;
		private BorderLayer borderLayer;
		private AdornmentLayer adornmentLayer;
		private ChartType chartType;
		private string oldAxisLabel;
		private ChartType oldChartType;
		private BorderAppearance borderAppearance;
		private LegendAppearance legendAppearance;
		private ColorAppearance colorAppearance;
		private ChartGridAppearance gridAppearance;
		private DataAppearance dataAppearance;
		private WebTooltipAppearance tooltipAppearance;
		private View3DAppearance view3dAppearance;
		private StackAppearance stackAppearance;
		private DrillDownAppearance drillAppearance;
		private WebEventAppearance webEventAppearance;
		private string imgurl;
		private string[] userLayerIndex;
		internal ChartRender renderCS;
		internal ChartRenderPDF renderPDF;
		private SvgContainer svgContainer;
		private FlashContainer flashContainer;
		private ActiveImageRender renderAI;
		private ChartTypeAccessor getChartType;
		private int _RenderCount;
		private OverrideAppearance _override;
		private EffectsAppearance _effects;
		private AnnotationsAppearance _annotations;
		private bool crosshair;
		private CacheLevel cacheLevel;
		private bool _ForceDesignMode;
		private WebDeploymentScenario deploymentScenario;
		private string _version;
		private bool _Section508Compliant;
		private TextRenderingHint _TextRenderingHint;

        /// <summary>   Releases the resources used by the chart. </summary>
		public override void Dispose()
		{
			base.Dispose();
			Data.RemoveTableEventHandlers();
			Series.RemoveDataViewEventHandlers();
			chartCore.SetSceneGraph(null);
			map = null;
			if (renderCS != null)
				renderCS.Dispose();
		}

        /// <summary>   Gets the html shown for the chart in the page designer. </summary>
        ///
        /// <returns>   An image tag pointing to a rendered preview of the chart. </returns>
		public string GetDesignTimeHtml()
		{
			ForceDesignMode = true;
			StringBuilder html = new StringBuilder("<!-- error generating design time html -->");
			// GetTempFileName creates an empty unique file, but only its name is reused here. The
			// .png extension gives SaveTo a fresh path on every call, so one designer preview
			// never overwrites another.
			string imageFile = Path.ChangeExtension(Path.GetTempFileName(), "png");
			StringBuilder style = new StringBuilder();
			// Builds an inline CSS string from the control's Style entries, e.g. "width:400px;
			// height:300px; ", so the preview image has the control's size and look.
			foreach (string key in this.Style.Keys)
			{
				style.Append(key + ":" + this.Style[key] + "; ");
			}

			try
			{
				SaveTo(imageFile, ImageFormat.Png);
			}
			catch (Exception exc)
			{
				// The exception text is only a placeholder. If a non-empty image was still
				// written, control falls through and the image tag replaces the text.
				html.Remove(0, html.Length);
				html.Append("Exception: " + exc.Message + " @" + exc.StackTrace);
				// Rethrows only when no usable image file exists.
				if (!File.Exists(imageFile) || new FileInfo(imageFile).Length == 0L)
					throw exc;
			}

			html.Remove(0, html.Length);
			// The designer host loads the preview from a local file URL, not through the image
			// pipe page.
			html.Append("<img src=\"file://" + imageFile + "\" style=\"" + style + "\">");
			ForceDesignMode = false;
			return html.ToString();
		}

		#region ISupportPresetSerialization members
		///<summary>
		///Returns a filter document (xml doc) that describes a mask used during save and load preset.
		///Effectively, providing guidance on what and how object properties should be serialized during save.
		///</summary>
		XmlDocument ISupportPresetSerialization.FilterDocument 
		{ 
			get 
			{
				return GetFilterDoc();
			}
		}

        /// <summary>   Gets the filter document. </summary>
        ///
        /// <returns>   The filter document. </returns>
		private XmlDocument GetFilterDoc()
		{
            XmlDocument xmlDoc = null;
			// The mask is loaded once and then cached. A missing or unreadable resource leaves
			// filterDoc null, so each later call tries again.
			if (null != filterDoc)
				return filterDoc;

            Stream resourceStream = null;
			XmlTextReader resourceTextReader = null;
			
			try
			{                
				resourceStream = typeof(UltraChart).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebChart.UltraWebChartPresetMask.xml");
				// Returns null when the resource is not embedded, and nothing is cached.
				if (null == resourceStream)
					return null;

				resourceTextReader = new XmlTextReader(resourceStream);

				if (null != resourceTextReader)
				{
					xmlDoc = new XmlDocument();
					xmlDoc.Load(resourceTextReader);
				}

				// Cached only after Load succeeds. A load error is swallowed by the empty catch,
				// so the method returns null.
				filterDoc = xmlDoc;
			}
			catch (Exception)
			{
			}
			finally
			{
				// The reader is closed before the stream. Calling Close on a stream that is
				// already closed has no further effect.
				if (resourceTextReader != null)
					resourceTextReader.Close();
				resourceTextReader = null;

				if (resourceStream != null)
					resourceStream.Close();
				resourceStream = null;
			}	
			
			return filterDoc;
		}

        /// <summary>   Gets a value indicating whether  we are saving this chart in preset mode. </summary>
        ///
        /// <returns>   true if we are saving this chart in preset mode, false if not. </returns>
		bool IChartComponent.IsSavingPreset
		{
			get
			{
				// True only while a SavePreset overload is running, so components can tell a
				// preset save from normal serialization.
				return this.mIsSavingPreset;
			}
		}

		private bool mIsSavingPreset
		{
			get { return _IsSavingPreset; }
			set { _IsSavingPreset = value; }
		}
		#endregion //ISupportPresetSerialization members Properties

		#region ISupportPresetSerialization members Methods
		/// <summary>
		/// Saves the current control state to the specified file and applies the specified name and description to the preset.
		/// </summary>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			// The flag is set around the serializer call so that IChartComponent.IsSavingPreset
			// reads true for the whole save.
			mIsSavingPreset = true;
			Serializer.SavePreset(this, filePath, name, desc, presetType);
			mIsSavingPreset = false;
		}
 
		/// <summary>
		/// Saves the current control state via a TextWriter and applies the specified name and description to the preset.
		/// </summary>
		public void SavePreset(TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			mIsSavingPreset = true;
			Serializer.SavePreset(this, textWriter, name, desc, presetType);
			mIsSavingPreset = false;
		}


		/// <summary>
		/// Saves the current control state via a Stream and applies the specified name and description to the preset.
		/// </summary>
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			mIsSavingPreset = true;
			Serializer.SavePreset(this, stream, name, desc, presetType);
			mIsSavingPreset = false;
		}


		/// <summary>
		/// Reads in a preset file and updates the current control state.
		/// </summary>
		public void LoadPreset(string filePath, bool reset)
		{
			Serializer.LoadPreset (this, filePath, reset);
		}

		/// <summary>
		/// Reads in a preset through a Stream and updates the current control state.
		/// </summary>
		public void LoadPreset(Stream stream, bool reset)
		{
			Serializer.LoadPreset (this, stream, reset);
		}


		/// <summary>
		/// Reads in a preset through a TextReader and updates the current control state.
		/// </summary>
		public void LoadPreset(TextReader reader, bool reset)
		{
			Serializer.LoadPreset (this, reader, reset);
		}
		#endregion //ISupportPresetSerialization members Methods

        /// <summary>   Initializes this object. </summary>
		public void BeginInit ()
		{
			_ChartInitilizing = true;
		}

        /// <summary>   Engines the end initialisation. </summary>
		public void EndInit ()
		{
			// Clears the init flag before invalidating, so that properties set between BeginInit
			// and EndInit cause a layer-level redraw.
			_ChartInitilizing = false; 
			((IChartComponent)this).Invalidate (CacheLevel.LayerLevelCache);
		}

        /// <summary>   Gets the client side events. </summary>
        ///
        /// <returns>   The client side events. </returns>
		public object GetClientSideEvents()
		{
			return webEventAppearance;
		}

        /// <summary>   Gets the name of the client side control. </summary>
        ///
        /// <returns>   The name of the client side control. </returns>
		public string GetClientSideControlName()
		{
			// Uses the server ID as assigned, which is null when no ID was set.
			return ID;
		}

        /// <summary>   Gets or sets the chart core. </summary>
        ///
        /// <value> The chart core. </value>
        internal ChartCore ChartCore
		{
			set { chartCore = value;}
			get { return chartCore; }
		}
        
        /// <summary>   Gets the chart scroll bar. </summary>
        ///
        /// <value> The chart scroll bar. </value>
		public ScrollBar ChartScrollBar
		{
			get { return this.ChartCore.ChartScrollBar; }
		}


        /// <summary>   Occurs when invalid data received. </summary>
		[Browsable(false), 
		 EditorBrowsable(EditorBrowsableState.Never),
		 Obsolete("Please use InvalidDataReceived event instead.")]
		public event InvalidDataEventHandler invalidData;
				
        /// <summary>   Occurs when chart type changed. </summary>
		private event ChartTypeChangedEventHandler ChartTypeChanged;

		private Matrix3D stackXform = new Matrix3D();
		/// <summary>
		/// Replaced wholesale by the view state Hashtable in LoadViewState.
		/// </summary>
		Hashtable classHashTable = new Hashtable();

		// for design time
		ArrayList propsToRemove = new ArrayList();

		// Title appearances, one for each potential location
		TitleAppearance[] titleAppearance = new TitleAppearance[4];
		// Collection of ChartTypeAppearance objects
		ChartTypeAppearance[] chartTypeAppearance = new ChartTypeAppearance[System.Enum.GetValues(typeof(ChartType)).Length];
	
		// File that the IIS uses to create images for us
		private string imagePipePageName = "ImagePipe.aspx";
		/// <summary>
		/// Backs JavaScriptFileName. An empty value is the default and is not serialized.
		/// </summary>
		private string scriptURLpath = "";		
		private bool javaScriptEnabled = true;		
		private string mChartImagesPath = "ChartImages" ;
		private CIMMap map = new CIMMap();
		int WidthInPix = DefaultConstants.D_ChartSize.Width;
		int HeightInPix = DefaultConstants.D_ChartSize.Height;

		Color crosshairColor = Color.Blue;
		private string backgroundImageFilename = "";
		private Section508WebAppearance _Section508 = new Section508WebAppearance();
		private SmoothingMode _SmoothingMode = SmoothingMode.AntiAlias;


		/* ***************************
		 *
		 * Uncategorized Members
		 *
		 *************************** */

		/// <summary>
		/// Initializes a new instance of an UltraChart control.
		/// </summary>
		/// <param name="ID">Id of the chart control.</param>
		public UltraChart (string ID)
		{
			this.ID = ID;
			// call our construction code
			CreateChart();
		}

        /// <summary>   Initializes a new instance of the <see cref="UltraChart"/> class. </summary>
		public UltraChart ()
		{
			// call our construction code
			CreateChart();
		}

        /// <summary>   Creates the chart. </summary>
		private void CreateChart ()
		{
			// Validate the license for this control.
			license = (UltraLicense)LicenseManager.Validate(typeof(UltraChart) ,this);


			// During setup the chart type is read from the local field. GetChartTypePostCore reads
			// chartCore.ChartType, and chartCore is still null until the ChartCore constructor
			// below has run.
			getChartType = new ChartTypeAccessor(GetChartTypePreCore);
			// Create the appearance objects and assign them to local vars
			CreateAppearanceObjects();

			// Create a new core object to render this chart
			chartCore = new ChartCore (this);

			// Create the object that renders the active images.
			renderAI = new ActiveImageRender (this, chartCore);

			// SVG rendering container
			svgContainer = new SvgContainer();

			// Flash rendering container
			flashContainer = new FlashContainer();

			// From now on the chart type is read from the core.
			getChartType = new ChartTypeAccessor(this.GetChartTypePostCore);

			dvs = new UltraWebChartDVS();

			// The core starts at the default chart size held in WidthInPix and HeightInPix.
			chartCore.SetSize (this.WidthInPix, this.HeightInPix);

			// put version information in the big bag-o-properties
			chartCore.Environment["WEB_VERSION"] = "5.0";

			string versionType = "";
			versionType += "RELEASE ";
			versionType += "GAC_ABLE ";
			// Stored as "RELEASE GAC_ABLE ", with a trailing space.
			chartCore.Environment["VERSION_TYPE"] = versionType;

			// Create the object responsible for rendering images for the .NET GDI+ Graphics class
			this.renderCS = new ChartRender (this);

			// Create the object responsible for printing PDF documents.
			this.renderPDF = new ChartRenderPDF (this);

			// Gather the layers from the core. Used to tell the core when changes occur
			// that affect the rendering to update the appropriate cache level.
			chartLayer = chartCore.GetChartLayer();
			titleLayer = chartCore.GetTitleLayer();
			borderLayer = chartCore.GetBorderLayer();
			adornmentLayer = chartCore.GetAdornmentLayer();


			// Runs after the core exists, because it reads the ChartType property and not only the
			// field.
			UpdateComponentDesigner();

			ArrayToChartAdapter temp =
				new ArrayToChartAdapter((Array)new double[] {1.0, 2.0});
			CIMMap tempMap = new CIMMap();
			this.stackXform.unit();


			// Assigns deployment scenario handler
			deploymentScenario = new WebDeploymentScenario (this);

			// Assign the Y Axis labels so they are horizontal.
			Axis.Y.Labels.Orientation = TextOrientation.Horizontal;
		}

        /// <summary>   Gets the chart type pre core. </summary>
        ///
        /// <returns>   The chart type pre core. </returns>
		private ChartType GetChartTypePreCore ()
		{
			// Before the core exists this returns the field's value, which is the enum's default
			// until a type is assigned.
			return this.chartType;
		}

        /// <summary>   Gets the chart type post core. </summary>
        ///
        /// <returns>   The chart type post core. </returns>
		private ChartType GetChartTypePostCore ()
		{
			return chartCore.ChartType;
		}

        /// <summary>   Creates the appearance objects. </summary>
		void CreateAppearanceObjects()
		{
			stackAppearance = new StackAppearance (this);
			borderAppearance = new BorderAppearance (this);
			gridAppearance = new ChartGridAppearance (this);
			legendAppearance = new LegendAppearance (this);
			view3dAppearance = new View3DAppearance (this);

			// Title slots are fixed by index: 0 Top, 1 Left, 2 Right, 3 Bottom.
			titleAppearance[0] = new TitleAppearance (this, TitleLocation.Top, TextOrientation.Horizontal);
			titleAppearance[1] = new TitleAppearance (this, TitleLocation.Left, TextOrientation.VerticalLeftFacing);
			titleAppearance[2] = new TitleAppearance (this, TitleLocation.Right, TextOrientation.VerticalRightFacing);
			titleAppearance[3] = new TitleAppearance (this, TitleLocation.Bottom, TextOrientation.Horizontal);

			dataAppearance = new DataAppearance (this);
			tooltipAppearance = new WebTooltipAppearance (this);

			// Each slot index is the enum's numeric value. This relies on ChartType values running
			// from 0 to count-1, where count is the size the array was created with. A value
			// outside that range throws IndexOutOfRangeException. Chart types with no assignment
			// here keep a null slot.
			chartTypeAppearance[(int) ChartType.LineChart] = new LineChartAppearance (this);
            chartTypeAppearance[(int)ChartType.BoxChart] = new BoxChartAppearance(this);
            chartTypeAppearance[(int)ChartType.ProbabilityChart] = new ProbabilityChartAppearance(this);
            chartTypeAppearance[(int)ChartType.PointChart3D] = new PointChart3DAppearance(this);
            chartTypeAppearance[(int)ChartType.FunnelChart] = new FunnelChartAppearance(this);
            chartTypeAppearance[(int)ChartType.Funnel3D] = new Funnel3DAppearance(this);
            chartTypeAppearance[(int)ChartType.PyramidChart] = new PyramidChartAppearance(this);
            chartTypeAppearance[(int)ChartType.Pyramid3D] = new Pyramid3DAppearance(this);
            chartTypeAppearance[(int)ChartType.Cone3D] = new Cone3DAppearance(this);
            chartTypeAppearance[(int)ChartType.SplineAreaChart3D] = new SplineAreaChart3DAppearance(this);
            chartTypeAppearance[(int)ChartType.SplineChart3D] = new SplineChart3DAppearance(this);
            chartTypeAppearance[(int)ChartType.HistogramChart] = new HistogramChartAppearance(this);
            chartTypeAppearance[(int)ChartType.TreeMapChart] = new TreeMapChartAppearance(this);
            chartTypeAppearance[(int)ChartType.ScatterChart] = new ScatterChartAppearance (this);
			chartTypeAppearance[(int) ChartType.BarChart] = new BarChartAppearance (this);

            chartTypeAppearance[(int)ChartType.ColumnChart] = new ColumnChartAppearance(this);
            chartTypeAppearance[(int)ChartType.BubbleChart] = new BubbleChartAppearance(this);
            chartTypeAppearance[(int)ChartType.AreaChart] = new AreaChartAppearance(this);
            chartTypeAppearance[(int)ChartType.HeatMapChart] = new HeatMapChartAppearance(this);
            chartTypeAppearance[(int)ChartType.HeatMapChart3D] = new HeatMapChartAppearance(this);
            chartTypeAppearance[(int)ChartType.ColumnLineChart] = new ColumnLineChartAppearance(this);
            chartTypeAppearance[(int)ChartType.ScatterLineChart] = new ScatterLineAppearance(this);
            chartTypeAppearance[(int)ChartType.PieChart] = new PieChartAppearance (this);
            chartTypeAppearance[(int)ChartType.RadarChart] = new RadarChartAppearance(this);
            chartTypeAppearance[(int)ChartType.DoughnutChart] = new DoughnutChartAppearance(this);
			chartTypeAppearance[(int) ChartType.SplineChart] = new SplineChartAppearance (this);
            chartTypeAppearance[(int) ChartType.SplineAreaChart] = new SplineAreaChartAppearance (this);
            chartTypeAppearance[(int) ChartType.CandleChart] = new CandleChartAppearance (this);
            chartTypeAppearance[(int)ChartType.BarChart3D] = new BarChart3DAppearance (this);
            chartTypeAppearance[(int)ChartType.ColumnChart3D] = new ColumnChart3DAppearance (this);
            chartTypeAppearance[(int)ChartType.SplineChart] = new SplineChartAppearance (this);
			chartTypeAppearance[(int) ChartType.GanttChart] = new GanttChartAppearance (this);
            chartTypeAppearance[(int)ChartType.PolarChart] = new PolarChartAppearance(this);
			chartTypeAppearance[(int)ChartType.ParetoChart] = new ParetoChartAppearance (this);

			drillAppearance = new DrillDownAppearance (this);
			webEventAppearance = new WebEventAppearance();

			colorAppearance = new ColorAppearance(this);
			this._annotations = new AnnotationsAppearance (this);
			this._effects = new EffectsAppearance (this);

			chartTypeAppearance[(int)ChartType.Composite] = new CompositeChartAppearance (this);
		}


		#region Events and Delegates

		/* ***************************
		 *
		 * Events and Delegates
		 *
		 *************************** */

		/// <summary>
		/// Event used to request the interpolation values when they are not supplied by the values
		/// of the chart itself.
		/// </summary>
		public event InterpolateValuesEventHandler InterpolateValues;

        /// <summary>   Raises the <see cref="InterpolateValues"/> event. </summary>
        ///
        /// <param name="e">    The e. </param>
		void IChartComponent.OnInterpolateValues (InterpolateValuesEventArgs e)
		{
			// With no handler attached, this throws outside design mode. In the designer, e is
			// left unchanged so the preview can still render.
			if (InterpolateValues != null)
				InterpolateValues (this, e);
			else
			{
				if (!IsDesignMode())
					throw new InvalidOperationException (SR.GetString("SR_2001"));
			}
		}
		#endregion  // Events and Delegates

		#region Base Class Overrides

		/* ***************************
		 *
		 * OnInit
		 *
		 *************************** */
        /// <summary>   Called when [initialise]. </summary>
        ///
        /// <param name="evt">  Event information to send to registered event handlers. </param>
		protected override void OnInit (EventArgs evt) 
		{
			// The snapshot is taken before base.OnInit and before view state loads. SaveViewState
			// then stores only what changed since this point.
			if (this.EnableViewState)
			{
				dvs.TakeSnapshotOfState (this);
			}
			if(chartCore != null)
			{
				// Composite layers and legends are prepared on every request, before base.OnInit
				// raises Init.
				chartCore.InitializeLayersAndLegendsForCompositeChart();
			}
			base.OnInit (evt);
		}	

		/* ***************************
		 *
		 * LoadViewState
		 *
		 *************************** */

        /// <summary>   Loads view state. </summary>
        ///
        /// <param name="state">    . </param>
		protected override void LoadViewState(object state) 
		{
			if (this.EnableViewState)
			{
				// The whole view state must be a Hashtable, otherwise the cast throws
				// InvalidCastException. base.LoadViewState is never called, so all state is
				// restored through dvs.
				classHashTable = (Hashtable) state;

				// Captured before dvs applies the saved state, so these hold the values from
				// markup and Init rather than from the postback.
				oldChartType = ChartType;
				oldAxisLabel = Axis.X.Labels.ItemFormatString;

				dvs.LoadViewState (this, state);
			}
		}

		/* ***************************
		 *
		 * SaveViewState
		 *
		 *************************** */
        /// <summary>   Saves the state of the view. </summary>
        ///
        /// <returns>   . </returns>
		protected override object SaveViewState() 
		{
			// Returns null when view state is disabled. Otherwise only the changes since the
			// OnInit snapshot are returned. base.SaveViewState is not called.
			object state = null;

			if (this.EnableViewState) 
			{
				state = dvs.GetChangesSinceLastSnapshot (this);
			}

			return state;
		}
		#endregion  // Base Class Overrides

		#region Design Time
		
		/// <summary>
		/// Method that looks at the chart type to determine which
		/// properties should be shown in the property browser.
		/// </summary>
		private void UpdateComponentDesigner()
		{
			// collect all properties to remove from Instance Editor /use case for ClearAll button support
			propsToRemove.Clear();

			// Remove chart type properties
			propsToRemove.AddRange (Enum.GetNames (typeof (ChartType)));
			// Every chart type property starts out hidden. Only the properties that apply to the
			// current type are added back below.
			propsToRemove.Add ("StackChart");
			
			// Remove Section 508 property
			if ( !Section508Compliant )
				propsToRemove.Add( "Section508" );

			// Add back the chart type that is currently being used.
			string chartTypeString = chartType.ToString();
			// Matching is done on lowercase substrings, so the order of the tests matters.
			// "stacksplineareachart" must hit "splinearea" before "area" or "spline".
			// "stacksplinechart" must hit "spline" before "line".
			string lower = chartTypeString.ToLower();

			if (lower.IndexOf ("stack") > -1)
			{
				// Add back the stack properties.
				propsToRemove.Remove ("StackChart");

				// Add back the relevant property for the chart type selection
				if (lower.IndexOf ("bar") > -1)
					propsToRemove.Remove ("BarChart");
				else if (lower.IndexOf ("column") > -1)
					propsToRemove.Remove ("ColumnChart");
                else if (lower.IndexOf("splinearea") > -1)
					propsToRemove.Remove ("SplineAreaChart");
				else if (lower.IndexOf ("area") > -1)
					propsToRemove.Remove ("AreaChart");
				else if (lower.IndexOf ("spline") > -1)
					propsToRemove.Remove ("SplineChart");
				else if (lower.IndexOf ("line") > -1)
					propsToRemove.Remove ("LineChart");
			}

			// Only the types listed in the first group keep TimeAxisStyle. The second group, and
			// every type not listed, leave it hidden.
			switch (ChartType)
			{
				case ChartType.AreaChart:
				case ChartType.LineChart:
				case ChartType.ScatterChart:
				case ChartType.SplineChart:
				case ChartType.SplineAreaChart:
                case ChartType.StepLineChart:
                case ChartType.StepAreaChart:
				case ChartType.GanttChart:
                case ChartType.StackAreaChart:
                case ChartType.StackLineChart:
                case ChartType.StackSplineChart:
                case ChartType.StackSplineAreaChart:
				case ChartType.Composite:
                	propsToRemove.Remove ("TimeAxisStyle");
					break;
				case ChartType.PieChart:
				case ChartType.BubbleChart:
				case ChartType.ColumnLineChart:
				case ChartType.ScatterLineChart:
                case ChartType.PolarChart:
                case ChartType.ParetoChart:
					break;
			}

			// Step line and step area charts have no properties of their own in the browser, so
			// they reuse the line and area chart properties.
			if (chartType == ChartType.StepLineChart)
			{
				// Special case for step line and step area.
				propsToRemove.Remove ("LineChart");
			}

			if (chartType == ChartType.StepAreaChart)
			{
				// A step area chart keeps the area chart properties.
				propsToRemove.Remove ("AreaChart");
			}

			// the appropriate chart type property needs to
			//  remain in the control's designer
			propsToRemove.Remove (chartTypeString);

			try 
			{
				// Makes the property grid query the properties again. A NullReferenceException
				// from the refresh is ignored, so construction and type changes carry on.
				TypeDescriptor.Refresh (this);
			}
			catch (NullReferenceException)
			{
			}
		}

		#endregion  // Design Time	

		#region Printing

		/* ***************************
		 *
		 * PrintChart
		 *
		 *************************** */

		/// <summary>
		/// Method that prints the current chart given the default printer settings of the
		/// current environment.
		/// </summary>
		public void PrintChart ()
		{
			// Null arguments mean the printer and page settings of the current environment are
			// used.
			this.PrintChart (null, null);
		}

		/* ***************************
		 *
		 * PrintChart
		 *
		 *************************** */

		/// <summary>
		/// Method that prints the current chart given the specified printer and page settings running
		/// in the current environment.
		/// </summary>
		/// <param name="printer">Printer to use when printing the chart.</param>
		/// <param name="page">Page settings to use when printing the chart.</param>
		public void PrintChart (PrinterSettings printer, PageSettings page)
		{
			try 
			{
				var printDocument = new PrintDocument ();

				// see if the user has specified a printer; otherwise, use the default
				if (printer != null)
					printDocument.PrinterSettings = printer;

				if (page != null)
					printDocument.DefaultPageSettings = page;

				// register to receive the print event
				printDocument.PrintPage += new PrintPageEventHandler(Chart_PrintPage);

				// print the document
				printDocument.Print ();
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}

		/* ***************************
		 *
		 * Chart_PrintPage
		 *
		 *************************** */

		/// <summary>
		/// Method that renders the chart onto the printed page.
		/// </summary>
		/// <param name="sender">Object Sender</param>
		/// <param name="ev">Print page event arguments</param>
		private void Chart_PrintPage(object sender, PrintPageEventArgs ev)
		{
			var g = ev.Graphics;
			// The size is saved because the core is temporarily resized to the page and must be
			// restored after drawing.
			var oldSize = new Size (this.WidthInPix, this.HeightInPix);

			// use the size of the paper for the render bounds
			int width = ev.MarginBounds.Width;
			int height = ev.MarginBounds.Height;

			// Set the chart core
			this.chartCore.SetSize (width, height);
			this.chartCore.DrawChart();

			// Prints on a white background whatever the on-screen back color is.
			renderCS.BackColor = System.Drawing.Color.White;
            renderCS.RenderChart (chartCore.SceneGraph, width, height);

			using (var bitmap = renderCS.GetImage())
			{
				// draw our image to the printer Graphics object
				g.DrawImage (bitmap, ev.MarginBounds, 0, 0, width, height, GraphicsUnit.Pixel);
			}

			// reset the rendering size
			this.chartCore.SetSize (oldSize.Width, oldSize.Height);

			// force single page document
			ev.HasMorePages = false;
		}

		#endregion   // Printing


		#region Public Properties

		/// <summary>
		/// Optional property specifying the path to the dynamically-generated images 
		/// when image rendering is enabled.
		/// </summary>
		[LocalizedCategory ("Web_SR_1")]
		[LocalizedDescription ("Web_SR_51")]
		public string ChartImagesPath
		{
			get 
			{
				return mChartImagesPath;
			}
			set
			{
				mChartImagesPath = value;				
			}
		}


		/// <summary>
		/// ShouldSerialize method used for partial validation of the property values when serializing 
		/// in the designer.
		/// </summary>
		protected bool ShouldSerializeChartImagesPath()
		{
			// Only a value other than the default is written. The comparison is case-sensitive, so
			// "chartimages" is serialized.
			return !mChartImagesPath.Equals("ChartImages");
		}


		/// <summary>
		/// Reset method for resetting the partially validated properties when serializing in the designer.
		/// </summary>
		public void ResetChartImagesPath()
		{
			ChartImagesPath = "ChartImages";
		}

		bool mEnableScrollBar;

		/// <summary>
		/// Optional property specifying whether the UltraChart will automatically pan the view
		/// of big charts or compact the view when the chart is smaller. If true the control will
		/// draw a ChartScrollBar with in it.
		/// </summary>
 		[LocalizedCategory ("Web_SR_1")]
		[LocalizedDescription ("Web_SR_43")]
		public bool EnableScrollBar 
		{
			get
			{
				return this.mEnableScrollBar;
			}

			set
			{
				this.mEnableScrollBar = value;
			}
		}


		/// <summary>
		/// ShouldSerialize method used for partial validation of the property values when serializing 
		/// in the designer.
		/// </summary>
		protected bool ShouldSerializeEnableScrollBar()
		{
			// Only true is written, because false is the default.
			return this.mEnableScrollBar;
		}


		/// <summary>
		/// Reset method for resetting the partially validated properties when serializing in the designer.
		/// </summary>
		public void ResetEnableScrollBar()
		{
			this.mEnableScrollBar = false;
		}


		/// <summary>
		/// Optional property that specifies the name to be used for the generated JavaScript file.
		/// The file is created when rendering the chart.
		/// </summary>
		[LocalizedCategory("LC_JavaScript")]
		[LocalizedDescription ("Web_SR_2")]
		[DefaultValue ("")]
		public string JavaScriptFileName 
		{
			get
			{
				return this.scriptURLpath;
			}

			set
			{
				this.scriptURLpath = value;
			}
		}

		private string _ScrollBarImagesPrefix;
		/// <summary>
		/// Optional property specifying a prefix to be prepended to the file names of each of the images used
		/// to render the ScrollBar.  This property is used only when the <b>EnableScrollBar</b> property is True.
		/// </summary>
		[LocalizedCategory ("Web_SR_1")]
		[LocalizedDescription ("ScrollBarImagesPrefix")]
		public string ScrollBarImagesPrefix
		{
			get { return this._ScrollBarImagesPrefix; }
			set { this._ScrollBarImagesPrefix = value; }
		}

		/// <summary>
		/// ShouldSerialize method for partial validation of the property values when serializing 
		/// in the designer.
		/// </summary>
		public bool ShouldSerializeScrollBarImagesPrefix()
		{
			// Null means unset. An empty string counts as set and is serialized.
			return this._ScrollBarImagesPrefix != null;
		}

		/// <summary>
		/// Reset method for resetting the partially validated properties when serializing in the designer.
		/// </summary>
		public void ResetScrollBarImagesPrefix()
		{
			this.ScrollBarImagesPrefix = null;
		}

		/// <summary>
		/// Optional property indicating whether JavaScript Tooltipping should be enabled.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedCategory("LC_JavaScript")]
		[LocalizedDescription ("Web_SR_65")]
		public bool JavaScriptEnabled
		{
			get { return this.javaScriptEnabled; }
			set { this.javaScriptEnabled = value; }
		}
		#endregion  // Public Properties 
	}
    /* ***************************
		 *
		 * ChartTypeChangedEventHandler
		 *
		 *************************** */

    /// <summary>   Event handler for a change of the ChartType property. </summary>
    ///
    /// <param name="sender">   This object should be sent by UltraChart </param>
    /// <param name="e">        Event arguments. </param>
    
    public delegate void ChartTypeChangedEventHandler (Object sender, EventArgs e);
}
