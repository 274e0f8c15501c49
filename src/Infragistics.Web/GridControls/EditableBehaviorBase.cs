using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Rendering;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Management;
using Infragistics.Web.UI.GridControls.ColumnTypes;
using Infragistics.Web.UI.Resources;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents an editable behavior.
	/// </summary>
	public abstract class EditableBehaviorBase : GridBehavior, IColumnSettings, IInheritableBehavior, IHierarchicalBehavior
	{
		/// <summary>
		/// Single style role for cells in edit mode, used through ResolveCssClass index 0 in
		/// SaveClientProperties.
		/// </summary>
		private RoleInfo[] _roleInfos = new RoleInfo[]{
			new RoleInfo("EditCell", -1, null, 500)
		};

		/// <summary />
		protected EditableBehaviorBase() { }

		/// <summary>
		/// Returns a new ColumnSettingCollection to hold settings for columns.
		/// </summary>
		/// <returns></returns>
		public abstract ColumnSettingCollection CreateColumnSettings();

		/// <summary>
		/// Returns the number of roles this behavior supports.
		/// </summary>
		/// <returns></returns>
		protected override int GetRoleCount()
		{
			return 1;
		}

		/// <summary>
		/// Returns the class used to style a specific role.
		/// </summary>
		/// <param name="index">The index of the role.</param>
		/// <returns>Returns a <see cref="RoleInfo"/></returns>
		protected override RoleInfo GetRoleInfo(int index)
		{
			if (index < 0 || index >= GetRoleCount()) return null;
			return _roleInfos[index];
		}

		/// <summary>
		/// Handle the OnLoad event.
		/// </summary>
		protected override void OnLoad()
		{
			// Unsubscribing first keeps a repeated OnLoad from attaching the pre-render handler
			// twice.
			if (_gridPreRender != null) 
				Grid.BehaviorEvents.RenderingContent -= _gridPreRender;
			Grid.BehaviorEvents.RenderingContent += _gridPreRender = new GridBehaviorEvents.RenderingContentHandler(BehaviorEvents_PreRender);

			// The remaining handlers are guarded by a null check instead, and OnUnload clears them
			// so the next load can subscribe again.
			if (_gridFormatCellValue == null)
			{
				_gridFormatCellValue = new GridBehaviorEvents.FormatCellValueHandler(BehaviorEvents_FormatCellValue);
				Grid.BehaviorEvents.FormatCellValue += _gridFormatCellValue;
			}

			if (_gridChildControlsCreating == null && !Grid.RunBot.DesignMode)
			{
				_gridChildControlsCreating = new GridBehaviorEvents.ChildControlsCreatingHandler(BehaviorEvents_ChildControlsCreating);
				Grid.BehaviorEvents.ChildControlsCreating += _gridChildControlsCreating;
			}

			if (_gridDataBound == null && !Grid.RunBot.DesignMode)
			{
				_gridDataBound = new GridBehaviorEvents.DataBoundHandler(BehaviorEvents_DataBound);
				Grid.BehaviorEvents.DataBound += _gridDataBound;
			}

			if (!Grid.RunBot.DesignMode)
			{
				// Editors are never loaded at design time, and every subscription below is skipped
				// there except format and render.
				SharedGridEditorsLoader.EnsureDefaultEditors(this.Grid);
			}
		}

		void BehaviorEvents_ChildControlsCreating(object sender, EventArgs e)
		{
			// Only a full (non-AJAX) postback that restores data from view state can skip
			// DataBound, so default editors are checked here instead.
			if (this.Grid.Page != null && this.Grid.Page.IsPostBack &&
				!this.Grid.EnableAjax && this.Grid.EnableDataViewState)
            {
				CheckForDefaultEditors();
			}
		}

		void BehaviorEvents_DataBound(object sender, EventArgs e)
		{
			// A disabled behavior, a hidden grid and AJAX postbacks do not trigger default editor
			// loading.
			if (!this.Enabled || !this.Grid.Visible || AppSettings.IsAjaxPostBack) return;
			this.CheckForDefaultEditors();
		}

        /// <summary>
        /// Works out which shared default editors (small and big) are needed for columns that have
        /// no editor, ReadOnly flag or EditorID of their own, and records them on the shared
        /// loader.
        /// </summary>
        internal void CheckForDefaultEditors()
        {
            const int smallMask = 1;
            const int bigMask = 2;
            const int finishedMask = bigMask | smallMask;

			SharedGridEditorsLoader gel = SharedGridEditorsLoader.GetSharedGridEditorsLoader(this.Grid, false);
			// With no loader, the flag counts as finished and nothing is done.
			int flag = gel == null ? finishedMask : gel.Flag;
            if (flag == finishedMask)
                return;

            FieldCollection fields = this.Grid.Fields;
            int i = -1, max = fields.Count;
            // Column keys in field order; a slot set to null marks a column that needs no default
            // editor.
            string[] columns = new string[max];
            while (++i < max)
            {
                columns[i] = fields[i].Key;
            }
            int oldFlag = flag;
            foreach (ColumnEditSetting ces in ((IColumnSettings)this).ColumnSettings)
            {
                if (ces.Editor != null || !String.IsNullOrEmpty(ces.EditorID) || ces.ReadOnly)
                {
                    // we already have an assigned editor for this column so we don't need to 
                    // check if a default one should be added.
                    i = 0;
                    for (; i < max; i++)
                    {
                        if (columns[i] == ces.ColumnKey)
                        {
                            columns[i] = null;
                            break;
                        }
                    }
                }
            }
            // i is reused to keep the original flag, so the loader is updated only when a bit was
            // added.
            i = oldFlag;
            // Fields are walked from last to first, and the walk stops early once both bits are
            // set.
            while (max-- > 0 && flag < finishedMask)
            {
                if (columns[max] != null && fields[max] is GridField)
                {
                    int fieldType = ((GridField)fields[max]).GetDataType();
                    // A data type from 1 through 11 needs the small editor set; 12 needs the big
                    // one. Other values need neither.
                    if (fieldType > 0 && fieldType < 12)
                    {
                        flag |= smallMask;
                        continue;
                    }
                    if (fieldType == 12)
                    {
                        flag |= bigMask;
                        continue;
                    }
                }
            }
            if (flag != i)
            {
                gel.Flag = flag;
				gel.SetGrid(this.Grid);
            }
		}

		/// <summary>
		/// Formats a server-rendered cell through its column's editor provider when the provider
		/// can render the field type; e.Cancel stops the default formatting.
		/// </summary>
		void BehaviorEvents_FormatCellValue(object sender, FormatCellValueEventArgs e)
		{
			EditorProviderCollection providers;
			ContainerGrid container = this.Grid as ContainerGrid;
			if (container != null)
			{
				// Child grids hold no providers of their own, so the main grid's collection is
				// used.
				providers = container.MainGrid.EditorProviders;
			}
			else
			{
				providers = this.Grid.EditorProviders;
			}
			foreach (ColumnEditSetting ces in ((IColumnSettings)this).ColumnSettings)
			{
				if (ces.ColumnKey == e.Field.Key && !String.IsNullOrEmpty(ces.EditorID))
				{
					EditorProviderBase provider = providers[ces.EditorID];
					if (provider != null)
					{
						ISupportEmbeddableEditors editor = provider;
						if (editor.CanRenderType(e.Field.Type))
						{
							// All matching settings are visited, so for duplicate column keys the
							// last matching one sets the text.
							e.Cancel = true;
							e.Text = editor.RenderValue(e.Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Handle the OnUnload event.
		/// </summary>
		protected override void OnUnload()
		{
			if (_gridPreRender != null)
				Grid.BehaviorEvents.RenderingContent -= _gridPreRender;
			_gridPreRender = null;

			if (_gridFormatCellValue != null)
				Grid.BehaviorEvents.FormatCellValue -= _gridFormatCellValue;
			_gridFormatCellValue = null;
			
			if (_gridChildControlsCreating != null)
				Grid.BehaviorEvents.ChildControlsCreating -= _gridChildControlsCreating;
			_gridChildControlsCreating = null;

			if (_gridDataBound != null)
				Grid.BehaviorEvents.DataBound -= _gridDataBound;
			_gridDataBound = null;
		}

		/// <summary>
		/// Adds client side script that the behavior needs.
		/// </summary>
		/// <param name="scriptReferences">The list of script references to which this behavior can add its script reference.</param>
		protected override void RegisterScripts(List<ScriptReference> scriptReferences)
		{
			base.RegisterScripts(scriptReferences);
			scriptReferences.Add(ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridEditBase.js"));
		}

		private const string EDITCELLCSSCLASS = "EB0";

		/// <summary />
		protected override void SaveClientProperties()
		{
			// Written before the base properties; index 0 is the EditCell role.
			this.WriteClientOnlyProperty("ecc", this.ResolveCssClass(this.EditCellCssClass, 0));
			
			base.SaveClientProperties();
		}

		/// <summary />
		protected override void SaveClientObjects(System.Collections.ArrayList propertyObjectList)
		{
			base.SaveClientObjects(propertyObjectList);
			// The order of these objects must match LoadClientObjects, which reads EditModeActions
			// from slot 0.
			propertyObjectList.Add(this.EditModeActions);
		}

		/// <summary />
		protected override int LoadClientObjects(object[] objects)
		{
            ((IClientState)this.EditModeActions).LoadClientState(objects[0] as object[]);
			// Reports that one object was consumed.
			return 1;
		}

		/// <summary />
		protected override void LoadClientObjectsTransactionList()
		{
			base.LoadClientObjectsTransactionList();
            ((IClientState)this.EditModeActions).LoadTransationList(false);
        }

		/// <summary />
		protected override void SaveClientCollections(System.Collections.ArrayList collectionList)
		{
			base.SaveClientCollections(collectionList);
			collectionList.Add(((IColumnSettings)this).ColumnSettings);
		}

		/// <summary />
		protected override void LoadClientCollections(object[] data)
		{
			throw new NotImplementedException("An editable behavior must implement LoadClientCollections to restor its column settings.");
		}
		
		/// <summary>
		/// Gets or sets a CSS class to use for the cells when they go into edit mode.
		/// </summary>
		[NotifyParentProperty(true)]
        [DefaultValue("")]
		[LocalizedDescription("LD_P_EditCellCssClass")]
		public string EditCellCssClass
		{
			get { return GetValue(EDITCELLCSSCLASS, ""); }
			set { SetValue(EDITCELLCSSCLASS, value); }
		}

		/// <summary>
		/// Gets or Sets the EditModeActions.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_EditModeActions")]
		public EditModeActions EditModeActions
		{
			get
			{
				if (_editModeActions == null)
					_editModeActions = new EditModeActions();
				return _editModeActions;
			}
		}

		/// <summary>
		/// Is called before the grid begins rendering the HTML.
		/// </summary>
		/// <param name="sender">The WebDataGrid object.</param>
		protected virtual void BehaviorEvents_PreRender(object sender)
		{
			if (this.Grid.RunBot.DesignMode) return;

			// Rebuilt on every render, so editors from a previous request are never reused.
			_columnEditors = new Hashtable();

			// find all ColumnEditSetting objects with an editor.
			foreach (ColumnEditSetting setting in ((IColumnSettings)this).ColumnSettings)
			{
				System.Web.UI.Control editor = setting.Editor;
				ISupportEmbeddableEditors editorControl = editor as ISupportEmbeddableEditors;
				// A non-embeddable control falls back to the provider whose ID equals EditorID.
				if (editorControl == null && editor != null)
				{
					foreach (EditorProviderBase item in this.Grid.EditorProviders)
					{
						if (item.ID.Equals(setting.EditorID))
						{
							editorControl =  item;
							break;
						}
					}
				}
				if (editorControl != null)
				{
					string columnName = setting.ColumnKey;
					ControlDataField cdf = this.Grid.Fields.FromKey(columnName);
					if (cdf != null)
					{
						// An editor that cannot edit the column's type fails rendering with an
						// exception instead of being ignored silently.
						if (!editorControl.CanEditType(cdf.Type))
						{
							throw new Exception(String.Format(SR.GetString("LE_CantEditType_GridEditing"), setting.EditorID, columnName));
						}
						// Client rendering formats cells through RenderCellValue, so each field
						// may map to only one editor.
						if (this.Grid.EnableClientRendering && editorControl.CanRenderType(cdf.Type))
						{
							if (_columnEditors.Contains(cdf))
							{
								throw new Exception(String.Format(SR.GetString("LE_MultipleEditors_GridEditing"), columnName));
							}
                            _columnEditors[cdf] = editorControl;
							cdf.FormatFieldMethod = RenderCellValue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Renders the value during client rendering.
		/// </summary>
		public string RenderCellValue(ControlDataField column, object value)
		{
			// Fields that have no registered editor fall back to ToString.
			ISupportEmbeddableEditors editor = _columnEditors[column] as ISupportEmbeddableEditors;
			if (editor != null)
			{
				return editor.RenderValue(value);
			}
			return value.ToString();
		}

		/// <summary>
		/// Returns true if the behavior has persisted column settings.
		/// </summary>
		protected bool HasColumnSettings
		{
			get 
			{ 
				return _columnSettings != null;				
			}
		}

		/// <summary>
		/// Gets the column settings.
		/// </summary>
		ColumnSettingCollection IColumnSettings.ColumnSettings
		{
			get
			{
				if (_columnSettings == null)
				{
					_columnSettings = CreateColumnSettings();
					// A collection created lazily after tracking starts must also start tracking,
					// or its changes are not saved.
					if (((IStateManager)this).IsTrackingViewState) {
						((IStateManager)_columnSettings).TrackViewState();
					}
				}
				return _columnSettings;
			}
		}

		string IColumnSettings.ItemName
		{
			get { return this.ColumnSettingName; }
		}

		/// <summary>
		/// Represents the name of an item within the column settings.
		/// </summary>
		protected virtual string ColumnSettingName
		{
			get { return SR.GetString( "ColumnSettingName" ); }
		}

		/// <summary>
		/// Makes any objects that we are holding track changes to properties.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (((IStateManager)this).IsTrackingViewState && _columnSettings != null)
			{
				((IStateManager)_columnSettings).TrackViewState();
			}
		}

		/// <summary>
		/// Allows any objects being tracked to save their state changes.
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState()
		{
			// Slot 0 holds the base state and slot 1 holds the column settings or null;
			// LoadViewState relies on this order.
			return new ArrayList() { base.SaveViewState(), (_columnSettings == null ? null : ((IStateManager)_columnSettings).SaveViewState()) };
		}

		/// <summary>
		/// Loads any saved state for any objects we are responsible for.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			ArrayList al = (ArrayList) savedState;
			base.LoadViewState(al[0]);
			// Column settings are created only when saved state exists for them.
			if (al[1] != null)
			{
				((IStateManager)((IColumnSettings)this).ColumnSettings).LoadViewState(al[1]);
			}
		}

		private const string EnableInheritanceID = "EB1";

		/// <summary>
		/// Gets or sets a value that determines whether this behavior can participate in inheritance (if used within a hierarchical grid).
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WHDG_HB_P_EnableInheritance")]
		public bool EnableInheritance
		{
			get { return GetValue(EnableInheritanceID, false); }
			set { SetValue(EnableInheritanceID, value); }
		}

        void IInheritableBehavior.CopyBandEvents(IBand band)
        {
            // no op
        }

		/// <summary>
		/// Copy the state of this object to another instance.
		/// </summary>
		/// <param name="obj">The object to copy state to.</param>
		/// <param name="deep">True if a deep copy; otherwise false.</param>
		public override void CopyTo(Framework.ObjectBase obj, bool deep)
		{
			base.CopyTo(obj, deep);

            EditableBehaviorBase target = obj as EditableBehaviorBase;
			if (target == null)
            {
                System.Diagnostics.Debug.Fail("Unexpected casting problem in CopyTo!");
                return;
            }
                
			if (_editModeActions != null)
				target._editModeActions = (EditModeActions)_editModeActions.Clone();

			// Column settings are cloned only for a deep copy, while EditModeActions is cloned on
			// every copy. A shallow copy leaves the target's settings as they were.
			if (deep && _columnSettings != null && _columnSettings.Count > 0)
			{
				target._columnSettings = target.CreateColumnSettings();
				for (int i = _columnSettings.Count, j = 0; j < i; j++)
				{
					target._columnSettings.Add((ColumnSetting)_columnSettings[j].Clone());
				}
			}
		}

        private EditModeActions _editModeActions;
        private Hashtable _columnEditors;
        private ColumnSettingCollection _columnSettings;
		private GridBehaviorEvents.RenderingContentHandler _gridPreRender;
		private GridBehaviorEvents.DataBoundHandler _gridDataBound;
		private GridBehaviorEvents.FormatCellValueHandler _gridFormatCellValue;
		private GridBehaviorEvents.ChildControlsCreatingHandler _gridChildControlsCreating;
	}
}
