	/*
	 * Provides the abstract base for a data-bound grid control and the small types that support
	 * it. The grid creates its fields, records, header and footer caption collections and XML
	 * containers on first access through overridable factories. It exposes them to XPath
	 * navigation as an ordered child list of header XML, fields, footer XML and records. Templates
	 * are resolved per item from an item map, an explicit template, a template id or a default.
	 * View state holds the base state, the field state and the positions of date key parts.
	 * Dictionary-based ID pairs identify records, fields and cells, and date key parts are
	 * converted to and from a tilde-separated string for the client.
	 */
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.Web.UI.Framework;
	using Infragistics.Web.UI.Framework.Data;
	using Infragistics.Web.UI.GridControls;
	using System.Xml.XPath;
	using System.Text;
	using System.Web.Script.Serialization;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Subclasses must implement InitRecord. Most collections come from the virtual Create*
	/// factories on first access, so overriding a factory changes what the matching lazy getter
	/// returns from then on.
	/// </summary>
	public abstract class BaseGrid : FlatDataBoundControl, IXPathNavigable, IXPathDataNavigableParent, IXPathDataNavigableObject, ITemplateCollection
	{
		private FieldCollection _fieldCollection;
		private HeaderCaptionCollection _headerCaptions;
		private XmlContainer _headerXml;
		private ControlDataRecordCollection _records;
		private FooterCaptionCollection _footerCaptions;
		private XmlContainer _footerXml;
		private bool _isRendering = false;
		private XPathGridRoot _xmlRoot;
		private XPathGridData _xml;
		private static JavaScriptSerializer _jsSerializer = null;


		protected internal abstract void InitRecord(ControlDataRecord row, int index);

		#region Properties

		#region Fields

		protected internal virtual FieldCollection Fields
		{
			get
			{
				if (_fieldCollection == null)
				{
					// The new collection is stored in _fieldCollection before the captions are
					// ensured. CreateHeaderCaptions and CreateFooterCaptions read Fields again,
					// and with the field already set that nested read returns this collection
					// instead of recursing.
					_fieldCollection = CreateFieldCollection();
					_fieldCollection.ControlMain = this;

					EnsureHeaderCaptions();
					EnsureFooterCaptions();
				}
				return _fieldCollection;
			}
		}

		/// <summary>
		/// Reports whether Fields has been created, without creating it the way reading Fields
		/// would.
		/// </summary>
		protected internal bool HasFields
		{
			get
			{
				return _fieldCollection != null;
			}
		}

		#endregion Fields

		#region HeaderCaptions

		protected internal virtual HeaderCaptionCollection HeaderCaptions
		{
			get
			{
				EnsureHeaderCaptions();

				return _headerCaptions;
			}
		}

		protected virtual void EnsureHeaderCaptions()
		{
			if (_headerCaptions == null)
			{
				// The factory result is cast with as, so an override returning a caption
				// collection of another type leaves _headerCaptions null.
				_headerCaptions = CreateHeaderCaptions() as HeaderCaptionCollection;
			}

			// Header captions are inserted at index 0 so they come before other header content,
			// while footer captions are appended last. The Contains check stops a repeated call
			// from adding them twice.
			if (HeaderXml.Contains(_headerCaptions) == false)
			{
				HeaderXml.Insert(0, _headerCaptions);
			}
		}

		protected internal bool HasHeaderCaptions
		{
			get
			{
				return _headerCaptions != null;
			}
		}

		#endregion HeaderCaptions

		#region HeaderXml

		internal XmlContainer HeaderXml
		{
			get
			{
				if (_headerXml == null)
				{
					_headerXml = CreateHeaderXmlContainer();
				}
				return _headerXml;
			}
		}

		/// <summary>
		/// The base returns null, so HeaderXml stays null unless a subclass overrides this factory.
		/// </summary>
		internal virtual XmlContainer CreateHeaderXmlContainer()
		{
			return null;
		}

		internal bool HasHeaderXml
		{
			get
			{
				// Requires at least one entry, so an empty header container is not offered as an
				// XPath child.
				return _headerXml != null && _headerXml.Count > 0;
			}
		}

		#endregion HeaderXml

		#region Records

		protected internal virtual ControlDataRecordCollection Records
		{
			get
			{
				if (_records == null)
				{
					_records = CreateRecordCollection();
					((ObjectCollection)_records).ControlMain = this;
				}
				return _records;
			}
		}

		protected internal bool HasRecords
		{
			get
			{
				return _records != null;
			}
		}

		#endregion Records

		#region FooterCaptions

		protected internal virtual FooterCaptionCollection FooterCaptions
		{
			get
			{
				EnsureFooterCaptions();

				return _footerCaptions;
			}
		}

		protected virtual void EnsureFooterCaptions()
		{
			if (_footerCaptions == null)
			{
				_footerCaptions = CreateFooterCaptions() as FooterCaptionCollection;
			}

			if (FooterXml.Contains(_footerCaptions) == false)
			{
				FooterXml.Add(_footerCaptions);
			}
		}

		protected internal bool HasFooterCaptions
		{
			get
			{
				return _footerCaptions != null;
			}
		}

		#endregion FooterCaptions

		#region FooterXml

		internal XmlContainer FooterXml
		{
			get
			{
				if (_footerXml == null)
				{
					_footerXml = CreateFooterXmlContainer();
				}
				return _footerXml;
			}
		}

		internal virtual XmlContainer CreateFooterXmlContainer()
		{
			return null;
		}

		internal virtual bool HasFooterXml
		{
			get
			{
				return _footerXml != null && _footerXml.Count > 0;
			}
		}

		#endregion FooterXml

		#region HasDataSource

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasDataSource
		{
			get
			{
				// True when either a data source control id or a data source object is set.
				return string.IsNullOrEmpty(DataSourceID) == false || DataSource != null;
			}
		}

		#endregion HasDataSource

		#region IsRendering

		protected internal bool IsRendering
		{
			get
			{
				return _isRendering;
			}

			set
			{
				_isRendering = value;
			}
		}

		#endregion IsRendering

		#region CellSpacing

		/// <summary>
		/// Always reads 0; assigned values are discarded.
		/// </summary>
		[DefaultValue(0)]
		public virtual int CellSpacing
		{
			get
			{
				return 0;
			}
			set
			{
				
			}
		}

		#endregion CellSpacing

		#endregion Properties

		#region Methods

		protected internal virtual ControlDataRecordCollection CreateRecordCollection()
		{
			return new ControlDataRecordCollection(this);
		}

		protected internal virtual ControlDataRecord CreateRecord()
		{
			return new ControlDataRecord();
		}

		protected internal virtual FieldCollection CreateFieldCollection()
		{
			return new FieldCollection(this);
		}

		protected internal virtual FieldCaptionCollection CreateHeaderCaptions()
		{
			return new HeaderCaptionCollection(Fields);
		}

		protected internal virtual FieldCaptionCollection CreateFooterCaptions()
		{
			return new FooterCaptionCollection(Fields);
		}

		protected override RendererBase CreateRenderer()
		{
			return new RendererBase();
		}

		/// <summary>
		/// The key is assigned before the field joins Fields, and the header caption text after.
		/// </summary>
		protected internal virtual void AddField(ControlDataField field, string key, string headerText)
		{
			field.Key = key;
			this.Fields.Add(field);
			field.HeaderCaption.Text = headerText;
		}

		#region XML

		protected internal virtual XPathGridRoot XmlRoot
		{
			get
			{
				if (_xmlRoot == null)
				{
					_xmlRoot = new XPathGridRoot(this);
				}
				return _xmlRoot;
			}
		}

		/// <summary>
		/// Drops the cached XPath root, data wrapper and child list, so the next XmlRoot, Xml or
		/// EnsureXPathChildren call rebuilds them from current state.
		/// </summary>
		protected virtual void ResetXml()
		{
			_xml = null;
			_xmlRoot = null;
			_xpathChildren = null;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get
			{
				if (_xml == null)
				{
					_xml = new XPathGridData(this, (XPathDataNavigable)XmlRoot);
				}
				return _xml;
			}
		}
		/// <summary>
		/// Unlike ResetXmlDueToColumnChanges, this keeps the field and record collection objects
		/// and only empties them, so both must already exist when it runs.
		/// </summary>
		void IXPathDataNavigableObject.Reset()
		{
			this.ResetXml();

			this._headerXml = null;
			this._footerXml = null;
			this._headerCaptions = null;
			this._footerCaptions = null;

			this._fieldCollection.Clear();
			this._records.Clear();
		}

		/// <summary>
		/// Discards the field collection itself, so the next Fields read creates a new one through
		/// CreateFieldCollection and builds fresh captions against it. Records are only emptied,
		/// and only if they exist.
		/// </summary>
		internal void ResetXmlDueToColumnChanges()
		{
			this.ResetXml();
			
			this._headerXml = null;
			this._footerXml = null;
			this._headerCaptions = null;
			this._footerCaptions = null;
			this._fieldCollection = null;

			if (_records != null)
			{
				_records.Clear();
			}
		}

		/// <summary>
		/// Each call returns a new navigator over the cached XmlRoot.
		/// </summary>
		public virtual System.Xml.XPath.XPathNavigator CreateNavigator()
		{
			return new XPathDataNavigator(this.XmlRoot);
		}

		/// <summary>
		/// Created on first access and shared by every grid instance.
		/// </summary>
		internal static JavaScriptSerializer JavaScriptSerializer
		{
			get
			{
				if (_jsSerializer == null)
				{
					_jsSerializer = new JavaScriptSerializer();
				}

				return _jsSerializer;
			}
		}

		#endregion XML

		#region IXPathDataNavigableParent


		protected System.Collections.Generic.List<IXPathDataNavigableChild> XPathChildren
		{
			get
			{
				if (_xpathChildren == null)
				{
					_xpathChildren = new List<IXPathDataNavigableChild>();
				}
				return _xpathChildren;
			}
		}

		List<IXPathDataNavigableChild> _xpathChildren;

		/// <summary>
		/// Builds the ordered child list once and keeps it until ResetXml clears it; returns false
		/// when there is nothing to expose. Example: with header XML and two records but no fields
		/// or footer, the list is HeaderXml then Records.
		/// </summary>
		protected internal virtual bool EnsureXPathChildren()
		{
			if (_xpathChildren != null)
			{
				return true;
			}

			int childCount = 0;
			if (this.HasHeaderXml)
			{
				childCount++;
			}
			if (this.HasFields && this.Fields.Count > 0)
			{
				childCount++;
			}
			if (this.HasFooterXml)
			{
				childCount++;
			}
			// Reading Records here creates the record collection if it does not exist yet.
			if (this.Records.Count > 0)
			{
				childCount++;
			}

			if (childCount == 0)
			{
				return false;
			}

			if (this.HasHeaderXml)
			{
				XPathChildren.Add((IXPathDataNavigableChild)this.HeaderXml);
			}
			if (this.HasFields && this.Fields.Count > 0)
			{
				XPathChildren.Add((IXPathDataNavigableChild)this.Fields);
			}
			if (this.HasFooterXml)
			{
				XPathChildren.Add((IXPathDataNavigableChild)this.FooterXml);
			}
			// Once any child exists, Records is appended, so it is always the last entry, even
			// when empty.
			XPathChildren.Add((IXPathDataNavigableChild)this.Records);

			return true;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
		{
			if (EnsureXPathChildren())
			{
				return XPathChildren[0];
			}
			return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
		{
			if (EnsureXPathChildren())
			{
				int index = 0;
				// Matches by reference. If item is not in the list, the loop ends with index equal
				// to Count and null is returned, just as for the last child.
				for (; index < XPathChildren.Count; index++)
				{
					if (XPathChildren[index] == item)
					{
						break;
					}
				}
				if (index < XPathChildren.Count - 1)
				{
					return XPathChildren[index + 1];
				}
			}
			return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
		{
			if (EnsureXPathChildren())
			{
				int index = 0;
				for (; index < XPathChildren.Count; index++)
				{
					if (XPathChildren[index] == item)
					{
						break;
					}
				}
				// The first child (index 0) and an item not found (index equal to Count) both
				// yield null.
				if (index > 0 && index < XPathChildren.Count)
				{
					return XPathChildren[index - 1];
				}
			}
			return null;
		}



		#endregion

		#region ITemplateCollection Members

		private ItemTemplateMap _itemTemplateMap;
		ControlCollection _templates = null;

		[
		Browsable( false ),
		LocalizedDescription("LD_P_Templates"),
		PersistenceMode( PersistenceMode.InnerProperty )
		]
		public ControlCollection Templates
		{
			get
			{
				// The collection is owned by this control.
				if ( null == _templates )
					_templates = new ControlCollection(this);

				return _templates;
			}
		}

		public virtual ItemTemplate FindTemplateById(string templateId)
		{
			// Every control in Templates must be an ItemTemplate, since the foreach casts each
			// element. The first matching TemplateID wins, and null means none matched.
			foreach (ItemTemplate template in Templates)
				if (template.TemplateID == templateId)
					return template;

			return null;
		}

		/// <summary>
		/// Pairs each cell's ItemIDPair with the id passed on to InstantiateTemplate;
		/// InstantiateTemplates replays these entries.
		/// </summary>
		protected internal ItemTemplateMap ItemTemplateMap
		{
			get
			{
				if (null == _itemTemplateMap)
					_itemTemplateMap = new ItemTemplateMap();

				return _itemTemplateMap;
			}
		}

		public override void EnsureTemplates()
		{
			InstantiateTemplates();
		}

		protected internal virtual void InstantiateTemplates()
		{
			foreach (Pair pair in this.ItemTemplateMap)
			{
				ItemIDPair itemIdPair = pair.First as ItemIDPair;
				// Each mapped pair is resolved to its current item through Records; if that gives
				// null, InstantiateTemplate returns without doing anything.
				ControlDataItem item = Records.GetItemFromIDPair(itemIdPair);
				InstantiateTemplate(item, null, pair.Second as string);
			}
		}

		/// <summary>
		/// Chooses one template in priority order: the item's own Template, then the template found
		/// by its TemplateId, then defaultTemplate. An item that already has a template is left
		/// alone, so repeated calls do not instantiate it twice.
		/// </summary>
		protected internal virtual void InstantiateTemplate(ITemplatedGridObject item, ITemplate defaultTemplate, string id)
		{
			if (item == null)
				return;

			ITemplate itemTemplate = null;

			if (item.HasTemplate)
				return;

			if (item.Template != null)
			{
				itemTemplate = item.Template;
			}
			else if (item.TemplateId != string.Empty)
			{
				ItemTemplate template = FindTemplateById(item.TemplateId);

				// An unknown TemplateId throws instead of falling through to the default template.
				if (template == null)
					throw new Exception(string.Format(SR.GetString("WDG_BG_TemplateNotFound"), item.TemplateId));

				itemTemplate = template.Template;
			}
			else if (defaultTemplate != null)
			{
				itemTemplate = defaultTemplate;
			}

			RunBot.InstantiateTemplate(item, itemTemplate, id);
			// The container is data-bound only when instantiation actually produced a template;
			// when no template was chosen, itemTemplate stays null.
			if (item.HasTemplate)
				item.TemplateContainer.DataBind();
		}

		#endregion
		#endregion Methods

		#region State Managment

		/// <summary>
		/// Returns a two-element ArrayList, read by position in LoadViewState: the base control
		/// state, then the field state, or null when fields were never created.
		/// </summary>
		protected override object SaveViewState()
		{
			// don't save any of the other things here that would make the viewstate bigger.
			if (HasDateDataKey == true)
			{
				// The date key flag and index list are written into ViewState before
				// base.SaveViewState runs, so they travel inside the base state.
				ViewState["_hasDateDataKey"] = true;
				ViewState["_dateKeyIndeces"] = _dateIndeces;
			}
			return new ArrayList
			{
				base.SaveViewState(),
				_fieldCollection == null ? null : ((IStateManager)Fields).SaveViewState()
			};
		}

		protected override void LoadViewState(object savedState)
		{
			// Saved state that is not an ArrayList is ignored.
			var states = savedState as ArrayList;
			if (states != null)
			{
				// Base state is loaded first because the date key entries read next live in
				// ViewState.
				base.LoadViewState(states[0]);

				if (ViewState["_hasDateDataKey"] != null)
				{
					_hasDateDataKey = true;
					_dateIndeces = ViewState["_dateKeyIndeces"] as string;
				}

				// Fields is touched only when field state was saved, so a grid saved without
				// fields does not create them here.
				if (states[1] != null)
				{
					((IStateManager)Fields).LoadViewState(states[1]);
					foreach (var c in Fields)
					{

						// Every element of Fields must be a ControlDataField for this cast; only
						// bound fields are relinked.
						var bdf = (ControlDataField)c as BoundDataField;
						if (bdf != null)
						{
							// Each bound field is relinked to the schema column of the current
							// data view with its DataFieldName. When no column is found,
							// DataSourceField stays as loaded.
							var view = this.GetDataView();
							if (view != null && view.DataAdapter != null)
							{
								var rsc = view.DataAdapter.Schema.Find(bdf.DataFieldName, true);
								if (rsc != null)
								{
									bdf.DataSourceField = rsc;
								}
							}
						}
					}
				}
			}
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();

			// Tracks field state only if the collection exists, so tracking does not create it.
			if (_fieldCollection != null)
			{
				((IStateManager)Fields).TrackViewState();
			}
		}
		#endregion

		#region Date Key Store/Load 


		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[Editor("Infragistics.Web.UI.Design.SchemaDropDownUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_WDG_P_DataKeyFields")]
		public override string DataKeyFields
		{
			get
			{
				return base.DataKeyFields;
			}
			set
			{
				string oldDataKey = base.DataKeyFields;
				base.DataKeyFields = value;
				// check for a date key only if the datakey (comma-separated string) really changed and the grid is on a page.
				if (oldDataKey != value && this.Page != null)
				{
					CheckForDateDatakey();
				}
			}
		}

		/// <summary>
		/// Rebuilds the date key record from scratch: resetting HasDateDataKey clears _dateIndeces,
		/// then each date position is appended as its index plus a comma. Example: DataKeyFields
		/// "Id,Created" with Created typed DateTime gives HasDateDataKey true and _dateIndeces
		/// "1,".
		/// </summary>
		protected void CheckForDateDatakey()
		{
			// With no data view there is no schema to check, so the earlier flag and indexes are
			// left as they were.
			if (this.GetDataView() == null)
				return;
			// The key list is split on commas without trimming, so each name is looked up exactly
			// as written.
			string[] fieldsInDataKey = this.DataKeyFields.Split(new char[] { ',' });
			int index = 0;
			HasDateDataKey = false;
			// Date keys are detected by their schema type (DateTime or nullable DateTime). Keys typed as object
			// are checked by the value of the first record; if it is a DateTime, the key index is recorded as a date index too.

			object someServerValue = null;//initial value of an object datakey
			foreach (string field in fieldsInDataKey)
			{
				var dataFieldSchema = this.GetDataView().DataAdapter.Schema.Find(field, true);
				if (dataFieldSchema != null && (dataFieldSchema.Type == typeof(DateTime) || dataFieldSchema.Type == typeof(DateTime?)))
				{
					HasDateDataKey = true;
					if (_dateIndeces == null)
						_dateIndeces = string.Empty;
					if (_dateIndeces.Contains(index + ",") == false)
						_dateIndeces += index + ",";
				}
				else if (dataFieldSchema != null && dataFieldSchema.Type == typeof(object) && this.Records.Count > 0)
				{
					// Only the first record is checked, and only when at least one record exists;
					// a null value there leaves the position unmarked.
					var value = this.Records[0].DataSourceRecord.GetValue(dataFieldSchema.Name);
					someServerValue = value;
					if (value != null && someServerValue.GetType() == typeof(DateTime))
					{
						// the datakey holds a datetime value although its schema type is object
						HasDateDataKey = true;

						if (_dateIndeces == null)
							_dateIndeces = string.Empty;
						if (_dateIndeces.Contains(index + ",") == false)
							_dateIndeces += index + ",";
					}
				}
				// The index advances for every key part, matched or not, so it always equals the
				// part's position in the key.
				index++;
			}
		}

		internal bool HasDateDataKey
		{
			get
			{
				return this._hasDateDataKey;
			}
			set
			{
				_hasDateDataKey = value;
				// best performance - only set when there's a date datakey, so we don't do useless saveviewstate stuff.
				if (value)
				{
					ViewState["_hasDateDataKey"] = true;
				}
				else
				{
					// Clearing also empties the index list and removes both ViewState entries, so
					// SaveViewState then writes nothing date-related.
					ViewState.Remove("_hasDateDataKey");
					ViewState.Remove("_dateKeyIndeces");
					_dateIndeces = string.Empty;
				}
			}
		}

		// indeces start at zero
		internal string _dateIndeces; // null = no date index, or {0,2} two date indexes, or 10 one date index, etc.
		private bool _hasDateDataKey = false;

		/// <summary>
		/// this is not a string representation of a date, it's a valid date object created from the client date string
		/// </summary>
		/// <returns></returns>
		internal DateTime ConvertClientStringToServerDate(string dateString)
		{
			string[] dates = dateString.Split(new char[] { '~' });
			// Expects exactly seven '~'-separated integers in the order written by
			// ConvertServerDateToClientString; any other count returns default(DateTime).
			// Non-numeric parts make Int32.Parse throw, and out-of-range parts make the DateTime
			// constructor throw.
			if (dates != null && dates.Length == 7)
			{
				DateTime theDate = new DateTime(Int32.Parse(dates[0]), Int32.Parse(dates[1]), Int32.Parse(dates[2]), Int32.Parse(dates[3]), Int32.Parse(dates[4]), Int32.Parse(dates[5]));
				// Milliseconds are added after construction, so a value above 999 carries into the
				// seconds; the result has an unspecified kind.
				return theDate.AddMilliseconds(Int32.Parse(dates[6]));
			}
			return new DateTime();
		}

		/// <summary>
		/// converts a DateTime into a string in the format: YYYY~MM~DD~HH~mm~ss~ms
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		internal string ConvertServerDateToClientString(DateTime date)
		{
			// Parts are not zero-padded, so month 3 is written as "3". Sub-millisecond ticks and
			// the DateTime kind are not carried over.
			return date.Year + "~" + date.Month + "~" + date.Day + "~" + date.Hour + "~" + date.Minute + "~" + date.Second + "~" + date.Millisecond;
		}

		// id pairs are refs BUT whatever values they contain must not be refs since this may cause problems. this method creates new values in the idPair and returns the new id pair since
		// the old one does not contain reference to the new values.
		internal Dictionary<string, object> FixIdPairForClient(Dictionary<string, object> idPair)
		{
			// For a cell pair only the record part is converted; its field pair is left as it is.
			if (idPair is ItemIDPair)
			{
				var itemIDPair = idPair as ItemIDPair;
				var recordKey = itemIDPair.RecordIDPair.Key;
				// DateTime entries are replaced inside the same array the Key getter returned, and
				// that array is then assigned back.
				for (int i = 0; i < recordKey.Length; i++)
				{
					var item = recordKey[i];
					if (item != null && item is DateTime)
					{
						recordKey[i] = ConvertServerDateToClientString((DateTime)item);
					}
				}
				itemIDPair.RecordIDPair.Key = recordKey;
				return itemIDPair;
			}
			else if (idPair is IDPair)
			{
				var recordIDPair = idPair as IDPair;
				var recordKey = recordIDPair.Key;
				for (int i = 0; i < recordKey.Length; i++)
				{
					var item = recordKey[i];
					if (item != null && item is DateTime)
					{
						recordKey[i] = ConvertServerDateToClientString((DateTime)item);
					}

				}
				recordIDPair.Key = recordKey;
			}
			// A dictionary that is neither an ItemIDPair nor an IDPair is returned untouched.
			return idPair;
		}

		// same rule applies
		internal Dictionary<string, object> FixIdPairFromClient(Dictionary<string, object> idPair)
		{
			if (idPair is ItemIDPair)
			{
				var itemIDPair = idPair as ItemIDPair;
				var recordKey = itemIDPair.RecordIDPair.Key;
				for (int i = 0; i < recordKey.Length; i++)
				{
					var item = recordKey[i];
					if (item is string)
					{
						// Only string parts at positions listed in _dateIndeces are parsed, and
						// other strings stay strings. Example: with _dateIndeces "1," and a
						// two-part string key, only the second part becomes a DateTime.
						if (_dateIndeces != null && _dateIndeces.Contains(i + ","))
							recordKey[i] = ConvertClientStringToServerDate((string)item);
					}
				}
				itemIDPair.RecordIDPair.Key = recordKey;
				return itemIDPair;
			}
			else if (idPair is IDPair)
			{
				var recordIDPair = idPair as IDPair;
				var recordKey = recordIDPair.Key;
				for (int i = 0; i < recordKey.Length; i++)
				{
					var item = recordKey[i];
					if (item is string)
					{
						if (_dateIndeces != null && _dateIndeces.Contains(i + ","))
							recordKey[i] = ConvertClientStringToServerDate((string)item);
					}
				}
				recordIDPair.Key = recordKey;
			}
			return idPair;
		}


		#endregion
	}
}
namespace Infragistics.Web.UI.GridControls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using System.Web.UI;
	using Infragistics.Web.UI;
	using System.ComponentModel;
	using Infragistics.Web.UI.Framework;

	#region IDPair Class
	/// <summary>
	/// Identifies an index of a record or field within a specific radix.
	/// </summary>
	public class IDPair : Dictionary<string, object>, IStateManager
	{
		/// <summary>
		/// Constructor for <see cref="IDPair"/>
		/// </summary>
		/// <param name="key">The unique key the the data record this <see cref="IDPair"/> refers to.</param>
		/// <param name="index">The index of the data record this <see cref="IDPair"/> refers to.</param>
		public IDPair(object[] key, int index)
		{
			// Values live in the dictionary entries "key" and "index", which the Key and Index
			// properties read and write.
			this["key"] = key;
			this["index"] = index;
		}

		public IDPair(Dictionary<string, object> rawIDPair)
		{
			// Both entries must exist in the raw dictionary, or the indexer throws
			// KeyNotFoundException. A key value that is not an object[] makes Key null, and the
			// loop below is skipped.
			this["key"] = rawIDPair["key"];
			this["index"] = rawIDPair["index"];

			if (Key == null)
				return;

			// date key values coming from the client are always converted back to local server dates here.
			for (int i = 0; i < Key.Length; i++)
				if (Key[i] is System.DateTime)
					Key[i] = ((System.DateTime)Key[i]).ToLocalTime();
		}

		/// <summary>
		/// The unique key for the record or field this <see cref="IDPair"/> refers to.
		/// </summary>
		public object[] Key
		{
			get
			{
				return this["key"] as object[];
			}
			set
			{
				this["key"] = value;
			}
		}

		internal string KeyString
		{
			get
			{
				// Falls back to the index when there is no key, so index 4 with an empty key gives
				// "4". Otherwise the parts' strings are joined with no separator, so key {12, "A"}
				// gives "12A".
				if (Key == null || Key.Length == 0)
				{
					return this.Index.ToString();
				}

				string kString = string.Empty;
				if (Key != null)
				{
					foreach (var k in Key)
					{
						kString += k.ToString();
					}
				}
				return kString;
			}
		}

		/// <summary>
		/// The index of the record or field this <see cref="IDPair"/> refers to.
		/// </summary>
		public int Index
		{
			get
			{
				// The stored value is unboxed as int, so it must be an Int32.
				return (int)this["index"];
			}
			set
			{
				this["index"] = value;
			}
		}

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				// Always reports tracking, and TrackViewState does nothing.
				return true;
			}
		}

		void IStateManager.LoadViewState(object state)
		{
			if (state != null)
			{
				// Expects the [Key, Index] list from SaveViewState; a null element leaves the
				// current Key or Index unchanged.
				ArrayList values = (ArrayList)state;
				if (values != null)
				{
					if (values[0] != null)
						this.Key = (object[])values[0];
					if (values[1] != null)
						this.Index = (int)values[1];
				}
			}
		}

		object IStateManager.SaveViewState()
		{
			return new ArrayList
			{
				this.Key,
				this.Index
			};
		}

		void IStateManager.TrackViewState()
		{
		}

		#endregion
	}
	#endregion

	#region ItemIDPair

	/// <summary>
	/// Identifies both the record and field indecies that represent a single cell within a <see cref="Infragistics.Web.UI.GridControls.BaseGrid"/>
	/// </summary>
	public class ItemIDPair : Dictionary<string, object>, IStateManager
	{
		/// <summary>
		/// Cache the IDPair objects built from the "rowIDPair" and "columnIDPair" entries.
		/// </summary>
		IDPair _recordIDPair = null;
		IDPair _fieldIDPair = null;
		#region Constructor

		/// <summary>
		/// Constructor for ItemIDPair.
		/// </summary>
		public ItemIDPair()
		{ }

		public ItemIDPair(IDPair recordIDPair, IDPair fieldIDPair)
		{
			this["rowIDPair"] = recordIDPair;
			this["columnIDPair"] = fieldIDPair;
		}

		/// <summary>
		/// Copies the two entries; if either is missing, the indexer throws KeyNotFoundException.
		/// </summary>
		public ItemIDPair(Dictionary<string, object> rawIDPair)
		{
			this["rowIDPair"] = rawIDPair["rowIDPair"];
			this["columnIDPair"] = rawIDPair["columnIDPair"];
		}
		#endregion //Constructor

		/// <summary>
		/// Gets the pairing that identifies the data record.
		/// </summary>
		public IDPair RecordIDPair
		{
			get
			{
				if (_recordIDPair == null)
				{
					// A new IDPair is always built from the entry's "key" and "index", even when
					// the entry already is an IDPair. It is cached so later reads return that same
					// object.
					_recordIDPair = new IDPair(this["rowIDPair"] as Dictionary<string, object>);
				}
				return _recordIDPair;
			}
			set
			{
				// Updates both the cache and the entry, so the property and the dictionary stay in
				// step.
				_recordIDPair = value;
				this["rowIDPair"] = value;
			}
		}

		/// <summary>
		/// Gets the pairing that identifies the field.
		/// </summary>
		public IDPair FieldIDPair
		{
			get
			{
				if (_fieldIDPair == null)
				{
					_fieldIDPair = new IDPair(this["columnIDPair"] as Dictionary<string, object>);
				}
				return _fieldIDPair;
			}
			set
			{
				_fieldIDPair = value;
				this["columnIDPair"] = value;
			}
		}

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return true;
			}
		}

		void IStateManager.LoadViewState(object state)
		{
			if (state != null)
			{
				ArrayList values = (ArrayList)state;
				if (values != null)
				{
					if (values[0] != null)
					{
						// A placeholder with an empty key and index -1 is filled from the saved
						// state; a null saved element clears the pair instead.
						var rip = new IDPair(new object[0], -1);
						((IStateManager)rip).LoadViewState(values[0]);
						this.RecordIDPair = rip;
					}
					else
						this.RecordIDPair = null;
					if (values[1] != null)
					{
						var fip = new IDPair(new object[0], -1);
						((IStateManager)fip).LoadViewState(values[1]);
						this.FieldIDPair = fip;
					}
					else
						this.FieldIDPair = null;
				}
			}
		}

		object IStateManager.SaveViewState()
		{
			// Nested as [record state, field state], the order LoadViewState reads.
			return new ArrayList
			{
				((IStateManager)this.RecordIDPair).SaveViewState(),
				((IStateManager)this.FieldIDPair).SaveViewState()
			};
		}

		void IStateManager.TrackViewState()
		{
		}

		#endregion
	}
	#endregion
}
namespace Infragistics.Web.UI.GridControls
{
	using System;
	using System.Collections.Generic;
	using System.Web.UI;

	/// <summary>
	/// A specialized collection generically typed on Pair.
	/// </summary>
	public class ItemTemplateMap : List<Pair>
	{
		/// <summary>
		/// Duplicate pairs are not rejected; Remove and FindTemplateId act on the first match.
		/// </summary>
		public void Add(ItemIDPair idPair, string templateId)
		{
			this.Add(new Pair(idPair, templateId));
		}

		public bool Remove(ItemIDPair idPair)
		{
			for (int i = 0; i < this.Count; i++)
			{
				// Pairs are compared by reference, so a separate ItemIDPair with equal contents is
				// not found.
				if (((this[i].First) as ItemIDPair) == idPair)
				{
					RemoveAt(i);
					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// Returns the template id of the first pair holding this same ItemIDPair object, or null
		/// when there is none.
		/// </summary>
		public string FindTemplateId(ItemIDPair idPair)
		{
			string templateId;
			for (int i = 0; i < this.Count; i++)
			{
				Pair p = this[i];
				ItemIDPair pairId = p.First as ItemIDPair;
				templateId = p.Second as string;

				if (pairId == idPair)
					return templateId;
			}

			return null;
		}

	}
}
namespace Infragistics.Web.UI.GridControls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.Web.UI.Framework;
	#region BehaviorClientEventsBase Class
	/// <summary>
	/// Base class for client event implementation on behavior classes.
	/// </summary>
	public abstract class BehaviorClientEventsBase : ClientEventsBase
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="trackViewState"></param>
		protected BehaviorClientEventsBase(WebControl owner, bool trackViewState)
			: base(owner, trackViewState)
		{ }

		#region AJAX Properties
		/// <summary>
		/// Not used by behaviors; always returns an empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string AJAXResponse
		{
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Not used by behaviors; always returns an empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string AJAXResponseError
		{
			get
			{
				return string.Empty;
			}
		}
		#endregion	//AJAX Properties

	}
	#endregion BehaviorClientEventsBase Class	
}
namespace Infragistics.Web.UI.GridControls
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.ComponentModel;
	using Infragistics.Web.UI.Framework;
	using System.Web.UI;
	using Infragistics.Web.UI.Framework.Data;



	/// <summary>
	/// Holds the single property name given when the attribute is applied; PropertyName returns it.
	/// </summary>
	public class ChildObjectsPropertyAttribute : Attribute
	{
		private string _propertyName;
		public ChildObjectsPropertyAttribute(string propertyName)
		{
			_propertyName = propertyName;
		}
		public string PropertyName
		{
			get
			{
				return _propertyName;
			}
		}
	}
}

namespace Infragistics.Web.UI.GridControls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Text;
	using Infragistics.Web.UI.Framework;


	#region KeyChangedEventArgs

	/// <summary>
	/// Event arguments for a change of a field's key.
	/// </summary>
	public class KeyChangedEventArgs : EventArgs
	{
		private ControlDataField _field;
		/// <summary>
		/// The empty default is always overwritten by the constructor; both values can still be
		/// changed afterwards through their setters.
		/// </summary>
		private string _oldKey = string.Empty;

		#region Constructor

		/// <summary>
		/// Constructor for the KeyChangedEventArgs
		/// </summary>
		/// <param name="field"></param>
		/// <param name="oldKey"></param>
		public KeyChangedEventArgs(ControlDataField field, string oldKey)
		{
			_field = field;
			_oldKey = oldKey;
		}

		#endregion //Constructor

		/// <summary>
		/// Gets or Sets the old Key.
		/// </summary>
		public string OldKey
		{
			get
			{
				return _oldKey;
			}
			set
			{
				_oldKey = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="ControlDataField"/> that is being affected by the key change.
		/// </summary>
		public ControlDataField Field
		{
			get
			{
				return _field;
			}
			set
			{
				_field = value;
			}
		}


	}
	#endregion
}
