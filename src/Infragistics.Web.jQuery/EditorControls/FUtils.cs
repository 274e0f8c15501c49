using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Collections;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Represents a collection of the FileUploadExtension objects
    /// </summary>
    public class FileUploadExtensionCollection : ClientObjectCollection
    {
        
        /// <summary>
        /// Initializes a new instance of the FileUploadExtensionCollection object
        /// </summary>
        public FileUploadExtensionCollection() { }

        /// <summary>
        /// Initializes a new instance of the FileUploadExtensionCollection object
        /// </summary>
        /// <param name="owner">The Upload control that owns the collection</param>
        public FileUploadExtensionCollection(Infragistics.Web.UI.EditorControls.WebUpload owner) 
            : base(owner) { }
        
        /// <summary>
        /// Adds a new item to the list
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(FileUploadExtension item)
        {
            base.Add(item);
        }

        /// <summary>
        /// Find the index in the list of the specified item
        /// </summary>
        /// <param name="item">The item to find</param>
        /// <returns>The index of the item in the list</returns>
        public int IndexOf(FileUploadExtension item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Inserts a new item into the list at a specified index
        /// </summary>
        /// <param name="index">The index at which the item will be positioned</param>
        /// <param name="item">The item to insert.</param>
        public void Insert(int index, FileUploadExtension item)
        {
            base.Insert(index, item);
        }
        
        /// <summary>
        /// Determine if a specified item is contained in the collection
        /// </summary>
        /// <param name="item">The item to find</param>
        /// <returns>TRUE if the item is in the list; otherwise false.</returns>
        public bool Contains(FileUploadExtension item)
        {
            return base.Contains(item);
        }

        /// <summary>
        /// Remove a specified item from the collection
        /// </summary>
        /// <param name="item">The item to remove</param>
        public void Remove(FileUploadExtension item)
        {
            base.Remove(item);
        }

        /// <summary>
        /// Gets/sets the FileUploadExtension object at a specified index.
        /// </summary>
        public FileUploadExtension this[int index]
        {
            get
            {
                // The cast fails if the list holds an item of another type at this index.
                return (FileUploadExtension)this.List[index];
            }
            set
            {
                // Replacing an item removes it and then inserts the new one at the same position,
                // so the other items keep their indexes. The index must already exist, or RemoveAt
                // fails.
                this.RemoveAt(index);
                this.Insert(index, value);
            }
        }


    }


    /// <summary>
    /// This class represents a set of file extensions that will use the same Icon.
    /// </summary>
    public class FileUploadExtensionIcon : ClientObjectBase
    {
    
        #region Fields
        FileUploadExtensionCollection _extensions;
        /// <summary>
        /// These are the keys under which CSS and Default are stored, so each must stay distinct
        /// from the other.
        /// </summary>
        private string CSS_PROP = "ei0";
        private string DEFAULT_PROP = "ei1";
        #endregion

        /// <summary>
        /// Initializes a new instance of the FileUploadExtensionIcon class.
        /// </summary>
        public FileUploadExtensionIcon() { }

        #region Extensions
        
        /// <summary>
        /// Gets the collection of extension types that will use the icon defined by the css property.
        /// </summary>
        [LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_P_UF_EI_Extensions"),
        System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible),
        System.ComponentModel.Editor("Infragistics.Web.UI.jQuery.Design.ExtensionItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public FileUploadExtensionCollection Extensions
        {
            get
            {
                // The collection is created on first read, so TrackViewState and SaveViewState
                // must check the field rather than the property.
                if (_extensions == null)
                {
                    _extensions = new FileUploadExtensionCollection();
                    // A collection created after tracking has started would otherwise miss
                    // tracking, and its changes would not survive a postback.
                    if (((IStateManager)this).IsTrackingViewState)
                        ((IStateManager)_extensions).TrackViewState();
                }
                return _extensions;
            }
        }

        #endregion

        #region CSS
        /// <summary>
        /// Gets or sets the CSS class name for the icon used. 
        /// </summary>
        [System.ComponentModel.DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        System.ComponentModel.NotifyParentProperty(true),
        LocalizedDescription("LD_P_UF_EI_CSS")]
        public string CSS
        {
            // Returns an empty string when no value has been set, which matches the DefaultValue
            // attribute.
            get { return GetValue(CSS_PROP, ""); }
            set { SetValue(CSS_PROP, value); }
        }

        #endregion

        #region Default
        /// <summary>
        /// Gets or sets the default value for this extension icon. 
        /// </summary>
        [System.ComponentModel.DefaultValue(false),
        System.ComponentModel.NotifyParentProperty(true),
        LocalizedDescription("LD_P_UF_EI_Default")]
        public bool Default
        {
            // Returns false when no value has been set, which matches the DefaultValue attribute.
            get { return GetValue(DEFAULT_PROP, false); }
            set { SetValue(DEFAULT_PROP, value); }
        }

        #endregion

        /// <summary>
        /// Builds a client object literal for this icon set, for example {ext:'default',css:'pdf'}
        /// with no extensions, or {ext:[...],css:'pdf',def:true} with extensions and Default set.
        /// </summary>
        protected override string ToOption()
        {
            String option = "{";
            

            //ext: (extension set) this.Extensions
            if (this.Extensions.Count == 0)
                option += "ext:'default',";
            else
                option += "ext:" + ((IJQueryOption)this.Extensions).ToOption() + ",";

            //css: property
            option += "css:'" + CSS + "'";


            //def: property
            if (Default == true) 
                option += ",def:true";

            
            //close the custom options
            option += "}";


            return option;


        }



        /// <summary>
        /// Reads the two-slot list written by SaveViewState, so the slot order here must match it:
        /// slot 0 is the base state and slot 1 is the extension collection.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            ArrayList vsList = savedState as ArrayList;
            base.LoadViewState(vsList[0]);
            // Slot 1 is null when the collection did not exist at save time, so in that case the
            // collection is not created here.
            if (vsList[1] != null)
                ((IStateManager)Extensions).LoadViewState(vsList[1]);

        }

        /// <summary>
        /// Slot 1 is null rather than an empty state when Extensions was never read, so saving does
        /// not create the collection.
        /// </summary>
        protected override object SaveViewState()
        {
            return new ArrayList() { 
                    base.SaveViewState(),            
                    (_extensions != null) ? ((IStateManager)_extensions).SaveViewState() : null  
                };
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();

            // A collection that does not exist yet is skipped here; the Extensions getter starts
            // tracking when it creates it later.
            if(_extensions != null)
                ((IStateManager)_extensions).TrackViewState();
        }
    }


    /// <summary>
    /// Represents a collection of the FileUploadExtensionIcon objects
    /// </summary>
    public class FileUploadExtensionIconCollection : ClientObjectCollection
    {

        /// <summary>
        /// Initializes a new instance of the FileUploadExtensionIconCollection object
        /// </summary>
        public FileUploadExtensionIconCollection() { }

        /// <summary>
        /// Initializes a new instance of the FileUploadExtensionIconCollection object
        /// </summary>
        /// <param name="owner">The Upload control that owns the collection</param>
        public FileUploadExtensionIconCollection(Infragistics.Web.UI.EditorControls.WebUpload owner) : base(owner) { }

        /// <summary>
        /// Adds a new item to the list
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(FileUploadExtensionIcon item)
        {
            base.Add(item);
        }

        /// <summary>
        /// Find the index in the list of the specified item
        /// </summary>
        /// <param name="item">The item to find</param>
        /// <returns>The index of the item in the list</returns>
        public int IndexOf(FileUploadExtensionIcon item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Inserts a new item into the list at a specified index
        /// </summary>
        /// <param name="index">The index at which the item will be positioned</param>
        /// <param name="item">The item to insert.</param>
        public void Insert(int index, FileUploadExtensionIcon item)
        {
            base.Insert(index, item);
        }

        /// <summary>
        /// Determine if a specified item is contained in the collection
        /// </summary>
        /// <param name="item">The item to find</param>
        /// <returns>TRUE if the item is in the list; otherwise false.</returns>
        public bool Contains(FileUploadExtensionIcon item)
        {
            return base.Contains(item);
        }

        /// <summary>
        /// Remove a specified item from the collection
        /// </summary>
        /// <param name="item">The item to remove</param>
        public void Remove(FileUploadExtensionIcon item)
        {
            base.Remove(item);
        }

        /// <summary>
        /// Gets/sets the FileUploadExtensionIcon object at a specified index.
        /// </summary>
        public FileUploadExtensionIcon this[int index]
        {
            get
            {
                // The cast fails if the list holds an item of another type at this index.
                return (FileUploadExtensionIcon)this.List[index];
            }
            set
            {
                // Replacing an item removes it and then inserts the new one at the same position,
                // so the other items keep their indexes. The index must already exist, or RemoveAt
                // fails.
                this.RemoveAt(index);
                this.Insert(index, value);
            }
        }

    }

}
