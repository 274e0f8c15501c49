/*
 * Pairs an XML string with a list of type names, both starting null, with no checks.
 */
using System.Collections.Generic;

namespace Infragistics.Web.UI.Framework.Persistence
{
    public class PersistenceDataXml
    {
        private string _xml;

        public string Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        private List<string> _types;

        public List<string> Types
        {
            get { return _types; }
            set { _types = value; }
        }
    }
}
