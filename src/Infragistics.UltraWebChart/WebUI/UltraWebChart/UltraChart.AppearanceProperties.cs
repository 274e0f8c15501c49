/*
 * Exposes the chart's appearance settings as control properties, each backed by an appearance
 * object held in a field, in a fixed slot of titleAppearance or chartTypeAppearance, or in
 * chartCore. Most setters replace the object, substitute a default for null where they check for
 * it, bind the new object to this control through SetComponent, and then invalidate the
 * layer-level cache. Each property pairs with a ShouldSerialize method that defers to the object's
 * own ShouldSerialize, and with a Reset method that either assigns null through the setter or
 * rebuilds the object directly. Override, Effects, Annotations and ColorModel have no setter and
 * are instead created on first read.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Style;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Render;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Util;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Resources.Serialization;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.UltraWebChart.Util;
using Infragistics.WebUI.Util;
using Infragistics.WebUI.Util.Serialization.Internal;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebChart
{
	public partial class UltraChart : DataBoundControl, 
									 IChartComponent,
									 IPostBackEventHandler, 
									 IGetClientSideEvents, 
									 IProvideDesignTimeHtml,
                                     ISupportPresetSerialization,
									 IUltraLicensedComponent
	{
		#region Appearance properties

        #region Border
        /// <summary>
        /// BorderStyle Overriding
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override System.Web.UI.WebControls.BorderStyle BorderStyle
        {
            // Passes straight through to the base control, unlike BorderColor and BorderWidth,
            // which are redirected to borderAppearance.
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// BorderColor Overriding
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DefaultValue( typeof( Color ), "Black" )]
        public override Color BorderColor
        {
            // Reads and writes borderAppearance rather than the base control's style, so the base
            // BorderColor value is neither read nor written by this override.
            get
            {
                return borderAppearance.Color;
            }
            set
            {
                borderAppearance.Color = value;
            }
        }

        /// <summary>
        /// BorderWidth Overriding
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DefaultValue( typeof( Unit ), "1px" )]
        public override Unit BorderWidth
        {
            get
            {
                // Thickness is held as a whole number, so it always reads back as a pixel Unit;
                // for example a thickness of 3 returns Unit.Pixel(3), which is "3px".
                return System.Web.UI.WebControls.Unit.Pixel( borderAppearance.Thickness );
            }
            set
            {
                // Only the numeric part of the Unit is kept, and the cast truncates: 2.7px becomes
                // thickness 2, and 5em is stored as 5 because value.Type is never consulted.
                borderAppearance.Thickness = (int)value.Value;
            }
        }

        /// <summary>
        /// Border Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_8")]
		public BorderAppearance Border
		{
			get { return this.borderAppearance; }
			set
			{
                // There is no null substitution here, unlike Data or the titles, and SetComponent
                // is called on the value directly, so the value must be non-null; ResetBorder is
                // the way back to a default.
                this.borderAppearance = value;
                this.borderAppearance.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// ResetBorder Appearance
		/// </summary>
		public void ResetBorder()
		{
			// Replaces the object rather than changing it, so a reference obtained earlier from
			// Border is no longer the one the property returns. The constructor receives this
			// control, so no separate SetComponent call follows.
			this.borderAppearance = new BorderAppearance((IChartComponent)this);
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
		}
		/// <summary>
		/// ShouldSerialize Border Appearance
		/// </summary>
		protected bool ShouldSerializeBorder()
		{
			// Follows the ShouldSerialize naming convention used by designer serialization: the
			// border is persisted only when its own object reports that it should be.
			return this.borderAppearance.ShouldSerialize();
		}
        #endregion Border

        #region Legend
        /// <summary>
        /// Legend Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode( PersistenceMode.InnerProperty ),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
        LocalizedDescription("Web_SR_9")]
		public LegendAppearance Legend
		{
			get { return this.legendAppearance; }
			set
			{
                // The ternary only passes through the comparison result. It is true when the new
                // legend differs from the current one under !=, so assigning the instance that is
                // already set skips the layer resize.
                bool invalidateAxes = ( legendAppearance != value ) ? true : false;
				this.legendAppearance = value;
                // Like Border, there is no null check before SetComponent, so a null legend cannot
                // be assigned here.
                this.legendAppearance.SetComponent(this);
                // The resize runs only for a different legend object and before the cache is
                // invalidated, so the invalidated layers are rebuilt after the resize.
                if (invalidateAxes) 
                    this.ChartCore.ResizeAllLayers();
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// Resets the Legend apperance to default
		/// </summary>
		public void ResetLegend()
		{
			// Unlike the Legend setter, the reset never calls ResizeAllLayers. It only swaps in a
			// fresh default object and invalidates the cache.
			this.legendAppearance = new LegendAppearance((IChartComponent)this);
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
		}
		
		/// <summary>
		/// Should Serialize Legend
		/// </summary>
		protected bool ShouldSerializeLegend()
		{
			return legendAppearance.ShouldSerialize();
		}
        #endregion Legend

        #region Drill
        /// <summary>
        /// Drill Property
        /// </summary>
        [LocalizedCategory( "Web_SR_1" ),TypeConverter(typeof(ExpandableObjectConverter)),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , LocalizedDescription("Web_SR_44")
        , Browsable(false)]
		public DrillDownAppearance Drill
		{
			get
			{
				// Read-only with no setter, and hidden from the property grid and from designer
				// serialization, so drill settings change only through the returned object's own
				// members.
				return this.drillAppearance;
			}
        }
        #endregion Drill

        #region Override,Effects,Annotations
        /// <summary>
        /// Overrides Property
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))
        ,PersistenceMode(PersistenceMode.InnerProperty)
        ,DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
        ,LocalizedCategory( "Web_SR_1" )
        ,LocalizedDescription("Web_SR_60")]
        public OverrideAppearance Override
        {
            get
            {
                // Created on first read, so the field may stay null until something touches the
                // property. Every member in this region goes through this getter rather than the
                // field.
                if (this._override == null)
                    this._override = new OverrideAppearance(this);
                return _override;
            }
        }
        /// <summary>
        /// Should Serialize Override
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeOverride()
        {
            // Reading through the property creates the object if needed, so asking whether to
            // serialize can itself allocate a default OverrideAppearance.
            return this.Override.ShouldSerialize();
        }
        /// <summary>
        /// Reset.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetOverride()
        {
            // The existing object is kept and only its collection is emptied. Enabled is then
            // forced back to true, so after a reset overrides are switched on even if they had
            // been disabled before.
            this.Override.Overrides.Clear();
            //set Enable to true after clear out the overrides
            this.Override.Enabled = true;
        }

        /// <summary>
        /// Effects Property
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))
        ,PersistenceMode(PersistenceMode.InnerProperty)
        ,DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
        ,LocalizedCategory( "Web_SR_1" )
        ,LocalizedDescription("Web_SR_61")]
        public EffectsAppearance Effects
        {
            get
            {
                // Lazily created like Override. The Effects members below all read it through this
                // getter, so none of them sees a null field.
                if (this._effects == null)
                    this._effects = new EffectsAppearance(this);
                return _effects;
            }
        }
        /// <summary>
        /// Should Serialize Effects
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeEffects()
        {
            // May allocate a default EffectsAppearance as a side effect, because it reads through
            // the lazy getter.
            return this.Effects.ShouldSerialize();
        }
        /// <summary>
        /// Reset.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetEffects()
        {
            // Clears the effect list on the same object and re-enables effects in place; no new
            // EffectsAppearance is created and no cache invalidation is requested here.
            this.Effects.Effects.Clear();
            //set Enable to true after clear out the effects
            this.Effects.Enabled = true;
        }

        /// <summary>
        /// Annotations Property
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))
        ,PersistenceMode(PersistenceMode.InnerProperty)
        ,DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
        ,LocalizedCategory( "Web_SR_1" )
        ,LocalizedDescription("Web_SR_62")]
        public AnnotationsAppearance Annotations
        {
            get
            {
                // Lazily created on first read, in the same way as Override and Effects.
                if (this._annotations == null)
                    this._annotations = new AnnotationsAppearance(this);
                return _annotations;
            }
        }
        /// <summary>
        /// Should Serialize Annotations
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAnnotations()
        {
            // Goes through the getter, so this check creates an empty AnnotationsAppearance if
            // none existed yet.
            return this.Annotations.ShouldSerialize();
        }
        /// <summary>
        /// Reset.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAnnotations()
        {
            // The annotation list is cleared on the existing object, and Visible rather than
            // Enabled is the flag restored to true afterwards.
            this.Annotations.Annotations.Clear();
            //set Visible to true after clear out the annotations
            this.Annotations.Visible = true;
        }
        #endregion Override,Effects,Annotations

        #region Data
        /// <summary>
        /// Data Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_10")]
		public DataAppearance Data
		{
			get { return dataAppearance; }
			set 
			{
                // A null value is replaced by a fresh default bound to this control; ResetData
                // relies on this path.
                if (value == null)
                    value = new DataAppearance((IChartComponent)this);
				this.dataAppearance = value;
                this.dataAppearance.SetComponent(this);
				// The dirty flag is set on every assignment, including reassigning the same
				// instance and the null-to-default path, and it is set after SetComponent has
				// bound the object.
				this.dataAppearance.SetDirty(true);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// Should Serialize DataAppearance
		/// </summary>
		protected bool ShouldSerializeData()
		{
			return dataAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Reset DataAppearance
		/// </summary>
		public void ResetData()
		{
			// Routes through the setter rather than the field, so the new default also gets
			// SetComponent, the dirty flag and the cache invalidation.
			this.Data = null;
        }

        /// <summary>
        /// EmptyChartText Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
        LocalizedDescription("Web_SR_11")]
        public string EmptyChartText
        {
            get
            {
                // The text is not stored on the control itself; it lives on chartCore in
                // DataBindNotCalledMessage.
                return chartCore.DataBindNotCalledMessage;
            }
            set
            {
                // Null is turned into the empty string, so after any set the getter returns a
                // string. An empty string differs from the resource default and is therefore
                // persisted.
                if (value == null)
                    value = "";

                chartCore.DataBindNotCalledMessage = value;
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Should Serialize EmptyChartText
        /// </summary>
        protected bool ShouldSerializeEmptyChartText()
        {
            // Compares against the same resource string that ResetEmptyChartText restores, so the
            // text is persisted only when it differs from that default.
            return chartCore.DataBindNotCalledMessage != SR.GetString("Web_SR_36");
        }

        /// <summary>
        /// Reset EmptyChartText
        /// </summary>
        public void ResetEmptyChartText()
        {
            // Writes the default straight to chartCore instead of using the setter, so unlike the
            // setter it does not invalidate the layer cache.
            this.chartCore.DataBindNotCalledMessage = SR.GetString("Web_SR_36");
        }
        #endregion Data

        #region StackChart
        /// <summary>
        /// StackChart Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        LocalizedDescription("StackChart")]
		public StackAppearance StackChart
		{
            get { return stackAppearance; }
			set
			{
                // Null becomes a new default StackAppearance bound to this control, which is how
                // ResetStackChart restores defaults.
                if ( value == null )
                    value = new StackAppearance( (IChartComponent)this );
				this.stackAppearance = value;
                stackAppearance.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// Should Serialize StackChart
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeStackChart( )
		{
            return stackAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Reset StackChart
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetStackChart()
		{
			// Assigning null goes through the setter's null check, so the reset also rebinds the
			// object and invalidates the cache.
			this.StackChart = null;
        }
        #endregion StackChart

        #region Title
        #region Title Top
        /// <summary>
        /// TitleTop Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_12")]
		public TitleAppearance TitleTop
		{
			// titleAppearance slots are fixed by position: 0 is top, 1 is left, 2 is right and 3
			// is bottom. Each title property reads and writes only its own slot.
			get { return this.titleAppearance[ 0 ]; }
			set
			{
                // The default top title is horizontal. The left and right defaults use vertical
                // orientations facing left and right, and the bottom default is horizontal again.
                if (value == null)
                    value = new TitleAppearance((IChartComponent)this, TitleLocation.Top, TextOrientation.Horizontal);
				this.titleAppearance[ 0 ] = value;
                this.titleAppearance[ 0 ].SetComponent(this);
                // The location is forced to Top even for an object the caller supplied, so a title
                // that was configured for another side is moved to this one when assigned here.
                this.titleAppearance[ 0 ].SetTitleLocation(TitleLocation.Top);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
        }
		/// <summary>
		/// Should Serialize Title
		/// </summary>
		protected bool ShouldSerializeTitleTop()
		{
            return this.TitleTop.ShouldSerialize();
		}
		/// <summary>
		/// Reset Title
		/// </summary>
		public void ResetTitleTop()
		{
            // Resets by assigning null, which the setter turns into a new horizontal top title.
            this.TitleTop = null;
        }
        #endregion Title Top

        #region Title Left
        /// <summary>
        /// TitleLeft Property
        /// </summary>
        [LocalizedCategory("Web_SR_1"),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_12")]
        public TitleAppearance TitleLeft
        {
            get { return this.titleAppearance[1]; }
            set
            {
                // The left default is created with VerticalLeftFacing orientation.
                if (value == null)
                    value = new TitleAppearance((IChartComponent)this, TitleLocation.Left, TextOrientation.VerticalLeftFacing);
                this.titleAppearance[1] = value;
                this.titleAppearance[1].SetComponent(this);
                // Slot 1 is always marked as Left, whatever location the supplied object carried
                // before.
                this.titleAppearance[1].SetTitleLocation(TitleLocation.Left);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Should Serialize Title
        /// </summary>
        protected bool ShouldSerializeTitleLeft()
        {
            return this.TitleLeft.ShouldSerialize();
        }
        /// <summary>
        /// Reset Title
        /// </summary>
        public void ResetTitleLeft()
        {
            // Null goes through the setter, producing a fresh left-facing default in slot 1.
            this.TitleLeft = null;
        }
        #endregion Title Left

        #region Title Right
        /// <summary>
        /// TitleRight Property
        /// </summary>
        [LocalizedCategory("Web_SR_1"),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_12")]
        public TitleAppearance TitleRight
        {
            get { return this.titleAppearance[2]; }
            set
            {
                // The right default uses VerticalRightFacing, mirroring the left title.
                if (value == null)
                    value = new TitleAppearance((IChartComponent)this, TitleLocation.Right, TextOrientation.VerticalRightFacing);
                this.titleAppearance[2] = value;
                this.titleAppearance[2].SetComponent(this);
                // Slot 2 is forced to Right after binding, so the object's location always matches
                // its slot.
                this.titleAppearance[2].SetTitleLocation(TitleLocation.Right);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Should Serialize Title
        /// </summary>
        protected bool ShouldSerializeTitleRight()
        {
            return this.TitleRight.ShouldSerialize();
        }
        /// <summary>
        /// Reset Title
        /// </summary>
        public void ResetTitleRight()
        {
            // Resets slot 2 through the setter's null path.
            this.TitleRight = null;
        }
        #endregion Title Right

        #region Title Bottom
        /// <summary>
        /// TitleBottom Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
        Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_12")]
		public TitleAppearance TitleBottom
		{
            get { return this.titleAppearance[3]; }
			set
			{
                // The bottom default is horizontal, like the top one.
                if (value == null)
                    value = new TitleAppearance((IChartComponent)this, TitleLocation.Bottom, TextOrientation.Horizontal);
                this.titleAppearance[3] = value;
                this.titleAppearance[3].SetComponent(this);
                // Slot 3 is forced to Bottom regardless of the incoming object's previous
                // location.
                this.titleAppearance[3].SetTitleLocation(TitleLocation.Bottom);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
        }
		/// <summary>
		/// Should Serialize Title
		/// </summary>
		protected bool ShouldSerializeTitleBottom()
		{
            return this.TitleBottom.ShouldSerialize();
		}
		/// <summary>
		/// Reset Title
		/// </summary>
		public void ResetTitleBottom()
		{
            // Restores a default bottom title through the setter, which also invalidates the
            // cache.
            this.TitleBottom = null;
        }
        #endregion Title Bottom
        #endregion Title

        #region ColorModel

        /// <summary>
		/// ColorModel Property
		/// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_13")]
		public ColorAppearance ColorModel
		{
			get
			{
				// Created on first read. There is no setter, so this getter and ResetColorModel
				// are the only places in this region that assign a ColorAppearance.
				if ( this.colorAppearance == null )
				{
					this.colorAppearance = new ColorAppearance(this);
				}
				return this.colorAppearance;
			}
        }
		/// <summary>
		/// Should Serialize ColorModel
		/// </summary>
		protected bool ShouldSerializeColorModel()
		{
			return this.colorAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Reset ColorModel
		/// </summary>
		public void ResetColorModel()
		{
			// Replaces the object directly and, unlike the Reset methods that go through a setter,
			// does not request a cache invalidation.
			this.colorAppearance = new ColorAppearance(this);
        }
        #endregion ColorModel

        #region ChartType Related

        #region Line Chart
        /// <summary>
        /// LineChart Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_14")]
		public LineChartAppearance LineChart
		{
			// chartTypeAppearance is used with fixed slot numbers, and slot 3 holds the line chart
			// settings. The cast expects a LineChartAppearance there; any other type in that slot
			// makes the getter throw InvalidCastException.
			get { return (LineChartAppearance)this.chartTypeAppearance[ 3 ]; }
			set
			{
                // Null is replaced by a new default object, so the slot always holds a
                // LineChartAppearance after a set.
                if (value == null)
                    value = new LineChartAppearance((IChartComponent)this);
				this.chartTypeAppearance[ 3 ] = value;
                this.chartTypeAppearance[ 3 ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Should Serialize LineChart
		/// </summary>
        protected bool ShouldSerializeLineChart()
		{
			return this.LineChart.ShouldSerialize();
		}
		/// <summary>
		/// Reset LineChart
		/// </summary>
        public void ResetLineChart()
		{
			// Resets slot 3 through the setter's null path.
			this.LineChart = null;
        }

        #endregion Line Chart

        #region Scatter Chart
        /// <summary>
        /// ScatterChart Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_15")]
        public ScatterChartAppearance ScatterChart
		{
			// Slot 6 holds the scatter chart settings, cast in the same way as the other
			// chart-type slots.
			get { return (ScatterChartAppearance)this.chartTypeAppearance[ 6 ]; }
			set
			{
                if (value == null)
                    value = new ScatterChartAppearance((IChartComponent)this);
				this.chartTypeAppearance[ 6 ] = value;
                this.chartTypeAppearance[ 6 ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// Should Serialize ScatterChart
		/// </summary>
        protected bool ShouldSerializeScatterChart()
		{
			return this.ScatterChart.ShouldSerialize();
        }

		/// <summary>
		/// Reset ScatterChart
		/// </summary>
        public void ResetScatterChart()
		{
			// Restores a default ScatterChartAppearance in slot 6 through the setter.
			this.ScatterChart = null;
        }


        #endregion Scatter Chart

        #region Pie Chart
        /// <summary>
        /// PieChart Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_16")]
		public PieChartAppearance PieChart
		{
			// Slot 4 holds the pie chart settings.
			get { return (PieChartAppearance)this.chartTypeAppearance[ 4 ]; }
			set
			{
                if (value == null)
                    value = new PieChartAppearance((IChartComponent)this);
                this.chartTypeAppearance[4] = value;
                this.chartTypeAppearance[ 4 ].SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// Should Serialize PieChart
		/// </summary>
		protected bool ShouldSerializePieChart()
		{
			return this.PieChart.ShouldSerialize();
		}
		/// <summary>
		/// Reset PieChart
		/// </summary>
		public void ResetPieChart()
		{
			// Resets slot 4 through the setter, which binds and invalidates the new default.
			this.PieChart = null;
        }

        #endregion Pie Chart

        #region HeatMapChart3D
        /// <summary>
        /// HeatMapChart3D Property
        /// </summary>
        [LocalizedCategory("Web_SR_1"),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_17")]
        public HeatMapChartAppearance HeatMapChart3D
        {
            // Slot 7 holds the HeatMapChartAppearance used by HeatMapChart3D.
            get { return (HeatMapChartAppearance)this.chartTypeAppearance[7]; }
            set
            {
                if (value == null)
                    value = new HeatMapChartAppearance((IChartComponent)this);
                this.chartTypeAppearance[7] = value;
                this.chartTypeAppearance[7].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Should Serialize HeatMapChart3D
        /// </summary>
        protected bool ShouldSerializeHeatMapChart3D()
        {
            return this.HeatMapChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Reset HeatMapChart3D
        /// </summary>
        public void ResetHeatMapChart3D()
        {
            // Assigning null makes the setter create a fresh default in slot 7.
            this.HeatMapChart3D = null;
        }

        #endregion HeatMapChart3D

        #region DoughnutChart
        /// <summary>
        /// DoughnutChart Property
        /// </summary>
        [LocalizedCategory( "Web_SR_1" ),
        PersistenceMode( PersistenceMode.InnerProperty ),
        TypeConverter( typeof( ExpandableObjectConverter ) ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
        LocalizedDescription( "Win_SR_20" )]
        public DoughnutChartAppearance DoughnutChart
        {
            // Slot 20 holds the doughnut settings and is shared with DoughnutChart3D below.
            get { return (DoughnutChartAppearance)this.chartTypeAppearance[ 20 ]; }
            set
            {
                if ( value == null )
                    value = new DoughnutChartAppearance( (IChartComponent)this );
                this.chartTypeAppearance[ 20 ] = value;
                this.chartTypeAppearance[ 20 ].SetComponent( this );
                ( (IChartComponent)this ).Invalidate( CacheLevel.LayerLevelCache );
            }
        }

        /// <summary>
        /// Enhances public visibility to this property by locally providing a specialized category identifier.
        /// </summary>
        [LocalizedCategory( "Win_SR_1" ),
        TypeConverter( typeof( ExpandableObjectConverter ) ),
        PersistenceMode( PersistenceMode.InnerProperty ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
        LocalizedDescription( "Web_SR_Doughnut3D" )]
        public DoughnutChartAppearance DoughnutChart3D
        {
            // Reads and writes the same slot 20 as DoughnutChart, so both properties expose one
            // shared object, and setting either replaces it for both.
            get { return (DoughnutChartAppearance)this.chartTypeAppearance[ 20 ]; }
            set
            {
                if ( value == null )
                    value = new DoughnutChartAppearance( (IChartComponent)this );
                this.chartTypeAppearance[ 20 ] = value;
                this.chartTypeAppearance[ 20 ].SetComponent( this );
                ( (IChartComponent)this ).Invalidate( CacheLevel.LayerLevelCache );
            }
        }

        /// <summary>
        /// Should Serialize DoughnutChart
        /// </summary>
        protected bool ShouldSerializeDoughnutChart()
        {
            // Only DoughnutChart has ShouldSerialize and Reset methods. DoughnutChart3D has
            // neither, although it is marked Visible for designer serialization.
            return this.DoughnutChart.ShouldSerialize();
        }
        /// <summary>
        /// Reset DoughnutChart
        /// </summary>
        public void ResetDoughnutChart()
        {
            // Because the slot is shared, this reset also changes what DoughnutChart3D returns.
            this.DoughnutChart = null;
        }

        #endregion DoughnutChart

        #region SplineChart
        /// <summary>
        /// SplineChart Property
        /// </summary>
		[LocalizedCategory("Web_SR_1"),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode( PersistenceMode.InnerProperty ),
        LocalizedDescription("SplineChartAppearance")]
		public SplineChartAppearance SplineChart
		{
			// Slot 21 holds the spline chart settings.
			get { return (SplineChartAppearance)this.chartTypeAppearance[ 21 ]; }
			set
			{
                if (value == null)
                    value = new SplineChartAppearance((IChartComponent)this);
                this.chartTypeAppearance[21] = value;
                this.chartTypeAppearance[ 21 ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
		/// <summary>
		/// Should Serialize SplineChart
		/// </summary>
		protected bool ShouldSerializeSplineChart()
		{
			return this.SplineChart.ShouldSerialize();
		}
		/// <summary>
		/// Reset SplineChart
		/// </summary>
		public void ResetSplineChart()
		{
			// Resets slot 21 by assigning null, which the setter turns into a fresh default bound
			// to this control.
			this.SplineChart = null;
        }

        #endregion SplineChart
        #endregion ChartType Related
        #endregion Appearance
	}
}
