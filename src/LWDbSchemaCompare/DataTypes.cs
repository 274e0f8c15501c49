/*
 * Defines an abstract column description that holds a name, length, scale, default flag and
 * nullability, and leaves comparison to each database-specific subclass. The Oracle subclass adds
 * a type string and a data precision. Its CompareTo checks each attribute against another Oracle
 * column one at a time and appends one difference entry per mismatch to a caller-supplied list. It
 * returns false when any attribute differs.
 */
using System;
using System.Collections.Generic;

namespace LWDbSchemaCompare
{
    /// <summary>
    /// Holds the attributes shared by every column kind; derived classes decide how two columns are
    /// compared.
    /// </summary>
    public abstract class Column
    {
        private String name;
        /// <summary>
        /// Length and scale are doubles that CompareTo compares with exact equality, so 10 and 10.0
        /// match but 10 and 10.5 do not.
        /// </summary>
        private double length, scale;
        private bool hasDefault, isNullable;

        /// <summary>
        /// To be defined in each database column class
        /// </summary>
        /// <param name="c">Column to compare with</param>
        /// <param name="diffs">Empty List items to add the column differences</param>
        /// <returns>True when objects are matching</returns>
        public abstract bool CompareTo(Column c, List<DBDifferences> diffs);

        #region "Properties"
        /// <summary>
        /// Protected, so only derived classes construct it; values are stored exactly as given,
        /// with no validation.
        /// </summary>
        protected Column(string name, bool hasDefault, bool isNullable, double length, double scale)
        {
            this.name = name;
            this.hasDefault = hasDefault;
            this.isNullable = isNullable;
            this.length = length;
            this.scale = scale;
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }
        public double Scale
        {
            get { return this.scale; }
            set { this.scale = value; }
        }
        public bool HasDefault
        {
            get { return this.hasDefault; }
            set { this.hasDefault = value; }
        }
        public bool IsNullable
        {
            get { return this.isNullable; }
            set { this.isNullable = value; }
        }
        #endregion
    }

    public class OracleColumn : Column
    {
        /// <summary>
        /// Compared with string inequality, which is ordinal and case-sensitive, so "NUMBER"
        /// against "number" counts as a datatype mismatch.
        /// </summary>
        private String type;
        private double dataPrecision;

        #region "Properties"
        public String Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public double DataPrecision
        {
            get { return this.dataPrecision; }
            set { this.dataPrecision = value; }
        }
        #endregion

        /// <summary>
        /// Defines column metadata for Oracle
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="hasDefault">Has default</param>
        /// <param name="isNullable">Nullable</param>
        /// <param name="type">Type</param>
        /// <param name="length">Length</param>
        /// <param name="dataPrecision">Precision</param>
        /// <param name="scale">Scale</param>
        public OracleColumn(String name, bool hasDefault, bool isNullable, String type, double length, double dataPrecision, double scale)
            : base(name, hasDefault, isNullable, length, scale)
        {
            this.type = type;
            this.dataPrecision = dataPrecision;
        }

        /// <summary>
        /// Compare this Column to another
        /// </summary>
        /// <param name="c">Column to compare with</param>
        /// <param name="diffs">Empty List items to add the column differences</param>
        /// <returns>True when objects are matching</returns>
        public override bool CompareTo(Column c, System.Collections.Generic.List<DBDifferences> diffs)
        {
            // When c is null or not an OracleColumn, o is null, all checks are skipped and the
            // method returns true without adding any entry.
            OracleColumn o = c as OracleColumn;
            // Starts as a match; each failing check sets it to false and nothing sets it back.
            bool retstr = true;
            if (o != null)
            {
                if (diffs == null)
                {
                    diffs = new System.Collections.Generic.List<DBDifferences>();
                }

                // The checks are separate ifs, not else-ifs, so one call can add several entries:
                // a column that differs in both name and type adds two entries and returns false.
                if (this.Name != o.Name)
                {
                    retstr = false;
                    // Each entry uses an empty second argument and the DESTINATION category, and
                    // its message quotes this column's name, not the other column's.
                    diffs.Add(new DBDifferences(EntityType.Field, String.Empty, "'" + this.Name + "' field is missing in", DatabaseCategory.DESTINATION));
                }
                if (this.Type != o.Type)
                    {
                        retstr = false;
                        diffs.Add(new DBDifferences(EntityType.Field, String.Empty, "'" + this.Name + "' field datatype is mismatch in", DatabaseCategory.DESTINATION));
                    }
                if (this.Length != o.Length)
                {
                    retstr = false;
                    diffs.Add(new DBDifferences(EntityType.Field, String.Empty, "'" + this.Name + "' field size is mismatch in", DatabaseCategory.DESTINATION));
                }
                if (this.Scale != o.Scale)
                {
                    retstr = false;
                    diffs.Add(new DBDifferences(EntityType.Field, String.Empty, "'" + this.Name + "' field scale is mismatch in", DatabaseCategory.DESTINATION));
                }
                if (this.HasDefault != o.HasDefault)
                {
                    retstr = false;
                    diffs.Add(new DBDifferences(EntityType.Field, String.Empty, "'" + this.Name + "' field default value is mismatch in", DatabaseCategory.DESTINATION)); 
                }
                // The same message is used whichever side is nullable.
                if (this.IsNullable != o.IsNullable)
                {
                    retstr = false;
                    diffs.Add(new DBDifferences(EntityType.Field, String.Empty, "'" + this.Name + "' field is not nullable in", DatabaseCategory.DESTINATION));
                }

                // Reads the other object's private field directly, which is allowed because
                // private access is per class, not per instance.
                if (this.dataPrecision != o.dataPrecision)
                {
                    retstr = false;
                    diffs.Add(new DBDifferences(EntityType.Field, String.Empty, "'" + this.Name + "' field data precision is mismatch in", DatabaseCategory.DESTINATION));
                }
            }
            return retstr;
        }
    }
}
