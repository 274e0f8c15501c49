/*
 * Implements a grid column whose item, alternating item, header and footer cells come from
 * templates held in plain fields. Copying to another field shares those template instances and
 * gives a bound target this column's key as its data field name. Formatted cell text is always
 * empty, and a fixed marker is added to the client properties.
 */
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Defines a field with templatable cells.
    /// </summary>
    public class TemplateDataField : GridField
    {
        /// <summary>
        /// The templates live only in these fields and are not stored through view state;
        /// GroupField's view-state loading stashes and reattaches the header, item and footer
        /// templates by key.
        /// </summary>
        private ITemplate _itemTemplate;
        private ITemplate _alternatingItemTemplate;
        private ITemplate _headerTemplate;
        private ITemplate _footerTemplate;

        public TemplateDataField()
        {
        }

        public TemplateDataField(bool trackViewState) : base(trackViewState)
        {
        }

        /// <summary>
        /// Gets or sets the template for a nonalternating item.
        /// </summary>
        [Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate ItemTemplate
        {
            get
            {
                return _itemTemplate;
            }
            set
            {
                _itemTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the template for an alternating item.
        /// </summary>
        [Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate AlternatingItemTemplate
        {
            get
            {
                return _alternatingItemTemplate;
            }
            set
            {
                _alternatingItemTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the template for the header item in the column.
        /// </summary>
        [Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate HeaderTemplate
        {
            get
            {
                return _headerTemplate;
            }
            set
            {
                _headerTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the template for the footer item in the column.
        /// </summary>
        [Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate FooterTemplate
        {
            get
            {
                return _footerTemplate;
            }
            set
            {
                _footerTemplate = value;
            }
        }

        /// <summary>
        /// The public copy passes false for tracking. The internal overload never uses that flag
        /// and copies base properties without tracking either way.
        /// </summary>
        public override void CopyPropertiesTo(ControlDataField field)
        {
            this.CopyPropertiesTo(field, false);
        }

        internal override void CopyPropertiesTo(ControlDataField field, bool track)
        {
            base.CopyPropertiesTo(field, false);

            // Templates are copied only to a template column; any other target makes the cast
            // yield null, and CopyTemplatesTo returns at once.
            CopyTemplatesTo(field as TemplateDataField);

            // A bound target gets this column's key as its data field name, so the copy reads the
            // field named by the key.
            BoundDataField boundField = field as BoundDataField;
            if (boundField != null)
            {
                boundField.DataFieldName = this.Key;
            }
        }

        /// <summary>
        /// Only non-null templates overwrite the target, so the target keeps any template this
        /// column lacks. The same template instances are assigned and shared rather than
        /// duplicated.
        /// </summary>
        public void CopyTemplatesTo(TemplateDataField field)
        {
            if (field == null)
            {
                // A null target is ignored rather than rejected.
                return;
            }

            if (this.AlternatingItemTemplate != null)
            {
                field.AlternatingItemTemplate = this.AlternatingItemTemplate;
            }
            if (this.ItemTemplate != null)
            {
                field.ItemTemplate = this.ItemTemplate;
            }
            if (this.HeaderTemplate != null)
            {
                field.HeaderTemplate = this.HeaderTemplate;
            }
            if (this.FooterTemplate != null)
            {
                field.FooterTemplate = this.FooterTemplate;
            }
        }

        protected internal override string FormattedString(object value)
        {
            // Returns an empty string for every value, whatever its type.
            return string.Empty;
        }

        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();
            // The tmpl marker is written after the base client properties, with the same value for
            // every template column.
            this.WriteClientOnlyProperty("tmpl", "1");
        }
    }
}
