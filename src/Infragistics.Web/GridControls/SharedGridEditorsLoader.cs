using System;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Per-request coordinator for the shared editors. It is kept in HttpContext.Items, hooks
	/// LoadComplete to create the editors and PreRenderComplete to hide or hand them out, then
	/// unloads. After unloading, lookups return null for the rest of the request.
	/// </summary>
	internal class SharedGridEditorsLoader
	{
		private const string DefaultNumericEditorID = "_ig_def_ep_n";
		private const string DefaultDateEditorID = "_ig_def_ep_d";
		private EventHandler _pagePreRenderComplete;
		private EventHandler _pageLoadComplete;
		private Page _page;
		private Control _grid;
		private bool _async;
		private bool _gridWasSet;
		private bool _unloaded;
		
		// For pre-rendered grids in a partial page.
		private const string DefaultAsyncPrefixID = "_x_";

		internal event InitializeDefaultEditorsEventHandler InitializeDefaultEditorsHandler;

		// The key is used in multiple places and it's easier to maintain
		// the same value in a single place.
		//
		private const string EditorsRegistrationKey = "IG_GRID_DEF_EDIT_KEY";

		internal void SetGrid(Control grid)
		{
			// Once LoadComplete has created an editor, the grid is frozen, because async editor
			// IDs were built from this grid's ID.
			if (this._gridWasSet)
				return;

			if (grid.Page == null)
				return;

			this._grid = grid;
		}

		/// <summary>
		/// Verifies that the SharedGridEditorsLoader exists and has the flag
		/// initialized properly.
		/// </summary>
		/// <remarks>The method is here so we can always call this and have it return
		/// false if there is some reason the shared editors loader shouldn't be used
		/// (e.g. during an async postback).</remarks>
		internal static bool HasTextEditor()
		{
			HttpContext ctx = HttpContext.Current;

			if (null == ctx || null == ctx.Items || AppSettings.IsAjaxPostBack)
				return false;

			SharedGridEditorsLoader loader = ctx.Items[EditorsRegistrationKey] as SharedGridEditorsLoader;

			if (null == loader)
				return false;

			// The sign test must come first because -1 & 3 is 3. Examples: Flag -1 gives false, 4
			// gives false, 1 or 2 gives true.
			return loader.Flag > 0 && (loader.Flag & 3) != 0;
		}

		
		internal static SharedGridEditorsLoader GetSharedGridEditorsLoader(Control ctl, bool create)
		{
			HttpContext ctx = HttpContext.Current;

			// If there is no context or we're doing an async post back then 
			// no shared editors for us.
			if (null == ctx || null == ctx.Items || AppSettings.IsAjaxPostBack)
				return null;

			// The SharedGridEditorsLoader instance must not be shared between
			// grid instances on separate pages, so the page is incorporated
			// into the check as well.
			//
			Page page = null;

			if (null != ctl)
			{
				page = ctl.Page;

				if (null == page)
					return null;
			}

			SharedGridEditorsLoader loader = ctx.Items[EditorsRegistrationKey] as SharedGridEditorsLoader;

			if (null != loader)
			{
				// if it cleaned up just return null
				if (loader._unloaded)
					return null;

				if (loader._page == page)
					return loader;
			}

			// otherwise if it wasn't set and we're creating one then set it up
			if (null == loader && create)
			{
				loader = new SharedGridEditorsLoader();
				ctx.Items[EditorsRegistrationKey] = loader;
			}

			// associate it with the page
			if (null != loader && null == loader._page)
				loader._page = page;

			return loader;
		}

		
		internal static void EnsureDefaultEditors(Control ctl)
		{
			// A grid without an ID is skipped because async editor IDs are built from it.
			if (null == ctl || string.IsNullOrEmpty(ctl.ID))
				return;

			SharedGridEditorsLoader loader = GetSharedGridEditorsLoader(ctl, true);

			// if it's null or our flag is greater that -1 then we shouldn't load
			if (null == loader || loader.Flag >= 0 || loader._unloaded)
				return;

			// otherwise start the check
			loader._page = ctl.Page;
			loader._grid = ctl;
			loader.Flag = 0;

			// Because the editors can be prerendered we need to be careful
			// about hooking these events.
			//
			loader._pagePreRenderComplete = loader.Page_PreRenderComplete;
			loader._page.PreRenderComplete += loader._pagePreRenderComplete;
			loader._pageLoadComplete = loader.Page_LoadComplete;
			loader._page.LoadComplete += loader._pageLoadComplete;
		}

		private void Page_LoadComplete(object sender, EventArgs e)
		{
			// Sometimes the sender will be null, so we need to fall back
			// on the local page object here and bail out if there is none.
			// 
			Page p = sender as Page;

			if ( null == p ) 
				p = this._page;

			if ( null == p || this._pageLoadComplete == null)
			{
				return;
			}

			// Detaching first makes this run at most once. A null handler field also covers a call
			// after Unload.
			p.LoadComplete -= this._pageLoadComplete;
			this._pageLoadComplete = null;

			HtmlForm f = p.Form;

			// if we have no form then don't go any further
			if (null == f)
				return;

			string[] keys = null;
			
			if( p.IsPostBack && ScriptManager.GetCurrent(p).IsInAsyncPostBack && p.Request != null && p.Request.Form != null)
			{
				keys = p.Request.Form.AllKeys;
				this._async = true;
			}

			WebNumericEditor ne = null;
			WebDateTimeEditor de = null;

			// look to see if the user has a pre-rendered intance first
			ne = f.FindControl( SharedGridEditorsLoader.DefaultNumericEditorID ) as WebNumericEditor;
			de = f.FindControl( SharedGridEditorsLoader.DefaultDateEditorID ) as WebDateTimeEditor;
                
			// We didn't find them as top-level controls so try to see if we're
			// async and the grid is nested in another control.
			bool would_be_null_n = ne == null;
			bool would_be_null_d = de == null;

			// In async postbacks an editor may have been prerendered but not 
			// on the serverside. Discovery of this is rather difficult but we
			// should still go through the check of the form keys.
			//
			if (would_be_null_n && would_be_null_d && this._async)
			{
				// Post-rendered editors in partial-page mode will have a different ID.
				// So for these, we need to look through the keys to make sure we don't
				// create editors with unique IDs.
				//
				int i = keys.Length;
				// Keys of the form grid ID + "_x_" + default ID belong to editors this loader
				// added earlier and are skipped. Only a plain match counts as an existing editor.
				// The scan stops once both kinds are found.
				while (i-- > 0)
				{
					string s = keys[i];
					// Both default IDs are 12 characters, so a shorter key cannot contain either.
					if (null != s && s.Length >= 12)
					{
                        if ( s.Contains(DefaultNumericEditorID))
                        {
                            if ( s.Contains(DefaultAsyncPrefixID + DefaultNumericEditorID))
                                continue;
                            
                            would_be_null_n = false;
                            if (!would_be_null_d)
                                break;
                        }
                            
						if ( s.Contains(DefaultDateEditorID))
						{
                            if ( s.Contains(DefaultAsyncPrefixID + DefaultDateEditorID))
                                continue;

                            would_be_null_d = false;
							if (!would_be_null_n)
								break;
						}
					}
				}

			}

			// now if the editors haven't been found yet then create them
			if (would_be_null_n)
			{
				// when done set that it was already done
				this._gridWasSet = true;

				// wrap in try catch since we don't want to cause renderings
				// to fail since editing is optional.
				try{
					ne = new WebNumericEditor();
					// In async mode the ID is prefixed. For a grid "grid1" this gives
					// "grid1_x__ig_def_ep_n", which the key scan ignores next time.
					ne.ID = this._async ? this._grid.ID + "_x_" + SharedGridEditorsLoader.DefaultNumericEditorID : SharedGridEditorsLoader.DefaultNumericEditorID;

					// give the editor its own hidden div wrapper and disable view state
					ne.UseHiddenDivWrapper = true;
					ne.EnableViewState = false;

					// make it visible because we need it to be seen by the client
					ne.Visible = true;

					ne.MaxDecimalPlaces = 10;

					// If the grid is nested within another control during an async postback
					// then add it to the content of that control as that will have been promoted
					// to the root.
					if (this._async && null != this._grid.Parent)
						this._grid.Parent.Controls.Add(ne);
					else
						// add the editor directly to the form
						f.Controls.Add(ne);}
				catch (Exception)
				{
				}
			}

			if (would_be_null_d)
			{
				// when done set that it was already done
				this._gridWasSet = true;

				// wrap in try catch since we don't want to cause renderings
				// to fail since editing is optional.
				try{
					de = new WebDateTimeEditor();
					de.ID = this._async ? this._grid.ID + "_x_" + SharedGridEditorsLoader.DefaultDateEditorID : SharedGridEditorsLoader.DefaultDateEditorID;

					// give the editor its own hidden div wrapper and disable view state
					de.UseHiddenDivWrapper = true;
					de.EnableViewState = false;

					// make it visible because we need it to be seen by the client
					de.Visible = true;

					// If the grid is nested within another control during an async postback
					// then add it to the content of that control as that will have been promoted
					// to the root.
					if (this._async && null != this._grid.Parent)
						this._grid.Parent.Controls.Add(de);
					else
						// add the editor directly to the form
						f.Controls.Add(de);}
				catch (Exception)
				{
				}
			}

		}

		private void Page_PreRenderComplete(object sender, EventArgs e)
		{
            // The sender looks to be null sometimes.
			Page p = sender as Page;

			// if invalid sender page (probably null), use the reference to the page instead.
			if ( null == p ) 
				p = _page;

			if ( null == p || _pagePreRenderComplete == null)
			{
				return;
			}

			p.PreRenderComplete -= this._pagePreRenderComplete;
			this._pagePreRenderComplete = null;
			int flag = this.Flag;
			bool hitNumeric = 1 == (flag & 1);
			bool hitDate = 2 == (flag & 2);
			// A listener forces the lookup even for hit types, so it receives the editors it may
			// still configure.
			bool invokeEvent = null != this.InitializeDefaultEditorsHandler;

			// if we have encountered text and date editing afterwards then don't
			// try to find the editors - just get rid of them. However, we do that
			// only if an event isn't being raised since the custom implementation
			// could have initialized the settings after this.
			if (hitNumeric && hitDate && !invokeEvent)
			{
				// Both types are in use and nobody listens, so the editors stay visible as created
				// and no search is needed.
				this.Unload();
				return;
			}

			// get the editors from the form
			HtmlForm f = p == null ? null : p.Form;
			WebNumericEditor ne = null;
			WebDateTimeEditor de = null;

			if  (!hitNumeric || invokeEvent)
			{
				if (null != f)
					ne = f.FindControl(SharedGridEditorsLoader.DefaultNumericEditorID) as WebNumericEditor;

				if (null == ne && this._async && null != this._grid.Parent)
					ne = this._grid.Parent.FindControl(this._grid.ID + "_x_" + SharedGridEditorsLoader.DefaultNumericEditorID) as WebNumericEditor;

				// if numeric editing was not encountered then hide this one
				if (ne != null && hitNumeric == false)
				{
					// An unused type is hidden and dropped so the listener never receives it.
					ne.Visible = false;
					ne = null;
				}
			}

			if  (!hitDate || invokeEvent)
			{
				if (null != f)
					de = f.FindControl(SharedGridEditorsLoader.DefaultDateEditorID) as WebDateTimeEditor;

				if (null == de && this._async && null != this._grid.Parent)
					de = this._grid.Parent.FindControl(this._grid.ID + "_x_" + SharedGridEditorsLoader.DefaultDateEditorID) as WebDateTimeEditor;

				if (de != null && hitDate == false)
				{
					de.Visible = false;
					de = null;
				}
			}

			// notify the event handler regarding the default editor instances
			// that were found.
			if (invokeEvent)
			{
				// The listener is not called when neither editor survived.
				if (null != ne || null != de)
					this.InitializeDefaultEditorsHandler(p,
						new DefaultEditorsEventArgs(ne, de));
			}

			// Unloading always ends the request's work, so later GetSharedGridEditorsLoader calls
			// return null.
			this.Unload();
		}

		
		internal static void UnLoad()
		{
			// A null control skips the page check, so whatever loader is registered is returned.
			SharedGridEditorsLoader loader = SharedGridEditorsLoader.GetSharedGridEditorsLoader(null, false);
			if (null != loader)
				loader.Unload();
		}

		private void Unload()
		{
			// Guards repeated calls from both the static UnLoad and PreRenderComplete.
			if (this._unloaded)
				return;

			this._unloaded = true;

			if (this._page != null)
			{
				if (null != this._pagePreRenderComplete)
					this._page.PreRenderComplete -= this._pagePreRenderComplete;

				if (null != this._pageLoadComplete)
					this._page.LoadComplete -= this._pageLoadComplete;
			}

			this._pagePreRenderComplete = null;
			this._pageLoadComplete = null;
			this._page = null;
			this._grid = null;
			// Drops all subscribers so the loader keeps no references after the request.
			this.InitializeDefaultEditorsHandler = null;
		}

		/// <summary>
		/// -1 means the editor check has not started, and EnsureDefaultEditors sets it to 0.
		/// Page_PreRenderComplete reads bit 1 as numeric editing encountered and bit 2 as date
		/// editing encountered.
		/// </summary>
		internal int Flag = -1;

	
	}

}
