/*
 * Reads and writes the SPECMASTER table of specification definitions through the shared Spec row
 * object. Unlike SampleSpecs, its AddSpecs and LoadSpecs ignore Use_62_Platform and depend only on
 * the connection given to the constructor, kept in this class's own field. AddSpecs inserts each
 * entry of TheSpecs.TheSpecList, and LoadSpecs appends one entry per SPECMASTER row. Both clear
 * the connection field when they finish, so one instance does this work once. The two Validate
 * overloads return fixed values.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Globalization;

namespace ElroVel
{
    public class SpecMaster : SpecEngine
    {
        /// <summary>
        /// Kept apart from SpecEngine's private field; this is the copy each method reads and then
        /// clears.
        /// </summary>
        private Database theConnection;

        /// <summary>
        /// The base constructor also runs the USE_62_PLATFORM check, though nothing in this class
        /// reads the result.
        /// </summary>
        public SpecMaster(Database theConnection)
            : base(theConnection)
        {
            this.TheConnection = theConnection;
        }

        public Database TheConnection
        {
            get { return theConnection; }
            set { theConnection = value; }
        }

        /// <summary>
        /// Returns true after inserting every entry, including when the list is empty, and false
        /// when no connection is held. Null strings are bound as empty strings, and VIOLTYPE is
        /// written from SpecMasterVIOLTYPE, not from Spec.VIOLTYPE.
        /// </summary>
        public override bool AddSpecs()
        {
            string strSql = string.Empty;

            try
            {
                if (theConnection != null)
                {
                    try
                    {
                        for (int specMasterIdx = 0; specMasterIdx < TheSpecs.TheSpecList.Count; specMasterIdx++)
                        {
                            // The statement text is the same for every entry; its placeholders are
                            // built with BuildParameterName from the bare names bound below.
                            strSql = "INSERT INTO SPECMASTER " +
                                           "(SPECNAME, SPECTYPE, UIDESCRIPTION, PRIORITY, SEVERITY, VIOLTYPE) VALUES " +
                                           "(" + theConnection.BuildParameterName("SPECNAME") + "," + theConnection.BuildParameterName("SPECTYPE") +
                                           "," + theConnection.BuildParameterName("UIDESCRIPTION") + "," + theConnection.BuildParameterName("PRIORITY") +
                                           "," + theConnection.BuildParameterName("SEVERITY") + "," + theConnection.BuildParameterName("VIOLTYPE") + ")";
                            using (DbCommand cmd = theConnection.GetSqlStringCommand(strSql))
                            {
                                theConnection.AddInParameter(cmd, "SPECNAME", DbType.String, TheSpecs.TheSpecList[specMasterIdx].SpecName ?? string.Empty);
                                theConnection.AddInParameter(cmd, "SPECTYPE", DbType.String, TheSpecs.TheSpecList[specMasterIdx].SpecType ?? string.Empty);
                                theConnection.AddInParameter(cmd, "UIDESCRIPTION", DbType.String, TheSpecs.TheSpecList[specMasterIdx].UIDesc ?? string.Empty);
                                theConnection.AddInParameter(cmd, "PRIORITY", DbType.Int32, TheSpecs.TheSpecList[specMasterIdx].Priority);
                                theConnection.AddInParameter(cmd, "SEVERITY", DbType.String, TheSpecs.TheSpecList[specMasterIdx].Severity ?? string.Empty);
                                theConnection.AddInParameter(cmd, "VIOLTYPE", DbType.Int32, TheSpecs.TheSpecList[specMasterIdx].SpecMasterVIOLTYPE);
                                theConnection.ExecuteNonQuery(cmd);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Keeps a LASTSQL value that is already set; otherwise records the INSERT
                        // text.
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
                    finally
                    {
                        // After this, further AddSpecs or LoadSpecs calls find no connection:
                        // AddSpecs returns false and LoadSpecs does nothing.
                        if (theConnection != null)
                        {
                            theConnection = null;
                        }
                    }
                    return true;
                }
                return false;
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
            finally
            {
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }
        }

        /// <summary>
        /// Appends one Spec per SPECMASTER row and keeps the existing list entries; the RESULTSPECS
        /// fields of each Spec stay at their defaults.
        /// </summary>
        public override void LoadSpecs()
        {
            if (theConnection != null)
            {
                string strSql = string.Empty;
                try
                {
                    strSql = "SELECT * FROM SPECMASTER";
                    foreach (DataRow dr in theConnection.ExecuteDataSet(CommandType.Text, strSql).Tables[0].Rows)
                    {
                        Spec tempSpec = new Spec();
                        try
                        {
                            // VIOLTYPE is parsed from its string form, so a NULL value becomes an
                            // empty string and throws FormatException, which is tagged and
                            // rethrown.
                            tempSpec.SpecMasterVIOLTYPE = Convert.ToInt32(dr["VIOLTYPE"].ToString(), CultureInfo.CurrentCulture);
                            tempSpec.SpecName = dr["SPECNAME"].ToString();
                            tempSpec.SpecType = dr["SPECTYPE"].ToString();
                            tempSpec.UIDesc = dr["UIDESCRIPTION"].ToString();
                            // Converted from the column object; a NULL PRIORITY throws
                            // InvalidCastException.
                            tempSpec.Priority = Convert.ToInt32(dr["PRIORITY"], CultureInfo.CurrentCulture);
                            tempSpec.Severity = dr["SEVERITY"].ToString();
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
                        // Added only after all six fields have been mapped, so a failing row is
                        // never half-added.
                        TheSpecs.TheSpecList.Add(tempSpec);
                    }
                    return;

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
                finally
                {
                    if (theConnection != null)
                    {
                        theConnection = null;
                    }
                }
            }
        }

        /// <summary>
        /// Always reports false without checking anything.
        /// </summary>
        public override bool Validate()
        {
            return false;
        }

        /// <summary>
        /// Always reports true, whatever table is passed.
        /// </summary>
        public override bool Validate(DataTable dtSpecs)
        {
            return true;
        }
    }
}
