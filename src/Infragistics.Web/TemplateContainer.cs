using System;
using System.ComponentModel;
using System.Web.UI;


namespace Infragistics.Web.UI
{
    ///<summary>Class that defines the template container.</summary>
    [ToolboxItem(false), Bindable(true), ViewStateModeById]
    public class TemplateContainer : Control, INamingContainer
    {
        /// <summary>
        /// The item passed in when the container was created. It stays fixed because Item has no
        /// setter.
        /// </summary>
        private object _item;
        private object _dataItem = null;

        /// <summary>Constructor for TemplateContainer object.</summary>
        /// <param name="item">An item in the template container.</param>
        public TemplateContainer(object item)
        {
            this._item = item;
        }

        /// <summary>Constructor for TemplateContainer object.</summary>
        public TemplateContainer()
        {
            this._item = null;
        }

        /// <summary>Returns the item in the template container.</summary>
        public virtual object Item
        {
            get
            {
                return this._item;
            }
        }

        /// <summary>Returns the data item in the template container.</summary>
        public virtual object DataItem
        {
            get
            {
                // An explicitly assigned data item wins. Setting it to null falls back to the
                // item.
                if (this._dataItem != null)
                    return this._dataItem;

                // An item that implements IDataObject supplies its own data item. Any other item
                // acts as its own data.
                if (this._item != null && this._item is IDataObject)
                    return ((IDataObject)this._item).DataItem;

                return this._item;
            }
            set
            {
                this._dataItem = value;
            }
        }
        /// <exclude />
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {   
            // A container that is not yet in the control tree is added to its owning control's
            // Controls so that events can bubble beyond it. This applies only when the item is a
            // UIObject.
            if ( this.Parent == null && this.Item is Infragistics.Web.UI.Framework.UIObject )
                ((Infragistics.Web.UI.Framework.UIObject)this.Item).ControlMain.Controls.Add( this );
            
            this.RaiseBubbleEvent(source, args);
            // Returning true stops the event from being bubbled again by the base handler.
            return true;
        }
    }
}
