namespace Infragistics.Web.UI.EditorControls
{
	using System;

	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.Web.UI;
    using System.Drawing.Text;
	using Infragistics.Web.Internal;

	using Infragistics.Web.UI.Framework;

	/// <summary>
	/// This carries the value from before and after a change. Both values are set once at
	/// construction and are read-only.
	/// </summary>
	public class TextEditorValueChangedEventArgs : EventArgs
	{
		
		private object _newValue;
		private object _oldValue;
		
		//-------------------------------------------------------------------------------------
		internal TextEditorValueChangedEventArgs(object newValue, object oldValue)
		{
			this._newValue = newValue;
			this._oldValue = oldValue;			
		}

		//-------------------------------------------------------------------------------------
		/// <summary> Gets </summary>
		public object OldValue
		{
			get { return this._oldValue; }
		}
		
		//-------------------------------------------------------------------------------------
		/// <summary> Gets </summary>
		public object NewValue
		{
			get { return this._newValue; }
		}

	
	}

	public class InvalidDateEventArgs : EventArgs
	{
		private int[] fields;
		private InvalidValueType type;
		/// <summary>
		/// This is overwritten by the constructor, so MinValue is seen only if the field is read
		/// before construction ends.
		/// </summary>
		private DateTime value = DateTime.MinValue;

		//-------------------------------------------------------------------------------------
		internal InvalidDateEventArgs(int[] fields, InvalidValueType type, DateTime value)
		{
			// The array is kept as given, without copying. The accessors below read indexes 0 to 6
			// in the order year, month, day, hours, minutes, seconds, milliseconds, so it needs at
			// least seven elements.
			this.fields = fields;
			this.type = type;
			this.value = value;
		}


		/// <summary>Gets the year in the specified text editor. </summary>
		/// <value> Represents the year part in the text editor control. </value>
		/// 		
		public int Year
		{
			get { return fields[0]; }
		}

		/// <summary>Gets the month in the specified text editor. </summary>
		/// <value> Represents the month part in the text editor control </value>
		/// 		
		public int Month
		{
			get { return fields[1]; }
		}

		/// <summary>Gets the day in the specified text editor. </summary>
		/// <value> Represents the day part in the text control editor control. </value>
		/// 		
		public int Day
		{
			get { return fields[2]; }
		}

		/// <summary>Gets the hours in the specified text editor. </summary>
		/// <value> Represents the hours part in the text control editor control. </value>
		/// 		
		public int Hours
		{
			get { return fields[3]; }
		}

		/// <summary>Gets the minutes in the specified text editor. </summary>
		/// <value> Represents the minutes part in the text control editor control. </value>
		/// 		
		public int Minutes
		{
			get { return fields[4]; }
		}


		/// <summary>Gets the seconds in the specified text editor. </summary>
		/// <value> Represents the minutes part in the text editor control. </value>
		/// 		
		public int Seconds
		{
			get { return fields[5]; }
		}

		/// <summary>Gets the milliseconds in the specified text editor. </summary>
		/// <value> Represents the milliseconds part in the text editor control. </value>
		/// 		
		public int Milliseconds
		{
			get { return fields[6]; }
		}

		/// <summary>Gets the suggested value based on the date input. </summary>
		/// <value> Returns a DateTime value representing the suggested value. </value>
        /// <remarks>
        /// <p class="body">
        /// The SuggestedValue returned by this object may be explicitly modified based on the <b>Type</b> property value.
        /// For example, if the user input "13/03/2008" in a client script DateEditor when the <b>NullText</b> is not set,
        /// the Type property will be <b>OutOfRange</b> while SuggestedValue will be 31/12/2008 12AM. If the value is explicitly
        /// changed to 13/03/2008 within the client script the WebTextEditor server instance will continue to use
        /// the value provided in the initial callback script.
        /// </p>
        /// </remarks>
        public DateTime SuggestedValue
		{
			get { return this.value; }
		}

		/// <summary>Gets the Type of invalid value. </summary>
		/// <value> Specifies the reason of invalid value. </value>
		public InvalidValueType Type
		{
			get { return this.type; }
		}
	}

	public class InvalidNumberEventArgs : EventArgs
	{
		private InvalidValueType type;
		private string text;
		/// <summary>
		/// This is overwritten by the constructor, so NaN remains only when the caller passes NaN.
		/// </summary>
		private double value = Double.NaN;

		//-------------------------------------------------------------------------------------
		internal InvalidNumberEventArgs(string text, InvalidValueType type, double value)
		{
			this.text = text;
			this.type = type;
			this.value = value;
		}


		/// <summary>Gets the Text value in number editor. </summary>
		/// <value> Represents the numeric part in the NumberEditor control. </value>
		/// 		
		public string Text
		{
			get { return text; }
		}

		/// <summary>Gets the suggested numeric value based on input. </summary>
		/// <value> Returns a number representing the suggested value. </value>
		public double SuggestedValue
		{
			get { return this.value; }
		}

		/// <summary>Gets the Type of invalid value. </summary>
		/// <value> Specifies the reason of invalid value. </value>
		public InvalidValueType Type
		{
			get { return this.type; }
		}
	}

	/// <summary id="MultiLineConfiguration">
	/// Multiline specifier factory class controlling the string editor.
	/// </summary>
	public class MultiLine : ObjectBase
	{
		private const string ColumnsID = "A";
		private const string RowsID = "B";
		private const string WrapID = "C";
        private const string OverflowID = "D";
		internal MultiLine(bool trackViewState) : base(trackViewState)
		{
		}

        /// <summary>Gets or sets the display behavior for the text editor control.</summary>
        /// <value> Specifies how the content of the text editor control should behave, if the content will not fit in the
        /// visible width of the text editor control. The default value is <b>ContentOverflow.Auto</b>. In addition to 
        /// text editor overflow you can apply the same behavior to input (that is, the text box inside the text editor) 
        /// by setting the property CssClass of the text editor input (see <see cref="WebTextEditor.Css"/>) to "ig_hidden", 
        /// "ig_scroll", etc. The overflow applies only to the multiline text editor, that is when the property <b>EditorType</b>  
        /// of the text editor is set to EditorType.String and <b>MultiLine</b> is true. The property does not have any effect
        /// when emulating the multiline functionality via the auto growing feature of the text editor.</value>
		[NotifyParentProperty(true)]
		[DefaultValue(ContentOverflow.Auto)]
		[LocalizedDescription("LD_TextEditor_MultiLine_Overflow")]
		public ContentOverflow Overflow
		{
			get
			{
				return (ContentOverflow)this.GetValue(OverflowID, (int)ContentOverflow.Auto);
			}
			set
			{
				this.SetValue(OverflowID, (int)value);
			}
		}

		/// <summary>Gets or sets the number of rows your editor displays.</summary>
		/// <value> This will define the number of rows your editor displays. The default value is <b>2</b>. </value>
		/// <seealso cref="Columns"/>
		/// <seealso cref="Wrap"/>		
		[NotifyParentProperty(true)]
		[DefaultValue(2)]
		[LocalizedDescription("LD_TextEditor_MultiLine_Rows")]
		public int Rows
		{
			get
			{
				return (int)this.GetValue(RowsID, 2);
			}
			set
			{
				SetValue(RowsID, value);
			}
		}

		/// <summary>Gets or set the width in columns of your editor control.</summary>
		/// <value> Use the Columns property to size your editor by the number of characters visible in the text editor. 
		/// The default value is <b>20</b>. The property is supported also when AutoGrowing functionality is in use. </value>
		/// <seealso cref="Rows"/>
		/// <seealso cref="Wrap"/>
		[NotifyParentProperty(true)]
		[DefaultValue(20)]
		[LocalizedDescription("LD_TextEditor_MultiLine_Columns")]
		public int Columns
		{
			get
			{
				return (int)this.GetValue(ColumnsID, 20);
			}
			set
			{
				SetValue(ColumnsID, value);
			}
		}

		/// <summary>Gets or set whether the text wraps within text editor. </summary>
		/// <value> Use Wrap to specify whether to wrap text within text editor.  The property is supported 
		/// also when AutoGrowing functionality is in use. </value>
		/// <seealso cref="Rows"/>
		/// <seealso cref="Columns"/>
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[LocalizedDescription("LD_TextEditor_MultiLine_Wrap")]
		public bool Wrap
		{
			get
			{
				return (bool)this.GetValue(WrapID, true);
			}
			set
			{
				SetValue(WrapID, value);
			}
		}

		#region Overridden Methods

		/// <summary>Does the same thing as the ExportVisualData method except that it returns a string.</summary>
		/// <returns> Returns a string that is a visual representation of what the MultiLine object looks like. </returns>
		public override string ToString()
		{
			// An empty object shows nothing in the designer's property grid. Any data shows the
			// localized "has data" text.
			if (this.IsEmpty) return String.Empty;
			return SR.GetString("LD_HasData");
		}

		public override bool IsEmpty
		{
			get
			{
				// if we are not storing the data - return true
				if (this.IsDataPossible == false)
					return true;

				// These defaults must match the getter defaults (Wrap true, Columns 20, Rows 2,
				// Overflow Auto) so that an untouched object counts as empty and is not persisted.
				return Wrap == true && 
					Columns == 20 &&
					Rows == 2 &&
                    Overflow == ContentOverflow.Auto;

			}
		}

		#endregion //Overridden Methods
	}

	/// <summary id="AutoPostBackFlags">
	/// AutoPostBackFlags
	/// </summary>
	public class TextEditorAutoPostBackFlags : ObjectBase
	{
		private const string ValueChangedID = "A";
		private const string EnterKeyDownID = "B";
		private const string CustomButtonClickID = "C";
		public TextEditorAutoPostBackFlags(bool trackViewState) : base(trackViewState)
		{
		}

		/// <summary>Gets or sets the BackFlags for the ValueChanged client event.</summary>
		/// <value> Gets or sets the BackFlags for the client event. </value>
		[LocalizedDescription("LD_TextEditorAutoPostBackFlags_ValueChanged")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag ValueChanged
		{
			get
			{
				return (AutoPostBackFlag)this.GetValue(ValueChangedID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				this.SetValue(ValueChangedID, (int)value);
			}
		}

		/// <summary>Gets or sets the BackFlags for the EnterKeyDown client event.</summary>
		/// <value> Gets or sets the BackFlags for the client event. </value>
		[LocalizedDescription("LD_TextEditorAutoPostBackFlags_EnterKey")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag EnterKeyDown
		{
			get
			{
				return (AutoPostBackFlag)this.GetValue(EnterKeyDownID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				this.SetValue(EnterKeyDownID, (int)value);
			}
		}

		/// <summary>Gets or sets the BackFlags for the custom button Click client event.</summary>
		/// <value> Gets or sets the BackFlags for the client event. </value>		
		[LocalizedDescription("LD_TextEditorAutoPostBackFlags_CustomButton")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag CustomButtonClick
		{
			get
			{
				return (AutoPostBackFlag)this.GetValue(CustomButtonClickID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				this.SetValue(CustomButtonClickID, (int)value);
			}
		}


		#region Overridden Methods 

		public override bool IsEmpty
		{
			get
			{

				// The object is empty only while all three events keep the default Off.
				return	ValueChanged == AutoPostBackFlag.Off &&
						EnterKeyDown == AutoPostBackFlag.Off &&
						CustomButtonClick == AutoPostBackFlag.Off;
			}
		}
		public override string ToString()
		{
			if (this.IsEmpty) return String.Empty;
			return SR.GetString("LD_HasData");
		}

		#endregion //Overridden Methods 

	}

	/// <summary id="TextEditorButtons">
	/// TextEditorButtons
	/// </summary>
	public class TextEditorButtons : ObjectBase
	{
		private TextImageButton _upperSpinButton, _lowerSpinButton, _customButton;
		private const string SpinButtonsDisplayID = "A";
		private const string EnsureFocusID = "B";
		private const string SpinOnArrowKeysID = "D";
		private const string SpinDelayID = "E";
		private const string SpeedUpRateID = "F";
		private const string SpinOnReadOnlyID = "G";
		private const string ButtonImgCssClassID = "L";
		private const string InlineRenderingID = "I";
		private const string ButtonCssClassID = "J";
		private const string ButtonFocusCssClassID = "M";
		private const string ButtonHoverCssClassID = "N";
		private const string ButtonPressedCssClassID = "O";
		private const string ButtonDisabledCssClassID = "P";
		private const string SpinWrapID = "Q";
		private const string CellSpacingID = "R";
		private const string ListOfValuesID = "S";
		private const string ButtonSizeCssClassID = "T";
		private const string CustomButtonDisplayID = "U";
		private const string CustomButtonHotKeysID = "Y";
		private const string InnerCssClassID = "V";
		private const string InnerFocusCssClassID = "W";
		private const string InnerHoverCssClassID = "Z";

		private const int DefSpinDelay = 200;
		private const string DefCustomButtonHotKeys = "Ctrl+UpArrow,Ctrl+DownArrow,Ctrl+Space";
		/// <summary>
		/// CustomButtonDisplay has no default set here, so it is the enum's default until something
		/// assigns it.
		/// </summary>
		internal ButtonDisplay DefaultCustomButtonDisplay;
		internal WebTextEditor owner;

		internal TextEditorButtons(WebTextEditor owner, bool trackViewState) : base(trackViewState)
		{
			this.owner = owner;
		}

		#region Style Properties

		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the buttons.</summary>
		/// <value> Buttons of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ButtonCssClass")]
		public string ButtonCssClass
		{
			get
			{
				return this.GetValue(ButtonCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(ButtonCssClassID, WebTextEditor.ValidateCss(value));
			}
		}

		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the button when the editor has the focus.</summary>
		/// <value> Buttons of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ButtonFocusCssClass")]
		public string ButtonFocusCssClass
		{
			get
			{
				return this.GetValue(ButtonFocusCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(ButtonFocusCssClassID, WebTextEditor.ValidateCss(value));
			}
		}

		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the button on which the mouse is hovering.</summary>
		/// <value> Buttons of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ButtonHoverCssClass")]
		public string ButtonHoverCssClass
		{
			get
			{
				return this.GetValue(ButtonHoverCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(ButtonHoverCssClassID, WebTextEditor.ValidateCss(value));
			}
		}

		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the buttons when the buttons are pressed.</summary>
		/// <value> Buttons of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ButtonPressedCssClass")]
		public string ButtonPressedCssClass
		{
			get
			{
				return this.GetValue(ButtonPressedCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(ButtonPressedCssClassID, WebTextEditor.ValidateCss(value));
			}
		}

		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the buttons when the control is disabled.</summary>
		/// <value> Buttons of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ButtonDisabledCssClass")]
		public string ButtonDisabledCssClass
		{
			get
			{
				return this.GetValue(ButtonDisabledCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(ButtonDisabledCssClassID, WebTextEditor.ValidateCss(value));
			}
		}

		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the buttons.</summary>
		/// <value> Buttons of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ButtonSizeCssClass")]
		public string ButtonSizeCssClass
		{
			get
			{
				return this.GetValue(ButtonSizeCssClassID, string.Empty);
			}
			set
			{
				// Unlike the other CSS properties, this value is stored without
				// WebTextEditor.ValidateCss.
				this.SetValue(ButtonSizeCssClassID, value);
			}
		}

		#region InnerCssClass
		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the Inner div</summary>
		/// <value> The Inner div of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_InnerCssClass")]
		public string InnerCssClass
		{
			get { return this.GetValue(InnerCssClassID, string.Empty); }
			set { this.SetValue(InnerCssClassID, WebTextEditor.ValidateCss(value)); }
		}
		#endregion // InnerCssClass

		#region InnerFocusCssClass
		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the Inner div when focused</summary>
		/// <value> Div inside the main container of the text editor control will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_InnerFocusCssClass")]
		public string InnerFocusCssClass
		{
			get { return this.GetValue(InnerFocusCssClassID, string.Empty); }
			set { this.SetValue(InnerFocusCssClassID, WebTextEditor.ValidateCss(value)); }
		}
		#endregion // InnerFocusCssClass

		#region InnerHoverCssClass
		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the Inner div when on mouse hover</summary>
		/// <value> Div inside the main container of the text editor control will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_InnerHoverCssClass")]
		public string InnerHoverCssClass
		{
			get { return this.GetValue(InnerHoverCssClassID, string.Empty); }
			set { this.SetValue(InnerHoverCssClassID, WebTextEditor.ValidateCss(value)); }
		}
		#endregion // InnerHoverCssClass

		/// <summary>Gets or sets the name of the cascading style sheet (CSS) class applied to the button image.</summary>
		/// <value> Buttons of the text editor (if any displayed) will use these values for their appearance unless they are explicitly set. </value>
		/// <seealso cref="TextImageButton.CssClass"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ButtonImgCssClass")]
		public string ButtonImgCssClass
		{
			get
			{
				return this.GetValue(ButtonImgCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(ButtonImgCssClassID, WebTextEditor.ValidateCss(value));
			}
		}
		#endregion //Style Properties

		#region Button Properties

		/// <summary>Gets or set the  list of values for the editor control.</summary>
		/// <value> A string representing the list of values for the editor. 
		/// The list can be populated either at design-time in the markup, or at run-time through the client API or with server code. The list could be
		/// individual items or sets of items (a range) as these are specified in the WebTextEditor.<see cref="WebTextEditor.AllowRange"/>
		/// The list items have to conform to the <see cref="WebTextEditor.EditorType"/>. In the range it is possible to exclude or include boundary by using '[' and ']' or '(' and ')'.
		/// These play the role of less-than-or-equal and less-than and greater-than-or-equal and greater-than respectively. When spin wrapping is enabled for the editor the list will wrap if the
		/// current value has reached one of its boundaries and the spin is increasing or decreasing the value. This property is the analog of the ValueList of the WebDataInput. If the <b>Button</b> property
		/// <see cref="WebTextEditor.Button"/> has not an explicitly set value, that is if the Button property is empty and when the spin functionality is available 
		/// this property will initialize the <see cref="SpinButtonDisplay.ButtonDisplay"/> in such a way as to display the spin buttons. The ValueList has preference to
		/// the spin values when they both are set. </p>
		/// <p   class="body">In the markup the ValueList property could be set in a string like -"a|b|c|d|e|f" for a simple list where the items are "a", "b", "c", "d", "e" and "f".
		/// The ranges example is like "[2|10]|[15|20]" containing "2" to "10" and "15" to "20" that includes values on the boundaries and "at" positions. For excluding boundaries the ListValues markup
		/// will look like "(2|10)|[15|20)".</p>
		/// <p class="body">Example- "ABC|[2|10]|AA..Z|[1..21]"</p>
		/// <p class="body">In this example we have list sets{ABC}, {"2...10"}, {"AA".."Z"} and {1...21}</p>
		/// <p class="body">The are three special separators: <b>"|"</b> is one of them and it separates the ranges. The item inside parentheses or brackets is a range, a range that is <b>inclusive</b> and
		/// one that is also <b>exclusive</b>. The delimiter for ranges is <b>".."</b> or <b>"|"</b>. Note that both ".." range and "|" range delimitter could be used at the same time. In this example the first range
		/// is {["2|10]}. The second range is {"AA..Z"}. The third range example is {[1..21]} This range example is <b>exclusive</b> and includes values "2|10" and "15|20".</p>
		/// <p class="body">Third example of includes items like "0123.." and in this example is {"0".."9"} + 'A'.."Z" -  <b>"0|123..AA|Z"</b></p>
		/// <p class="body">Fourth example of including items {"0".. "9"} + {"A".."Z"} + {"a".."z"} is like <b>"0|123..AA|ZZ|A..zz|z"</b></p>
		/// </value>
		/// <seealso cref="AllowRange"/>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_ListOfValues")]
		[Editor("Infragistics.Web.UI.Design.StringListWithPipesUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ListOfValues
		{
			get { return this.GetValue(ListOfValuesID, string.Empty); }
			set { this.SetValue(ListOfValuesID, value); }
		}

		/// <summary>Gets or set the Hot Keys to Spin and open the ListOf Values when they are pressed.</summary>
		/// <value> Key information that triggers a spin or open list of values on the editor control. The hotkey
		/// definition is seen on the example values assigned to the property and located in the first item of the list. The second and third items will support default values if the hot key definition is misspelled.
		/// You may more information about assigning a hot key below. <p class="body"><b>ListOfValuesHotKeys
		/// Assignment:</b> If the <b>ListOfValuesHotKeys</b> value is specified via code you may use either a simple comma delimited
		/// format, such as "CTRL+I,CTRL+L,A" or comma delimited and array of Key enumeration values, such as
		/// (Key.LeftCtrl + Key.I + Key.RightCtrl + Key.L + Key.A). If you set the value via the designer or by directly
		/// editing the MarkUp, we have made it simpler for you by including "Convert" functionality to assist in 
		/// determining and assigning the correct numeric values, which represent the enumeration values. In addition assign more than one Hot Key for
		/// a certain behavior via comma separated values. Refer to the individual hotkey realted property class.
		/// </p>
		/// </value>
		[NotifyParentProperty(true)]
		[DefaultValue(DefCustomButtonHotKeys)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_CustomButtonHotKeys")]
		public string CustomButtonHotKeys
		{
			get {				
				return this.GetValue(CustomButtonHotKeysID, DefCustomButtonHotKeys);
			}
			set	{
				this.SetValue(CustomButtonHotKeysID, value);
			}
		}

		/// <summary>Gets or sets the location of the spin buttons of the editor control.</summary>
		/// <value>Gets or sets the location of the upper spin button down location of the editor control. </value>
		/// <seealso cref="UpperSpinButton"/>		
		/// <seealso cref="LowerSpinButton"/>
		/// <seealso cref="SpinButtonsDisplay"/>
		/// <seealso cref="SpinDelay"/>
		/// <seealso cref="SpeedUpRate"/>
		/// <seealso cref="SpinOnArrowKeys"/>
		[NotifyParentProperty(true)]
		[DefaultValue(ButtonDisplay.None)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_SpinButtonsDisplay")]
		public ButtonDisplay SpinButtonsDisplay
		{
			get
			{
				return (ButtonDisplay)this.GetValue(SpinButtonsDisplayID, (int)ButtonDisplay.None);
			}
			set
			{
				SetValue(SpinButtonsDisplayID, (int)value);
			}
		}

		/// <summary>Gets or sets the location of the custom button of the editor control.</summary>
		/// <value>Gets or sets the location of the custom button. </value>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_CustomButtonDisplay")]
		public ButtonDisplay CustomButtonDisplay
		{
			get {	return (ButtonDisplay)this.GetValue(CustomButtonDisplayID, (int)ButtonDisplay.None);}
			set{	this.SetValue(CustomButtonDisplayID, (int)value);}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeCustomButtonDisplay()
		{
			// The designer persists CustomButtonDisplay only when it differs from the per-instance
			// default. That is why the property has no DefaultValue attribute.
			return this.CustomButtonDisplay != this.DefaultCustomButtonDisplay;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetCustomButtonDisplay()
		{
			// The owner may be null, and the designer is refreshed only when an owner is present.
			this.CustomButtonDisplay = this.DefaultCustomButtonDisplay;
			if (this.owner != null)
			{
                WebTextEditor.UpdateDesigner(this.owner, "Buttons");
			}
		}

		/// <summary>Gets or sets in milliseconds the time between the firing of the clientside spinUp and spinDown events.</summary>
		/// <value> The SpinDelay property must be set to a valid value. It has the default setting of 200, meaning
		/// two hundred milliseconds, but must be no less than 1. Consider this with the other spin related properties 
		/// <see cref="SpinButtonsDisplay"/>, <see cref="SpeedUpRate"/>, <see cref="SpinOnArrowKeys"/>.</value>
		/// <seealso cref="SpinButtonsDisplay"/>
		/// <seealso cref="SpeedUpRate"/>
		/// <seealso cref="SpinOnArrowKeys"/>
		/// <seealso cref="SpinOnReadOnly"/>
		[NotifyParentProperty(true)]
		[DefaultValue(DefSpinDelay)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_SpinDelay")]
		public int SpinDelay
		{
			get {	return (int)this.GetValue(SpinDelayID, DefSpinDelay); }
			set{ SetValue(SpinDelayID, value); }
		}

		/// <summary>Gets or set the editor control speed up rate for spinning its value.</summary>
		/// <value> The SpeedUpRate property is used for spinning through a lot of values very quickly. It will instruct the 
		/// editor by how few items to move by every exponential increase in value. The default setting is 3 which means that for 
		/// every 8 increases or 8 decreases in contiguous spins 1 item of the editor will be skipped
		/// at every single spin. Consider this with the other spin related properties <see cref="SpinButtonsDisplay"/>, <see cref="SpinDelay"/>
		/// and <see cref="SpinOnArrowKeys"/>.</value>
		/// <seealso cref="SpinButtonsDisplay"/>
		/// <seealso cref="SpinDelay"/>
		/// <seealso cref="SpinOnArrowKeys"/>
		/// <seealso cref="SpinOnReadOnly"/>		
		[NotifyParentProperty(true)]
		[DefaultValue(3)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_SpeedUpRate")]
		public int SpeedUpRate
		{
			get
			{
				return (int)(this.GetValue(SpeedUpRateID, 3));
			}
			set
			{
				// The value is clamped to the range -3 to 6, so out-of-range input is silently
				// clamped rather than rejected. For example, 10 is stored as 6.
				if(value < -3) value = -3;
				if(value > 6) value = 6;
				
				SetValue(SpeedUpRateID, value);
			}
		}

		/// <summary>Gets or sets whether the editor control spins its value when its up and down arrow keys pressed.</summary>
		/// <value> Use the SpinOnArrowKeys property if you want the editor to spin its value when it is in focus and the user 
		/// presses the up and down arrow keys. Consider this with the other spin related properties <see cref="SpinButtonsDisplay"/>,
		/// <see cref="SpinDelay"/> and <see cref="SpinOnArrowKeys"/>.</value>
		/// <seealso cref="SpinButtonsDisplay"/>
		/// <seealso cref="SpinDelay"/>
		/// <seealso cref="SpeedUpRate"/>
		/// <seealso cref="SpinOnReadOnly"/>
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_SpinOnArrowKeys")]
		public bool SpinOnArrowKeys
		{
			get	{ return (bool)this.GetValue(SpinOnArrowKeysID, true); }
			set	{ SetValue(SpinOnArrowKeysID, value); }
		}

		/// <summary>Gets or sets whether the editor control spins its value when it is in ReadOnly mode.</summary>
		/// <value> Use the SpinOnReadOnly property if you want the editor to spin its value when it is in ReadOnly mode. 
		/// Consider this with the other spin related properties <see cref="SpinButtonsDisplay"/>, <see cref="SpinDelay"/>,
		/// <see cref="SpeedUpRate"/>, and <see cref="SpinOnArrowKeys"/>.</value>
		/// <seealso cref="SpinButtonsDisplay"/>
		/// <seealso cref="SpinDelay"/>
		/// <seealso cref="SpeedUpRate"/>
		/// <seealso cref="SpinOnArrowKeys"/>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_SpinOnReadOnly")]
		public bool SpinOnReadOnly
		{
			get	{ return (bool)this.GetValue(SpinOnReadOnlyID, false); }
			set	{ SetValue(SpinOnReadOnlyID, value); }
		}

		/// <summary>Gets or sets whether to bring the input element of the editor control in focus when a spin button 
		/// or custom button is clicked.</summary>
		/// <value>Gets or sets whether to bring the input element of the editor control in focus when a spin button 
		///	or custom button is clicked. </value>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_EnsureFocus")]
		public bool EnsureFocus
		{
			get
			{
				return	(bool)this.GetValue(EnsureFocusID, false);
			}
			set
			{
				this.SetValue(EnsureFocusID, value);
			}
		}


		/// <summary>Gets or sets whether the editor control renders its buttons as inline (display:inline) blocks.</summary>
		/// <value>A boolean value that determines the rendering of the buttons for the editor control. </value>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_InlineRendering")]
		public bool InlineRendering
		{
			get
			{
				return (bool)(this.GetValue(InlineRenderingID, false));
			}
			set
			{
				this.SetValue(InlineRenderingID, value);
			}
		}

		/// <summary>Gets or sets whether the editor control should wrap its value to its minimum value if its maximum value when the the spin up button is clicked.</summary>
		/// <value>A boolean value that determines if the spin up click or spin down when maximum value is reached will set the editor's value back to the minimum value.</value>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_SpinWrap")]
		public bool SpinWrap
		{
			get {	return (bool)(this.GetValue(SpinWrapID, false)); }
			set{	this.SetValue(SpinWrapID, value);}
		}


		/// <summary>Gets or sets the cell spacing from the buttons to the text editor. </summary>
		/// <value>A number that determines the distance in pixels between the buttons and the textbox portion of the editor control. </value>
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		[LocalizedDescription("LD_TextEditor_TextEditorButtons_CellSpacing")]
		public int CellSpacing
		{
			get { return (int)(this.GetValue(CellSpacingID, 0)); }
			set { this.SetValue(CellSpacingID, value); }
		}
		#endregion //Button Properties

		#region TextImageButton

		[LocalizedDescription("LD_TextEditor_TextEditorButtons_UpperSpinButton")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public TextImageButton UpperSpinButton
		{
			get
			{
				if (this._upperSpinButton == null)
					this._upperSpinButton = new TextImageButton(this.IsTrackingViewState);
				return this._upperSpinButton;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeUpperSpinButton()
		{
			// A button that was never read stays null and is not persisted. Reading the property
			// alone creates the button but does not make it serializable until it holds data.
			return this._upperSpinButton != null && !this._upperSpinButton.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetUpperSpinButton()
		{
			// Reset runs only when there is data, so resetting does not create a button that is
			// missing.
			if (this.ShouldSerializeUpperSpinButton()) this.UpperSpinButton.Reset();
		}

		[LocalizedDescription("LD_TextEditor_TextEditorButtons_LowerSpinButton")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public TextImageButton LowerSpinButton
		{
			get
			{
				if (this._lowerSpinButton == null)
					this._lowerSpinButton = new TextImageButton(this.IsTrackingViewState);
				return this._lowerSpinButton;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLowerSpinButton()
		{
			return this._lowerSpinButton != null && !this._lowerSpinButton.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLowerSpinButton()
		{
			if (this.ShouldSerializeLowerSpinButton()) this.LowerSpinButton.Reset();
		}


		[LocalizedDescription("LD_TextEditor_TextEditorButtons_CustomButton")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public TextImageButton CustomButton
		{
			get
			{
				if (this._customButton == null)
					this._customButton = new TextImageButton(this.IsTrackingViewState);
				return this._customButton;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCustomButton()
		{
			return this._customButton != null && !this._customButton.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCustomButton()
		{
			if (this.ShouldSerializeCustomButton()) this.CustomButton.Reset();
		}

		#endregion //TextImageButton

		#region ListOfValues misc Functionality 
		/// <summary>
		/// Returns the decoded item at index, or null when the list is empty or the index is
		/// outside 0 to count-1.
		/// </summary>
		public string GetListValueAtIndex(int index)
		{
			string lov = this.ListOfValues;
			// An empty list yields null, the same result as an index out of range. A caller cannot
			// tell these cases apart from a stored empty item, which returns "".
			if (lov.Length == 0)
				return null;

			// Items are split on every '|', so a literal pipe inside an item must be stored as
			// "&pipe;"; the getter turns it back. For "a|b&pipe;c", index 1 returns "b|c".
			string[] arr = lov.Split('|');

			if (index >= arr.Length || index < 0)
			{
				return null;
			}

			return arr[index].Replace("&pipe;", "|");
		}

		//-------------------------------------------------------------------------------------
		/// <summary>sets new value for the ListOfValues %at the specified index%</summary>
		/// <returns>0 if no Items exist with the specified value.</returns>
		public bool SetListValueAtIndex(int index, string value)
		{
			string lov = this.ListOfValues;
			if (lov.Length == 0)
				return false;

			string[] arr = lov.Split('|');

			if (index >= arr.Length || index < 0)
			{
				return false;
			}

			// The pipe escape runs before the list is rebuilt, so a value holding '|' stays one
			// item rather than splitting into several. A null value is stored as an empty item,
			// and the list keeps the same count.
			arr[index] = (value ?? string.Empty).Replace("|", "&pipe;");

			bool wasset = false;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < arr.Length; i++)
			{
				if (wasset)
					sb.Append('|');

				wasset = true;

				sb.Append(arr[i]);
			}

			this.ListOfValues = sb.ToString();

			return true;
		}

		//-------------------------------------------------------------------------------------
		/// <summary>Inserts an new Items %at the specified index%</summary>
		public void InsertListValueAtIndex(int index, string value)
		{
			// Unlike SetListValueAtIndex, a null value is not turned into an empty string here, so
			// value must not be null. A '|' inside the value is escaped so it stays a single item.
			value = value.Replace("|", "&pipe;");

			string lov = this.ListOfValues;
			if (lov.Length == 0)
			{
				this.ListOfValues = value;
				return;
			}

			string[] arr = lov.Split('|');
			int l = arr.Length;

			// A negative index means append. Any index at or past the item count also appends, via
			// the block after the loop.
			if (index < 0)
				index = l;

			bool wasset = false;
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			for (int i = 0; i < l; i++)
			{
				if (wasset)
					sb.Append('|');

				// The new item goes in front of the existing item at that index, so it ends up at
				// exactly that index. For "a|b|c" and index 1 the result is "a|x|b|c".
				if (i == index)
					sb.Append(value).Append('|');

				wasset = true;
				sb.Append(arr[i]);
			}
			// This is reached only when no slot inside the loop matched, that is when index is
			// greater than or equal to the item count. For "a|b" and index 5 the result is
			// "a|b|x".
			if (index >= l)
			{
				if (wasset)
					sb.Append('|');

				sb.Append(value);
			}

			this.ListOfValues = sb.ToString();
		}


		//-------------------------------------------------------------------------------------
		/// <summary>Removes from the ListOfValues collection a pair (item) %at the specified index%</summary>
		/// <returns>0 if no Items exist with the specified value.</returns>
		public bool RemoveListValueAtIndex(int index)
		{
			string lov = this.ListOfValues;
			if (lov.Length == 0)
				return false;

			string[] arr = lov.Split('|');

			if (index >= arr.Length || index < 0)
			{
				return false;
			}

			bool wasset = false;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			for (int i = 0; i < arr.Length; i++)
			{
				// Only the item at index is skipped. Removing the only item leaves an empty
				// ListOfValues, and the getters then treat the list as empty.
				if (i != index)
				{
					if (wasset)
						sb.Append('|');

					wasset = true;

					sb.Append(arr[i]);
				}
			}

			this.ListOfValues = sb.ToString();
			return true;
		}

		//-------------------------------------------------------------------------------------
		/// <summary>Removes from the ListOfValues collection pairs (items) matching a specified value or values</summary>
		/// <param name="value">The text value of the pair (item) to be removed</param>
		/// <returns>0 if no Items exist with the specified value.</returns>
		public int RemoveListValue(string value)
		{
			string lov = this.ListOfValues;
			if (lov.Length == 0)
				return 0;

			string[] arr = lov.Split('|');

			// The search value is escaped the same way stored items are, so a value containing '|'
			// matches its stored "&pipe;" form. Matching is exact and case-sensitive, and every
			// duplicate is removed.
			value = value.Replace("|", "&pipe;");

			int rs = 0;
			bool wasset = false;

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			for (int i = 0; i < arr.Length; i++)
			{
				if (arr[i].Equals(value))
				{
					rs++;
					continue;
				}
				if (wasset)
					sb.Append('|');

				wasset = true;

				sb.Append(arr[i]);
			}

			// ListOfValues is written only when something was removed, so a miss leaves the stored
			// entry untouched. If every item matched, the list becomes empty.
			if (rs > 0)
				this.ListOfValues = sb.ToString();

			return rs;
		}
		#endregion //ListOfValues misc Functionality 

		#region Overridden Methods

		/// <summary>Does the same thing as the ExportVisualData method except that it returns a string.</summary>
		/// <returns> Returns a string that is a visual representation of what the TextEditorButtons object looks like. </returns>
		public override string ToString()
		{
			// This is a designer summary built from the two display settings.
			string format = SR.GetString("LS_TextEditor_TextEditorButtons_ToString");

			// The format is applied only when the localized string contains both placeholders.
			// This avoids a FormatException, and otherwise the raw resource text is returned.
			if (format.IndexOf("{0}") >= 0 && format.IndexOf("{1}") >= 0)
			{
				format = string.Format(format, this.SpinButtonsDisplay.ToString(), this.CustomButtonDisplay.ToString());
			}

			return format;
		}


		public override bool IsEmpty
		{
			get
			{
				// Child buttons are checked before IsDataPossible. Customized spin buttons
				// therefore make the object non-empty even when this object itself stores no data.
				// CustomButton is not part of this check.
				if (this.ShouldSerializeUpperSpinButton() ||
					this.ShouldSerializeLowerSpinButton())
					return false;
				
				// if we are not storing the data - return true
				if (this.IsDataPossible == false)
					return true;

				// Each default listed here must match the getter defaults and the DefaultValue
				// attributes. If one changes without the others, IsEmpty misreports and the
				// designer's "has data" state goes wrong.
				return SpinDelay == DefSpinDelay && 
					SpeedUpRate == 3 &&
					SpinOnArrowKeys == true &&
					SpinOnReadOnly == false &&
					EnsureFocus == false &&
					SpinButtonsDisplay == ButtonDisplay.None &&
					InlineRendering == false &&
					SpinWrap == false &&
					CellSpacing == 0 &&

					this.ButtonCssClass.Length == 0 &&
                    this.ListOfValues.Length == 0 &&

					CustomButtonDisplay == this.DefaultCustomButtonDisplay &&

					this.ButtonHoverCssClass.Length == 0 &&
					this.ButtonPressedCssClass.Length == 0 &&
					this.ButtonDisabledCssClass.Length == 0 &&
					this.ButtonSizeCssClass.Length == 0 &&
					this.ButtonFocusCssClass.Length == 0 &&
					this.InnerCssClass.Length == 0 &&
					this.InnerHoverCssClass.Length == 0 &&
					this.InnerFocusCssClass.Length == 0 &&

					this.CustomButtonHotKeys.Equals(DefCustomButtonHotKeys);
			}
		}

		#region Internal ViewState Management

		/// <summary>
		/// Reading each button property creates any button that is missing, so all three buttons
		/// exist once tracking starts.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)this.UpperSpinButton).TrackViewState();
			((IStateManager)this.LowerSpinButton).TrackViewState();
			((IStateManager)this.CustomButton).TrackViewState();
		}

		/// <summary>
		/// Slot 0 holds the base state and slots 1 to 3 hold the upper spin, lower spin and custom
		/// button states. When no button has state, only the bare base state is returned.
		/// LoadViewState depends on this exact layout of four slots.
		/// </summary>
		protected override object SaveViewState()
		{
			object baseState = base.SaveViewState();
			object[] state = new object[4];

			bool isDirty = false;
			if (this._upperSpinButton != null)
			{
				state[1] = ((IStateManager)this._upperSpinButton).SaveViewState();
				if (state[1] != null)
					isDirty = true;
			}
			if (this._lowerSpinButton != null)
			{
				state[2] = ((IStateManager)this._lowerSpinButton).SaveViewState();
				if (state[2] != null) 
					isDirty = true;
			}
			if (this._customButton != null) 
			{
				state[3] = ((IStateManager)this._customButton).SaveViewState();
				if (state[3] != null)
					isDirty = true;
			}

			// This keeps the saved state small when the buttons are unchanged. LoadViewState then
			// receives a non-array, or an array of a different length, and passes it straight to
			// the base.
			if (isDirty == false)
				return baseState;

			state[0] = baseState;
			return state;
		}

		protected override void LoadViewState(object savedState)
		{
			if (savedState == null) return;

			object baseState = savedState;

			object[] state = savedState as object[];
			// Only an array of exactly four elements is read as the combined layout. Anything else
			// is treated as base state alone.
			if (state != null && state.Length == 4)
			{
				baseState = state[0];
				// The button getters create their buttons lazily, so a button is created here only
				// when it has saved state.
				if (state[1] != null)
					((IStateManager)this.UpperSpinButton).LoadViewState(state[1]);
				if (state[2] != null)
					((IStateManager)this.LowerSpinButton).LoadViewState(state[2]);
				if (state[3] != null)
					((IStateManager)this.CustomButton).LoadViewState(state[3]);
			}

			if (baseState != null)
				base.LoadViewState(baseState);
		}
		#endregion //Internal ViewState Management
		#endregion //Overridden Methods

	}
	

	#region TextImageButton

	/// <summary id="TextImageButton">
	/// TextImageButton
	/// </summary>
	public class TextImageButton : DisabledImageButton
	{
		private const string TextID = "A2";

		internal TextImageButton(bool trackViewState) : base(trackViewState)
		{
		}

		#region Text property

		[LocalizedDescription("LD_TextEditor_SpinButton_Text")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				return 	this.GetValue(TextID, string.Empty);
			}
			set
			{
				this.SetValue(TextID, value);
			}
		}

		#endregion //Text property

		/// <summary>
		/// Visible is overridden only to hide it from the property grid and IntelliSense. Its
		/// behavior is the base behavior.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		#region Overridden Methods

		public override bool IsEmpty
		{
			get
			{
				// if we are not storing the data - return true
				if (this.IsDataPossible == false)
					return true;
				// A text button counts as empty only when the base image button is empty and the
				// Text is also empty.
				return base.IsEmpty && this.Text.Length == 0;
			}
		}

		#endregion //Overridden Methods

	}

	#endregion //TextImageButton

}
