using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Util;
using Infragistics.Web.UI.LayoutControls;

using System.ComponentModel.Design;
using Infragistics.Web.UI.Resources;
using Infragistics.Web.UI.Design;


namespace Infragistics.Web.UI.GridControls
{
    ///<exclude/>
	[ParentObjectType(typeof(EditingCore))]
	[LocalizedDescription("BHVRD_CellEditing")]
	[Infragistics.Web.UI.Framework.LocalizedDisplayName("BHVR_CellEditing")]
	public class CellEditing : EditableBehaviorBase
	{	
		#region Member vars
		
		/// <summary>
		/// Used as the behavior Name. The client script and the settings lookup depend on this
		/// value staying stable.
		/// </summary>
		internal const string BehaviorName = "CellEditing";		

		// End -- Member vars
		#endregion


		protected override void OnLoad() 
		{
			base.OnLoad();
		}
		protected override void OnUnload()
		{			
			base.OnUnload();
		}

		#region Properties

		/// <summary>
		///     Name of the behavior.
		/// </summary>   
		public override string Name
		{
			get { return BehaviorName; }
		}

		#region PropCount

		/// <summary>
		///     Number of properties used in property map.
		/// </summary>
		protected override int PropCount
		{
			// The indexed property map has one slot. Raise this count before adding an indexed
			// property.
			get { return 1; }
		}

		#endregion // PropCount

		#endregion // Properties


		#region Methods

		#region CreateColumnSettings

		/// <summary>
		///     Returns a new cell editing setting. Used for deserialization
		/// </summary> 
		public override ColumnSettingCollection CreateColumnSettings()
		{
			// A settings object created after tracking has begun starts tracking at once. Without
			// that, edits made during deserialization would not be saved to view state.
			EditingColumnSettings settings = new EditingColumnSettings(this.Grid);

			if ( this.IsTrackingViewState )
				((IStateManager)settings).TrackViewState();

			return settings;
		}

		#endregion // CreateColumnSettings

		#region ShouldSerializeColumnSettings

		/// <summary>
		///     Used for serializing design-time
		/// </summary>
		protected bool ShouldSerializeColumnSettings()
		{
			// Always serialized, even when the settings are empty.
			return true; // We should always serialize all the data
		}

		#endregion // ShouldSerializeColumnSettings


		#endregion	// Methods


		#region Settings

		#region ColumnSettings

		/// <summary>
		///     Inner collection of <see cref="EditingColumnSettings"/> properties to allow running
		///     clients and tools (such as design-time designer) to modify them.
		/// </summary>
		/// <seealso cref="EditingColumnSettings"/>
		/// <seealso cref="EditingColumnSettings.ColumnKey"/>
		/// <seealso cref="BackColor"/>
		/// <seealso cref="EditorProviderID"/>
		/// <seealso cref="ReadOnly"/>
		/// <seealso cref="Width"/>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("Infragistics.Web.UI.Design.ColumnSettingCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_P_ColumnEditors")]
		public EditingColumnSettings ColumnSettings
		{
			get
			{
				return ((IColumnSettings)this).ColumnSettings as EditingColumnSettings;
			}
		}
		#endregion // ColumnSettings

		#endregion	// Settings

		#region LoadClientCollections
		/// <summary>
		/// Called to load client object state.
		/// </summary>
		/// <param name="data"></param>
		protected override void LoadClientCollections(object[] data)
		{
			// data[0] must be a dictionary keyed by column key, each value holding that column's
			// client properties.
			Dictionary<string, object> loadDictionary = data[0] as Dictionary<string, object>;
			foreach (KeyValuePair<string, object> pair in loadDictionary)
			{
				// Keys with no matching column setting are skipped without error.
				EditingColumnSetting settings = this.ColumnSettings[pair.Key];
				if (settings != null)
					((IClientState)settings).LoadClientProperties(pair.Value as object[]);
			}
		}
		#endregion // LoadClientCollections

		#region RegisterScripts

		/// <summary>
		/// Called to register client scripts.
		/// </summary>
		/// <param name="scriptReferences"></param>
		protected override void RegisterScripts(List<ScriptReference> scriptReferences)
		{
			base.RegisterScripts(scriptReferences);
			// Adds the cell-editing client script after the base scripts, so it loads after the
			// scripts it builds on.
			scriptReferences.Add(this.ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridCellEditing.js"));
		}
		#endregion // RegisterScripts

		#region CellEditingClientEvents

		/// <summary>
		/// Client Events for the CellEditing behavior of the WebDataGrid
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_ClientEvents")]
		[NotifyParentProperty(true)]
		public CellEditingClientEvents CellEditingClientEvents
		{
			get
			{
				return this.ClientEvents as CellEditingClientEvents;
			}
		}

		/// <summary>
		/// Creates an instance of the <see cref="CellEditingClientEvents"/> type.
		/// </summary>
		/// <returns>A vlid instance of the strong ClientEvents type.</returns>
		protected override ClientEventsBase CreateClientEvents()
		{
			// The events start with view state tracking on, so changes to them mark the grid
			// dirty.
			return new CellEditingClientEvents(this.Grid, true);
		}

		#endregion					// CellEditingClientEvents
	}
}
