using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using System.Linq;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents a filter condition for text values
	/// </summary>
	public class RuleTextNode : FilteringNode
	{
		/// <summary>
		/// Creates a <see cref="RuleTextNode">RuleTextNode</see> instance
		/// </summary>
		public RuleTextNode()
		{

		}

		/// <summary>
		/// Creates a <see cref="RuleTextNode">RuleTextNode</see> instance with the specified rule and value assigned
		/// </summary>
		/// <param name="rule">Comparison <see cref="Infragistics.Web.UI.GridControls.TextFilterRules">rule</see> to apply to the filtering value</param>
		/// <param name="value">Specified filtering string value</param>
		public RuleTextNode(TextFilterRules rule, string value)
		{
			Rule = rule;
			Value = value;
		}

		#region Properties

		/// <summary>
		/// Comparison <see cref="Infragistics.Web.UI.GridControls.TextFilterRules">rule</see> to apply to the filtering value
		/// </summary>
		[LocalizedDescription("LD_P_ConditionRule")]
		[DefaultValue(TextFilterRules.All)]
		public TextFilterRules Rule
		{
			get
			{
				return (TextFilterRules)GetValue(0, TextFilterRules.All);
			}
			set
			{
				SetValue(0, value);
			}
		}

		/// <summary>
		/// Specified filtering string value
		/// </summary>
		[LocalizedDescription("LD_P_ConditionValue")]
		[DefaultValue("")]
		public string Value
		{
			get
			{
				return GetValue(1, string.Empty);
			}
			set
			{
				SetValue(1, value);
			}
		}

		#endregion Properties

		#region Overrides
		/// <summary>
		/// Returns a String representation of the filtering condition
		/// </summary>
		/// <param name="columnKey">Column from which the value is taken</param>
		/// <param name="isExcelStyleFiltering">Flag indicating whether values should be in Excel-style format</param>
		/// <returns>A string representing the filtering condition</returns>
		public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
		{
			return GetFilterRuleStringInternal(columnKey, false, isExcelStyleFiltering);
		}

		/// <summary>
		/// Returns a String representation of the filtering conditional
		/// </summary>
		/// <param name="columnKey">Column from which the value is taken</param>
		/// <returns>A string representing the filtering condition</returns>
		public override string GetFilterRuleString(string columnKey)
		{
			return GetFilterRuleStringInternal(columnKey, false, false);
		}

		/// <summary>
		/// Shared by the SQL and entity forms; isEntity changes only how the column name is
		/// encoded. allowEmptyVals carries the Excel-style flag, so that mode can still emit a
		/// condition when Value is empty.
		/// </summary>
		private string GetFilterRuleStringInternal(string columnKey, bool isEntity, bool allowEmptyVals)
		{
			// An empty result tells the caller to add no condition. An empty Value means no
			// filter, except for the null rules, which take no operand.
			if (string.IsNullOrEmpty(Value) && !allowEmptyVals && Rule != TextFilterRules.IsNull && Rule != TextFilterRules.IsNotNull)
			{
				return "";
			}

			columnKey = ( isEntity? EntityEncodeColumnName(columnKey) : SQLEncodeColumnName(columnKey) );

			// in this switch we use SQL syntax like 'like' and 'wildcards'
			switch (Rule)
			{
				case TextFilterRules.All:
					// noop we do not filter
					return "";

				case TextFilterRules.BeginsWith:
					return columnKey + " LIKE '" + SQLEncode(Value) + "%'";

				case TextFilterRules.Contains:
					return columnKey + " LIKE '%" + SQLEncode(Value) + "%'";

				case TextFilterRules.DoesNotContain:
					return columnKey + " NOT LIKE '%" + SQLEncode(Value) + "%'";

				case TextFilterRules.DoesNotEqual:
					// Equals and DoesNotEqual use plain comparison rather than LIKE, so wildcard
					// characters need no escaping here. Only single quotes are doubled, after
					// HTML-decoding, e.g. O'Neil becomes O''Neil.
					return columnKey + "<>'" + System.Web.HttpUtility.HtmlDecode(Value).Replace("'", "''") + "'";

				case TextFilterRules.EndsWith:
					return columnKey + " LIKE '%" + SQLEncode(Value) + "'";

				case TextFilterRules.Equals:
					return columnKey + "='" + System.Web.HttpUtility.HtmlDecode(Value).Replace("'", "''") + "'";

				case TextFilterRules.IsNull:
					// The null rules take no operand, so any leftover text is dropped from the
					// node. This means building the string changes the node's state.
					if ( Value != null )
					{
						Value = null;
					}
					
					return columnKey + " IS NULL";

				case TextFilterRules.IsNotNull:
					if ( Value != null )
					{
						Value = null;
					}
				
					return columnKey + " IS NOT NULL";

				default:
					return "";
			}
		}

		/// <summary>
		/// Returns a String representation of the filtering conditional
		/// </summary>
		/// <param name="columnKey">Column from which the value is taken</param>
		/// <param name="caseSensitive">Flag indicating if filter should be case-sensitive</param>
		/// <returns>A string representing the filtering condition</returns>
		public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
		{
			// The LINQ form has no case-insensitive variant, so both cases use it.
			return GetFilterRuleStringLQ(columnKey);
		}

		/// <summary>
		/// Returns a String representation of the filtering conditional
		/// </summary>
		/// <param name="columnKey">Column from which the value is taken</param>
		/// <returns>A string representing the filtering condition</returns>
		public override string GetFilterRuleStringLQ(string columnKey)
		{
			// Uses the same empty-value rule as the SQL form, but there is no Excel-style
			// exception here.
			if (string.IsNullOrEmpty(Value) && Rule != TextFilterRules.IsNull && Rule != TextFilterRules.IsNotNull)
			{
				return "";
			}

			switch (Rule)
			{
				case TextFilterRules.All:
					// noop we do not filter
					return "";

				case TextFilterRules.BeginsWith:
					// Produces a method call on the column with the value inside a double-quoted
					// literal, which is why LinqEncode doubles embedded quotes.
					return columnKey + ".StartsWith(\"" + LinqEncode(Value) + "\")";

				case TextFilterRules.Contains:
					return columnKey + ".Contains(\"" + LinqEncode(Value) + "\")";

				case TextFilterRules.DoesNotContain:
					return "!(" + columnKey + ".Contains(\"" + LinqEncode(Value) + "\"))";

				case TextFilterRules.DoesNotEqual:
					return "!(" + columnKey + ".Equals(\"" + LinqEncode(Value) + "\"))";

				case TextFilterRules.EndsWith:
					return columnKey + ".EndsWith(\"" + LinqEncode(Value) + "\")";

				case TextFilterRules.Equals:
					return columnKey + ".Equals(\"" + LinqEncode(Value) + "\")";

				case TextFilterRules.IsNotNull:
					if (Value != null) {
						Value = null;
					}
					
					return columnKey + "!= null";

				case TextFilterRules.IsNull:
					if ( Value != null )
					{
						Value = null;
					}
					
					return columnKey + "== null";
			
				default:
					return "";
			}
		}

		/// <summary>
		/// Returns a String representation of the filtering conditional
		/// </summary>
		/// <param name="columnKey">Column from which the value is taken</param>
		/// <returns>A string representing the filtering condition</returns>
		public override string GetFilterRuleStringEntity(string columnKey)
		{
			return GetFilterRuleStringInternal(columnKey, true, false);
		}

		private static string LinqEncode(string text)
		{
			// Doubles each double quote, e.g. a"b becomes a""b. A null value is passed through
			// unchanged.
			return text == null ? text : text.Replace("\"", "\"\"");
		}

		/// <summary>
		/// Makes the text match literally inside a LIKE pattern. Example: a[1]% becomes
		/// a[[]1[]][%], and it's becomes it''s.
		/// </summary>
		private string SQLEncode(string text)
		{
			text = System.Web.HttpUtility.HtmlDecode(text);
			// Brackets are escaped before % and * are wrapped. In the reverse order, the brackets
			// added around % would themselves be escaped by this loop.
			if (text.Contains("[") || text.Contains("]"))
			{
				string encoded = string.Empty;
				for (int i = 0; i < text.Length; i++)
				{
					if (text[i] == '[')
					{
						encoded += "[[]";
					}
					else if (text[i] == ']')
					{
						encoded += "[]]";
					}
					else
					{
						encoded += text[i].ToString();
					}
				}
				text = encoded;
			}

			text = text.Replace("'", "''");
			text = text.Replace("%", "[%]");
			text = text.Replace("*", "[*]");
			return text;
		}

		#endregion

		/// <summary>
		/// The number of viewstate properties that this object has.  The base type counts the viewstate
		/// of any private unexposed variables.  The value should include any public viewstate properties plus
		/// the number of viewstate properties of the base class.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				// Matches the two indexed slots in use, Rule at 0 and Value at 1. A new indexed
				// property needs the next slot and a higher count.
				return 2;  //2 private unexposed viewstate variable
			}
		}

		/// <summary>
		/// The method is called to save the viewstate.  The array size must equal
		/// 1 for the base type plus the number of simple viewstate properties
		/// that we are exposing.
		/// </summary>
		protected override object SaveViewState()
		{
			// Entry order must match LoadViewState: base state at 0, Value at 1, Rule at 2.
			return new ArrayList
			{
				base.SaveViewState(), // base
				Value,  // [n+base]: n=0
				Rule  // [n+base]: n=1
			};
		}

		/// <summary>
		/// The method is used to load the viewstate.  It should follow the same
		/// pattern of the SaveViewState method.
		/// </summary>
		protected override void LoadViewState(object state)
		{
			ArrayList ar = (ArrayList)state;

			base.LoadViewState(ar[0]);
			// A null entry leaves the current value in place rather than clearing it.
			if ( ar[1] != null )
			{
				this.Value = (string)ar[1];
			}
			if ( ar[2] != null )
			{
				this.Rule = (TextFilterRules) ar[2];
			}
		}
	}
}
