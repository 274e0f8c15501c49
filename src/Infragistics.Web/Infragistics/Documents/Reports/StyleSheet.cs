/*
 * Resolves CSS selectors to computed CssStyle objects by merging rules from three class sources:
 * linked styles, page classes and inline styles. Results are cached by selector key, so each
 * distinct key is built only once. The three collections and the graphics cache are created on
 * first access. Dispose disposes the graphics cache and clears the field, so a later access
 * creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Infragistics.Documents.Reports
{
    class StyleSheet : IDisposable
    {
        private GraphicsCache graphicsCache;
        private LinkedStyleCollection linkedClasses;
        private CssClassCollection pageClasses;
        private InlineStyleCollection inlineClasses;

        Dictionary<string, CssStyle> styles = new Dictionary<string, CssStyle>();

        public StyleSheet()
        {

        }

        /// <summary>
        /// Returns null for a selector with no key. Otherwise it returns the cached style for that
        /// key, or builds the style and caches it. A cached style is not rebuilt if the collections
        /// change later.
        /// </summary>
        public CssStyle GetStyleObject(CssSelector selector)
        {
            string key = selector.Key;
            if (string.IsNullOrEmpty(key))
                return null;

            if (this.styles.ContainsKey(key))
                return this.styles[key];

            CssStyle style = CreateStyleObject(selector);
            this.styles.Add(key, style);

            return style;
        }

        /// <summary>
        /// Inherited class names are applied first with false, then the selector's own class names
        /// with true. Each group goes through the linked, page and inline collections in that
        /// order, so the selector's own classes are always applied after the inherited ones.
        /// </summary>
        private CssStyle CreateStyleObject(CssSelector selector)
        {
            CssStyle style = new CssStyle();

            if (selector.InheritedClassNames.Count > 0)
            {
                this.LinkedClasses.ApplyStyles(style, selector.InheritedClassNames, false);
                this.PageClasses.ApplyStyles(style, selector.InheritedClassNames, false);
                this.InlineClasses.ApplyStyles(style, selector.InheritedClassNames, false);
            }

            if (selector.ClassNames.Count > 0)
            {
                this.LinkedClasses.ApplyStyles(style, selector.ClassNames, true);
                this.PageClasses.ApplyStyles(style, selector.ClassNames, true);
                this.InlineClasses.ApplyStyles(style, selector.ClassNames, true);
            }

            return style;
        }

        /// <summary>
        /// Joins the text of the three collections in linked, page, inline order, each followed by
        /// a line break.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(LinkedClasses.ToString());
            sb.AppendLine(PageClasses.ToString());
            sb.AppendLine(InlineClasses.ToString());

            return sb.ToString();
        }

        public GraphicsCache GraphicsCache
        {
            get
            {
                if (this.graphicsCache == null)
                    this.graphicsCache = new GraphicsCache(this);

                return graphicsCache;
            }
        }

        public LinkedStyleCollection LinkedClasses
        {
            get
            {
                if (this.linkedClasses == null)
                    this.linkedClasses = new LinkedStyleCollection();

                return linkedClasses;
            }
        }

        public CssClassCollection PageClasses
        {
            get
            {
                if (this.pageClasses == null)
                    this.pageClasses = new CssClassCollection();

                return pageClasses;
            }
        }

        public InlineStyleCollection InlineClasses
        {
            get
            {
                if (this.inlineClasses == null)
                    this.inlineClasses = new InlineStyleCollection();

                return this.inlineClasses;
            }
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            ((IDisposable)this.GraphicsCache).Dispose();
            this.graphicsCache = null;
        }

        #endregion
    }
}
