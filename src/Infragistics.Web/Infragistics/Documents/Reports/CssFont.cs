/*
 * Holds the font settings of one CSS rule and writes them back out as CSS text. SetProperty fills
 * it from a parsed attribute, which is either one font sub-property or the font shorthand. It
 * finds the matching public property through TypeDescriptor and converts the text with
 * ResolveValueFromType, choosing the conversion by the type of that property's current value. Size
 * and weight each have two representations, a keyword enum and a Unit or integer, and giving
 * either setter of a pair a set value clears the other one. ToString writes the set values as
 * tab-indented declarations, and MergeWith lays another instance's set values over this one.
 */
namespace Infragistics.Documents.Reports
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
    using System.ComponentModel;
    using System.Web.UI.WebControls;

    internal class CssFont: ICssStyleAttribute
	{
        private FontStyle style;
        private ArrayList family;
        /// <summary>
        /// Size as a length such as 12px; empty when unset or when size2 holds a keyword.
        /// </summary>
        private System.Web.UI.WebControls.Unit size1;
        /// <summary>
        /// Size as a keyword; NotSet when unset or when size1 holds a length.
        /// </summary>
        private FontSize size2;
        /// <summary>
        /// Numeric weight such as 700; -1 marks it unset, which is what Weight and WeightInt test
        /// against.
        /// </summary>
        private int weight1 = -1;
        private FontWeight weight2;
        private FontVariant variant;
        /// <summary>
        /// Per-declaration !important flags, one per settable font property; ToString appends
        /// !important to a declaration when its flag is true.
        /// </summary>
        private bool styleImportant;
        private bool familyImportant;
        private bool sizeUnitImportant;
        private bool sizeEnumImportant;
        private bool weightEnumImportant;
        private bool weightUnitImportant;
        private bool variantImportant;
        /// <summary>
        /// The !important of the font shorthand as a whole; it is written only when ToString emits
        /// the combined font declaration.
        /// </summary>
        private bool important;
        /// <summary>
        /// Maps lowercase CSS size keywords to FontSize; it is shared by all instances and filled
        /// once by the static constructor.
        /// </summary>
        private static readonly Dictionary<string, FontSize> fontSizeMap;

        public CssFont()
        {
            // Starting with an empty list gives the Count checks in HasFont, ToString and
            // MergeWith a list to read.
            family = new ArrayList();
        }

        static CssFont()
        {
            fontSizeMap = new Dictionary<string, FontSize>();
            // The dictionary must exist before this call adds its entries.
            InitFontSizeMap();
        }

        public FontStyle Style
        {
            get { return style; }
            set { style = value; }
        }
        
        public bool IsItalic
        {
            get { return Style == FontStyle.Italic; }
        }
        
        /// <summary>
        /// Elements are read as strings by FamilyName and ToString.
        /// </summary>
        public ArrayList Family
        {
            get { return family; }
            set { family = value; }
        }
        
        public string FamilyName
        {
            get
            {
                // Returns the first family, trimmed: ["Arial", "serif "] gives "Arial". An empty
                // list or a null list gives an empty string.
                if (this.Family != null && this.Family.Count > 0 )
                    return ((string)this.Family[0]).Trim();
                return string.Empty;
            }
        }

        public object Size
        {
            //1. No FontSize, no Unit - return null
            //2. FontSize but no Unit - return FontSize
            //3. No FontSize but Unit - return Unit
            //4. BOTH!!! - Return null
            get
            {
                if (size1.IsEmpty && size2 != FontSize.NotSet)
                    return size2;
                else if (!size1.IsEmpty && size2 == FontSize.NotSet)
                    return size1;
                else
                    return null;
            }
        }

        /// <summary>
        /// Size in points. Keywords map to fixed values, pixel lengths are converted, and any other
        /// unit returns its number unchanged, so 1.5em gives 1.5. Returns 0 when no size is set,
        /// and also for Smaller, Larger and Inherit: the switch has no case for them, and the Unit
        /// branch is skipped because Size is a FontSize.
        /// </summary>
        public float SizeResolved
        {
            get
            {
                if (this.Size is FontSize)
                {
                    switch ((FontSize)Size)
                    {
                        case FontSize.XX_Small:
                            return 7;
                        case FontSize.X_Small:
                            return 8;
                        case FontSize.Small:
                            return 10;
                        case FontSize.Medium:
                            return 12;
                        case FontSize.Large:
                            return 14;
                        case FontSize.X_Large:
                            return 17;
                        case FontSize.XX_Large:
                            return 24;
                    }
                }
                else if (this.SizeUnit != System.Web.UI.WebControls.Unit.Empty)
                {
                    // Only Pixel units are converted; point, em, percentage and other units pass
                    // their raw Value through.
                    if (this.SizeUnit.Type == UnitType.Pixel)
                        return Utils.Converter.PixelsToPoints((float)this.SizeUnit.Value);
                    else
                        return (float)this.SizeUnit.Value;
                }

                return 0;
            }
        }

        public FontSize SizeEnum
        {
            get { return size2; }
            set
            {
                // Assigning a keyword empties size1 so that Size sees one representation;
                // assigning NotSet leaves size1 as it is.
                if (value != FontSize.NotSet)
                    size1 = System.Web.UI.WebControls.Unit.Empty;
                size2 = value;
            }
        }
        
        public System.Web.UI.WebControls.Unit SizeUnit
        {
            get { return size1; }
            set 
            {
                // A non-empty length clears the keyword; an empty Unit leaves size2 as it is.
                if (!value.IsEmpty)
                    size2 = FontSize.NotSet;
                size1 = value;
            }
        }
        
        /// <summary>
        /// Follows the same rule as Size: returns the enum when only it is set, the integer when
        /// only weight1 differs from -1, and null when neither or both are set.
        /// </summary>
        public object Weight
        {
            get
            {
                if (weight1 == -1 && weight2 != FontWeight.NotSet)
                    return weight2;
                else if (weight1 != -1 && weight2 == FontWeight.NotSet)
                    return weight1;
                else
                    return null;
            }
        }
        
        /// <summary>
        /// Bold and Bolder count as bold and other keywords do not. Without a keyword, the number
        /// must exceed 400: 700 gives true, while 400 and the unset -1 give false.
        /// </summary>
        public bool IsBold
        {
            get
            {
                if (WeightEnum != FontWeight.NotSet)
                {
                    switch (WeightEnum)
                    {
                        case FontWeight.Bold:
                            return true;
                        case FontWeight.Bolder:
                            return true;
                        default:
                            return false;
                    }
                }
                else
                    return WeightInt > 400;
            }
        }

        public FontWeight WeightEnum
        {
            get { return weight2; }
            set
            {
                if (value != FontWeight.NotSet)
                    weight1 = -1;
                weight2 = value;
            }
        }
        
        public int WeightInt
        {
            get { return weight1; }
            set
            {
                // Any value from 0 up clears the keyword; assigning -1 marks the integer unset
                // without touching weight2.
                if (value > -1)
                    weight2 = FontWeight.NotSet;
                weight1 = value;
            }
        }
        
        public FontVariant Variant
        {
            get { return variant; }
            set { variant = value; }
        }
        
        /// <summary>
        /// These properties are private but SetProperty reaches them by reflection under the set
        /// property's name plus Important, so their names must keep that form.
        /// </summary>
        private bool StyleImportant
        {
            get { return styleImportant; }
            set { styleImportant = value; }
        }
        
        private bool FamilyImportant
        {
            get { return familyImportant; }
            set { familyImportant = value; }
        }
        
        private bool SizeUnitImportant
        {
            get { return sizeUnitImportant; }
            set { sizeUnitImportant = value; }
        }
        
        private bool SizeEnumImportant
        {
            get { return sizeEnumImportant; }
            set { sizeEnumImportant = value; }
        }
        
        private bool WeightEnumImportant
        {
            get { return weightEnumImportant; }
            set { weightEnumImportant = value; }
        }
        
        private bool WeightUnitImportant
        {
            get { return weightUnitImportant; }
            set { weightUnitImportant = value; }
        }
        
        private bool VariantImportant
        {
            get { return variantImportant; }
            set { variantImportant = value; }
        }
        
        private bool Important
        {
            get { return important; }
            set { important = value; }
        }

        /// <summary>
        /// Size counts only through SizeResolved, so a size of Smaller, Larger or Inherit on its
        /// own does not make HasFont true.
        /// </summary>
        public bool HasFont
        {
            get
            {
                return (this.style != FontStyle.NotSet || this.variant != FontVariant.NotSet || this.Weight != null || this.SizeResolved > 0 || family.Count > 0);
            }
        }
        
        /// <summary>
        /// Converts CSS text to the type of o, which is used only as a type sample. For enums,
        /// dashes become underscores and case is ignored, so x-large parses as X_Large; a parse
        /// whose result is not a defined member throws FormatException. Unit and int use their
        /// Parse methods, which throw on bad text. A null o, or any type not listed, returns null.
        /// </summary>
        private object ResolveValueFromType(object o, string val)
        {
            object ret = null;
            if (o is Enum)
            {
                ret = Enum.Parse(o.GetType(), val.Replace( "-", "_" ), true);
                if (!Enum.IsDefined(o.GetType(), ret))
                    throw new FormatException(val);
            }
            else if (o is Unit)
            {
                ret = Unit.Parse(val);
            }
            else if (o is int)
            {
                ret = int.Parse(val);
            }
            else if (o is ArrayList)
            {
                // Splits on commas and strips only leading spaces, so "Arial , Serif" gives
                // ["Arial ", "Serif"].
                string[] arr = val.Split(new char[] { ',' });
                ArrayList tmp = new ArrayList();
                foreach (string strval in arr)
                {
                    string trimmed = strval;
                    while (trimmed.StartsWith(" ")) { trimmed = trimmed.Remove(0, 1); }
                    tmp.Add(trimmed);
                }
                ret = tmp;
            }
            return ret;
        }

        private static void InitFontSizeMap()
        {
            // Keys are lowercase; SetProperty lowercases the value before the lookup.
            fontSizeMap.Add("xx-small", FontSize.XX_Small);
            fontSizeMap.Add("x-small", FontSize.X_Small);
            fontSizeMap.Add("smaller", FontSize.Smaller);
            fontSizeMap.Add("small", FontSize.Small);
            fontSizeMap.Add("medium", FontSize.Medium);
            fontSizeMap.Add("large", FontSize.Large);
            fontSizeMap.Add("larger", FontSize.Larger);
            fontSizeMap.Add("x-large", FontSize.X_Large);
            fontSizeMap.Add("xx-large", FontSize.XX_Large);
            fontSizeMap.Add("inherit", FontSize.Inherit);
        }

        /// <summary>
        /// prop2 names one font sub-property such as size, weight, style, variant or family. When
        /// prop2 is empty, the value is parsed as a space-separated shorthand.
        /// </summary>
        public void SetProperty(CssAttribute attribute, string prop2, string prop3)
        {
            string val = attribute.Value;

            if (prop2.Length > 0)
            {
                // The TypeDescriptor lookup by name is case-sensitive, so the first letter is
                // raised: style becomes Style.
                prop2 = prop2[0].ToString().ToUpper() + prop2.Remove(0, 1);
                if (prop2 == "Size" )
                {
                    val = val != null ? val.Trim().ToLower() : null;
                    // Keywords found in the map go straight to SizeEnum and return here; for
                    // example " X-Large" becomes x-large and then X_Large.
                    if (!string.IsNullOrEmpty(val) && fontSizeMap.ContainsKey(val))
                    {
                        SizeEnum = fontSizeMap[val];
                        SizeEnumImportant = attribute.Important;
                        return;
                    }
                    else
                    {
                        // Anything else, such as 12px, is parsed as a Unit.
                        prop2 = "SizeUnit";
                    }
                }
                else if (prop2 == "Weight")
                {
                    // Weight first tries the keyword enum; the catch below retries a failed value
                    // as WeightInt.
                    prop2 = "WeightEnum";
                }

                // Null when prop2 names no public property, and in that case nothing is set.
                System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(this)[prop2];
                try
                {
                    if (pd != null)
                    {
                        // The current value only supplies the type; Style's value, for example,
                        // makes the text parse as a FontStyle.
                        pd.SetValue(this, ResolveValueFromType(pd.GetValue(this), val));
                        // Sets the matching private flag, such as VariantImportant for Variant,
                        // and only after the value parsed.
                        System.Reflection.PropertyInfo important = GetType().GetProperty(prop2 + "Important", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        if (important != null)
                            important.SetValue(this, attribute.Important, null);
                    }
                }
                catch
                {
                    // A failed parse lands here, and a weight that the enum rejects is retried as
                    // an integer. For any other property the same parse runs again, and a second
                    // exception leaves SetProperty.
                    if (prop2 == "WeightEnum")
                    {
                        prop2 = "WeightInt";
                    }
                    pd = TypeDescriptor.GetProperties(this)[prop2];
                    if (pd != null)
                    {
                        pd.SetValue(this, ResolveValueFromType(pd.GetValue(this), val));
                    }
                }
            }
            else
            {
                // The shorthand carries one !important for the whole declaration, which only
                // ToString's combined form reads.
                Important = attribute.Important;
                // These are the targets in the order each token tries them. Once a slot is filled
                // it is blanked to "", and since TypeDescriptor finds no property named "", later
                // tokens skip it.
                string[] properties = new string[] { "Style", "Variant", "WeightEnum", "WeightInt", "SizeEnum", "SizeUnit", "Family" };
                string[] arr = val.Split(new char[] { ' ' });

                bool familyApplied = false;
                string combinedFamily = "";
                for (int i = 0; i < arr.Length; i++)
                {
                    string tmp = arr[i].Replace(" ", "");
                    if (tmp.Length > 0)
                    {
                        // The first token that contains a comma starts the family text. It and
                        // every later token go to combinedFamily without trying any other
                        // property.
                        if (tmp.IndexOf(",") > -1)
                            familyApplied = true;

                        if (familyApplied)
                        {
                            combinedFamily += tmp + " ";
                        }
                        else
                        {
                            bool applied = true;
                            // Tries each remaining property until one parses the token. The first
                            // success ends the loop through applied = false, and a failed parse is
                            // swallowed so that the next property gets its turn.
                            for (int j = 0; j < properties.Length && applied; j++)
                            {
                                PropertyDescriptor pd = TypeDescriptor.GetProperties(this)[properties[j]];
                                if (pd != null)
                                {
                                    try
                                    {
                                        pd.SetValue(this, ResolveValueFromType(pd.GetValue(this), tmp));
                                        if (properties[j] == "Style" || properties[j] == "Variant")
                                            properties[j] = "";
                                        else if (properties[j] == "WeightEnum" || properties[j] == "SizeEnum")
                                        {
                                            // Filling a keyword also blanks its numeric
                                            // alternative, which follows it at j+1.
                                            properties[j] = "";
                                            properties[j + 1] = "";    // Skip the alternative property, because the enum and the number cannot both be set
                                        }
                                        else if (properties[j] == "WeightInt" || properties[j] == "SizeUnit")
                                        {
                                            // Filling a number also blanks its keyword at j-1. For
                                            // 12px, Style, Variant, WeightEnum, WeightInt and
                                            // SizeEnum all fail to parse and SizeUnit succeeds, so
                                            // both size slots are blanked.
                                            properties[j] = "";
                                            properties[j - 1] = "";
                                        }
                                        else if (properties[j] == "Family")
                                        {
                                            // Family is never blanked, so bare words that no
                                            // earlier property accepts keep adding to
                                            // combinedFamily. The SetValue above holds only the
                                            // latest word until the final assignment replaces it.
                                            combinedFamily += tmp + " ";
                                        }
                                        applied = false;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
                // The gathered text is split on commas: "Times New Roman, serif " becomes ["Times
                // New Roman", "serif "].
                if (combinedFamily.Length > 0)
                    family = (ArrayList)ResolveValueFromType(family, combinedFamily);
            }
        }
        
        /// <summary>
        /// Emits one combined font line only when style, variant, weight, size and family are all
        /// set, and otherwise one line per set value. Each line starts with a tab and ends with
        /// ;\r\n. Underscores in variant and size names become dashes, so X_Large prints as
        /// x-large.
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            if ((style != FontStyle.NotSet && variant != FontVariant.NotSet && (Weight != null && Size != null) && this.family.Count > 0))
            {
                str.Append("\tfont:" + style.ToString().ToLower() + " " + variant.ToString().ToLower().Replace("_", "-") + " " + Weight.ToString() + " " + Size.ToString().Replace("_", "-").ToLower() + " ");
                foreach (string s in family)
                {
                    str.Append(s + ", ");
                }
                // Drops the ", " left after the last family.
                str.Remove(str.Length - 2, 2);

                // The combined form uses the shorthand's own flag, not the per-property ones.
                if (important)
                    str.Append(" !important");
                str.Append(";\r\n");
            }
            else
            {
                if (style != FontStyle.NotSet)
                {
                    str.Append("\tfont-style:" + style.ToString().ToLower());
                    if (StyleImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
                if (variant != FontVariant.NotSet)
                {
                    str.Append("\tfont-variant:" + variant.ToString().Replace("_", "-").ToLower());
                    if (variantImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
                if (Weight != null)
                {
                    str.Append("\tfont-weight:" + Weight.ToString().ToLower());
                    // Either flag of the pair marks the weight as important, whichever
                    // representation holds the value.
                    if (WeightEnumImportant || WeightUnitImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
                if (Size != null)
                {
                    str.Append("\tfont-size:" + Size.ToString().Replace("_", "-").ToLower());
                    if (SizeEnumImportant || SizeUnitImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
                if (this.family.Count > 0)
                {
                    str.Append("\tfont-family:");
                    foreach (string s in family)
                    {
                        str.Append(s + ",");
                    }
                    // Drops the trailing comma; this form joins families with "," while the
                    // combined form uses ", ".
                    str.Remove(str.Length - 1, 1);

                    if (FamilyImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
            }

            return str.ToString();
        }

        /// <summary>
        /// Copies only the values that are set on font, so this instance keeps whatever font leaves
        /// unset. Family is taken by reference, and both instances then share one list. Because the
        /// size and weight setters clear their partner, a keyword from font replaces a length
        /// already held here, and a length replaces a keyword.
        /// </summary>
        public void MergeWith(CssFont font)
        {
            if (font.Family.Count > 0)
                family = font.family;
            if (font.Style != FontStyle.NotSet)
                Style = font.Style;
            if (font.Variant != FontVariant.NotSet)
                Variant = font.Variant;
            if (font.SizeEnum != FontSize.NotSet)
                SizeEnum = font.SizeEnum;
            if (!font.SizeUnit.IsEmpty)
                SizeUnit = font.SizeUnit;
            if (font.WeightEnum != FontWeight.NotSet)
                WeightEnum = font.WeightEnum;
            // Only a positive integer is copied; 0 and the unset -1 are skipped.
            if (font.WeightInt > 0)
                WeightInt = font.WeightInt;
        }
    }
}
