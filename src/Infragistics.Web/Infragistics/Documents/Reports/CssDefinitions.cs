/*
 * Loads the embedded CSS property definitions once, on first use of the class, and exposes them
 * both as a table by name and as a list of names in document order.
 */
using System.Collections;
using System.Xml;
using System.IO;

namespace Infragistics.Documents.Reports
{
    internal class CssDefinitions
    {
        static Hashtable keywordsHT;
        static ArrayList keywordsAL;
        static CssDefinitions()
        {
            Stream stream = typeof(CssDefinitions).Assembly.GetManifestResourceStream("Infragistics.Web.UI.GridControls.Export.DocumentsEngine.Styles.Css.xml");
            XmlDocument doc = new XmlDocument();
            // With the resolver cleared, loading fetches no external resources.
            doc.XmlResolver = null;
            doc.Load(stream);
            keywordsHT = new Hashtable();
            keywordsAL = new ArrayList();
            // Each CssProperty element becomes a CssAttributeInfo; a repeated name overwrites its
            // table entry but appears twice in the list.
            foreach (object obj in doc.GetElementsByTagName("CssProperty"))
            {
                CssAttributeInfo prop = new CssAttributeInfo((XmlNode)obj);
                keywordsHT[prop.Name] = prop;
                keywordsAL.Add(prop.Name);
            }
        }

        public static Hashtable KeywordsHT
        {
            get
            {
                return keywordsHT;
            }
        }
        public static ArrayList KeywordsAL
        {
            get
            {
                return keywordsAL;
            }
        }
    }
}
