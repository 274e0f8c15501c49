/*
 * Carries one language of the resource file between services: its number, name, description and
 * culture name, each a serialized data member.
 */
using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// A language of the LWI18NRES.xml file.
    /// </summary>
    [DataContract]
    public class LWLanguage
    {
        [DataMember]
        public int LanguageID { get; set; }

        [DataMember]
        public string LanguageName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Culture { get; set; }
    }
}
