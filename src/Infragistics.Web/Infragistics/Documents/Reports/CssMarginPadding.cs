/*
 * Parses CSS margin or padding declarations, either one side or the shorthand, into four Unit
 * values with importance flags, and writes them back out as CSS text. SetProperty reaches the
 * sides through TypeDescriptor lookups by name, so the public Top, Right, Bottom and Left names
 * must keep matching the strings it uses. ToString picks the shorthand or per-side declarations
 * from which sides are set, and MergeWith layers another instance's set sides onto this one. The
 * prefix given to the constructor is read only when writing output.
 */
namespace Infragistics.Documents.Reports
{
	using System;
	using System.Text;
    using System.Web.UI.WebControls;
    using System.Web.UI;
    using System.ComponentModel;

    /// <summary>
    /// Holds the four sides of a margin or padding. cssName is the property prefix used in the
    /// output, such as "margin" giving "margin-top".
    /// </summary>
    internal class CssMarginPadding: ICssStyleAttribute
	{
        /// <summary>
        /// An unassigned Unit field is Unit.Empty, which marks the side as not set. IsDirty,
        /// ToString and MergeWith test IsEmpty rather than a zero value, so an explicit "0px" still
        /// counts as set.
        /// </summary>
        private Unit bottom;
        private Unit left;
        private Unit right;
        private Unit top;

        /// <summary>
        /// The per-side flags are set only by single-side declarations. The shorthand sets only
        /// important, which ToString reads only when it writes the shorthand form.
        /// </summary>
        private bool bottomImportant;
        private bool topImportant;
        private bool rightImportant;
        private bool leftImportant;
        private bool important;
        /// <summary>
        /// This is the prefix written before each declaration, and it is read only by ToString.
        /// </summary>
        private string cssName;

        public CssMarginPadding(string name)
        {
            this.cssName = name;
        }

        public Unit Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        public Unit Left
        {
            get { return left; }
            set { left = value; }
        }
        
        public Unit Right
        {
            get { return right; }
            set { right = value; }
        }
        
        public Unit Top
        {
            get { return top; }
            set { top = value; }
        }

        /// <summary>
        /// These importance properties are private, so TypeDescriptor.GetProperties, which lists
        /// public properties, does not return them. SetProperty assigns their backing fields
        /// directly instead.
        /// </summary>
        private bool Important
        {
            get { return important; }
            set { important = value; }
        }
        
        private bool TopImportant
        {
            get { return topImportant; }
            set { topImportant = value; }
        }
        
        private bool BottomImportant
        {
            get { return bottomImportant; }
            set { bottomImportant = value; }
        }
        
        private bool RightImportant
        {
            get { return rightImportant; }
            set { rightImportant = value; }
        }
        
        private bool LeftImportant
        {
            get { return leftImportant; }
            set { leftImportant = value; }
        }

        /// <summary>
        /// prop2 names a single side after the prefix and is empty for the shorthand. Unit.Parse
        /// errors are not caught here.
        /// </summary>
        public void SetProperty(CssAttribute attribute, string prop2, string prop3)
        {
            string val = attribute.Value;

            if (prop2.Length > 0)
            {
                // Uppercasing the first letter matches the property names, so "top" becomes "Top".
                // An unknown side name gives a null descriptor, and the declaration is then
                // ignored.
                prop2 = prop2[0].ToString().ToUpper() + prop2.Remove(0, 1);
                System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(this)[prop2];
                if (pd != null)
                {
                    // The importance flag is stored only after Unit.Parse succeeds, so a value
                    // that fails to parse throws before any flag changes.
                    pd.SetValue(this, Unit.Parse(val));
                    switch (prop2)
                    {
                        case "Top": topImportant = attribute.Important; break;
                        case "Right": rightImportant = attribute.Important; break;
                        case "Bottom": bottomImportant = attribute.Important; break;
                        case "Left": leftImportant = attribute.Important; break;
                    }
                }
            }
            else
            {
                this.important = attribute.Important;
                // Non-empty tokens fill Top, Right, Bottom and Left in that order, following CSS
                // shorthand order.
                string[] arr = val.Split(new char[] { ' ' });
                string[] properties = new string[] { "Top", "Right", "Bottom", "Left" };

                // count is both the number of values read so far and the index of the next side to
                // fill.
                int count = 0;
                for (int i = 0; i < arr.Length; i++)
                {
                    string tmp = arr[i].Replace(" ", "");
                    // Consecutive spaces produce empty tokens, which are skipped without advancing
                    // count, so "5px  10px" still gives two values.
                    if (tmp.Length > 0)
                    {
                        PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(this)[properties[count]];
                        if (pd != null)
                            pd.SetValue(this, Unit.Parse(tmp));
                        count++;
                    }
                }
                // These lines fill the missing sides as CSS does. For "5px 10px", top and bottom
                // become 5px, and right and left become 10px. For "5px 10px 15px", only left
                // copies right, giving 10px.
                if (count == 2)
                    bottom = top;
                if (count == 2 || count == 3)
                    left = right;
                // A single value such as "5px" is copied from top to all four sides.
                if (count == 1)
                {
                    foreach (string prop in properties)
                    {
                        PropertyDescriptor pd = TypeDescriptor.GetProperties(this)[prop];
                        if (pd != null)
                            pd.SetValue(this, top);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any one side is set.
        /// </summary>
        public bool IsDirty()
        {
            return !(Top.IsEmpty && Bottom.IsEmpty && Left.IsEmpty && Right.IsEmpty);
        }
        
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            // The shorthand is used only when all four sides are set. It collapses to a single
            // value when they are all equal, so "5px 5px 5px 5px" becomes "5px".
            if (!this.top.IsEmpty && !this.right.IsEmpty && !this.bottom.IsEmpty && !this.left.IsEmpty)
            {
                // Unit equality compares both the number and the unit type, so 5px and 5pt are not
                // collapsed into one value.
                if (this.top == this.right && this.right == this.bottom && this.bottom == this.left)
                {
                    str.Append("\t" + this.cssName + ":" + this.top.ToString());
                }
                else
                {
                    str.Append("\t" + this.cssName + ":" + this.top.ToString() + " " + this.right.ToString() + " " + this.bottom.ToString() + " " + this.left.ToString());
                }

                if (Important)
                    str.Append(" !important");
                str.Append(";\r\n");
            }
            else
            {
                // When any side is empty, each set side gets its own declaration with its own
                // flag. The shorthand's important flag is not printed on this path.
                if (!this.top.IsEmpty)
                {
                    str.Append("\t" + this.cssName + "-top:" + this.top.ToString());
                    if (TopImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
                if (!this.right.IsEmpty)
                {
                    str.Append("\t" + this.cssName + "-right:" + this.right.ToString());
                    if (RightImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
                if (!this.bottom.IsEmpty)
                {
                    str.Append("\t" + this.cssName + "-bottom:" + this.bottom.ToString());
                    if (BottomImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
                if (!this.left.IsEmpty)
                {
                    str.Append("\t" + this.cssName + "-left:" + this.left.ToString());
                    if (LeftImportant)
                        str.Append(" !important");
                    str.Append(";\r\n");
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Only non-empty sides override. The importance flags are not copied.
        /// </summary>
        public void MergeWith(CssMarginPadding marginPadding)
        {
            // Each side is copied through its setter, which only assigns the field. Sides that are
            // set here and empty in marginPadding stay unchanged.
            if (!marginPadding.Bottom.IsEmpty)
                Bottom = marginPadding.Bottom;
            if (!marginPadding.Left.IsEmpty)
                Left = marginPadding.Left;
            if (!marginPadding.Right.IsEmpty)
                Right = marginPadding.Right;
            if (!marginPadding.Top.IsEmpty)
                Top = marginPadding.Top;
        }
    }
}
