using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;

/// <summary>
/// A column of the filter grid's query (QueryParser): TABLE.FIELD, its alias in the query, its table
/// and the .NET type name of its data; the operators and the values a filter on it may take.
/// </summary>
[Serializable]
public class Column
{
    public string ColumnName { get; set; }
    public string Alias { get; set; }
    public string TableName { get; set; }
    public string DataType { get; set; }

    public Column(string columnName, string alias, string tableName, string dataType)
    {
        ColumnName = columnName;
        Alias = alias;
        TableName = tableName;
        DataType = dataType;
    }

    /// <summary>The comparisons for the column's type: text starts with, equals or differs.</summary>
    public List<Operator> SelectOperators()
    {
        List<Operator> operators = new List<Operator>();
        operators.Add(new Operator("=", "Equal to"));
        operators.Add(new Operator("<>", "Not equal to"));
        if (DataType == "System.String")
        {
            operators.Add(new Operator("like", "Starts with"));
        }
        else if (DataType != "System.Boolean")
        {
            operators.Add(new Operator("<", "Less than"));
            operators.Add(new Operator("<=", "Less than or equal to"));
            operators.Add(new Operator(">", "Greater than"));
            operators.Add(new Operator(">=", "Greater than or equal to"));
        }
        return operators;
    }

    /// <summary>The distinct values of the column, in a column named as the field.</summary>
    public DataTable SelectValues(string dbName)
    {
        string fieldName = ColumnName.Substring(ColumnName.IndexOf(".") + 1).Trim();
        Database database = ((LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"]).CreateDatabase();
        return database.ExecuteDataSet(CommandType.Text,
            "SELECT DISTINCT " + fieldName + " FROM " + TableName + " ORDER BY " + fieldName).Tables[0];
    }
}

/// <summary>A comparison of the filter grid: its SQL (Expression) and its caption (Text).</summary>
[Serializable]
public class Operator
{
    public string Expression { get; set; }
    public string Text { get; set; }

    public Operator(string expression, string text)
    {
        Expression = expression;
        Text = text;
    }
}
