/*
 * Defines the serializable description of a stored document object. It has two data-contract
 * enums, for how the document is attached and what it belongs to, and LWDocObjectInfo, whose
 * fields back simple get/set properties. Only properties marked DataMember cross the service
 * boundary. The association type, group ID, modification date, modified-by and HSec arrive at the
 * other side as default values.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PRILETOR.LWServiceDataContracts;

namespace LWSampleServiceContracts
{    
    /// <summary>
    /// Each value carries EnumMember because the data contract serializer only sends enum values
    /// that are marked so.
    /// </summary>
    [DataContract(Namespace = "http://priletor.com")]
    public enum DocumentObjectAssociationType
    {
        [EnumMember]
        Linked,
        [EnumMember]
        Embedded
    }

    [DataContract(Namespace = "http://priletor.com")]
    public enum LWObjectType
    {
        [EnumMember]
        ANALYSIS,
        [EnumMember]
        LOCATION,
        [EnumMember]
        SAMPLE,
        [EnumMember]
        GROUP,
    }

    /// <summary>
    /// Container class containing LW doc or object information
    /// </summary>
    [DataContract(Namespace = "http://priletor.com")]
    public class LWDocObjectInfo
    {
        string documentDescription;
        string originalFileSpecification;
        /// <summary>
        /// Backs ObjNumber; ObjDescription and ObjSpec likewise expose documentDescription and
        /// originalFileSpecification under different names.
        /// </summary>
        int documentNumber;
        string sampleNo;
        string aCode;
        int compressed;
        string modUser;
        DocumentObjectAssociationType docObjectAssociationType;
        string groupID;
        LWObjectType objectType;
        DateTime modDate;
        int hSec;

        /// <summary>
        /// Has no DataMember, so it isn't serialized and a received instance reads the zero value,
        /// Linked.
        /// </summary>
        public DocumentObjectAssociationType DocObjectAssociationType
        {
            get
            {
                return docObjectAssociationType;
            }
            set
            {
                docObjectAssociationType = value;
            }
        }

        public string GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        [DataMember]
        public string ACode
        {
            get { return aCode; }
            set { aCode = value; }
        }

        [DataMember]
        public string SampleNo
        {
            get { return sampleNo; }
            set { sampleNo = value; }
        }

        [DataMember]
        public int ObjNumber
        {
            get { return documentNumber; }
            set { documentNumber = value; }
        }

        [DataMember]
        public string ObjDescription
        {
            get { return documentDescription; }
            set { documentDescription = value; }
        }

        [DataMember]
        public string ObjSpec
        {
            get { return originalFileSpecification; }
            set { originalFileSpecification = value; }
        }

        [DataMember]
        public int Compressed
        {
            get { return compressed; }
            set { compressed = value; }
        }

        [DataMember]
        public LWObjectType ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        public DateTime ModificationDate
        {
            get { return modDate; }
            set { modDate = value; }
        }

        public string ModifiedBy
        {
            get { return modUser; }
            set { modUser = value; }
        }

        public int HSec
        {
            get { return hSec; }
            set { hSec = value; }
        }

        /// <summary>
        /// Carries an LWUser along with the document info; it is serialized, so LWUser must be a
        /// known data contract type, which the service contract declares.
        /// </summary>
        [DataMember]
        public LWUser TheLWLoginDetails
        {
            get;
            set;
        }
    }
}
