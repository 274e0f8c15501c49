using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// A localised string of the LWI18NRES.xml file.
    /// </summary>
    [DataContract]
    public class LWI18N
    {
        [DataMember]
        public int LanguageID { get; set; }

        [DataMember]
        public int StringID { get; set; }

        [DataMember]
        public string LocalText { get; set; }
    }
}
