using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    /// <summary>
    /// One address of a sample's mail list (a LABOBJMAILLIST row): its number, document and address
    /// type, primary flag, the named list it came from and the list's own user fields. A change to
    /// any of them marks the address for saving.
    /// </summary>
    public class MailListAddress
    {
        private int mlrNum;
        private string docType;
        private string addrType;
        private bool primary;
        private string mlReference;
        private MailListAddressUserFields mailUserFields;
        private readonly UserInfo uInfo;
        private readonly Database theConnection;

        public int MLRNum
        {
            get { return mlrNum; }
            set { if (mlrNum != value) { mlrNum = value; PropModifiedFlag = true; } }
        }

        public string DocType
        {
            get { return docType; }
            set { if (docType != value) { docType = value; PropModifiedFlag = true; } }
        }

        public string AddrType
        {
            get { return addrType; }
            set { if (addrType != value) { addrType = value; PropModifiedFlag = true; } }
        }

        public bool Primary
        {
            get { return primary; }
            set { if (primary != value) { primary = value; PropModifiedFlag = true; } }
        }

        public string MlReference
        {
            get { return mlReference; }
            set { if (mlReference != value) { mlReference = value; PropModifiedFlag = true; } }
        }

        public MailListAddressUserFields MailUserFields
        {
            get { return mailUserFields; }
            set { mailUserFields = value; PropModifiedFlag = true; }
        }

        public Database TheConnection
        {
            get { return theConnection; }
        }

        internal bool PropModifiedFlag { get; set; }

        private MailListAddress()
        {
        }

        public MailListAddress(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            docType = string.Empty;
            addrType = string.Empty;
            mlReference = string.Empty;
            mailUserFields = new MailListAddressUserFields(uInfo, theConnection);
        }

        /// <summary>
        /// An address of a saved sample: its user fields are read from the sample's row of the same
        /// number.
        /// </summary>
        public MailListAddress(int mlrNum, string docType, string addrType, bool primary, string sampleNo, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            this.mlrNum = mlrNum;
            this.docType = docType;
            this.addrType = addrType;
            this.primary = primary;
            mailUserFields.Load(sampleNo, mlrNum);
        }
    }
}
