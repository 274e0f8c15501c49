/*
 * Keeps a report element's CSS class names in two ordered lists: names inherited from ancestors
 * and names set directly on the element. Every add removes an existing copy before appending, so a
 * name occurs once per list and its position reflects its latest add. Adding a direct name also
 * takes it out of the inherited list. CompleteClassNames returns inherited names followed by
 * direct names, which is what a child copies through AddInheritedClasses or
 * AddClasses(ReportElement). Key renders both lists as a single text key.
 */
namespace Infragistics.Documents.Reports
{
	using System;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Infragistics.Web.UI.GridControls;

    internal class CssSelector
	{
        private List<string> inheritedClassNames;
        private List<string> classNames;

        /// <summary>
        /// Copies the parent's combined names, inherited first, into this inherited list; a name
        /// already present moves to the end. A null parent is ignored.
        /// </summary>
        public void AddInheritedClasses(ReportElement parentElement)
        {
            if (parentElement == null)
                return;
            foreach (string className in parentElement.CssSelector.CompleteClassNames)
            {
                if (this.InheritedClassNames.Contains(className))
                    this.InheritedClassNames.Remove(className);
                this.InheritedClassNames.Add(className);
            }
        }

        /// <summary>
        /// Splits a space separated list of class names
        /// and calls AddClasses(String[]) with the entries.
        /// </summary>
        public void AddClasses(string classes)
        {
            if (!string.IsNullOrEmpty(classes))
            {
                // Repeated spaces produce empty entries, which the array overload skips.
                string[] classNames = classes.Split(new char[] { ' ' });
                this.AddClasses(classNames);
            }
        }

        /// <summary>
        /// Takes a class name array of size >= 0.
        /// Navigates through the array and call AddClass(String) for each entry.
        /// </summary>
        public void AddClasses(params string[] classNames)
        {
            List<string> classesWithPoints = new List<string>();
            List<string> classesWithUnderscores = new List<string>();

            for (int i = 0; i < classNames.Length; i++)
            {
                string className = classNames[i];
                if (className != null)
                {
                    // Null, empty and whitespace-only entries are dropped, and the rest are
                    // trimmed.
                    className = className.Trim();
                    if (!string.IsNullOrEmpty(className))
                    {
                        // Names that start with ig_ are added before all others, so the others end
                        // up later in ClassNames; "b ig_a" yields ig_a, then b.
                        if (className.StartsWith("ig_"))
                        {
                            classesWithUnderscores.Add(className);
                        }
                        else
                        {
                            classesWithPoints.Add(className);
                        }
                    }
                }
            }

            // First add the "ig_" classes
            foreach (string className in classesWithUnderscores)
            {
                this.AddClass(className);
            }

            foreach (string className in classesWithPoints)
            {
                this.AddClass(className);
            }
        }

        /// <summary>
        /// Appends Inherited and Direct class names from the parent element
        /// as direct class names.
        /// </summary>
        public void AddClasses(ReportElement parentElement)
        {
            if (parentElement == null)
                return;

            // Unlike AddInheritedClasses, this makes the parent's names direct names and removes
            // them from the inherited list.
            foreach (string className in parentElement.CssSelector.CompleteClassNames)
            {
                if (this.InheritedClassNames.Contains(className))
                    this.InheritedClassNames.Remove(className);

                if (this.ClassNames.Contains(className))
                    this.ClassNames.Remove(className);

                this.ClassNames.Add(className);
            }            
        }

        /// <summary>
        /// Removes the class name from the inherited and direct class names and
        /// re-adds it to the end of the direct class names, so we get the right order.
        /// </summary>        
        private void AddClass(string className)
        {
            if (this.InheritedClassNames.Contains(className))
                this.InheritedClassNames.Remove(className);

            if (this.ClassNames.Contains(className))
                this.ClassNames.Remove(className);

            this.ClassNames.Add(className);
        }

        #region CssSelector Properties
        public List<string> InheritedClassNames
        {
            get
            {
                // The list is created on first access, so the field stays null until then.
                if (this.inheritedClassNames == null)
                    this.inheritedClassNames = new List<string>();
                return this.inheritedClassNames;
            }
        }

        public List<string> ClassNames
        {
            get
            {
                if (this.classNames == null)
                    this.classNames = new List<string>();
                return this.classNames;
            }
        }

        public List<string> CompleteClassNames
        {
            get
            {
                // Builds a new list on each call, so changing the result does not change the
                // selector.
                List<string> classNames = new List<string>();
                // Combination of inherited and direct classnames
                classNames.AddRange(this.InheritedClassNames);
                classNames.AddRange(this.ClassNames);
                return classNames;
            }
        }

        public string Key
        {
            get
            {
                // Inherited a, b and direct c give "[inherited] .a, .b [direct] .c". With both
                // lists empty the result is "[inherited] [direct] ".
                string ret = "[inherited] ";

                for (int i = 0; i < this.InheritedClassNames.Count; i++)
                {
                    if (i != this.InheritedClassNames.Count - 1)
                        ret += "." + this.InheritedClassNames[i] + ", ";
                    else
                        ret += "." + this.InheritedClassNames[i] + " ";
                }

                ret += "[direct] ";

                for (int j = 0; j < this.ClassNames.Count; j++)
                {
                    if (j != this.ClassNames.Count - 1)
                        ret += "." + this.ClassNames[j] + ", ";
                    else
                        ret += "." + this.ClassNames[j];
                }

                return ret;
            }
        }
        #endregion CssSelector Properties

        /// <summary>
        /// Matches names that begin with ig_, eight lowercase hex digits and an underscore.
        /// </summary>
        private Regex internalStyleExp = new Regex("^ig_[a-f0-9]{8}_");

	}
}
