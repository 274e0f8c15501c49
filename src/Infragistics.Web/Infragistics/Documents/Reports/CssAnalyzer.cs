using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Xml;
namespace Infragistics.Documents.Reports
{
    /// <summary>
    /// A helper class for anyalyzing CSS text and converting
    /// it into the appropriate data structures
    /// </summary>
    internal class CssAnalyzer
    {
        /// <summary>
        /// The class exposes only static methods, so the private constructor blocks instances.
        /// </summary>
        private CssAnalyzer() { }

        /// <summary>
        /// Parse css text and return an arraylist of Lex objects
        /// </summary>
        /// <param name="css"></param>
        /// <returns></returns>
        public static ArrayList Analyze(string css)
        {
            ArrayList lex = new ArrayList();

            StringBuilder currentWord = new StringBuilder();

            // Tokens are spaces, tabs, line breaks and the characters colon, braces and semicolon.
            // Anything else builds up a word, which CheckCurrentWord classifies when a delimiter
            // is reached.
            for (int i = 0; i < css.Length; i++)
            {

                char c = css[i];

                char nextChar = ' ';

                // At the last character, nextChar stays a space, so a trailing "/" cannot start a
                // comment.
                if (i + 1 != css.Length)
                {
                    nextChar = css[i + 1];
                }

                if (c == '/' && nextChar == '*')
                {
                    bool passedEnd = false;

                    string commentText = "";

                    while (!passedEnd)
                    {
                        c = css[i];
                        nextChar = css[i + 1];

                        if (c == '*' && nextChar == '/')
                        {

                            passedEnd = true;

                        }
                        commentText += c.ToString();

                        i++;
                    }

                    commentText += "/";

                    lex.Add(new Lex(LexType.Comment, commentText));

                }
                else if (c == '\t' || c == ' ')
                {
                    CheckCurrentWord(ref lex, currentWord.ToString());
                    currentWord.Length = 0;

                }
                else if (c == '\r' || c == '\n')
                {
                    CheckCurrentWord(ref lex, currentWord.ToString());
                    // Every line break is recorded as a "\r\n" token, so "\r\n" in the input gives
                    // two NewLine tokens. A NewLine ends a property value in ParseCssAttributes.
                    lex.Add(new Lex(LexType.NewLine, "\r\n"));
                    currentWord.Length = 0;
                }
                else if (c == ':' || c == '{' || c == '}' || c == ';')
                {
                    CheckCurrentWord(ref lex, currentWord.ToString());
                    currentWord.Length = 0;

                    // Colon is the default token type, and the following branches override it for
                    // the other three characters.
                    LexType type = LexType.Colon;

                    if (c == '{')
                    {
                        type = LexType.LParen;
                    }
                    else if (c == '}')
                    {
                        type = LexType.RParen;
                    }
                    else if (c == ';')
                    {
                        type = LexType.SemiColon;
                    }

                    lex.Add(new Lex(type, c.ToString()));

                }
                else if (c == '@')
                {
                    bool passedEnd = false;

                    StringBuilder atBlock = new StringBuilder();

                    // An at-rule runs through its ";" or up to a "\r" followed by "\n", and the
                    // end character is kept. As with comments, the input must contain one of these
                    // ends, and the outer i++ skips one more character.
                    while (!passedEnd)
                    {
                        c = css[i];
                        nextChar = (i + 1 < css.Length) ? css[i + 1] : ' ';

                        if (c == ';' || (c == '\r' && nextChar == '\n'))
                        {
                            passedEnd = true;
                        }
                        atBlock.Append(c);

                        i++;
                    }

                    lex.Add(new Lex(LexType.AtBlock, atBlock.ToString()));
                }
                else
                {
                    currentWord.Append(c);
                }
            }
            // This flushes a last word that no delimiter followed.
            CheckCurrentWord(ref lex, currentWord.ToString());

            return lex;
        }
        /// <summary>
        /// Take a collection of Lex objects and create a hashtable of Css classes
        /// </summary>
        /// <param name="lex"></param>
        /// <returns></returns>
        public static Hashtable Parse(ArrayList lex)
        {
            Hashtable results = new Hashtable();

            // Each call removes tokens from the shared list until one rule has been read or the
            // list is empty, so the loop ends. The caller's list is emptied as a result.
            while (lex.Count > 0)
            {
                GetCssClass(ref results, ref lex);
            }
            return results;
        }

        /// <summary>
        /// Take a collection of Lex objects and convert it into a collection of Css Attributes
        /// </summary>
        /// <param name="lex"></param>
        /// <returns></returns>
        public static ArrayList ParseCssAttributes(ref ArrayList lex)
        {

            ArrayList results = new ArrayList();

            int lexCount = 0;

            // Tokens are consumed from the front of the list. The loop stops at the closing brace
            // or at the end of input, so the caller continues after the rule.
            Lex temp = GetNextLex(ref lex);

            while (temp != null && temp.Type != LexType.RParen)
            {
                if (temp.Type == LexType.Comment)
                {
                    // Comments inside a rule are kept in order, with their position index, for
                    // later output.
                    results.Add(new CssAttribute(temp.Value, lexCount++));
                }
				else if ( temp.Type == LexType.String || temp.Type == LexType.Keyword )
				{
                    bool isKeyword = (temp.Type == LexType.Keyword);
                    
                    string key = temp.Value;

                    string value = "";

                    bool important = false;

                    temp = GetNextLex(ref lex);

                    // Tokens between the name and the colon are discarded. If no colon follows,
                    // everything left is consumed and the value stays empty.
                    while (temp != null && temp.Type != LexType.Colon)
                    {
                        temp = GetNextLex(ref lex);
                    }
                    if (temp != null)
                    {
                        temp = GetNextLex(ref lex);


                        // A value ends at ";", "}" or a line break. Each part is added with a leading
                        // space, so "1px solid" becomes " 1px solid". A "!important" token only
                        // sets the flag.
                        while (temp != null && temp.Type != LexType.SemiColon && temp.Type != LexType.NewLine && temp.Type != LexType.RParen)
                        {
                            if (temp.Type == LexType.Important)
                            {
                                important = true;
                            }
                            else
                            {
                                value += " " + temp.Value;
                            }
                            temp = GetNextLex(ref lex);
                        }
                    }


                    // The property is added even when no colon or value was found, so "color;"
                    // gives an empty value.
                    results.Add(new CssAttribute(key, value, lexCount++, important, isKeyword));
                }


                // This skips the ";" or NewLine that ended the value. A "}" that ended the value is
                // kept, and a "}" reached here ends the loop.
                if (temp == null || temp.Type != LexType.RParen)
                {
                    temp = GetNextLex(ref lex);
                }
            }

            return results;
        }

        /// <summary>
        /// Takes a hashtable of styleClassNames and converts them into a dictionary of CssClass objects
        /// </summary>
        /// <param name="styleClassNames"></param>
        /// <returns></returns>
        public static Dictionary<string, CssClass> GetClasses(Hashtable styleClassNames)
        {

            Dictionary<string, CssClass> classes = new Dictionary<string, CssClass>();

            // Each entry is a Triplet. First holds a Pair of (order index, name as written),
            // Second holds the attributes, and Third holds a Pair of (comments, at-blocks), all
            // built by GetCssClass.
            foreach (DictionaryEntry entry in styleClassNames)
            {
                System.Web.UI.Triplet temp = (System.Web.UI.Triplet)entry.Value;

                System.Web.UI.Pair temp2 = (System.Web.UI.Pair)temp.First;

                System.Web.UI.Pair temp3 = (System.Web.UI.Pair)temp.Third;

                string className = (string)temp2.Second;

                int attributeArrayPosition = (int)temp2.First;

                ArrayList attributes = (ArrayList)temp.Second;

                CssClass cssClass = new CssClass(className, attributeArrayPosition);

                cssClass.Comments = (string)temp3.First;

                cssClass.AtBlock = (string)temp3.Second;

                // Keys are lowercase and match GetCssClass's keys, so a lookup ignores case while
                // CssClass keeps the name as written.
                classes[className.ToLower()] = cssClass;

                LoadAttributes(cssClass.Style, attributes);
            }

            return classes;
        }   

        /// <summary>
        /// Takes a CssStyle collection of CssAttributes and loads these attributes onto the siven CssStyle object
        /// </summary>
        /// <param name="style"></param>
        /// <param name="attributes"></param>
        public static void LoadAttributes(CssStyle style, ArrayList attributes)
        {
            foreach (CssAttribute cssAttribute in attributes)
            {
                if (cssAttribute.Type == CssAttributeType.Property)
                {
                    // For "border-left-width", the parts are "border", "left" and "width". The
                    // first part is capitalised as "Border", and shortCutProperty becomes
                    // "BorderLeftWidth".
                    string[] attributeNameParts = cssAttribute.Keyword.ToLower().Split(new char[] { '-' });

                    string firstAttributeName = attributeNameParts[0];

                    if (firstAttributeName.Length > 0)
                    {
                        firstAttributeName = firstAttributeName[0].ToString().ToUpper() + firstAttributeName.Remove(0, 1);
                    }

                    string secondAttributeName = "";
                    string thirdAttributeName = "";
                    string shortCutProperty = "";

                    for (int i = 0; i < attributeNameParts.Length; i++)
                    {
                        string currentWord = attributeNameParts[i];

                        if (currentWord.Length > 0)
                        {
                            string currentName = currentWord[0].ToString().ToUpper() + currentWord.Remove(0, 1);
                            shortCutProperty += currentName;
                        }

                        if (i == 1)
                        {
                            secondAttributeName = currentWord;
                        }
                        else if (i == 2)
                        {
                            thirdAttributeName = currentWord;
                        }
                    }

                    // The first part names a grouping property on the style. When its value
                    // implements ICssStyleAttribute, that object handles the rest of the name, for
                    // example background-color through CssBackground.SetProperty(attr, "color",
                    // "").
                    PropertyDescriptor firstProp = TypeDescriptor.GetProperties(style)[firstAttributeName];

                    object firstPropObject = null;

                    if (firstProp != null)
                    {

                        firstPropObject = firstProp.GetValue(style);

                        if (firstPropObject is ICssStyleAttribute)
                        {
                            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod;

                            try
                            {
                                // An exception raised by the attribute object is caught, and the
                                // declaration is kept as unhandled rather than dropped.
                                typeof(ICssStyleAttribute).InvokeMember("SetProperty", flags, null, firstPropObject, new object[] { cssAttribute, secondAttributeName, thirdAttributeName });
                            }
                            catch
                            {
                                style.AppendUnhandledAttribute(cssAttribute);
                            }
                        }
                    }

                    // Without a grouping object, the parts are joined into one property name, for
                    // example "font-size" becomes FontSize. A name with more than three parts only
                    // uses the first three.
                    if (firstProp == null || !(firstPropObject is ICssStyleAttribute))
                    {

                        if (secondAttributeName.Length > 0)
                        {
                            secondAttributeName = secondAttributeName[0].ToString().ToUpper() + secondAttributeName.Remove(0, 1);
                        }
                        if (thirdAttributeName.Length > 0)
                        {
                            thirdAttributeName = thirdAttributeName[0].ToString().ToUpper() + thirdAttributeName.Remove(0, 1);
                        }

                        PropertyDescriptor prop = TypeDescriptor.GetProperties(style)[firstAttributeName + secondAttributeName + thirdAttributeName];



                        if (prop != null)
                        {
                            try
                            {
                                style.SetProperty(prop, cssAttribute);
                            }
                            catch
                            {
                                style.AppendUnhandledAttribute(cssAttribute);
                            }
                        }
                        else
                        {
                            // Declarations that are unknown or fail conversion are kept as
                            // unhandled on the style instead of being lost.
                            style.AppendUnhandledAttribute(cssAttribute);
                        }
                    }
                }
            }


        }


        /// <summary>
        /// This method adds a new word to the original lex collection
        /// and decides based on that word what type of Lex to add
        /// </summary>
        /// <param name="originalLex"></param>
        /// <param name="currentWord"></param>
        private static void CheckCurrentWord(ref ArrayList originalLex, string currentWord)
        {
            // Empty or all-space words add no token. A word is a Keyword only when it is found in
            // CssDefinitions.KeywordsHT in lowercase.
            if (currentWord.Replace(" ", "").Length > 0)
            {
                if (CssDefinitions.KeywordsHT[currentWord.ToLower()] != null)
                {
                    originalLex.Add(new Lex(LexType.Keyword, currentWord));
                }
                else if (currentWord.Equals("!important", StringComparison.InvariantCultureIgnoreCase))
                {
                    originalLex.Add(new Lex(LexType.Important, currentWord));
                }
                else
                {
                    originalLex.Add(new Lex(LexType.String, currentWord));
                }
            }
        }

        /// <summary>
        /// Returns the next Lex object in the collection
        /// </summary>
        /// <param name="lex"></param>
        /// <returns></returns>
        private static Lex GetNextLex(ref ArrayList lex)
        {

            // This returns null once the list is exhausted, and every caller treats null as end of
            // input.
            if (lex.Count > 0)
            {
                Lex result = (Lex)lex[0];

                lex.RemoveAt(0);

                return result;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// This method takes the next collection of Lex objects and looks for a css class name
        /// defined by the pattern: className{ // atrribute text } and adds it to the 
        /// passed in hashtable, with the css class name as the key
        /// </summary>
        /// <param name="styleClassNames"></param>
        /// <param name="lex"></param>
        private static void GetCssClass(ref Hashtable styleClassNames, ref ArrayList lex)
        {

            Lex currentLex = GetNextLex(ref lex);

            string className = "";

            string comments = "";

            string atBlock = "";

            // Comments and at-blocks before the selector are joined with a trailing "|" each and
            // attached to every class in this rule. A String token starts the selector.
            while (currentLex != null)
            {
                if(currentLex.Type == LexType.Comment)
                {
                    comments += currentLex.Value + "|";
                }
                else if (currentLex.Type == LexType.AtBlock)
                {
                    atBlock += currentLex.Value + "|";
                }

                if(currentLex.Type == LexType.String)
                {                    
                    break;
                }
                currentLex = GetNextLex(ref lex);
            }

            if (currentLex != null)
            {
                className = currentLex.Value;

                currentLex = GetNextLex(ref lex);

                // Selector words are joined with spaces until "{". Keyword tokens and colons are
                // dropped, so "a:hover" gives "a hover".
                while (currentLex != null)
                {
                    if (currentLex.Type == LexType.String)
                    {
                        className += " " + currentLex.Value;
                    }

                    if (currentLex.Type == LexType.LParen)
                    {
                        break;
                    }
                    else
                    {
                        currentLex = GetNextLex(ref lex);
                    }
                }

                if (currentLex != null)
                {
                    // One rule can name several classes separated by commas, and each of them gets
                    // its own copy of the attribute list.
                    string[] names = className.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    ArrayList attributes = ParseCssAttributes(ref lex);
                    foreach (string name in names)
                    {
                        className = name.Trim();
                        string tempClassName = className; // preserve the actual value for class names for things that are case sensitive - like urls

						className = className.ToLower();
                       
                        // A repeated class name appends its attributes to the first entry, and the
                        // comments and order index of the first occurrence are kept.
                        if (styleClassNames[className] != null)
                        {
                            ((ArrayList)((System.Web.UI.Triplet)styleClassNames[className]).Second).AddRange(attributes);
                        }
                        else
                        {
                            // remember the prefix comments so that we can output comments if the css is exported
                            System.Web.UI.Triplet temp = new System.Web.UI.Triplet(new System.Web.UI.Pair(styleClassNames.Count, tempClassName), new ArrayList(attributes), new System.Web.UI.Pair(comments, atBlock));

                            styleClassNames[className] = temp;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// This class represents a "Lex" or lexical item
    /// which is just a type of css word like keyword, string,
    /// comment, and the actual word represented as a string
    /// </summary>
    internal class Lex
    {
        private LexType type;
        private string val;

        public Lex(LexType type, string val)
        {
            this.type = type;
            this.val = val;
        }

        public LexType Type
        {
            get
            {
                return this.type;
            }
        }

        public string Value
        {
            get
            {
                return this.val;
            }
        }
    }

    /// <summary>
    /// This class holds the name of a Css Attribute, its
    /// type and associated model data, so that it can be
    /// outputted as designer content in Gridview themes,
    /// or css style classes
    /// </summary>
    internal class CssAttributeInfo
    {
        private CssPropertyType type;

        private string description;

        private string syntax;

        private string format;

        private string name;

        private string enumVal;

        private XmlNode node;

        public CssAttributeInfo(XmlNode node)
        {
            this.node = node;

            InitVals();
        }

        private void InitVals()
        {
            // The XML "type" attribute must be present and must name a CssPropertyType, with "-"
            // read as "_". Otherwise construction throws.
            this.type = (CssPropertyType)Enum.Parse(typeof(CssPropertyType), GetAttributeValue("type").Replace("-", "_"), true);

            this.description = GetAttributeValue("description");

            this.syntax = GetAttributeValue("syntax");

            this.format = GetAttributeValue("format");

            this.name = GetAttributeValue("name");

            this.enumVal = GetAttributeValue("enum");
        }


        private string GetAttributeValue(string name)
        {
            if (this.node.Attributes[name] != null)
            {
                return this.node.Attributes[name].Value;
            }
            return null;
        }

        public CssPropertyType Type
        {
            get
            {
                return type;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
        }
        public string Format
        {
            get
            {
                return format;
            }
        }
        public string Syntax
        {
            get
            {
                return syntax;
            }
        }
        public string EnumVal
        {
            get
            {
                return enumVal;
            }
        }

    }
}
