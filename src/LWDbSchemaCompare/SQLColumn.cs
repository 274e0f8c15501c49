/*
 * Holds one SQL column's type, length, scale, numeric precision and datetime precision, and
 * compares it attribute by attribute with another column. For each attribute that differs, it adds
 * a destination-side field difference to the caller's list. The base Column holds the name,
 * default flag, nullability, length and scale. This class adds the type and the two precisions,
 * all stored as doubles. CompareTo returns false if any checked attribute differs.
 */
namespace LWDbSchemaCompare
{
    using System;
    using System.Collections.Generic;

    public class SQLColumn : Column
    {
        /// <summary>
        /// The data type is a number, and it only matches when both columns hold exactly the same
        /// value.
        /// </summary>
        private double type;

        private double numericPrecision;

        private double dateTimePrecision;

        public double Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        public double NumericPrecision
        {
            get
            {
                return this.numericPrecision;
            }

            set
            {
                this.numericPrecision = value;
            }
        }

        public double DateTimePrecision
        {
            get
            {
                return this.dateTimePrecision;
            }

            set
            {
                this.dateTimePrecision = value;
            }
        }
        
        /// <summary>
        /// Length and scale go to the base Column, while type and both precisions are stored here
        /// unchanged.
        /// </summary>
        public SQLColumn(
            string name, 
            bool hasDefault, 
            bool isNullable, 
            double type, 
            double length, 
            double numericPrecision, 
            double scale, 
            double dateTimePrecision) : 
                base(name, hasDefault, isNullable, length, scale)
        {
            this.type = type;
            this.numericPrecision = numericPrecision;
            this.dateTimePrecision = dateTimePrecision;
        }
        
        /// <summary>
        /// Each of the eight attributes is checked on its own, so one column can produce several
        /// entries. For example, a column that differs in both name and length adds two entries and
        /// returns false. Every entry is a Field difference with an empty second argument, tagged
        /// DESTINATION.
        /// </summary>
        public override bool CompareTo(Column c, List<DBDifferences> diffs)
        {
            SQLColumn compareToColumn = c as SQLColumn;
            bool foundMatch = true;

            // If c is null or not an SQLColumn, no attribute is checked, diffs is left untouched
            // and the method returns true.
            if (compareToColumn != null)
            {
                // With no list supplied, entries go to a list that exists only for this call, so
                // only the returned flag reports the outcome.
                if (diffs == null)
                {
                    diffs = new List<DBDifferences>();
                }

                // A name difference does not stop the later checks, and every message uses this
                // column's name.
                if (this.Name != compareToColumn.Name)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field is missing in",
                            DatabaseCategory.DESTINATION));
                }

                if (this.Type != compareToColumn.Type)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field datatype is mismatch in",
                            DatabaseCategory.DESTINATION));
                }

                // The doubles are compared with !=, so a length of 50 against 50.0001 counts as a
                // size mismatch.
                if (this.Length != compareToColumn.Length)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field size is mismatch in",
                            DatabaseCategory.DESTINATION));
                }

                if (this.Scale != compareToColumn.Scale)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field scale is mismatch in",
                            DatabaseCategory.DESTINATION));
                }

                if (this.HasDefault != compareToColumn.HasDefault)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field default value is mismatch in",
                            DatabaseCategory.DESTINATION));
                }

                // The same wording is used whichever of the two columns is the nullable one.
                if (this.IsNullable != compareToColumn.IsNullable)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field is not nullable in",
                            DatabaseCategory.DESTINATION));
                }

                // This reads the other column's private field directly, which C# allows inside the
                // same class; it holds the same value as the NumericPrecision property.
                if (this.numericPrecision != compareToColumn.numericPrecision)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field numeric precision is mismatch in",
                            DatabaseCategory.DESTINATION));
                }

                if (this.dateTimePrecision != compareToColumn.dateTimePrecision)
                {
                    foundMatch = false;
                    diffs.Add(
                        new DBDifferences(
                            EntityType.Field, 
                            string.Empty,
                            "'" + this.Name + "' field datetime precision is mismatch in",
                            DatabaseCategory.DESTINATION));
                }
            }

            return foundMatch;
        }
    }
}
