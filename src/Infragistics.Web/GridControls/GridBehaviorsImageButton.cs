using System;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing.Design;
using System.Web;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Represents a &lt;img&gt; HTML server control that has extended properties usable when used in Gridbehaviors buttonfield.
    /// </summary>
    public class GridBehaviorsImageButton : ImageButton, IStateManager
    {                
        #region [PROPERTIES]

        #region Public


        /// <summary>
        /// Gets/sets the URL of the image to display for this element.
        /// </summary>
        [UrlProperty]
        [Editor("Infragistics.Web.UI.Design.GridBehaviorImageBtnUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public override string ImageUrl
        {
            get
            {
                return base.ImageUrl;
            }
            set
            {
                base.ImageUrl = value;
            }
        }

        /// <summary>
        /// Gets/sets the image to display when a mouse is over this element.
        /// </summary>
        [UrlProperty]
        [Editor( "Infragistics.Web.UI.Design.GridBehaviorImageBtnUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
        public override string HoverImageUrl
        {
            get
            {
                return base.HoverImageUrl;
            }
            set
            {
                base.HoverImageUrl = value;
            }
        }

        /// <summary>
        /// Gets/sets the image to display when the control is pressed.
        /// </summary>
        [UrlProperty]
        [Editor( "Infragistics.Web.UI.Design.GridBehaviorImageBtnUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
        public override string PressedImageUrl
        {
            get
            {
                return base.PressedImageUrl;
            }
            set
            {
                base.PressedImageUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is visible. This property is not used here.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Gets/sets the tooltip for this element. This property is not used here.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override string ToolTip
        {
            get
            {
                return base.ToolTip;
            }
            set
            {
                base.ToolTip = value;
            }
        }        
       
        #endregion Public        

        #endregion [PROPERTIES]

        #region [CTOR]

        /// <summary>
        /// Initializes a new instance of the <see cref="GridBehaviorsImageButton"/> class.
        /// </summary>
        /// <param name="runbot">The related Runbot instance</param>
        /// <param name="markerName">Name of the marker object</param>
        /// <param name="defaultAltText">Default alternative text</param>
        public GridBehaviorsImageButton( RunBot runbot, string markerName, string defaultAltText ) : base( runbot, markerName, defaultAltText )
        {
        }

        #endregion //CTOR

        #region [METHODS]

        public override void Render( HtmlTextWriter writer )
        {
            // ToolTip is overwritten with the render alt text on each render, so a value set
            // beforehand never reaches the output.
            this.ToolTip = this.GetRenderAltText();

            // Set before the base render so the tooltip written matches the alt text.
            base.Render( writer );
        }

        protected override void SaveClientProperties()
        {
            // The base client properties are written first, then the alt text is added as a
            // client-only "altTxt" value.
            base.SaveClientProperties();
            // Uses the same alt text as the tooltip so server and client agree.
            this.WriteClientOnlyProperty( "altTxt", this.GetRenderAltText() );            
        }
                
        #endregion //METHODS
    }
}
