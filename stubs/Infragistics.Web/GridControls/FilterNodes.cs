// Stand-in (stubs/Infragistics.Web): the filter conditions of number, date and boolean columns
// that 063's Filtering and ColumnFilter create and read (063 has only RuleTextNode, which these
// follow). A condition is a rule and a value; GetFilterRuleString gives it as a DataView
// RowFilter expression, which the stand-in's data layer applies. The LINQ/Entity forms are only
// used with query adapters, which the stand-in never creates; they give the same comparison in
// C# syntax.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Web.UI.GridControls
{
    public enum NumericFilterRules
    {
        All,
        Equals,
        DoesNotEqual,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        IsNull,
        IsNotNull
    }

    public enum DateTimeFilterRules
    {
        All,
        Equals,
        DoesNotEqual,
        Before,
        After,
        IsNull,
        IsNotNull
    }

    public enum BooleanFilterRules
    {
        All,
        True,
        False,
        IsNull,
        IsNotNull,
        IsNotTrue,
        IsNotFalse
    }

    /// <summary>A comparison of a number column with a value.</summary>
    public class RuleNumberNode : FilteringNode
    {
        public RuleNumberNode()
        {
        }

        [DefaultValue(NumericFilterRules.All)]
        public NumericFilterRules Rule
        {
            get { return GetValue(0, NumericFilterRules.All); }
            set { SetValue(0, value); }
        }

        /// <summary>The value compared with; NaN when none is set.</summary>
        public double Value
        {
            get { return GetValue(1, double.NaN); }
            set { SetValue(1, value); }
        }

        protected override int PropCount
        {
            get { return 2; }
        }

        private string Literal
        {
            get { return this.Value.ToString("R", CultureInfo.InvariantCulture); }
        }

        private string Build(string column, string equals, string notEquals, string nullLiteral)
        {
            switch (this.Rule)
            {
                case NumericFilterRules.IsNull:
                    return nullLiteral == null ? column + " IS NULL" : column + equals + nullLiteral;
                case NumericFilterRules.IsNotNull:
                    return nullLiteral == null ? column + " IS NOT NULL" : column + notEquals + nullLiteral;
            }
            if (this.Rule == NumericFilterRules.All || double.IsNaN(this.Value))
                return string.Empty;
            switch (this.Rule)
            {
                case NumericFilterRules.Equals: return column + equals + this.Literal;
                case NumericFilterRules.DoesNotEqual: return column + notEquals + this.Literal;
                case NumericFilterRules.GreaterThan: return column + ">" + this.Literal;
                case NumericFilterRules.GreaterThanOrEqualTo: return column + ">=" + this.Literal;
                case NumericFilterRules.LessThan: return column + "<" + this.Literal;
                case NumericFilterRules.LessThanOrEqualTo: return column + "<=" + this.Literal;
                default: return string.Empty;
            }
        }

        public override string GetFilterRuleString(string columnKey)
        {
            return Build(SQLEncodeColumnName(columnKey), "=", "<>", null);
        }

        public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
        {
            return GetFilterRuleString(columnKey);
        }

        public override string GetFilterRuleStringLQ(string columnKey)
        {
            return Build(columnKey, "==", "!=", "null");
        }

        public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
        {
            return GetFilterRuleStringLQ(columnKey);
        }

        public override string GetFilterRuleStringEntity(string columnKey)
        {
            return Build(EntityEncodeColumnName(columnKey), "=", "<>", null);
        }
    }

    /// <summary>A comparison of a date column with a day.</summary>
    public class RuleDateNode : FilteringNode
    {
        public RuleDateNode()
        {
        }

        [DefaultValue(DateTimeFilterRules.All)]
        public DateTimeFilterRules Rule
        {
            get { return GetValue(0, DateTimeFilterRules.All); }
            set { SetValue(0, value); }
        }

        /// <summary>The day compared with; DateTime.MinValue when none is set.</summary>
        public DateTime Value
        {
            get { return GetValue(1, DateTime.MinValue); }
            set { SetValue(1, value); }
        }

        protected override int PropCount
        {
            get { return 2; }
        }

        private static string DateLiteral(DateTime value)
        {
            return "#" + value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
        }

        public override string GetFilterRuleString(string columnKey)
        {
            string column = SQLEncodeColumnName(columnKey);
            switch (this.Rule)
            {
                case DateTimeFilterRules.IsNull: return column + " IS NULL";
                case DateTimeFilterRules.IsNotNull: return column + " IS NOT NULL";
            }
            if (this.Rule == DateTimeFilterRules.All || this.Value == DateTime.MinValue)
                return string.Empty;
            // A date matches the whole day.
            string day = DateLiteral(this.Value.Date);
            string next = DateLiteral(this.Value.Date.AddDays(1));
            switch (this.Rule)
            {
                case DateTimeFilterRules.Equals: return "(" + column + ">=" + day + " AND " + column + "<" + next + ")";
                case DateTimeFilterRules.DoesNotEqual: return "(" + column + "<" + day + " OR " + column + ">=" + next + ")";
                case DateTimeFilterRules.Before: return column + "<" + day;
                case DateTimeFilterRules.After: return column + ">=" + next;
                default: return string.Empty;
            }
        }

        public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
        {
            return GetFilterRuleString(columnKey);
        }

        public override string GetFilterRuleStringLQ(string columnKey)
        {
            switch (this.Rule)
            {
                case DateTimeFilterRules.IsNull: return columnKey + " == null";
                case DateTimeFilterRules.IsNotNull: return columnKey + " != null";
            }
            if (this.Rule == DateTimeFilterRules.All || this.Value == DateTime.MinValue)
                return string.Empty;
            string day = string.Format(CultureInfo.InvariantCulture, "DateTime({0},{1},{2})", this.Value.Year, this.Value.Month, this.Value.Day);
            switch (this.Rule)
            {
                case DateTimeFilterRules.Equals: return columnKey + ".Date == " + day;
                case DateTimeFilterRules.DoesNotEqual: return columnKey + ".Date != " + day;
                case DateTimeFilterRules.Before: return columnKey + " < " + day;
                case DateTimeFilterRules.After: return columnKey + ".Date > " + day;
                default: return string.Empty;
            }
        }

        public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
        {
            return GetFilterRuleStringLQ(columnKey);
        }

        public override string GetFilterRuleStringEntity(string columnKey)
        {
            return GetFilterRuleStringLQ(EntityEncodeColumnName(columnKey));
        }
    }

    /// <summary>A test of a boolean column.</summary>
    public class RuleBoolNode : FilteringNode
    {
        public RuleBoolNode()
        {
        }

        [DefaultValue(BooleanFilterRules.All)]
        public BooleanFilterRules Rule
        {
            get { return GetValue(0, BooleanFilterRules.All); }
            set { SetValue(0, value); }
        }

        protected override int PropCount
        {
            get { return 1; }
        }

        private string Build(string column, string equals, string nullTest, string notNullTest)
        {
            switch (this.Rule)
            {
                case BooleanFilterRules.True: return column + equals + "true";
                case BooleanFilterRules.False: return column + equals + "false";
                case BooleanFilterRules.IsNull: return column + nullTest;
                case BooleanFilterRules.IsNotNull: return column + notNullTest;
                case BooleanFilterRules.IsNotTrue: return "(" + column + nullTest + " OR " + column + equals + "false)";
                case BooleanFilterRules.IsNotFalse: return "(" + column + nullTest + " OR " + column + equals + "true)";
                default: return string.Empty;
            }
        }

        public override string GetFilterRuleString(string columnKey)
        {
            return Build(SQLEncodeColumnName(columnKey), "=", " IS NULL", " IS NOT NULL");
        }

        public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
        {
            return GetFilterRuleString(columnKey);
        }

        public override string GetFilterRuleStringLQ(string columnKey)
        {
            return Build(columnKey, " == ", " == null", " != null");
        }

        public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
        {
            return GetFilterRuleStringLQ(columnKey);
        }

        public override string GetFilterRuleStringEntity(string columnKey)
        {
            return Build(EntityEncodeColumnName(columnKey), "=", " IS NULL", " IS NOT NULL");
        }
    }
}
