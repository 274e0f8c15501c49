/*
 * Abstract base shared by SampleSpecs and SpecMaster: it holds the Specs collection that
 * subclasses fill or write out, descriptive fields such as ObjectID and ACode, and the
 * Use_62_Platform flag. The connection constructor sets that flag once, from the cached SYSMGR
 * table in SpecificationEngineDataRepository when that table has the option row, and otherwise by
 * querying the database.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace ElroVel
{
    public abstract class SpecEngine
    {
        /// <summary>
        /// Private to this class; subclasses keep their own connection field, so clearing theirs
        /// leaves this one set.
        /// </summary>
        private Database theConnection;
        private string objectType;
        private string objectID;
        private string aCode;
        private string anlName;
        private string sampleNo;
        private Specs theSpecs;
        private string locCode;

        public abstract bool AddSpecs();

        public abstract void LoadSpecs();

        public abstract bool Validate();

        public abstract bool Validate(DataTable dtSpecs);

        /// <summary>
        /// Starts true, so an engine built without a connection treats the platform as in use; the
        /// connection constructor overwrites it.
        /// </summary>
        private bool bUse_62_Platform = true;
        /// <summary>
        /// Overloaded constructor for Specification Engine
        /// </summary>
        /// <param name="theConnection"></param>
        protected SpecEngine(Database theConnection)
        {
            // Assigned before IsUse62Platform runs, because that method's database fallback reads
            // this field.
            this.theConnection = theConnection;
            theSpecs = new Specs();
            //--Check the database for the system manager platform option
            Use_62_Platform = IsUse62Platform();
        }
        protected SpecEngine()
        {
            theSpecs = new Specs();
        }
        
        public string LocCode
        {
            get { return locCode; }
            set { locCode = value; }
        }

        public string ACode
        {
            get { return aCode; }
            set { aCode = value; }
        }

        public string AnlName
        {
            get { return anlName; }
            set { anlName = value; }
        }

        public string SampleNo
        {
            get { return sampleNo; }
            set { sampleNo = value; }
        }

        public string ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }

        public string ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        public Specs TheSpecs
        {
            get { return theSpecs; }
            set { theSpecs = value; }
        }

        public bool Use_62_Platform
        {
            get { return bUse_62_Platform; }
            set { bUse_62_Platform = value; }
        }

        /// <summary>
        /// Returns true only when SYSMGRBVAL for USE_62_PLATFORM converts to -1; a value of 0 or 1
        /// gives false, and a missing row, a NULL value or no connection also give false. A value
        /// that cannot be converted to an integer throws, tagged with LASTSQL.
        /// </summary>
        public bool IsUse62Platform()
        {
            bool bFlag = false;
            string strSql = string.Empty;
            try
            {
                object use62PlatformValue = null;
                DataRow[] objrows = null;
                if (SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository != null
                    && SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SYSMGR"] != null
                    && SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SYSMGR"].Rows.Count > 0)
                {
                    objrows = SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SYSMGR"].Select("SYSMGROPT = 'USE_62_PLATFORM'");
                }

                // Falls back to the database when the cache lacks the SYSMGR table, has no rows,
                // or has no option row.
                if (objrows != null && objrows.Length > 0)
                {
                    use62PlatformValue = objrows[0]["SYSMGRBVAL"];
                }
                else
                {
                    strSql = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'USE_62_PLATFORM'";
                    if (theConnection != null)
                    {
                        use62PlatformValue = theConnection.ExecuteScalar(CommandType.Text, strSql);
                    }
                }
                // Convert.ToString turns null and DBNull into an empty string, so both skip the
                // integer conversion and leave the flag false.
                if (!(string.IsNullOrEmpty(Convert.ToString(use62PlatformValue))))
                {
                    if (Convert.ToInt32(use62PlatformValue).Equals(-1))
                    {
                        bFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSql);
                }
                else
                    if (ex.Data["LASTSQL"] == null)
                    {
                        ex.Data["LASTSQL"] = strSql;
                    }
                throw ex;
            }
            return bFlag;
        }

    }
}
