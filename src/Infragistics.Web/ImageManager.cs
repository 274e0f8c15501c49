using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Infragistics.Web.UI
{
    /// <summary>
    /// Helper class for managing preloaded images
    /// </summary>
    public class ImageManager
    {
        /// <summary>
        /// Neither array is copied, so changes the caller makes later show up in what is rendered.
        /// </summary>
        private String[] _imageList;
        private String _baseDirectory;
        private IList<String> _auxImages;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseDirectory">Root of the images to be retreived (ie "../someDirectory/")</param>
        /// <param name="imageList">List of images that are to be preloaded</param>
        /// <param name="auxImages">Additional images that are to be preloaded</param>
        public ImageManager(String baseDirectory, String[] imageList, IList<String> auxImages)
        {
            _baseDirectory = baseDirectory;
            _imageList = imageList;
            _auxImages = auxImages;
        }

        /// <summary>
        /// Accessor for the stored image location
        /// </summary>
        /// <param name="index">Index of the image</param>
        /// <returns>Returns an image relative path</returns>
        public string this[int index]
        {
            get
            {
                // Throws when the index is out of range. The list must not be null.
                return _imageList[index];
            }
        }

        /// <summary>
        /// Render the image manager to a writer
        /// </summary>
        /// <param name="writer">Output writer</param>
        /// <param name="clientID">The uniqueID to label the group of preloaded images (should be the same id is the ControlMain UniqueID)</param>
        public void RenderImages(HtmlTextWriter writer, String clientID)
        {
            // Images should be rendered in a hidden div
            writer.AddAttribute(HtmlTextWriterAttribute.Id, clientID + "_Images");
            // The div is hidden so the images load in the background without affecting the page
            // layout.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            foreach (String image in _imageList)
            {
                // The base directory and image name are joined directly, so baseDirectory has to
                // end with a separator, as in "../dir/" plus "a.gif".
                writer.AddAttribute(HtmlTextWriterAttribute.Src, this._baseDirectory + image);

                // An empty alt text marks each image as decorative.
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, String.Empty);

                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
                writer.Write(writer.NewLine);
            }

            writer.RenderEndTag();

            // The auxiliary div is written only when there is at least one auxiliary image. The
            // main div is always written, even if it is empty.
            if(this._auxImages == null || this._auxImages.Count == 0)
                return;

            writer.AddAttribute(HtmlTextWriterAttribute.Id, clientID + "_AuxImages");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            foreach (String image in this._auxImages)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, _baseDirectory + image);

                writer.AddAttribute(HtmlTextWriterAttribute.Alt, String.Empty);

                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
                writer.Write(writer.NewLine);
            }

            writer.RenderEndTag();
        }
    }
}
