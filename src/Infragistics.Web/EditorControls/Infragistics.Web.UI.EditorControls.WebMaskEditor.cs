using System;
using System.Linq;
using System.Text;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Persistence;




namespace Infragistics.Web.UI.EditorControls
{
	#region WebMaskEditor
	/// <summary>
	/// Server representation of Infragistics UltraWebMaskEditor! control.
	/// </summary>
	[DefaultProperty("InputMask")]
	[ValidationProperty("Value")]
	[ToolboxData("<{0}:WebMaskEditor runat=\"server\"></{0}:WebMaskEditor>")]
	[ToolboxBitmap(typeof(WebMaskEditor), "WebMaskEditor.png")]
	[UltraLicense("WebMaskEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public class WebMaskEditor : WebTextEditor, ISupportPersistence
	{
		private const string DisplayModeID = "A1";
		private const string ShowMaskOnFocusID = "B1";
		private const string DefInputMask = "CCCCCCCCCCCC";

		// IMPORTANT: last used mask flag, must be modified 
		// ANY time when mask flags are added
		const int LastFlag = 21;

		StringBuilder mask;
		StringBuilder txt;
		bool realText;

		#region Constructor

		public WebMaskEditor()
		{
			this._editType = 1;
		}

		#endregion //Constructor

		#region Properties

		#region Public

		#region InputMask

		/// <summary>
		/// Gets or sets the current mask pattern
		/// </summary>
		[LocalizedDescription("LD_MaskEditor_InputMask")]
		[DefaultValue(DefInputMask)]
		[Editor("Infragistics.Web.UI.Design.MaskUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public string InputMask
		{
			get
			{
				object o = ViewState["P"];
				return o is string ? (string)o : DefInputMask;
			}
			set
			{
				object o = ViewState["P"];
				if (o is string && ((string)o).Equals(value)) return;

				object v = ViewState["P"] = value;
				DoMask((string)v);
			}
		}

		#endregion //InputMask

		#region PadChar

		/// <summary>
		/// Gets or sets the value which will be displayed as an empty mask position when the value is accessed from the editor and
		/// the editor is not in edited state.
		/// </summary>
		[LocalizedDescription("LD_MaskEditor_PadChar")]
		[DefaultValue(' ')]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public char PadChar
		{
			get
			{
				object o = ViewState["L"];
				return o is char ? (char)o : ' ';
			}
			set
			{
				ViewState["L"] = value < ' ' ? ' ' : value; // can't be control char
			}
		}

		#endregion //PadChar

		#region PromptChar

		/// <summary>
		/// Gets or sets the value which will be displayed when there
		/// is no input? present at a required mask position
		/// </summary>
		[LocalizedDescription("LD_MaskEditor_PromptChar")]
		[DefaultValue('_')]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public char PromptChar
		{
			get
			{
				object o = ViewState["M"];
				return o is char ? (char)o : '_';
			}
			set
			{
				ViewState["M"] = value < ' ' ? ' ' : value; // can't be control char
			}
		}

		#endregion //PromptChar

		#region EmptyPositionChar

		/// <summary>
		/// Gets or sets the character to be inserted at empty mask locations when the Value
		/// is accessed from the editor.
		/// </summary>
		[LocalizedDescription("LD_MaskEditor_EmptyPositionChar")]
		[DefaultValue(' ')]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Data")]
		public char EmptyPositionChar
		{
			get
			{
				object o = ViewState["O"];
				return o is char ? (char)o : ' ';
			}
			set
			{
				ViewState["O"] = value < ' ' ? ' ' : value; // can't be control char
			}
		}

		#endregion //EmptyPositionChar

		#region DataMode

		/// <summary>
		/// Gets or sets a value which indicates how characters within the MaskEditors's mask are treated
		/// when retrieving the editor's value.
		/// </summary>
		[LocalizedDescription("LD_MaskEditor_DataMode")]
		[DefaultValue(MaskDataMode.RawTextWithRequiredPrompts)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Data")]
		public MaskDataMode DataMode
		{
			get
			{
				object o = ViewState["F"];
				return o is MaskDataMode ? (MaskDataMode)o : MaskDataMode.RawTextWithRequiredPrompts;
			}
			set
			{
				ViewState["F"] = value;
			}
		}

		#endregion //DataMode

		#region DisplayMode

		/// <summary>
		/// Gets or sets a value which determines how the editor's mask will be displayed
		/// when the Value is null, empty or mask values have not been specified.
		/// </summary>
		[LocalizedDescription("LD_MaskEditor_DisplayMode")]
		[DefaultValue(MaskDisplayMode.BlankWhenEmpty)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public MaskDisplayMode DisplayMode
		{
			get
			{
				object o = ViewState[DisplayModeID];
				return o is MaskDisplayMode ? (MaskDisplayMode)o : MaskDisplayMode.BlankWhenEmpty;
			}
			set
			{
				ViewState[DisplayModeID] = value;
			}
		}

		#endregion //DisplayMode    

		#region ShowMaskOnFocus

		/// <summary>
		/// Gets or sets a value determining if the mask should be displayed when the editor has input focus.
		/// </summary>
		[LocalizedDescription("LD_MaskEditor_ShowMaskOnFocus")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowMaskOnFocus
		{
			get
			{
				object o = ViewState[ShowMaskOnFocusID];
				return o is bool ? (bool)o : true;
			}
			set
			{
				ViewState[ShowMaskOnFocusID] = value;
			}
		}

		#endregion //ShowMaskOnFocus

		#endregion //Public

		#region Overridden

		#region MaxLength

		/// <summary>
		/// Gets the value indicating the maximum length of the text box.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override int MaxLength
		{ get { return 0; } set { } }

		#endregion //MaxLength

		#region SelectionOnFocus

		/// <summary>
		/// Gets or sets a value indicating the behavior of input element selection when the editor 
		/// receives focus. The default is SelectAll.
		/// </summary>
		[DefaultValue(SelectionOnFocus.SelectAll)]
		public override SelectionOnFocus SelectionOnFocus
		{
			get
			{
				object o = ViewState["B"];
				return o is SelectionOnFocus ? (SelectionOnFocus)o : SelectionOnFocus.SelectAll;
			}
			set
			{
				ViewState["B"] = value;
			}
		}

		#endregion //SelectionOnFocus

		#region TextMode

		/// <summary>
		/// Gets the TextMode.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override TextBoxMode TextMode
		{
			get { return base.TextMode; }
			set { }
		}

		#endregion //TextMode

		#region MultiLine

		/// <summary>
		/// Gets the Multiline.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override MultiLine MultiLine
		{
			get { return base.MultiLine; }
		}

		#endregion //MultiLine

		#endregion //Overridden

		#region RawText

		/// <summary>
		/// Gets or sets the mask text not including any prompt or literal characters.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The RawText property only returns the characters that were entered by the user and
		/// does not include any format characters or literal values.
		/// </p>
		/// <p class="body">
		/// If partial input has been entered, a 'null' character ('\x0000') will be returned
		/// for empty positions within the mask.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_MaskEditor_RawText")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceIgnore()]
		public string RawText
		{
			get
			{
				return GetRawTxt(MaskDataMode.RawText, false);
			}
			set
			{
				SetRawTxt(value);
			}
		}

		#endregion //RawText
		
			#region Value

		/// <summary>
		/// Returns the value of the inner editor
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Value represents the value of the underlying editor as determined
		/// by the spin button type.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> Setting the Value property will result in a server
		/// side postback to the server.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_TextEditor_Value")]
		[PersistenceIgnore()]
		public override Object Value
		{
			get
			{
				if (DataMode >= MaskDataMode.RawTextWithLiterals)
					return GetTxt(DataMode, EmptyPositionChar);

				return GetRawTxt(DataMode, false);
			}
			set
			{
				if (value == null) value = string.Empty;
				if (DataMode >= MaskDataMode.RawTextWithLiterals)
					Text = value.ToString();
				else
					SetRawTxt(value.ToString());
			}
		}

		#endregion //Value

		#region Text

		/// <summary>
		/// Gets or sets the displayed text with all mask characters.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property will return the full text within the mask, including 
		/// any required prompt, optional prompt or literal characters.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_TextEditor_Text")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceIgnore()]
		public override string Text
		{
			get
			{
				return GetTxt(Infragistics.Web.UI.EditorControls.MaskDataMode.AllText, PadChar);
			}
			set
			{
				SetTxt(value);
			}
		}

        protected override bool ShouldSerializeText()
        {
            return ShouldSerializeRealText();
        }

		public override void ResetText()
		{
			ResetRealText();
		}

		#endregion //Text

		#region RealText
		/// <summary>
		/// Gets or sets the text as it appear in the editor (in the full text mode).
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// In this mode, all characters entered in the mask are preserved. The RealText 
		/// will always match the length of the mask, containing non-mask literaly, 
		/// optional and required characters.
		/// </p>
		/// </remarks>
		/// <seealso cref="WebMaskEditor.Text"/>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public string RealText
		{
			get	{ return PersistantText;  }
			set	{ PersistantText = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRealText()
		{
			// Serialize only if some input position holds an entered character.
			DoMask(null);
			for (int i=mask.Length; i-- > 0;)
				if (mask[i]<=LastFlag && i < txt.Length && txt[i]>LastFlag)
					return true;
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRealText()
		{
			if (txt == null) return;
            DoMask(null);
            for (int i = txt.Length; i-- > 0;)
			{
				// Puts each input position back to its flag, which clears it, and leaves literals
				// unchanged.
				if (mask[i] <= LastFlag) 
					txt[i] = (char)mask[i];
			}
            this.UpdateDesigner0();
		}

		#endregion // RealText

		#region M O E L

		// This method is called when data is processed from client
		// Always set RealText, as it will be Text (all characters), not the masked characters
		public override string GetClientText()
		{
			DoMask(null);

			return GetTxt(MaskDataMode.AllText, PadChar, this.txt);
		}

		// called each time the control is created, to process the incomming view state 
		// when there is a post back into the server
		protected override void LoadViewState(object savedState)
		{
			// Forces DoMask to rebuild from the loaded state instead of keeping buffers built from
			// the defaults.
			txt = null;
			realText = false;
			// The mask is captured before the load so a mask change coming from view state can be
			// detected.
			string oldMask = InputMask;

			// this will set InputMask
			base.LoadViewState(savedState);

			// Update from RealText is required only if mask is set from Viewstate
			if (!oldMask.Equals(InputMask)) { UpdateFromRealText(); }
		}

        private void UpdateFromRealText()
		{
			DoMask(null);
			string rt = RealText;
			for (int i=0; i < mask.Length; i++)
			{
				if (mask[i] <= LastFlag)
				{
					// Characters below space in RealText are empty flags, so the current mask's
					// flag is used there instead.
					txt[i] = i < rt.Length && rt[i]>=' ' ? rt[i] : (char)mask[i];
				}
			}
		}

		// response to the js MaskEditor properties in MaskEditor.js.aspx
		public override void RenderProps(StringBuilder str)
		{
			// render RealText as well as RawTextNoEmpties
			str.Append('"').Append(ToClientString(GetRawTxt(MaskDataMode.RawTextWithAllPrompts, true))).Append("\",\"");
			str.Append(ToClientString(this.InputMask)).Append("\",\"");
			str.Append(ToClientString(PromptChar)).Append(ToClientString(PadChar));
			str.Append(ToClientString(this.EmptyPositionChar)).Append((int)this.DataMode);
			// DisplayMode is written inverted (1 - value). ShowMaskOnFocus is written as 0 when
			// set and 4 when not.
			str.Append(1 - (int)this.DisplayMode).Append(ShowMaskOnFocus?0:4).Append("0\"");
		}
		#endregion //Required Overrides


		/// <summary>
		/// Determins whether all required mask fields are entered
		/// </summary>
		/// <returns></returns>
		public bool IsRequiredMaskFilled()
		{
			DoMask(null);
			// Fails on any empty required position (odd flag). LastFlag ('#') is odd, but the
			// check skips it, so it is always treated as optional.
			for (int i = 0; i < txt.Length; i++)
				if (txt[i] != LastFlag && txt[i] <= LastFlag && (txt[i] & 1) == 1)
					return false;
			return true;
		}
		
		// NOTE: Postback needs to include RealText with ORIGINAL CAPS
		protected override string[] GetExtraPropertiesToUpdate()
		{
			return new string[]{"RealText", "RawText", "RawTextWithPrompts"};
		}

        #endregion //Properties
                
        #region Methods

        #region Private

        #region GetTxt

		private string GetTxt(MaskDataMode prompts, char emptyChar)
		{
			return GetTxt(prompts, emptyChar, (StringBuilder)null);
		}
		/// <summary>
		/// A null text means the stored txt is read and never comes back blank. A non-null text is
		/// blank only in BlankWhenEmpty mode when no input position holds a character. An emptyChar
		/// below 1 drops empty positions entirely.
		/// </summary>
		private string GetTxt(MaskDataMode prompts, int emptyChar, StringBuilder text)
		{
			DoMask(null);

			bool blank = text != null;
			if (!blank) 
				text = txt;
			else blank = this.DisplayMode==MaskDisplayMode.BlankWhenEmpty;

			StringBuilder sb = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				int c = text[i];
				if (c <= LastFlag) // actual mask position
				{

					// Literal modes drop every empty position. RequiredPromptsAndLiterals drops
					// only optional ones, which have even flags.
					if (prompts == MaskDataMode.RawTextWithLiterals || (prompts == MaskDataMode.RawTextWithRequiredPromptsAndLiterals && (c & 1) == 0))
						continue;
					else if ((c = emptyChar) < 1)
						continue;
				}
				else if (blank && mask[i]<=LastFlag) blank = false;
				sb.Append((char)c);
			}

			return blank ? string.Empty : sb.ToString();
		}
		#endregion //GetTxt

		#region SetTxt

		private StringBuilder SetTxt(string v)
		{
			return SetTxt(v, false);
		}
		/// <summary>
		/// Copies v into input positions by matching index, so v is expected to include literals.
		/// Characters of v at literal positions are ignored. With renderValue set, a fresh buffer
		/// is returned and state stays unchanged.
		/// </summary>
		private StringBuilder SetTxt(string v, bool renderValue)
		{
			DoMask(null);

			int l = mask.Length;
			StringBuilder sb = renderValue ? new StringBuilder(l) : txt;
			sb.Length = 0;
			sb.Append(mask.ToString());
			if (v == null) v = string.Empty;
			for (int i = 0; i < l; i++)
			{
				// copy value
				if (mask[i] <= LastFlag && i < v.Length)
					sb[i] = (char)FilterChar(mask[i], v, i);
			}

			// if rendering, return string result
			if (!renderValue)
			{
				this.txt = sb;
				// RealText stores the full text including flag characters. This is what lets
				// DoMask rebuild txt after a postback.
				this.RealText = sb.ToString();
                this.UpdateDesigner0();
			}
			return sb;
		}

		#endregion //SetTxt

		#region GetRawTxt

		private string GetRawTxt(MaskDataMode prompts, bool script)
		{
			return GetRawTxt
				(prompts, script ? '\x0003' : EmptyPositionChar, null, script);
		}
		/// <summary>
		/// Returns the characters at input positions only, without literals. Empty positions get
		/// emptyChar if the mode includes prompts, and only required (odd flag) positions do so in
		/// RawTextWithRequiredPrompts. Script output writes "~^+=" for each empty position that
		/// gets a prompt, to be read by the client.
		/// </summary>
		private string GetRawTxt(MaskDataMode prompts, int emptyChar, StringBuilder text, bool script)
		{
			StringBuilder sb = new StringBuilder();

			DoMask(null);
			if (text == null) text = this.txt;

			bool hasChar = false;
			for (int i = 0; i < mask.Length; i++)
			{
				if (mask[i] <= LastFlag)
				{
					int c = text[i];
					// actual mask position
					if (c > LastFlag)
					{
						sb.Append((char)c);
						hasChar = true;
					}
					else if (prompts != MaskDataMode.RawTextWithRequiredPrompts || (c & 1) != 0) // is required prompt
					{
						if ((int)prompts != 0 && emptyChar > 0)
						{
							if (script) sb.Append("~^+=");
							else sb.Append((char)emptyChar);
						}
					}
				}
			}

			// blank if pad char
			return emptyChar < ' ' && !hasChar ? string.Empty : sb.ToString();
		}

		#endregion //GetRawTxt

		#region SetRawTxt

		private StringBuilder SetRawTxt(string v)
		{
			return SetRawTxt(v, false);
		}
		/// <summary>
		/// Fills input positions in order from v, skipping literals. For example, with mask "(00)"
		/// and v "12", the text becomes "(12)". Unlike SetTxt, the characters of v are not matched
		/// to the mask position by position.
		/// </summary>
		private StringBuilder SetRawTxt(string v, bool renderValue)
		{
			DoMask(null);

			int l = mask.Length;
			StringBuilder sb = renderValue ? new StringBuilder(l) : txt;
			sb.Length = 0;
			sb.Append(mask.ToString());
			if (v == null) v = string.Empty;
			for (int i = 0, j = 0; i < l; i++)
			{
				// copy value
				if (mask[i] <= LastFlag && j < v.Length)
				{
					sb[i] = (char)FilterChar(mask[i], v, j);
					j++;
				}
			}

			// if rendering, return string result
			if (!renderValue)
			{
				this.txt = sb;
				this.RealText = sb.ToString();
                this.UpdateDesigner0();
			}
			return sb;
		}

		#endregion //SetRawTxt

		#region DoMask

		/// <summary>
		/// Rebuilds mask and txt from pattern m, or from InputMask when m is null. In mask each
		/// input position holds its flag code and each literal holds itself. txt holds the same
		/// layout with the entered character or the flag where nothing was entered. With a null m
		/// the call returns early once both buffers are built and have equal length, so callers can
		/// call it freely before reading mask or txt.
		/// </summary>
		private void DoMask(string m)
		{
			bool auto = m == null;
			string rawText = null;
			bool doneRealText = realText && mask != null && txt != null && txt.Length == mask.Length;
			if (auto)
			{
				if (doneRealText) return; // no need for more than one call from spin
				m = InputMask;
			}
			else if (doneRealText) // refresh
			{
				// When the mask changes, the raw input is taken out before the rebuild and written
				// back at the end, so entered characters move to the new input positions.
				rawText = GetRawTxt(Infragistics.Web.UI.EditorControls.MaskDataMode.RawText, 0, null, false);
			}

			int h, k, n, u = 0;

			string ostr = string.Empty;
			string nstr = string.Empty;

			if (auto) nstr = RealText;
			this.txt = new StringBuilder(nstr);
			realText = nstr.Length>0;

			if (mask != null)
			{
				StringBuilder sb = new StringBuilder();
				// Collects the characters previously held at input positions. They fill the new
				// positions first, and RealText fills any that remain.
				for (n=0;n<mask.Length;n++)
					if (mask[n] <= LastFlag && n<txt.Length) 
						sb.Append(txt[n]);
				ostr = sb.ToString();
			}

			txt = new StringBuilder();
			mask = new StringBuilder();
			int so = 0, sn = 0;
			for (n=0;n<m.Length;n++)
			{
				char tc = m[n];
				k = tc;
				if ((h = Flag(tc, u)) != 0)
				{
					if (h < 0)
					{
						// Repeating the same case marker cancels it. A different marker replaces
						// the active one.
						u = u == -h ? 0 : -h;
						continue;
					}
					mask.Append((char)h);
					if (so < ostr.Length)
						h = FilterChar(h, ostr, so);
					else if (sn < nstr.Length)
						h = FilterChar(h, nstr, sn);
					so++; sn++;
				}
				else if (k == '\\' && n+1<m.Length && Flag(m[n+1], 0)!=0)
					mask.Append((char)(h= m[++n]));
				else 
					mask.Append((char)(h = k));
				txt.Append((char)h);
			}

			// copy old rawtext if required and this is not the first call from the editor.
			if (rawText!=null) SetRawTxt(rawText);
		}

		#endregion //DoMask

		#region Flag
	
		/// <summary>
		/// Maps a mask character to an internal flag code in 1..LastFlag, 0 for a literal, or a
		/// negative code for a case switch: '&gt;' gives -1 and '&lt;' gives -2. For '&amp;', 'C',
		/// 'A', 'a', 'L' and '?' the code is raised by upLow*2, so with '&lt;' active (upLow 2) 'A'
		/// (7) becomes 11. Odd codes mark required positions and even codes optional ones. '0', '9'
		/// and '#' return before the shift, so case never applies to digits.
		/// </summary>
		internal static int Flag(int c, int upLow)
		{
			switch (c)
			{
				case '>': return -1;
				case '<': return -2;
				case '&': c = 1; break;
				case 'C': c = 2; break;
				case 'A': c = 7; break;
				case 'a': c = 8; break;
				case 'L': c = 13; break;
				case '?': c = 14; break;
				case '0': c = 19; return c;
				case '9': c = 20; return c;
				case '#': c = LastFlag; return c;
				default: return 0;
			}
			return c + upLow * 2;
		}

		#endregion //Flag

		#region FilterChar

		/// <summary>
		/// Returns the character to store at position i of s for flag f, or f itself when the
		/// character does not fit, which leaves the position empty. (f-1)/6 picks the group: 1..6
		/// any, 7..12 alphanumeric, 13..18 letter, 19..21 digit. Within a group ((f-1)/2)%3 picks
		/// the case: 0 keeps it, 1 makes it upper, 2 makes it lower. For example f=11 gives group 1
		/// and case 2, so 'Q' is stored as 'q'.
		/// </summary>
		private int FilterChar(int f, string s, int i)
		{
			int c = s[i];
			// A character at or below LastFlag is an unfilled flag from a stored text, so the
			// position stays empty.
			if (c <=LastFlag) return f;
			switch ((f-1)/6)
			{
				case 1: // alphanumeric
					if (Char.IsLetter((char)c)) goto default;
					return Char.IsDigit((char)c) ? c : f;
				case 2: // alpha
					if (Char.IsLetter((char)c)) goto default;
					return f;
				case 3: // numeric
					// Only '#' (LastFlag) also accepts a sign as well as a digit.
					if (f == LastFlag // blank
						&& (c == '-' || c == '+')) return c;
					return Char.IsDigit((char)c) ? c : f;
				case 0: // default mask
				default:
					switch (((f-1)/2)%3)
					{
						case 0: return c;
						case 2: return Char.ToLower((char)c, System.Globalization.CultureInfo.InvariantCulture);
						default: return Char.ToUpper((char)c, System.Globalization.CultureInfo.InvariantCulture);
					}
			}
		}

		#endregion //FilterChar

		#endregion // Private

		#region Protected

		#region SetPostValue
        /// <summary>
        /// Called by the LoadPostData method when the posted back value has been determined.
        /// </summary>
        /// <param name="value">The value to be automatically assigned.</param>
        protected internal override void SetPostValue(string value)
		{
			// The client may post "text\x1Fmask" when it changes the mask. The cached buffers are
			// cleared so DoMask rebuilds against the new mask.
			if (!string.IsNullOrEmpty(value) && value.IndexOf('\x001F') >= 0)
			{		
				// force reset of mask
				txt = null;
				realText = false;

				string[] s = value.Split(new char[]{'\x001F'}); // split on unit seperator
				value = s[0];
				this.ViewState["P"] = s[1]; // handle changed mask
			}
			SetTxt(value);

			// The event args are only stored here. OnInvalidValue does nothing when given null, so
			// the event is raised only when the mask is not filled.
			if (!IsRequiredMaskFilled()) invalidValue = new EventArgs();
		}

		#endregion // SetPostValue

		#endregion //Event Handling

		#region InvalidValue

		/// <summary>
		/// The InvalidValue event is fired when a postback operation occurs and the MaskEditor
		/// value does not complete a section of the mask marked as required.
		/// </summary>
		[LocalizedDescription("LD_WebMaskEditor_E_InvalidValue")]
		public event InvalidValueHandler InvalidValue
		{
			add
			{
				this.Events.AddHandler(ServerEvent_InvalidValue, value);
			}
			remove
			{
				this.Events.RemoveHandler(ServerEvent_InvalidValue, value);
			}
		}

		/// <summary>
		/// This method raises the InvalidValue Event
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> associated with this change</param>
		protected internal virtual void OnInvalidValue(System.EventArgs e)
		{
			if (null == e) return;
			InvalidValueHandler changeDelegate = (InvalidValueHandler)this.Events[ServerEvent_InvalidValue];
			if (changeDelegate != null)
			{
				changeDelegate(this, e);
			}
		}
		#endregion //InvalidValue

		#region ISupportPersistence implementation

		protected override void LoadControlState(object savedState)
		{
			txt = null;
			realText = false;
			base.LoadControlState(savedState);
		}
		
		ControlData ISupportPersistence.SaveSettings()
		{
			ControlData cdata = PersistenceManager.GetInstance().SaveControlByDefault(this, this.ID);
			
			foreach (PropertyData pdata in cdata.Properties)
			{
				if (pdata.Name == "RealText")
				{
					string value = pdata.Value as string;
					if (value != null)
					{
						// Flag characters 1..31 are stored as "~*~" so the persisted string
						// carries no control characters. On load every marker becomes flag 0x14
						// ('9'). The exact flag is not kept, and UpdateFromRealText swaps any
						// character below space back to the current mask's flag.
						for (int i = 1; i <= 31; ++i)
							value = value.Replace(((char)i).ToString(), "~*~");
						pdata.Value = value;
					}
				}
			}
						
			return cdata;
		}
		
		void ISupportPersistence.LoadSettings(ControlData data)
		{
			foreach (PropertyData pdata in data.Properties)
			{
				if (pdata.Name == "RealText")
				{
					string value = pdata.Value as string;
					if (value != null)
					{
						value = value.Replace("~*~", "\x14");
						pdata.Value = value;
					}
				}
			}
			PersistenceManager.GetInstance().LoadControl(this, data);
		}
	
		#endregion
		
		#endregion //Methods
	}
	#endregion // WebMaskEditor

}
