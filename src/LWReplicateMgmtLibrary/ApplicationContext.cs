using System;
using System.Xml.Linq;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class contains all the values that determines the State or Look of the corresponding Panel it is associated with. 
    /// 
    /// In other words, this information is used to set the state of the Panel when it is loaded.
    /// </summary>
    public class ApplicationContext
    {
        /// <summary>
        /// Represents the Enter Key action on the Form.
        /// Values are Right, Down and Left.
        /// </summary>
        public string EnterKeyAction { get; set; }

        /// <summary>
        /// Constructs the Application Context for ReplicateMgmtForm.
        /// </summary>
        public ApplicationContext()
        {           
            // Right is the default so a context that is never loaded still gives the form a
            // defined Enter key action.
            EnterKeyAction = EnterKeyActions.Right.ToString();
        }

        /// <summary>
        /// Stores the state of the form as XML string.
        /// </summary>
        /// <returns>Form Status data as XML String.</returns>
        public string SaveAsXml()
        {
            string applicationContextXMLString = string.Empty;

            // The root is named after the library and the form sits one level below, so
            // LoadFromXml looks for the ReplicateMgmtForm child under whatever root it is given.
            XElement PrileTorUIState = new XElement("LWReplicateMgmtLibrary",            
            new XElement("ReplicateMgmtForm",                             
                         new XAttribute("EnterKeyAction", this.EnterKeyAction)));

            if (PrileTorUIState != null)
            {
                applicationContextXMLString = PrileTorUIState.ToString();
            }

            return applicationContextXMLString;
        }

        /// <summary>
        /// Load the last status of the Replicate Management Form.
        /// </summary>
        /// <param name="applicationContextXMLString">Contains the form status as XML String.</param>
        public void LoadFromXml(string applicationContextXMLString)
        {
            // Parse throws on a null, empty or malformed string, so callers must pass a saved
            // context.
            XElement e = XElement.Parse(applicationContextXMLString);

            if (e != null)
            {
                // A root without a ReplicateMgmtForm child leaves the default or earlier action in
                // place; an element without the EnterKeyAction attribute throws instead.
                if (e.Element("ReplicateMgmtForm") != null)
                {
                    EnterKeyAction = e.Element("ReplicateMgmtForm").Attribute("EnterKeyAction").Value;
                }
            }
        }
    }
}
