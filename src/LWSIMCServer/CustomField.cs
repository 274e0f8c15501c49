/*
 * Base class for a custom field that holds a name, abbreviation, data type, width and current
 * value, along with a database handle. Each string property stores its value through
 * FixSingleQuotes4SQL and returns it through RemoveSingleQuotesReplace4SQL. Any setter that
 * changes a value raises PropertyChanged, and the event's built-in handler sets PropModifiedFlag.
 * As a result, every change marks the field as modified, and nothing in this class clears the flag
 * again.
 */
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
namespace LWSIMCServer
{  
    public abstract class CustomField : INotifyPropertyChanged
    {
        #region DECLARATION
        private string name;
        private string abbreviation;
        private string dataType;
        private int width;
        private string currentValue;
        readonly Database theConnection;
        /// <summary>
        /// Becomes true on the first property change, set by the default PropertyChanged handler;
        /// it is internal so code in the same assembly can read or reset it.
        /// </summary>
        private bool propModifiedFlag = false;
        #endregion
        #region EVENTS
        /// <summary>
        /// Because the event is initialized with a handler, it starts non-null and every raised
        /// change sets the sender's PropModifiedFlag; subscribers added later run after this
        /// handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate(object sender, PropertyChangedEventArgs e)
        { 
            var theField = sender as CustomField;
            theField.PropModifiedFlag = true;
        };
        #endregion
        #region PROTECTED	
        protected CustomField()
        {
        }
        /// <summary>
        /// Sets the string fields directly to empty and bypasses the setters, so no change event
        /// fires and the modified flag stays false.
        /// </summary>
        protected CustomField(Database theConnection)
        {
            this.name = string.Empty;
            this.abbreviation = string.Empty;
            this.dataType = string.Empty;
            this.currentValue = string.Empty;
            this.theConnection = theConnection;
        }
        /// <summary>
        /// Goes through the property setters, so any value that differs from the field default
        /// raises PropertyChanged and the new object starts with PropModifiedFlag true; for
        /// example, a width of 10 differs from the default 0.
        /// </summary>
        protected CustomField(string name, string abbreviation, string dataType, int width,
                           string currentValue, Database theConnection)
        {

            Name = name;
            Abbreviation = abbreviation;
            DataType = dataType;
            Width = width;
            CurrentValue = currentValue;
            this.theConnection = theConnection;
        }
        #endregion
        #region PUBLIC

        public string Name
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(name); }
            set
            {
                // An equal value leaves the field, the event and the modified flag untouched.
                if (name != value)
                {
                    this.name = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("Name");
                }
            }
        }
        public string Abbreviation
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(abbreviation); }
            set
            {
                if (abbreviation != value)
                {
                    this.abbreviation = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("Abbreviation");
                }
            }
        }
        public string DataType
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(dataType); }
            set
            {
                if (dataType != value)
                {
                    this.dataType = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("DataType");
                }
            }
        }
        public int Width
        {
            get { return width; }
            set
            {
                // Setting the same width does nothing: no event fires and the flag does not
                // change.
                if (width != value)
                {
                    width = value;
                    RaisePropertyChanged("Width");
                }
            }

        }
        public string CurrentValue
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(currentValue); }
            set
            {
                if (currentValue != value)
                {
                    this.currentValue = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("CurrentValue");
                }
            }
        }
        public Database TheConnection
        {
            get { return theConnection; }
        }
        internal bool PropModifiedFlag
        {
            get { return propModifiedFlag; }
            set { propModifiedFlag = value; }
        }
        protected void RaisePropertyChanged(string p)
        {
            // This only fails if every handler, including the default one, has been removed from
            // the event.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }
        #endregion
    }
}
