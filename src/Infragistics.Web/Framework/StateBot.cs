/*
 * Acts as a UIObject whose saving and loading of client objects and collections goes to an
 * IClientState control when one is given, and to the UIObject base otherwise; positional and
 * occasional properties go to both. Static helpers flatten dirty StateBag entries into a key/value
 * list and read them back. Others pack several DefaultableBoolean and bool settings into one
 * integer, two bits per flag, and read them out again. RenderProperty writes a single value as a
 * comma-terminated JavaScript literal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using Infragistics.Web.UI;

namespace Infragistics.Web.UI.Framework
{
	/// <summary>
	/// Provides the infractructure necessary for handling State of the WebControl derived objects.
    /// Right now StateBot does two things: provides UI childstates to the control and provides state serialization.
	/// </summary>
    public class StateBot : UIObject
	{
        /// <summary>
        /// Returned by the PropCount override, so the base works with the count given to the
        /// constructor rather than its own.
        /// </summary>
        private int _propCount;
		private IClientState _control;

		public const string CLIENTADDRESS = "adr";

        protected internal const string newLine = "\r\n";
		protected const string quotes = "\"";
		protected const string quotecomma = "\",";
		protected const string comma = ",";
		protected const string openBracket = "[";
		protected const string closeBracket = "]";

		public StateBot() : base()
		{
            // The parameterless form keeps the base class's count and has no control, so every
            // state call falls through to the base.
            _propCount = base.PropCount;
        }


		public StateBot(IClientState control, int propCount, bool trackViewState) : base(propCount, trackViewState)
        {
            _propCount = propCount;
			_control = control;
        }

		protected override int PropCount
		{
		    get { return _propCount; }
		}

		#region State

        /// <summary>
        /// Called during rendering to save the client objects, delegating to the control when one is set.
        /// </summary>
        /// <param name="propertyObjectList"></param>
        protected override void SaveClientObjects(ArrayList propertyObjectList)
        {
			// Objects and collections go to either the control or the base, never to both.
			if (_control != null)
				_control.SaveClientObjects(propertyObjectList);
			else
				base.SaveClientObjects(propertyObjectList);
        }

        /// <summary>
        /// Called during rendering to save the state to client to be restored later.  
        /// </summary>
        /// <param name="collectionList"></param>
        protected override void SaveClientCollections(ArrayList collectionList)
        {
			if (_control != null)
				_control.SaveClientCollections(collectionList);
			else
				base.SaveClientCollections(collectionList);
        }


        protected override void LoadClientCollections(object[] collections)
        {
			if (_control != null)
				_control.LoadClientCollections(collections);
			else
				base.LoadClientCollections(collections);
        }

        protected override int LoadClientObjects(object[] objects)
        {
            if (_control != null)
                return _control.LoadClientObjects(objects);
            return base.LoadClientObjects(objects);
        }
        
        protected override void LoadPositionalProperties(object[] values)
        {
			// A null array skips both readers; otherwise the control reads the values first and
			// the base then reads the same array.
			if (values == null)
				return;
			if (_control != null)
			{
				_control.LoadPositionalProperties(values);
				base.LoadPositionalProperties(values);
			}
			else
				base.LoadPositionalProperties(values);
        }

        protected override void LoadOccasionalProperties(Dictionary<string, object> props)
        {
			// Same order as LoadPositionalProperties: control first, then base, and nothing at all
			// on null.
			if (props == null)
				return;
			if (_control != null)
			{
				_control.LoadOccasionalProperties(props);
				base.LoadOccasionalProperties(props);
			}
			else
				base.LoadOccasionalProperties(props);
        }

		#endregion //State

		#region ViewState

        /// <summary>
        /// Returns null for a missing bag or when no entry is dirty; otherwise a flat list that
        /// alternates an IndexedString key and its value, so two dirty entries give four elements.
        /// </summary>
        internal static object SaveViewState(StateBag viewState)
        {
            if (viewState == null)
            {
                return null;
            }

            ArrayList list = null;
            if (viewState.Count != 0)
            {
                IDictionaryEnumerator e = viewState.GetEnumerator();
                while (e.MoveNext())
                {
                    StateItem item = (StateItem)e.Value;
                    if (item.IsDirty)
                    {
                        if (list == null)
                        {
                            list = new ArrayList();
                        }
                        list.Add(new IndexedString((string)e.Key));
                        list.Add(item.Value);
                    }
                }
            }
            return list;
        }

        internal static void LoadViewState(StateBag viewState, object state)
        {
            if (state != null)
            {
                ArrayList list = (ArrayList)state;
                // Steps through the list two elements at a time, matching the layout SaveViewState
                // writes, and adds each key back to the bag.
                for (int i = 0; i < list.Count; i += 2)
                {
                    string key = ((IndexedString)list[i]).Value;
                    object value = list[i + 1];
                    viewState.Add(key, value);
                }
            }
        }

		#region Flag calculate/check methods

		internal static int CalculateFlags(
			DefaultableBoolean visible, 
			DefaultableBoolean enabled, 
			DefaultableBoolean selectable,
			bool selected,
			DefaultableBoolean hoverable,
			bool hovered,
			DefaultableBoolean editable, 
			DefaultableBoolean focusable,
			bool focused,
			DefaultableBoolean draggable, 
			DefaultableBoolean droppable, 
			DefaultableBoolean kbNav
			)
		{
			// Sums the contributions from the two CalculateFlag overloads, one per setting;
			// CheckFlag and its wrappers read each one back.
			return 0 + 
                CalculateFlag(ClientUIFlags.Visible, visible) + 
                CalculateFlag(ClientUIFlags.Enabled, enabled) + 
                CalculateFlag(ClientUIFlags.Selectable, selectable) + 
                CalculateFlag(ClientUIFlags.Selected, selected) + 
                CalculateFlag(ClientUIFlags.Hoverable, hoverable) + 
                CalculateFlag(ClientUIFlags.Hovered, hovered) + 
                CalculateFlag(ClientUIFlags.Editable, editable) + 
                CalculateFlag(ClientUIFlags.Focusable, focusable) + 
                CalculateFlag(ClientUIFlags.Focused, focused) + 
                CalculateFlag(ClientUIFlags.Draggable, draggable) + 
                CalculateFlag(ClientUIFlags.Droppable, droppable) + 
                CalculateFlag(ClientUIFlags.KBNavigable, kbNav);
		}

		internal static int CalculateFlag(ClientUIFlags flag, DefaultableBoolean val)
		{
			// Multiplies the flag by half the enum's integer value: an integer of 1 gives the
			// half-flag bit, which CheckFlag reads as True; 2 gives the full flag bit, read as
			// False; 0 gives nothing.
			return (int)((int)flag * .5 * (int)val);
		}

		internal static int CalculateFlag(ClientUIFlags flag, bool val)
		{
		    // A true bool sets the full flag bit, the one CheckFlag reports as False;
		    // CheckBoolFlag reverses this mapping.
		    if (!val) return 0;
			return (int)flag;
		}

		internal static DefaultableBoolean CheckFlag(int flags, ClientUIFlags flag)
		{
			// For a flag of 8, flags holding 4 but not 8 give True, flags holding 8 give False
			// whether or not 4 is set, and flags holding neither give NotSet.
			DefaultableBoolean ret = DefaultableBoolean.NotSet;
				
			int falseFlagVal = (int)flag;
			int trueFlagVal = (int)((int)flag * .5);
			int falseRes = flags & (int)falseFlagVal;
			int trueRes = flags & (int)trueFlagVal;

			if (trueRes != 0 && falseRes == 0)
				ret = DefaultableBoolean.True;
			else if (falseRes != 0)
				ret = DefaultableBoolean.False;

			return ret;
		}
		internal static bool CheckBoolFlag(int flags, ClientUIFlags flag)
		{
			// True exactly when the full flag bit is set, matching what CalculateFlag(flag, bool)
			// writes for true.
			return CheckFlag(flags, flag) == DefaultableBoolean.False ? true : false;
		}

		internal static DefaultableBoolean CheckDBFlag(int flags, ClientUIFlags flag)
		{
			return CheckFlag(flags, flag);
		}

		internal static int CheckFlagValueBool(int flags, ClientUIFlags flag)
		{
			// Only the full flag bit, so the result is nonzero exactly when a bool written by
			// CalculateFlag was true.
			return flags & (int)flag;
		}
		internal static int CheckFlagValueDB(int flags, ClientUIFlags flag)
		{
			// Returns both bits of the flag as they stand in flags; for a flag of 8 the result is
			// 0, 4, 8 or 12.
			return (flags & (int)((int)flag * .5)) + (flags & (int)flag);
		}

        #endregion //Flag calculate/check methods
		#endregion ViewState

        #region Static Rendering methods + helper variables

		/// <summary>
		/// Appends one value and then a comma, so successive calls build a comma-separated list
		/// with a trailing comma. Booleans become 1 or 0, Unit values become quoted text, and other
		/// non-null values go through JavaScriptSerializer.
		/// </summary>
		public static void RenderProperty(object prop, StringBuilder buffer, bool renderNulls)
		{
			if (prop is bool)
			{
				buffer.Append(((bool)prop) ? "1" : "0");
                buffer.Append(comma);
			}
			else if (prop is DateTime)
			{
				DateTime utcDate = ((DateTime)prop).ToUniversalTime();
                // Milliseconds from jsDefaultDate to the UTC time, the number a JavaScript Date
                // constructor takes.
                TimeSpan diff = new TimeSpan(utcDate.Ticks - jsDefaultDate.Ticks);
				buffer.Append("new Date(").Append(diff.TotalMilliseconds).Append(")").Append(comma);
			}
			else if (prop is Unit) 
			{
				buffer.Append(quotes);
				buffer.Append(prop.ToString());
				buffer.Append(quotes);
				buffer.Append(comma);
			}
			else if (prop == null)
			{
				// Without renderNulls a null leaves only the comma, an empty slot that keeps later
				// values in their positions.
				if (renderNulls)
					buffer.Append("null");
				buffer.Append(comma);
			}
			else
			{
				JavaScriptSerializer serializer = new JavaScriptSerializer();
				serializer.MaxJsonLength = int.MaxValue;	//Maximum length of a JSON string
				buffer.Append(serializer.Serialize(prop));
                buffer.Append(comma);
			}
		}
        /// <summary>
        /// Only its Ticks are used in the Date conversion above.
        /// </summary>
        protected static DateTime jsDefaultDate = new DateTime(1970, 1, 1);
        #endregion //Static Rendering methods + helper variables
	}
}
