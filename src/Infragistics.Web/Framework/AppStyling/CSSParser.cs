using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Net;

namespace Infragistics.Web.UI.Framework.AppStyling {
    /// <summary>
    /// Converts a CSS into logical constituent parts that can be analyzed according to applications needs.
    /// </summary>
    public class CSSParser {

        /// <summary>
        /// Recognizers/ignores comments.
        /// Recognizers/ignores [] and -- classes (non-name chars)
        /// Doesn't ignore :hover and C# doesn't allow us to turn off that particular ParsedStyle.
        /// </summary>
        ParsedStyleCollection _ParsedItems = new ParsedStyleCollection();

        #region Constructor
        public CSSParser() {

        }
        #endregion // Constructor


        /// <summary>
        /// Method to initialize the items with a style string
        /// </summary>
        public void Initialize(string stylesString) {

            // Process the string looking for closing chars '}' and build a class 
            //  from the string between there preceding '}' or '{'

            int _currentpostion = _ParsedItems.Count;

            // First clean up some useless stuff

            StringBuilder sb = new StringBuilder(stylesString);

            // remove all non-printable characters (such as new lines and tabs)
            for (int x = sb.Length; x-- > 0; ) {
                // Iterating from the end means each removal only shifts characters already
                // visited. All control characters, including tabs and line breaks, are removed.
                if (sb[x] < ' ') {
                    sb.Remove(x, 1);
                }
            }

            char c;
            int currentpos;

            // Parsing runs from the end of the text toward the start: find a '}', then its '{',
            // then the class name before it.
            int stylecharsRemaining = sb.Length;
            int last_style = stylecharsRemaining;
            // Stops once fewer than three characters remain before the current rule.
            while (last_style > 2) {   // blank or erroneous

                // OK get a block, something like ".thecssclass1 { color: #cccccc; background: url(x) top top; } whitespace{these can repeat} .nextclass {}"
                bool fail = false;

                // Ends the parse when no further '}' exists beyond the first three characters.
                while (sb[--stylecharsRemaining] != '}') {
                    if (stylecharsRemaining < 3) {
                        return;
                    }
                }

                // Get the begining of our style *values*  (the Value of our Name/Value Pair)
                last_style = stylecharsRemaining - 1;
                // Hitting another '}' before '{' marks this rule as failed, so it is skipped.
                while (!fail) {
                    c = sb[last_style];
                    if (c == '{') {
                        break;
                    } else {
                        fail = c == '}';
                        if (--last_style < 2) {
                            return;
                        }
                    }
                }

                // Get the begining of the class name...
                currentpos = last_style - 1;
                // Whitespace is allowed only between the name and '{'. After that only letters,
                // digits and '_' may appear back to the '.'.
                bool init_phase = true;

                // Only the class segment after the last '.' is kept. ".grid .cell {color:red}"
                // yields Name "cell". ".a:hover {}" and ".a-b {}" fail and are skipped.
                while (!fail) {
                    c = sb[currentpos];
                    if (c == '.') {
                        break;
                    } else if (Char.IsWhiteSpace(c) || c == ' ') {
                        if (!init_phase) {
                            // fail on {.2ssdo} - we want to only pick classes and not : tags or [] - type
                            // tags
                            fail = true;
                        }
                    } else {
                        init_phase = false;
                        fail = !Char.IsLetterOrDigit(c) && c != '_';
                    }

                    // A rule with no '.' before the start of the text ends the parse.
                    if (--currentpos < 0) {
                        return;
                    }
                }

                if (!fail) {

                    // Get the Name Portion of our Parsed Style
                    string classname = sb.ToString(currentpos + 1, last_style - currentpos - 1).Trim();

                    // Get the Value Portion of our Parsed Style
                    string classstyle = sb.ToString(last_style + 1, stylecharsRemaining - last_style - 1).Trim();

                    // Save the result, if trimming the whitespace hasn't made the strings zero length
                    if (classname.Length > 0 && classstyle.Length > 2) {
                        // Inserting at the count from before this call keeps source order while
                        // parsing backwards. ".a{x:1}.b{y:2}" finds b first, then inserts a ahead
                        // of it, giving [a, b] after any earlier items.
                        _ParsedItems.Insert(_currentpostion, new ParsedStyle(classname, classstyle));
                    }
                }
            }
        }

        /// <summary>
        /// Method to load styles from a CSS file
        /// </summary>
        /// <param name="cssStyleSheetName"></param>
        public void LoadStyleFile(string cssStyleSheetName) {
            string stylesString = null;

            try {
                // A read failure is swallowed and leaves nothing parsed. Content shorter than five
                // characters is ignored too.
                StreamReader sr = new StreamReader(cssStyleSheetName);
                stylesString = sr.ReadToEnd();
                sr.Close();
            } catch (Exception ex) {
                ex.Message.ToString();
            }

            if (stylesString == null || stylesString.Length < 5) {
                return;
            }

            Initialize(stylesString);
        }

        private string LoadFromUrl(string cssStyleSheetName) {
            string str = String.Empty;

            try {

                WebClient client = new WebClient();
                client.Credentials = CredentialCache.DefaultCredentials;
                Stream stream = null;

                if (!cssStyleSheetName.StartsWith("http://") && !cssStyleSheetName.StartsWith("https://")) {
                    if (!cssStyleSheetName.StartsWith("/")) {
                        cssStyleSheetName = "/" + cssStyleSheetName;
                    }
                    cssStyleSheetName = "http://localhost" + cssStyleSheetName;
                }

                try {
                    stream = client.OpenRead(cssStyleSheetName);
                } catch (Exception ex) {
                    ex.Message.ToString();
                }

                if (stream == null) {
                    return str;
                }

                StreamReader sr = new StreamReader(stream);
                str = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                client.Dispose();

                return str;
            } catch (Exception ex2) {
                ex2.Message.ToString();
            }
            return str;
        }

        public void LoadStyleFile(System.ComponentModel.ISite site, string cssStyleSheetName) {
            string stylesString = null;

            // "http:" names are fetched over HTTP. Other names are read as files first, with the
            // URL fetch as fallback.
            if (cssStyleSheetName.StartsWith("http:")) {
                stylesString = LoadFromUrl(cssStyleSheetName);
            } else {
                try {
                    StreamReader sr = new StreamReader(cssStyleSheetName);
                    stylesString = sr.ReadToEnd();
                    sr.Close();
                } catch (Exception ex) {
                    ex.Message.ToString();

                    stylesString = LoadFromUrl(cssStyleSheetName);
                }
            }
            if (stylesString == null || stylesString.Length < 5) {
                return;
            }
            Initialize(stylesString);
        }

        #region Properties


        /// <summary>
        /// Carries a flag telling the handler whether to reset the stylesheet file name. Only this
        /// assembly can create it.
        /// </summary>
        public class CannotParseCssException : Exception {

            bool resetProperty;

            internal CannotParseCssException(string errorMessage, Exception innerException, bool resetStyleSheetFileName)
                : base(errorMessage, innerException) {
                this.resetProperty = resetStyleSheetFileName;

            }

            public bool ResetStyleSheetFileName {
                get { return this.resetProperty; }
            }
        }


        /// <summary>
        /// Gets a collection of all ParsedStyle objects
        /// </summary>
        public ParsedStyleCollection ParsedItems {
            get { return _ParsedItems; }
        }
        #endregion //Properties


        /// <summary>
        /// ToString implementation.
        /// </summary>
        /// <returns>Returns a string that represents all the items in collection</returns>
        public override string ToString() {
            return _ParsedItems.ToString();
        }
    }

    #region ParsedStyle

    public class ParsedStyle {

        string _Name;
        string _Value;

        public ParsedStyle(string nam, string val) {
            this._Name = nam;
            this._Value = val;
        }

        #region Properties

        /// <summary>
        /// <para>Class name of the parsed CSS rule (i.e. "cls" from ".cls { color: #ccc }")</para>
        /// </summary>
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// <para>Declarations of the parsed CSS rule (i.e. "color: #ccc" from ".cls { color: #ccc }")</para>
        /// </summary>
        public string Value {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion //Properties
        /// <summary>
        /// Formats as "name=value", for example "cls=color: #ccc".
        /// </summary>
        public override string ToString() {
            return _Name + "=" + _Value;
        }
    }
    #endregion //ParsedStyle

    #region InheritedBwPropertyCollection 
    /// <summary>
    /// A collection of ParsedStyle objects.
    /// </summary>
    public class ParsedStyleCollection : System.Collections.CollectionBase {

        /// <summary>
        /// Items are joined with no separator, for example "a=x:1b=y:2".
        /// </summary>
        public override string ToString() {
            string s = "";
            foreach (ParsedStyle style in this) {
                s += style.ToString();
            }
            return s;
        }

        /// <summary>
        /// Gets or sets the first ParsedStyle object with the specified name.
        /// </summary>
        /// <param name="id">The name of the element.</param>
        public ParsedStyle this[string id] {
            // Returns the first style with this exact name, or null when none matches.
            get {
                ParsedStyleCollection res = SearchForId(id);
                return res != null ? res[0] : null;
            }
            set {
                ParsedStyleCollection res = SearchForId(id);
                if (res == null) {
                    Add(value);
                } else {
                    // Replaces the first match in place. With no match, the value is appended.
                    List[IndexOf(res[0])] = value;
                }
            }
        }

        /// <summary>
        /// Returns an array of objects that have the specified Id.
        /// </summary>
        /// <param name="id">he name of the element.</param>
        public ParsedStyleCollection SearchForId(string id) {
            // Returns null, not an empty collection, when nothing matches. Names compare
            // case-sensitively.
            ParsedStyleCollection res = null;
            foreach (ParsedStyle item in this) {
                if (item.Name.Equals(id)) {
                    if (res == null)
                        res = new ParsedStyleCollection();
                    res.Add(item);
                }
            }
            return res;
        }

        /// <summary>
        /// Gets a ParsedStyle object at the specified index.
        /// </summary>
        public ParsedStyle this[int index] {
            get {
                return ((ParsedStyle)(this.List[index]));
            }
            set {
                this.List[index] = value;
            }
        }

        #region Methods

        public int Add(ParsedStyle value) {
            return this.List.Add(value);
        }

        public void AddRange(ParsedStyleCollection value) {
            foreach (ParsedStyle item in value) {
                List.Add(item);
            }
        }

        public int IndexOf(ParsedStyle value) {
            return this.List.IndexOf(value);
        }

        public void Insert(int index, ParsedStyle value) {
            this.List.Insert(index, value);
        }

        public void Remove(ParsedStyle value) {
            this.List.Remove(value);
        }

        public bool Contains(ParsedStyle value) {
            return this.List.Contains(value);
        }
        #endregion
    }
    #endregion InheritedBwPropertyCollection
}
