/*
 * Declares shared server-side types: kinds of business objects, a sort direction, how a document
 * is tied to an object, load options for analyses and locations, a list contract for default
 * loading and XML round-tripping, and an audit entry shape holding an old value, a new value and a
 * reason.
 */
using System.ComponentModel;
using System.Data.Common;
using System.Xml.Linq;
using LWBusinessLayer;
using LWPlatform;
using LWStateManagement;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public enum ObjectType : int { Analysis, Location, Sample, Group, GroupType, Replicate, Analyte, Project }

    public enum SortOrder
    {
        None,
        Ascending, //ASC
        Descending //DESC
    }
    public enum DocumentObjectAssociationType
    {
        IMPORTED,
        LINKED
    }
    public enum AnalysisLoadOptions
    {
        DefaultAnlAll = 0,
        DefaultAnlHeader = 2,
        DefaultAnlSpecInfo = 4,
        DefaultAnlNone = 8,
    }

    public interface ILWListOperations
    {
        void LoadDefault();
        XElement WriteToXML();
        bool LoadFromXML(XElement ele);
    }

    /// <summary>
    /// Each non-zero value is a single bit, so options can be combined with bitwise OR.
    /// DefaultLocAll has its own bit (0x80) and is not the OR of the other bits, and DefaultLocNone
    /// is zero.
    /// </summary>
    [DefaultValue(DefaultLocAll)]
    public enum LocCodeLoadOptions
    {
        DefaultLocNone = 0,

        DefaultLocHeader = 0x00001,

        DefaultLocUserFields = 0x00002,

        DefaultLocComments = 0x00004,

        DefaultLocSpecialInfo = 0x00008,

        DefaultLocTests = 0x000010,

        DefaultLocTestBottles = 0x000020,

        DefaultLocMailList = 0x0000040,

        DefaultLocAll = 0x0000080
    }
    public interface AuditLogData
    {
        object OldValue { get; set; }
        object NewValue { get; set; }
        string Reason { get; set; }
    }

}
