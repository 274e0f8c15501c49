using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc.RenderUtils;
using Infragistics.WebUI.Shared;


namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The MiscRenderBase exposes a simplified rendering maodel.  Instead of
	/// explicity calling the necessray Write* methods from the parent control, we encapsulate
	/// the logic to write those methods here.
	/// </summary>

	public abstract class MiscRenderBase : RendererBase
	{
		/// <summary>
		/// Format string shared by the generic block and the per-control block; {0} receives the
		/// class definitions, so a block is always wrapped in its own style element.
		/// </summary>
		protected const string StyleElementFormatString  = "\r\n<style type=\"text/css\" >\r\n{0}\r\n</style>";

		/// <summary>
		/// The owning control of this renderer
		/// </summary>
		protected System.Web.UI.WebControls.WebControl owner;


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The control whose rendering is being handled by an instance of this renderer class.</param>
		/// <param name="isDesignMode">Indicates if in design mode</param>
		public MiscRenderBase(System.Web.UI.WebControls.WebControl owner, bool isDesignMode)
		{
			if (owner == null)
				throw new System.ArgumentException( SR.GetString("LE__Exception_0"), SR.GetString("LE__Exception_1"));
			// Owner must be set before CreateDefaultCssRegionMappings runs, because overrides of
			// that virtual method may read it.
			this.owner = owner;
			this.isDesignMode = isDesignMode;
            // Called from the base constructor, so an override runs before any field initialisers
            // or constructor body of a subclass have set their own state.
            CreateDefaultCssRegionMappings();
		
		}

		/// <summary>
		/// Constructor that defaults isDesignMode to false.
		/// </summary>
		/// <param name="owner">The control whose rendering is being handled by an instance of this renderer class.</param>
		public MiscRenderBase(System.Web.UI.WebControls.WebControl owner) : this(owner, false)
		{
		}

		/// <summary>
		/// Returns true if the control rendering for this is in design mode. Normally this means we are rendering for design purposes.
		/// </summary>
		protected bool IsDesignMode
		{
			get { return isDesignMode; }
		}

		/// <summary>
		/// Ensures that the required CSS classes are registered with the parent control's Page.
		/// </summary>
		/// <returns>Returns a string containing classes that can't be registered on the page.  These must be output on the page.</returns>
		protected internal string RegisterAllCssClasses()
		{
			// This is for the designer - we don't want an exception here - just ignore if the control is not yet on the page...
			if (owner.Page == null)
				return "";

			// Generic classes are registered with the page as a side effect; only the
			// control-specific classes come back in the string.
			string sGenericClasses = GetAllClassesAndRegisterGenerics();

			return sGenericClasses;
		}

		/// <summary>
		/// Allows subclasses to register general script used by all groups of this type of renderer.  By default
		/// does nothing.
		/// </summary>
		protected internal virtual void RegisterGeneralJavaScript()
		{
		}

		/// <summary>
		/// Writes all of the CSS Classes for this control.
		/// </summary>
		protected string GetAllClassesAndRegisterGenerics()
		{
			System.Text.StringBuilder classStrings = new System.Text.StringBuilder();
			System.IO.StringWriter swc = new System.IO.StringWriter(classStrings);

			WriteCssClassesAndRegisterGenerics(swc);

			swc.Flush();

			return classStrings.ToString();}


		/// <summary>
		/// Gets the ClientID for the control, and ensures that it is "web safe".
		/// </summary>
		protected string GetWebSafeUniqueID()
		{
			// Underscores are stripped from the ClientID, so "ctl00_grid1" becomes "ctl00grid1".
			string cid = owner.ClientID.Replace("_", string.Empty);

			// An empty ClientID makes cid[0] throw; the catch then returns the empty string
			// unchanged.
			try
			{
				char firstChar = cid[0];
				// A CSS class name cannot start with a digit, so "1grid" becomes "a1grid".
				if (firstChar >= '0' && firstChar <= '9')
					return "a" + cid;
				else
					return cid;
			}
			catch
			{
				return cid;
			}
		}

		/// <summary>
		/// Writes out the CSS class definitions for this control, and register any generic classes with the page.
		/// </summary>
		protected virtual void WriteCssClassesAndRegisterGenerics(System.IO.TextWriter writer)
		{
			string webSafeID = GetWebSafeUniqueID();

			// Generic classes are written with an empty prefix so every instance of the control
			// type produces identical CSS.
			string webSafeIDForGenericClasses = string.Empty;

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.IO.TextWriter writerSafe = new System.IO.StringWriter(sb);

			System.Text.StringBuilder sbGenerics = new System.Text.StringBuilder();
			System.IO.TextWriter genericWriter = new System.IO.StringWriter(sbGenerics);



			foreach (CssStyleClass cssRegMapping in this.Classes)
			{
				if (cssRegMapping != null)
				{
					// At design time generic classes are written inline with the control's prefix,
					// because page registration is skipped in the designer.
					if (!cssRegMapping.IsGeneric || this.IsDesignMode)
						cssRegMapping.WriteClass(webSafeID, writerSafe, owner);
					else
						cssRegMapping.WriteClass(webSafeIDForGenericClasses, genericWriter, owner);
				}
			}

			writerSafe.Flush();
			genericWriter.Flush();
			// Runs even when no generic class exists, so an empty style element is registered
			// under the type's key.
			this.RegisterGenericClasses(String.Format(StyleElementFormatString, sbGenerics.ToString()));

			// Only write if we need to.
			string cssClassResult = sb.ToString();
			// A block holding only whitespace is not written, to avoid emitting an empty style
			// element for each control.
			if ( cssClassResult != null && cssClassResult.Length > 0 && cssClassResult.Trim().Length > 0 )
				writer.Write(StyleElementFormatString, sb.ToString());
		}

		private void RegisterGenericClasses(string genericCss)
		{
			// No registration in the designer: the generic classes were already written inline for
			// design mode.
			if (owner == null || (owner.Site != null && owner.Site.DesignMode))
				return;

			if (owner.Page == null || genericCss == null || genericCss.Length == 0)
				return;

			// The key is the control's type name plus "css", so every instance of one type
			// registers a single shared block; later instances with the same key are ignored by
			// the page.
			owner.Page.RegisterClientScriptBlock(owner.GetType().Name + "css", genericCss);

		}


		/// <summary>
		/// Based on the current state, and the specified CssRegionMapping key, the method
		/// determines which class definitions should be written and writes them out.
		/// </summary>
		protected virtual string GetResolvedClassNameString(string regionKey)
		{
			System.Text.StringBuilder classNames = new System.Text.StringBuilder();

			// first get the default
			CssStyleClass crm = Classes["default_" + regionKey];

			// then append it
			if (crm != null)
				classNames.Append(crm.Name);



			// now get the one for the specified type
			crm = Classes[regionKey];

			// append it after the default (so it overrides the existing properties)
			if (crm != null && crm.IsEmpty == false)
			{
				// These four region keys never get the per-control prefixed class outside design
				// mode, so only their default and generic names are used.
				if (IsDesignMode ||	// always output the web safe name at design time 
					(!regionKey.Equals("hdrxpnd")  &&
					!regionKey.Equals("hdrclps") &&
					!regionKey.Equals("hdrhovr")  &&
					!regionKey.Equals("pnl"))) 
					classNames.Append(" " + GetWebSafeUniqueID() + crm.Name);

				// The style's own CssClass is appended last so a user-supplied class can override
				// the generated ones.
				if (crm.Style != null)
					classNames.Append(" " + ((System.Web.UI.WebControls.Style)crm.Style).CssClass);
			}


			// trim the whitespace
			return classNames.ToString().Trim();
		}

		
		/// <summary>
		/// Creates the Default Css Class Mappings that can be overridden
		/// </summary>
		protected virtual void CreateCssRegionMappings()
		{
			//
			// add a CssStyleClass that refers to the control style
			//

			CssStyleClass ctl = new CssStyleClass("ctl", false, owner.ControlStyle as Shared.Style, null);
			// Subclasses overriding this method should keep the "ctl" mapping, since
			// GetResolvedClassNameString looks up "default_" plus the key.
			this.Classes.Add(ctl);
		}

		
		/// <summary>
		/// Creates the Default Css Class Mappings that will always be applied
		/// </summary>
		protected virtual void CreateDefaultCssRegionMappings()
		{
			Shared.Style oControlDefaultPaintProperties = new Shared.Style();

			// Generic, with an empty style, so it is registered once per page and gives every
			// control the "default_ctl" fallback.
			CssStyleClass ctlDefaults = new CssStyleClass(string.Empty, "default_ctl", true, oControlDefaultPaintProperties, null);
			this.Classes.Add(ctlDefaults);
		}



		/// <summary>
		/// The CssStyleClass objects for this control.
		/// </summary>
		internal RenderUtils.CssClassCollection Classes
		{
			get 
			{
				// Created lazily because the base constructor adds mappings before any field
				// initialiser of a subclass could run.
				if (this.classes == null)
				{
					this.classes = new RenderUtils.CssClassCollection();
				}
				return this.classes;
			}
		}
		private RenderUtils.CssClassCollection classes;

#region Abstract Methods and Properties
		/// <summary>
		/// Allows subclasses to do something special just before writing is initiated.
		/// </summary>
		protected internal abstract void PrepareStyleDefaults();

		private bool isDesignMode;

#endregion Abstract Methods and Properties
	}
}
