/*
 * Holds one entry read from a CSS block: either a declaration with its keyword, value, index and
 * flags, or a comment, told apart by Type. Every member is a read-only property, so an instance
 * cannot change once built.
 */
using System;
using System.Web;
using Infragistics.Documents.Report.Text;
using System.Resources;

namespace Infragistics.Documents.Reports
{
    class CssAttribute
    {
        private string keyword;
        private string val;
        private AttributeType type;
        private int index;
        private bool knownKeyword;
        private bool important;

        public CssAttribute(string keyword, string val, int index, bool important, bool known)
        {
            this.keyword = keyword;
            this.val = val;
            this.index = index;
            this.type = AttributeType.Normal;
            this.knownKeyword = known;
            this.important = important;
        }

        /// <summary>
        /// In the comment form the comment text goes into Value, Keyword stays null, and
        /// KnownKeyword and Important stay false.
        /// </summary>
        public CssAttribute(string comment, int index)
        {
            this.val = comment;
            this.index = index;
            this.type = AttributeType.Comment;
        }

        public string Keyword {
            get { return this.keyword; }
        }

        public string Value {
            get { return this.val; }
        }

        public int Index {
            get { return this.index; }
        }

        public AttributeType Type {
            get { return this.type; }
        }

        public bool KnownKeyword {
            get { return this.knownKeyword; }
        }

        public bool Important {
            get { return this.important; }
        }

    }
}
