namespace Infragistics.WebUI.UltraWebChart {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing.Design;
    using System.Drawing.Printing;
    using System.Resources;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Drawing.Drawing2D;
    using System.Xml.Xsl;
    using System.Xml.XPath;
	using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Shared.Styles;
    using Infragistics.UltraChart.Render;
    using Infragistics.UltraChart.Core.Primitives;
    using Infragistics.UltraChart.Core.Layout;
    using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Core.Events;
	using Infragistics.UltraChart.Core.Util;
    using Infragistics.UltraChart.Data.Events;
    using Infragistics.UltraChart.Data;
    using Infragistics.UltraChart.Data.Processing;
    using Infragistics.UltraChart.Core;
    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.Design;
    using Infragistics.WebUI.Util.Serialization;
    using Infragistics.UltraChart.Data.Series;
    using Infragistics.UltraChart.Design;
    using Infragistics.UltraChart.Design.Dialogs;
    using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Shared.Events;
    using System.IO;

    /// <summary>
    /// Charting control.
    /// </summary>
    public partial class UltraChart : DataBoundControl, IChartComponent, IPostBackEventHandler, IGetClientSideEvents, IProvideDesignTimeHtml, ISupportPresetSerialization, Infragistics.WebUI.Shared.IUltraLicensedComponent
    {
		private static Random randomizer = new Random();
		private static object _LockableStaticObject = new object();

        #region Properties

        #region Composite Chart
		/// <summary>
		/// Gets an appearance that controls the appearance of a chart displayed in the control.
		/// </summary>
		[
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ),
        LocalizedDescription("SR_20053_5")
		]
        public Infragistics.UltraChart.Resources.Appearance.CompositeChartAppearance CompositeChart
		{
			// Returns null if the Composite slot holds an appearance of another type, because the
			// cast uses "as"; the other chart getters use a direct cast and throw instead.
			get
			{ 
				return this.chartTypeAppearance[ (int) ChartType.Composite] as Infragistics.UltraChart.Resources.Appearance.CompositeChartAppearance;
			}
			set
			{
				// Assigning null never leaves the slot empty. It installs a fresh default
				// appearance owned by this control, so ResetCompositeChart and the getter can rely
				// on a non-null value.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.CompositeChartAppearance( this );

                this.chartTypeAppearance[(int)ChartType.Composite] = value;
				// The assigned appearance must be re-bound to this control, since it may have been
				// created for, or attached to, another component. Otherwise later changes would
				// not reach this chart.
				this.chartTypeAppearance[ (int) ChartType.Composite].SetComponent( this );

                // The cached layers must be rebuilt, or the next render would still use the old
                // composite appearance.
                this.InvalidateLayers();
			}
		}
        
        /// <summary>
        /// Resets the CompositeChart chart area appearance to its default values.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetCompositeChart()
        {
            // This resets the existing appearance in place and keeps the same instance.
            // HistogramChart instead swaps in a new instance.
            this.CompositeChart.Reset();
        }
        #endregion //Composite Chart

		/// <summary>
		/// Not applicable for this control.
		/// </summary>
		[ 
		Browsable ( false ), 
		EditorBrowsable ( EditorBrowsableState.Never ) 
		]
		public override string ToolTip
		{
			get
			{
				return base.ToolTip;
			}
			set
			{
				base.ToolTip = value;
			}
		}

		#region PerformSelect/PerformDataBinding
		/// <summary>
		/// Performs the Select operation on the data source.
		/// </summary>
		protected override void PerformSelect()
		{
			// When binding through DataSourceID, DataBinding is raised later, from the select
			// callback, once the data has arrived. Raising it here as well would fire the event
			// twice.
			if  ( !IsBoundUsingDataSourceID )
				OnDataBinding( EventArgs.Empty );					// perform data binding using an IEnumerable interface
 
			// Execute a Select operation on the associated data source view.
			GetData().Select(
				CreateDataSourceSelectArguments(),
				new DataSourceViewSelectCallback(this.OnDataSourceViewSelectCallback)
				);

			// move the RequiresDataBinding  flag to false.
			this.RequiresDataBinding    = false;
			// MarkAsDataBound and DataBound run after Select returns. They assume the data source
			// view calls back synchronously, which is what the standard ASP.NET data source
			// controls do.
			this.MarkAsDataBound();

			this.OnDataBound(EventArgs.Empty);
		}

		/// <summary>
		/// Callback passed to the data source view's Select. For DataSourceID binding it raises
		/// DataBinding just before the retrieved rows are bound.
		/// </summary>
		private void OnDataSourceViewSelectCallback(IEnumerable retrievedData)
		{
			if  ( this.IsBoundUsingDataSourceID )
				OnDataBinding( EventArgs.Empty );

			PerformDataBinding(retrievedData);
		}

		
		/// <summary>
		/// Binds data from the data source.
		/// </summary>
		/// <param name="retrievedData">Enumerable data.</param>
		protected override void PerformDataBinding(IEnumerable retrievedData)
		{
			base.PerformDataBinding(retrievedData);
				
			// A null result leaves the chart's existing data source and bound data as they are,
			// rather than clearing them.
			if  ( retrievedData != null )
			{
				dataAppearance.DataSource = retrievedData;
				// DataBind has to run after DataSource is assigned, because it processes whatever
				// source is current.
				dataAppearance.DataBind();
			}
		}
		/// <summary>
		/// Not applicable for this control.
		/// </summary>
		[ 
		Browsable ( false ), 
		EditorBrowsable ( EditorBrowsableState.Never ) 
		]
		public override bool EnableTheming
		{ 
			get
			{
				return base.EnableTheming;
			}
			set
			{
				base.EnableTheming = value;
			}
		}

		/// <summary>
		/// Not applicable for this control.
		/// </summary>
		[ 
		Browsable ( false ),
		EditorBrowsable ( EditorBrowsableState.Never ) 
		]
		public override FontInfo Font
		{
			get
			{
				return base.Font;
			}
		}

        /// <summary>
        /// Not applicable for this control.
        /// </summary>
		[ 
		Browsable ( false ),
		EditorBrowsable ( EditorBrowsableState.Never )
		]
		public override string CssClass
		{	
			get
			{
				return base.CssClass;
			}
			set
			{
				base.CssClass = value;
			}
		}
		/// <summary>
		/// Not applicable for this control.
		/// </summary>
		[ 
		Browsable ( false ), 
		EditorBrowsable ( EditorBrowsableState.Never )
		]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		#endregion PerformSelect/PerformDataBinding

		#region BoxChart

		/// <summary>
		/// Gets an appearance that controls the appearance of a box chart displayed in the control.
		/// </summary>
		[
		LocalizedCategory ( "Win_SR_1" ),
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        LocalizedDescription("SR_20061_2")
		]
		public Infragistics.UltraChart.Resources.Appearance.BoxChartAppearance BoxChart
		{
			get
			{
				// The direct cast throws InvalidCastException if the BoxChart slot holds some
				// other appearance type.
				return (Infragistics.UltraChart.Resources.Appearance.BoxChartAppearance)this.chartTypeAppearance[(int)ChartType.BoxChart];
			}
			set
			{
				// Assigning null installs a new default appearance, so the getter never returns
				// null through this path.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.BoxChartAppearance(this);

				this.chartTypeAppearance[(int)ChartType.BoxChart] = value;
				// The appearance stored in the slot is bound back to this control. Invalidating at
				// layer level then forces the chart layers to rebuild on the next draw.
				this.chartTypeAppearance[(int)ChartType.BoxChart].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Returns true if properties of the BoxChart chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the BoxChart chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ShouldSerializeBoxChart()
		{
			return this.BoxChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the BoxChart chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void ResetBoxChart()
		{
			this.BoxChart.Reset();
		}

		#endregion BoxChart

        #region ProbabilityChart

		/// <summary>
        /// Gets an appearance that controls the appearance of a probability chart displayed in the control.
		/// </summary>
		[
		LocalizedCategory ( "Win_SR_1" ),
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_20061_Probability")
		]
		public Infragistics.UltraChart.Resources.Appearance.ProbabilityChartAppearance ProbabilityChart
		{
			get
			{ 
                return (Infragistics.UltraChart.Resources.Appearance.ProbabilityChartAppearance)this.chartTypeAppearance[(int)ChartType.ProbabilityChart];
			}
			set
			{
				// Assigning null installs a default ProbabilityChartAppearance.
				if ( value == null )
                    value = new Infragistics.UltraChart.Resources.Appearance.ProbabilityChartAppearance(this);

                this.chartTypeAppearance[(int)ChartType.ProbabilityChart] = value;
				this.chartTypeAppearance[(int)ChartType.ProbabilityChart].SetComponent( this );
				
				( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

        /// <summary>
        /// Returns true if properties of the ProbabilityChart chart area appearance have been modified from their default values.
        /// </summary>
        /// <returns>Returns true if properties of the ProbabilityChart chart area appearance have been modified from their default values; otherwise false.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializeProbabilityChart()
        {
            return this.ProbabilityChart.ShouldSerialize();
        }

        /// <summary>
        /// Resets the ProbabilityChart chart area appearance to its default values.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetProbabilityChart()
        {
            this.ProbabilityChart.Reset();
        }
		#endregion //ProbabilityChart


		#region PointChart3D

		/// <summary>
		/// Gets an appearance that controls the appearance of a point chart 3D displayed in the control.
		/// </summary>
		[
		LocalizedCategory ( "Win_SR_1" ),
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_20062_54")
		]
		public Infragistics.UltraChart.Resources.Appearance.PointChart3DAppearance PointChart3D
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.PointChart3DAppearance)this.chartTypeAppearance[ (int) ChartType.PointChart3D];
			}
			set
			{
				// Assigning null installs a default PointChart3DAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.PointChart3DAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.PointChart3D] = value;
				this.chartTypeAppearance[ (int) ChartType.PointChart3D].SetComponent( this );
				
				( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

        /// <summary>
        /// Returns true if properties of the PointChart3D chart area appearance have been modified from their default values.
        /// </summary>
        /// <returns>Returns true if properties of the PointChart3D chart area appearance have been modified from their default values; otherwise false.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializePointChart3D()
        {
            return this.PointChart3D.ShouldSerialize();
        }

        /// <summary>
        /// Resets the PointChart3D chart area appearance to its default values.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void ResetPointChart3D()
        {
            this.PointChart3D.Reset();
        }

		#endregion PointChart3D


		#region FunnelChart
		/// <summary>
		/// Gets an appearance that controls the appearance of a funnel chart displayed in the control.
		/// </summary>
		[
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_20062_47")
		]
		public Infragistics.UltraChart.Resources.Appearance.FunnelChartAppearance FunnelChart
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.FunnelChartAppearance)this.chartTypeAppearance[ (int) ChartType.FunnelChart];
			}
			set
			{
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.FunnelChartAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.FunnelChart] = value;
				// Binding through value is the same as binding through the slot, since the two
				// refer to the same instance at this point.
				value.SetComponent( this );

                ( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
            }
        }

		/// <summary>
		/// Returns true if properties of the FunnelChart chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the FunnelChart chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFunnelChart()
		{
			return this.FunnelChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FunnelChart chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetFunnelChart()
		{
			this.FunnelChart.Reset();
		}
		#endregion FunnelChart

		#region FunnelChart3D

		/// <summary>
		/// Gets an appearance that controls the appearance of a funnel chart 3D displayed in the control.
		/// </summary>
		[
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_20062_48")
		]
		public Infragistics.UltraChart.Resources.Appearance.Funnel3DAppearance FunnelChart3D
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.Funnel3DAppearance)this.chartTypeAppearance[ (int) ChartType.FunnelChart3D];
			}
			set
			{
				// Assigning null installs a default Funnel3DAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.Funnel3DAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.FunnelChart3D] = value;
				this.chartTypeAppearance[ (int) ChartType.FunnelChart3D].SetComponent( this );

				( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Returns true if properties of the FunnelChart3D chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the FunnelChart3D chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFunnelChart3D()
		{
			return this.FunnelChart3D.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FunnelChart3D chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetFunnelChart3D()
		{
			this.FunnelChart3D.Reset();
		}
		#endregion FunnelChart3D

		#region PyramidChart
		/// <summary>
		/// Gets an appearance that controls the appearance of a Pyramid chart displayed in the control.
		/// </summary>
		[
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_20062_49")
		]
		public Infragistics.UltraChart.Resources.Appearance.PyramidChartAppearance PyramidChart
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.PyramidChartAppearance)this.chartTypeAppearance[ (int) ChartType.PyramidChart];
			}
			set
			{
				// Assigning null installs a default PyramidChartAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.PyramidChartAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.PyramidChart] = value;
				this.chartTypeAppearance[ (int) ChartType.PyramidChart].SetComponent( this );

                ( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
            }
        }

		/// <summary>
		/// Returns true if properties of the PyramidChart chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the PyramidChart chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializePyramidChart()
		{
			return this.PyramidChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PyramidChart chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetPyramidChart()
		{
			this.PyramidChart.Reset();
		}
		#endregion PyramidChart

		#region PyramidChart3D

		/// <summary>
		/// Gets an appearance that controls the appearance of a Pyramid chart 3D displayed in the control.
		/// </summary>
		[
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_20062_50")
		]
		public Infragistics.UltraChart.Resources.Appearance.Pyramid3DAppearance PyramidChart3D
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.Pyramid3DAppearance)this.chartTypeAppearance[ (int) ChartType.PyramidChart3D];
			}
			set
			{
				// Assigning null installs a default Pyramid3DAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.Pyramid3DAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.PyramidChart3D] = value;
				this.chartTypeAppearance[ (int) ChartType.PyramidChart3D].SetComponent( this );

				( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Returns true if properties of the PyramidChart3D chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the PyramidChart3D chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializePyramidChart3D()
		{
			return this.PyramidChart3D.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PyramidChart3D chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetPyramidChart3D()
		{
			this.PyramidChart3D.Reset();
		} 
         
		#endregion PyramidChart3D

		#region ConeChart3D
		/// <summary>
		/// Gets an appearance that controls the appearance of a Cone chart 3D displayed in the control.
		/// </summary>
		[
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        LocalizedDescription("SR_20062_51")
		]
		public Infragistics.UltraChart.Resources.Appearance.Cone3DAppearance ConeChart3D
		{
			get
			{
				return (Infragistics.UltraChart.Resources.Appearance.Cone3DAppearance)this.chartTypeAppearance[(int)ChartType.ConeChart3D];
			}
			set
			{
				// Assigning null installs a default Cone3DAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.Cone3DAppearance(this);

				this.chartTypeAppearance[(int)ChartType.ConeChart3D] = value;
				this.chartTypeAppearance[(int)ChartType.ConeChart3D].SetComponent(this);

				(this as IChartComponent).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Returns true if properties of the ConeChart3D chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the ConeChart3D chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeConeChart3D()
		{
			return this.ConeChart3D.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ConeChart3D chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetConeChart3D()
		{
			this.ConeChart3D.Reset();
		}


		#endregion ConeChart3D

		#region SplineAreaChart3D
		/// <summary>
		/// Gets an appearance that controls the appearance of a spline area 3D chart displayed in the control.
		/// </summary>
		[
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_SplineAreaChart3D")
		]
		public Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance SplineAreaChart3D
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance)this.chartTypeAppearance[ (int) ChartType.SplineAreaChart3D];
			}
			set
			{
				// Assigning null installs a default SplineAreaChart3DAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.SplineAreaChart3D] = value;
				this.chartTypeAppearance[ (int) ChartType.SplineAreaChart3D].SetComponent( this );
				
				( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Returns true if properties of the SplineAreaChart3D chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the SplineAreaChart3D chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSplineAreaChart3D()
		{
			return this.SplineAreaChart3D.ShouldSerialize();
		}

		/// <summary>
		/// Resets the SplineAreaChart3D chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ResetSplineAreaChart3D()
		{
			this.SplineAreaChart3D.Reset();
		}
        
		#endregion SplineAreaChart3D

		#region SplineChart3D
		/// <summary>
		/// Gets an appearance that controls the appearance of a spline chart 3D displayed in the control.
		/// </summary>
		[
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_SplineChart3D")
		]
		public Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance SplineChart3D
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance)this.chartTypeAppearance[ (int) ChartType.SplineChart3D];
			}
			set
			{
				// Assigning null installs a default SplineChart3DAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.SplineChart3D] = value;
				this.chartTypeAppearance[ (int) ChartType.SplineChart3D].SetComponent( this );
				
				( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		#endregion SplineChart3D

		#region TreeMapChart

		/// <summary>
		/// Gets an appearance that controls the appearance of a treemap chart displayed in the control.
		/// </summary>
		[
		LocalizedCategory ( "Win_SR_1" ),
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_20061_TreeMap")
		]
		public Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance TreeMapChart
		{
			get
			{
				return (Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance)this.chartTypeAppearance[(int)ChartType.TreeMapChart];
			}
			set
			{
				// Assigning null installs a default TreeMapChartAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance(this);

				this.chartTypeAppearance[(int)ChartType.TreeMapChart] = value;
				this.chartTypeAppearance[(int)ChartType.TreeMapChart].SetComponent(this);

				(this as IChartComponent).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Returns true if properties of the TreeMap chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the TreeMap chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ShouldSerializeTreeMapChart()
		{
			return this.TreeMapChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the TreeMap chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void ResetTreeMapChart()
		{
			this.TreeMapChart.Reset();
		}
		#endregion TreeMapChart

        #region HistogramChart

		/// <summary>
		/// Gets an appearance that controls the appearance of a histogram chart displayed in the control.
		/// </summary>
		[
		LocalizedCategory ( "Web_SR_1" ),
		TypeConverter ( typeof ( System.ComponentModel.ExpandableObjectConverter ) ),
		PersistenceMode ( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ),
		LocalizedDescription ( "Web_SR_Histogram" )
		]
		public Infragistics.UltraChart.Resources.Appearance.HistogramChartAppearance HistogramChart
		{
			get
			{ 
				return (Infragistics.UltraChart.Resources.Appearance.HistogramChartAppearance)this.chartTypeAppearance[ (int) ChartType.HistogramChart];
			}
			set
			{
				// Assigning null installs a default HistogramChartAppearance.
				if (value == null)
					value = new Infragistics.UltraChart.Resources.Appearance.HistogramChartAppearance( this );

				this.chartTypeAppearance[ (int) ChartType.HistogramChart] = value;
				this.chartTypeAppearance[ (int) ChartType.HistogramChart].SetComponent( this );
				
				( this as IChartComponent ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Returns true if properties of the HistogramChart chart area appearance have been modified from their default values.
		/// </summary>
		/// <returns>Returns true if properties of the HistogramChart chart area appearance have been modified from their default values; otherwise false.</returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected bool ShouldSerializeHistogramChart()
		{
			return this.HistogramChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HistogramChart chart area appearance to its default values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void ResetHistogramChart()
		{
			// Resets by replacing the instance through the setter's null path. Any reference a
			// caller kept to the old appearance is therefore detached from the chart.
			this.HistogramChart = null;
		}

		#endregion HistogramChart

        /// <summary>
        /// Returns true if properties of the SplineChart3D chart area appearance have been modified from their default values.
        /// </summary>
        /// <returns>Returns true if properties of the SplineChart3D chart area appearance have been modified from their default values; otherwise false.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSplineChart3D()
        {
            return this.SplineChart3D.ShouldSerialize();
        }

        /// <summary>
        /// Resets the SplineChart3D chart area appearance to its default values.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void ResetSplineChart3D()
        {
            this.SplineChart3D.Reset();
        }

		/// <summary>
		/// Returns/sets the smoothing mode that is to be used when rendering.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_67")]
		[DefaultValue(SmoothingMode.AntiAlias)]
		public virtual SmoothingMode SmoothingMode
		{
			get
			{
				return this._SmoothingMode;
			}
			set
			{
				this._SmoothingMode = value;

                // Changing the smoothing mode invalidates the cached layers so the next render
                // redraws with the new mode.
                this.InvalidateLayers();
			}
		}

        /// <summary>
        /// Renders the chart using parameters that are optimal for use with the Graphics objects used for generating PDF files.
        /// </summary>
        /// <param name="g">A <see cref="Graphics"/> object to render to.</param>
        public void RenderPdfFriendlyGraphics(Graphics g)
        {
            // Width and Height are cast straight to pixels, and any fractional part is dropped.
            // The Unit type (pixel, percent and so on) is not checked, so for example 50% becomes
            // 50.
            int width = (int)this.Width.Value;
            int height = (int)this.Height.Value;

            RenderPdfFriendlyGraphics(g, width, height);
        }

        /// <summary>
        /// Renders the chart using parameters that are optimal for use with the Graphics objects used for generating PDF files.
        /// </summary>
        /// <param name="g">A <see cref="Graphics"/> object to render to.</param>
        /// <param name="width">The width of the render.</param>
        /// <param name="height">The height of the render.</param>
        public void RenderPdfFriendlyGraphics(Graphics g, int width, int height)
        {
            // The size must be set before DrawChart, because the scene graph is laid out for the
            // current size.
            ChartCore.SetSize(width, height);
            ChartCore.DrawChart();

            // Draws through the PDF renderer rather than renderCS. The size set above is not
            // restored afterwards.
            this.renderPDF.RenderChart(ChartCore.SceneGraph, width, height, g);
        }

		/// <summary>
		/// Returns/sets the rendering engine to be used when rendering on a Graphics surface.
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[LocalizedDescription("Web_SR_68")]
		[DefaultValue(TextRenderingHint.SystemDefault)]
		public virtual System.Drawing.Text.TextRenderingHint TextRenderingHint
		{
			get
			{
				return this._TextRenderingHint;
			}
			set
			{
				this._TextRenderingHint = value;
			}
		}

		#region SaveTo

        /// <summary>
        /// Saves the chart object as an image file.
        /// </summary>
        /// <param name="stream">Stream to save image data to.</param>
        /// <param name="format">Format to save.</param>
        /// <param name="imageSize">In taget dpi image graphic size.</param>
        /// <param name="resolution">Target dpi to use.</param>
        /// <param name="autoScaleExtents">If enabled, any axis extents will automatically be scaled up to the new resolution.</param>
        public virtual void SaveTo(System.IO.Stream stream, System.Drawing.Imaging.ImageFormat format, System.Drawing.Size imageSize, System.Drawing.SizeF resolution, bool autoScaleExtents = false
            )
        {
            // Forces a data select first when binding is still pending through DataSourceID, or
            // whenever DataSource is a data source control. This makes the saved image reflect
            // current data.
            if (this.RequiresDataBinding == true && this.IsBoundUsingDataSourceID == true ||
                this.DataSource is DataSourceControl)
            {
                this.PerformSelect();
            }

            // Keeps the on-screen image resolution. It is the baseline for scaling extents and is
            // used to re-render after the save.
            SizeF imageDpi = new SizeF(renderCS.chartImage.HorizontalResolution, renderCS.chartImage.VerticalResolution);

            // Stays null unless extents were actually scaled. The finally block restores only what
            // was recorded here.
            List<Tuple<ChartAppearance, int>> actualExtents = null;

            try
            {
                // Platform.DPI is process-wide static state. It is set only for the duration of
                // this render and always cleared in finally, even when saving throws.
                Platform.DPI = resolution;

                // Extents are fixed pixel sizes. Scaling them keeps axis and title areas the same
                // physical size at the target DPI; for example, an extent of 50 at 96 dpi becomes
                // about 150 at 288 dpi.
                if (autoScaleExtents)
                    this.ScaleExtents(imageDpi, resolution, out actualExtents);

                // The chart is laid out at the requested image size, which is given in target-DPI
                // pixels and not in the control's own size.
                chartCore.SetSize(imageSize.Width, imageSize.Height);
                chartCore.DrawChart();
                renderCS.RenderChart(chartCore.SceneGraph, imageSize, resolution);
                // The bitmap is disposed right after writing, so the caller's stream must stay
                // open and writable until this returns.
                using (Bitmap image = renderCS.GetImage())
                    image.Save(stream, format);
            }
            finally
            {
                Platform.DPI = SizeF.Empty;
                // The original extents are put back even on failure, so the saved export does not
                // change the control's persisted axis and title settings.
                if (actualExtents != null)
                {
                    foreach (Tuple<ChartAppearance, int> entry in actualExtents)
                    {
                        AxisAppearance axis = entry.Item1 as AxisAppearance;
                        if (axis != null)
                            axis.Extent = entry.Item2;

                        TitleAppearance title = entry.Item1 as TitleAppearance;
                        if (title != null)
                            title.Extent = entry.Item2;
                    }
                }
            }

            // Go back to old resolution settings. (i.e re-render as if this save operation never happened.)
            chartCore.SetSize(WidthInPix, HeightInPix);
            // The image is re-rendered at the original DPI but still at imageSize, after the
            // layout has been set back to the control size.
            this.renderCS.RenderChart(chartCore.SceneGraph, imageSize, imageDpi);
	    }

        /// <summary>
        /// A re-entrancy guard. It is true only while ScaleExtents is running.
        /// </summary>
        internal bool IsScalingExtents { get; private set; }

        /// <summary>
        /// Scales axis and title extents from normalDPI to targetDPI and returns the original
        /// values for restoring. It leaves actualValues null when nothing was scaled.
        /// </summary>
        private void ScaleExtents(SizeF normalDPI, SizeF targetDPI, out List<Tuple<ChartAppearance, int>> actualValues)
        {
            actualValues = null;

            // Equal DPIs need no scaling, and a null result tells the caller there is nothing to
            // restore.
            if (normalDPI.Width == targetDPI.Width && normalDPI.Height == targetDPI.Height)
                return;

            // A nested call while scaling is already in progress does nothing. This prevents
            // double scaling.
            if (this.IsScalingExtents)
                return;

            try
            {
                this.IsScalingExtents = true;

                // Only titles that differ from their defaults are passed. Null means that title's
                // extent is left alone.
                Infragistics.UltraChart.Resources.Appearance.ChartArea.ScaleExtents(
                    normalDPI,
                    targetDPI,
                    this.CompositeChart.ChartAreas,
                    this.ShouldSerializeTitleLeft() ? this.TitleLeft : null,
                    this.ShouldSerializeTitleTop() ? this.TitleTop : null,
                    this.ShouldSerializeTitleBottom() ? this.TitleBottom : null,
                    this.ShouldSerializeTitleRight() ? this.TitleRight : null,
                    out actualValues);
            }
            finally
            {
                this.IsScalingExtents = false;
            }
        }

        RenderingType IChartComponent.RenderingType
        {
            get
            {
                // With no deployment scenario configured, the control falls back to image
                // rendering.
                if (this.DeploymentScenario == null)
                    return RenderingType.Image;

                return this.DeploymentScenario.RenderingType;
            }
        }
        
		/// <summary>
        /// Saves the chart to a stream using the specified rendering type.
        /// </summary>
        /// <param name="stream">Valid writable stream.</param>
        /// <param name="renderingType">Rendering type to save as.</param>
		public virtual void SaveTo(System.IO.Stream stream, Infragistics.UltraChart.Shared.Styles.RenderingType renderingType)
		{
			if (this.RequiresDataBinding == true && this.IsBoundUsingDataSourceID == true ||
				this.DataSource is DataSourceControl)
			{
				this.PerformSelect();
            }

		    // The Dirty flag is captured so that exporting does not change whether the control
		    // later thinks it needs redrawing.
		    bool restoreDirtyFlag = this.chartCore.Dirty;
									
			switch (renderingType)
			{
				case Infragistics.UltraChart.Shared.Styles.RenderingType.Flash:
					// renderCS holds a single container slot shared by the control. The lock
					// serialises concurrent saves so one export cannot replace another's container
					// mid-render.
					lock (this.renderCS)
					{
						chartCore.DrawChart();

						//Create the parent container
						renderCS.FlashContainer = new FlashContainer();
						// The Flash path draws the chart without setting its size first, unlike
						// the SVG path.
						renderCS.FlashContainer.CreateFile(null, this, null, WidthInPix, HeightInPix, null);

						//Render the chart to a shape within that containter
                        renderCS.RenderChart(chartCore.SceneGraph, WidthInPix, HeightInPix);

						//close the file
						renderCS.FlashContainer.CloseFile(stream, this, false);
						// The container is cleared so later normal renders do not write into this
						// export's file.
						renderCS.FlashContainer = null;
					}
					break;

				case Infragistics.UltraChart.Shared.Styles.RenderingType.Svg:
					lock (this.renderCS)
					{
						// The layout is set to the control's pixel size before drawing, so the SVG
						// matches WidthInPix by HeightInPix.
						this.chartCore.SetSize(WidthInPix, HeightInPix);
						chartCore.DrawChart();

						//Create the parent container
						renderCS.SvgContainer = new SvgContainer();
						// The SVG writer streams straight into the caller's stream.
						// CloseFile(false) finishes the document without closing that stream.
						renderCS.SvgContainer.CreateFile(stream, null, this, null, WidthInPix, HeightInPix, null, null);

						//Render the chart to a shape within that container
						renderCS.RenderChart(chartCore.SceneGraph, WidthInPix, HeightInPix);

						renderCS.SvgContainer.CloseFile(false);
						// The SVG container is cleared so subsequent renders are not captured into
						// this SVG.
						renderCS.SvgContainer = null;
					}
					break;

				case RenderingType.Image:
				// Any other rendering type falls back to a BMP image.
				default:
					SaveTo(stream, System.Drawing.Imaging.ImageFormat.Bmp);
					break;
			}

			chartCore.Dirty = restoreDirtyFlag;
		}

		#endregion SaveTo
		#endregion Properties
    }
}
