using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A collection of behaviors related to editing in the grid control.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class has properties for specifying settings related to editing of individual data cells.</p>
	/// </remarks>
	public class EditingBehaviorCollection : GridBehaviorCollection
	{		
		/// <summary>
		/// This is only assigned here. None of the behavior getters in this class read it.
		/// </summary>
		private EditingCore _editingBehavior;

        private RowDeleting _deleting;
        private RowAdding _rowAdding;
        private CellEditing _cellEditing;
        private RowEditingTemplate _rowEditTemplate;
        private RowEditing _rowEditing;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditingBehaviorCollection"/> class.
        /// </summary>
        public EditingBehaviorCollection() 
        {
        
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditingBehaviorCollection"/> class.
        /// </summary>
        public EditingBehaviorCollection(EditingCore editingBehavior, WebControl controlMain)
		{
			// The parameterless constructor leaves both EditingBehavior and ControlMain unset.
			// They have to be assigned before anything relies on them.
			_editingBehavior = editingBehavior;
			ControlMain = controlMain;

		}

		/// <summary>
		/// This property is left out of persistence, so its value is not kept across a save and
		/// restore.
		/// </summary>
		[Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
		public EditingCore EditingBehavior 
		{
			get 
			{
				return this._editingBehavior;
			}
			set 
			{
				this._editingBehavior = value;
			}
		}

		
		/// <summary>
		/// Returns whether the row deleting behavior should be serialized.
		/// </summary>		
		protected bool ShouldSerializeRowDeleting() 
		{  
			// This always returns true, so the behavior is serialized even when it holds only
			// defaults. The same holds for the other ShouldSerialize methods below.
			return true;
		}

		/// <summary>
		/// Gets <see cref="RowDeleting"/> behavior object. Read-only.
		/// </summary>
		/// <value>The <see cref="RowDeleting"/> instance.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_WDG_P_Deleting")]
		public RowDeleting RowDeleting
		{
			get
			{
				// The behavior is looked up once and then cached. A null result is not cached, so
				// it is looked up again on the next read.
				if (this._deleting == null)
				{
					this._deleting = this.GetBehavior<RowDeleting>();
				}
				return this._deleting;
			}
		}
		
		/// <summary>
		/// Returns whether the row adding behavior should be serialized.
		/// </summary>		
		protected bool ShouldSerializeRowAdding() 
		{  
			return true;
		}

		/// <summary>
		/// Gets <see cref="RowAdding"/> behavior object. Read-only.
		/// </summary>
		/// <value>The <see cref="RowAdding"/> instance.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_WDG_P_AddNewRow")]
		public RowAdding RowAdding
		{
			get
			{
				if (this._rowAdding == null)
				{
					this._rowAdding = this.GetBehavior<RowAdding>();
				}
				return this._rowAdding;
			}
		}


		
		/// <summary>
		/// Returns whether the cell editing behavior should be serialized.
		/// </summary>		
		protected bool ShouldSerializeCellEditing() 
		{  
			return true;
		}

		/// <summary>
		/// Gets <see cref="CellEditing"/> behavior object. Read-only.
		/// </summary>
		/// <value>The <see cref="CellEditing"/> instance.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CellEditing CellEditing
		{
			get
			{
				if (this._cellEditing == null)
				{
					this._cellEditing = this.GetBehavior<CellEditing>();
				}
				return this._cellEditing;
			}
		}
		
		/// <summary>
		/// Returns whether the row editing template behavior should be serialized.
		/// </summary>		
		protected bool ShouldSerializeRowEditTemplate() 
		{
            return true;
		}

		/// <summary>
		/// Gets <see cref="RowEditingTemplate"/> behavior object. Read-only.
		/// </summary>
		/// <value>The <see cref="RowEditingTemplate"/> instance.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_WDG_P_RowEditTemplate")]
		public RowEditingTemplate RowEditTemplate
		{
			get
			{
				if (this._rowEditTemplate == null)
				{
					this._rowEditTemplate = this.GetBehavior<RowEditingTemplate>();
				}
				return this._rowEditTemplate;
			}
		}

		
		/// <summary>
		/// Returns whether the row editing behavior should be serialized.
		/// </summary>		
		protected bool ShouldSerializeRowEditing() 
		{  
			return true;
		}

		/// <summary>
		/// Gets <see cref="RowEditing"/> behavior object. Read-only.
		/// </summary>
		/// <value>The <see cref="RowEditing"/> instance.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowEditing RowEditing
		{
			get
			{
				if (this._rowEditing == null)
				{
					this._rowEditing = this.GetBehavior<RowEditing>();
				}
				return this._rowEditing;
			}
		}

	}



	#region Event Classes

	#region Editing Event Classes
	/// <summary>
	/// EventArgs class for editing events.
	/// </summary>
	public class EditingEventArgs : EventArgs
	{
		/// <summary>
		/// The row ID is fixed at construction. Only Cancel can be changed by handlers.
		/// </summary>
		private IDPair _rowID;
		private bool _cancel;

		/// <summary>
		/// Initializes a new instance of <see cref="EditingEventArgs"/> class.
		/// </summary>
		public EditingEventArgs(IDPair rowID)
		{
			this._rowID = rowID;
		}
		public IDPair RowID
		{
			get
			{
				return this._rowID;
			}
		}
		/// <summary>
		/// This starts as false. A handler sets it to true to ask that the edit not go ahead.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return this._cancel;
			}
			set
			{
				this._cancel = value;
			}
		}
	}

	/// <summary>
	/// EventArgs class for edited events.
	/// </summary>
	public class EditedEventArgs : EventArgs
	{
		private IDPair _rowID;
		private Exception _exception;
		private bool _exceptionHandled;

		/// <summary>
		/// Initializes a new instance of <see cref="EditedEventArgs"/> class.
		/// </summary>
		public EditedEventArgs(IDPair rowID, Exception exception)
		{
			this._rowID = rowID;
			this._exception = exception;
		}
		
		public IDPair RowID
		{
			get
			{
				return this._rowID;
			}
		}
		/// <summary>
		/// This is null when the operation completed without an exception.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return this._exception;
			}
		}
		/// <summary>
		/// This starts as false, whether or not Exception is null. Handlers set it to true to mark
		/// the exception as dealt with.
		/// </summary>
		public bool ExceptionHandled
		{
			get
			{
				return this._exceptionHandled;
			}
			set
			{
				this._exceptionHandled = value;
			}
		}
	}
	#endregion Editing Event Classes

	#region Modification Event Classes
	#region Row Updating Event Args
	/// <summary>
	/// EventArgs class for updating event.
	/// </summary>
	public class RowUpdatingEventArgs : EditingEventArgs
	{
		private GridRecord _row;
		private System.Collections.Hashtable _values;
		private System.Collections.Hashtable _oldValues;
		private System.Collections.Generic.Dictionary<string, object> _unboundVals;
		private System.Collections.Generic.Dictionary<string, object> _oldUnboundVals;

		/// <summary>
		/// Initializes a new instance of <see cref="RowUpdatingEventArgs"/> class.
		/// </summary>
		public RowUpdatingEventArgs(GridRecord row, System.Collections.Hashtable values, System.Collections.Hashtable oldValues)
			: base(row.IDPair)
		{
			this._row = row;
			// The tables are stored by reference, not copied. Changes a handler makes are seen by
			// the code that raised the event.
			this._values = values;
			this._oldValues = oldValues;
			// Each event gets its own empty dictionaries, so handlers can add unbound values
			// without a null check.
			this._unboundVals = new System.Collections.Generic.Dictionary<string, object>();
			this._oldUnboundVals = new System.Collections.Generic.Dictionary<string, object>();
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RowUpdatingEventArgs"/> class.
		/// </summary>
		public RowUpdatingEventArgs(GridRecord row, System.Collections.Hashtable values, System.Collections.Hashtable oldValues, System.Collections.Generic.Dictionary<string, object> unboundValues, System.Collections.Generic.Dictionary<string, object> oldUnboundValues)
			: base(row.IDPair)
		{
			this._row = row;
			this._values = values;
			this._oldValues = oldValues;
			// The dictionaries are stored as passed, with no null check. Either one can be null
			// here, unlike with the three-argument constructor.
			this._unboundVals = unboundValues;
			this._oldUnboundVals = oldUnboundValues;
		}

		/// <summary>
		/// Gets an instance of <see cref="GridRecord"/> which is to be updated.
		/// </summary>
		public GridRecord Row
		{
			get
			{
				return this._row;
			}
		}

		/// <summary>
		/// Gets a <see cref="System.Collections.Hashtable"/> with new values.
		/// </summary>
		public System.Collections.Hashtable Values
		{
			get
			{
				return this._values;
			}
		}

		/// <summary>
		/// Gets a <see cref="System.Collections.Hashtable"/> with old values.
		/// </summary>
		public System.Collections.Hashtable OldValues
		{
			get
			{
				return this._oldValues;
			}
		}

		/// <summary>
		/// Gets a Dictionary with new unbound values.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, object> UnboundValues
		{
			get
			{
				return this._unboundVals;
			}
		}

		/// <summary>
		/// Gets a Dictionary with old unbound values.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, object> OldUnboundValues
		{
			get
			{
				return this._oldUnboundVals;
			}
		}
	}
	#endregion Row Updating Event Args

	#region Row Updated Event Args
	/// <summary>
	/// EventArgs class for updated event.
	/// </summary>
	public class RowUpdatedEventArgs : EditedEventArgs
	{
		/// <summary>
		/// Initializes a new instance of <see cref="RowUpdatedEventArgs"/> class.
		/// </summary>
		public RowUpdatedEventArgs(IDPair rowID, Exception exception)
			: base(rowID, exception)
		{
		}
	}
	#endregion Row Updated Event Args

	#region Row Deleting Event Args
	/// <summary>
	/// EventArgs class for deleting event.
	/// </summary>
	public class RowDeletingEventArgs : EventArgs
	{
		private GridRecord _row;
		private bool _cancel;

		/// <summary>
		/// Initializes a new instance of <see cref="RowDeletingEventArgs"/> class.
		/// </summary>
		public RowDeletingEventArgs(GridRecord row)
		{
			this._row = row;
		}

		/// <summary>
		/// Gets <see cref="GridRecord"/> which is to be deleted.
		/// </summary>
		public GridRecord Row
		{
			get
			{
				return this._row;
			}
		}

		/// <summary>
		/// Gets/sets if deleting should be cancelled for the event.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return this._cancel;
			}
			set
			{
				this._cancel = value;
			}
		}
	}
	#endregion Row Deleting Event Args

	#region Row Deleted Event Args
	/// <summary>
	/// EventArgs class for deleted event.
	/// </summary>
	public class RowDeletedEventArgs : EditedEventArgs
	{
		/// <summary>
		/// Initializes a new instance of <see cref="RowDeletedEventArgs"/> class.
		/// </summary>
		public RowDeletedEventArgs(IDPair rowID, Exception exception)
			: base(rowID, exception)
		{
		}
	}
	#endregion Row Deleted Event Args

	#region Row Adding Event Args
	/// <summary>
	/// EventArgs class for adding event.
	/// </summary>
	public class RowAddingEventArgs : EditingEventArgs
	{
		private System.Collections.Hashtable _values;
		private System.Collections.Generic.Dictionary<string, object> _unboundVals;

		/// <summary>
		/// Initializes a new instance of <see cref="RowAddingEventArgs"/> class.
		/// </summary>
		public RowAddingEventArgs(System.Collections.Hashtable values)
			: base(null)
		{
			this._values = values;
			this._unboundVals = new System.Collections.Generic.Dictionary<string, object>();
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RowAddingEventArgs"/> class.
		/// </summary>
		public RowAddingEventArgs(System.Collections.Hashtable values, System.Collections.Generic.Dictionary<string, object> unboundValues)
			: base(null)
		{
			this._values = values;
			// The dictionary is stored as passed, so UnboundValues can be null when the caller
			// passes null.
			this._unboundVals = unboundValues;
		}

		/// <summary>
		/// Gets a <see cref="System.Collections.Hashtable"/> with the new row's values.
		/// </summary>
		public System.Collections.Hashtable Values
		{
			get
			{
				return this._values;
			}
		}
		
		/// <summary>
		/// Gets a Dictionary with the new row's unbound values.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, object> UnboundValues
		{
			get
			{
				return this._unboundVals;
			}
		}
	}
	#endregion Row Adding Event Args

	#region Row Added Event Args
	/// <summary>
	/// EventArgs class for added event.
	/// </summary>
	public class RowAddedEventArgs : EditedEventArgs
	{
		/// <summary>
		/// Initializes a new instance of <see cref="RowAddedEventArgs"/> class.
		/// </summary>
		public RowAddedEventArgs(IDPair rowID, Exception exception) :
			base(rowID, exception)
		{
		}
	}
	#endregion Row Added Event Args
	#endregion Modification Event Classes

	#endregion

    /// <summary>
    ///     A binding for editing infrastructure.
    /// </summary>
    public class RowEditingClientBinding : Infragistics.Web.UI.Framework.ObjectBase, ICollectionObject
    {
        #region Fields

        private RowEditingClientBindingCollection _parentCollection;

        /// <summary>
        /// These are slot indexes into the ObjectBase value store. They must stay distinct and
        /// below PropCount.
        /// </summary>
        private static class Prop
        {
            public const int ColumnKey = 0;
            public const int ControlID = 1;
            public const int GetValueJavaScript = 2;
            public const int SetValueJavaScript = 3;
        }

        #endregion

        #region Properties

        #region ColumnKey

        /// <summary>
        /// Gets / sets the column key of the column for which this binding is set.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_B_ERT_P_ColumnKey")]
        public string ColumnKey
        {
            get
            {
                // An unset key reads back as an empty string, never null, which matches the
                // DefaultValue attribute.
                return this.GetValue<string>(Prop.ColumnKey, string.Empty);
            }
            set
            {
                this.SetValue(Prop.ColumnKey, value);
            }
        }

        #endregion ColumnKey

        #region ControlID

        /// <summary>
        /// Gets / sets the string ID of the control on the TemplateColumn's EditItemTemplate for which this binding is set.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_B_ERT_P_ControlID")]
        public string ControlID
        {
            get
            {
                // An unset ControlID reads as an empty string. The lookup in SaveClientProperties
                // is still made with that value.
                return this.GetValue<string>(Prop.ControlID, string.Empty);
            }
            set
            {
                this.SetValue(Prop.ControlID, value);
            }
        }

        #endregion ControlID

        #region GetValueJavaScript

        /// <summary>
        /// Gets / sets the name of the JavaScript function which will be called in an attempt to determine the pre-edit value of the cell's control when switching between rows in edit mode.
        /// </summary>
        /// <remarks>
        ///     <para class="body">
        ///         The JavaScript function specified here should accept as the first parameter the client ID of the control from the TemplateColumn's EditItemTemplate which hosts the cell's value. 
        ///         This control should correspond to the ControlID this RowEditingClientBinding is for.
        ///     </para>
        /// </remarks>
        /// <seealso cref="RowEditingClientBinding.ControlID"/>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_B_ERT_P_GetValueJavaScript")]
        public string GetValueJavaScript
        {
            get
            {
                return this.GetValue<string>(Prop.GetValueJavaScript, string.Empty);
            }
            set
            {
                this.SetValue(Prop.GetValueJavaScript, value);
            }
        }

        #endregion GetValueJavaScript

        #region SetValueJavaScript

        /// <summary>
        /// Gets / sets the name of the JavaScript function which will be called in an attempt to apply the pre-edit value of the cell's control when switching between rows in edit mode.
        /// </summary>
        /// <remarks>
        ///     <para class="body">
        ///         The JavaScript function specified here should accept two parameters: 
        ///         the client ID of the control from the TemplateColumn's EditItemTemplate which hosts the cell's value (this should correspond to the ControlID this RowEditingClientBinding is for) 
        ///         and the value itself.
        ///     </para>
        /// </remarks>
        /// <seealso cref="RowEditingClientBinding.ControlID"/>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_B_ERT_P_SetValueJavaScript")]
        public string SetValueJavaScript
        {
            get
            {
                return this.GetValue<string>(Prop.SetValueJavaScript, string.Empty);
            }
            set
            {
                this.SetValue(Prop.SetValueJavaScript, value);
            }
        }

        #endregion SetValueJavaScript

        protected override int PropCount
        {
            get 
            {
                // This must stay equal to the number of slots in Prop, which are 0 through 3.
                // Adding a property means adding a Prop constant and raising this count.
                return 4;   
            }
        }

        #region FullAddress
        protected internal override string FullAddress
        {
            // The column key serves as this binding's address. Two bindings with the same
            // ColumnKey in one collection get the same address.
            get { return this.ColumnKey; }
        }
        #endregion //FullAddress
        
        #endregion Properties

        protected override void SaveClientProperties()
        {
            // Only the ControlID is stored, so the rendered control is looked up in the row
            // editing template at save time. This throws if the binding was never added to a
            // RowEditingClientBindingCollection, because _parentCollection is then null.
            System.Web.UI.Control c = this._parentCollection.RowEditing.FindControlInTemplate(this.ControlID);

            // When no control in the template has this ControlID, the client gets no "cid" or
            // "uid" entries, but the other properties are still written below.
            if (c != null)
            {
                // ClientID and UniqueID are taken from the control as it sits in the control tree.
                // Client script needs these values, not the ControlID from markup, to find the
                // editor element.
                this.WriteClientOnlyProperty("cid", c.ClientID);
                this.WriteClientOnlyProperty("uid", c.UniqueID);
            }

            // The base call comes after the client-only properties are written, so they go out in
            // the same save as the stored properties.
            base.SaveClientProperties();
        }

        #region ICollectionObject Members

            string ICollectionObject.GetObjectType()
            {
                return "RowEditingClientBinding";
            }

            void ICollectionObject.OnRemovedFromCollection(Infragistics.Web.UI.Framework.ObjectCollection owner)
            {
                // Clearing the parent detaches the binding. The Index property returns -1
                // afterwards.
                this._parentCollection = null;
            }

            void ICollectionObject.OnAddedToCollection(Infragistics.Web.UI.Framework.ObjectCollection owner)
            {
                // Any owner that is not a RowEditingClientBindingCollection leaves the parent
                // null. The Index property then returns -1, and saving client properties would
                // fail.
                this._parentCollection = owner as RowEditingClientBindingCollection;
            }

            void ICollectionObject.SetDirty()
            {
                
            }

            int ICollectionObject.Index
            {
                get 
                {
                    // A binding that is not in any collection reports -1.
                    if (this._parentCollection != null)
                        return this._parentCollection.IndexOf(this);

                    return -1;
                }
            }

        #endregion
    }
}
