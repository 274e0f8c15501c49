/*
 * Builds one XML report for an instrument interface from three sources: metadata read from the
 * concrete subclass's assembly attributes, data sets made from files that match a search path, and
 * the errors collected along the way. The constructor fills the metadata fields through
 * GetAssemblyAttributes. Each AddDataSet call stores its path in searchFileSpec and has
 * ReadBulkFileInfo add one LW_INTF_DATA_SET per matching file. CreateXML then fills the attribute
 * dictionary through SetAttributes and serializes everything. Errors in each step are caught and
 * added to the exception collector made in the constructor, so AddDataSet must run before
 * CreateXML for the data sets to appear in the report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using LWPlatform;

namespace LWNextGenerationIISO
{
    /// <summary>
    /// Base for instrument interfaces: subclasses implement ReadFile, and this class gathers data
    /// sets and writes them with assembly metadata and the collected errors as one XML document.
    /// </summary>
    public abstract class LW_INTERFACE_DATA : IInstrumentOperations
    {
        /// <summary>
        /// Passed to every data set's CreateXML; the constructor never sets it, so it is null until
        /// InstrumentName is assigned.
        /// </summary>
        private String instrumentName;
        List<LW_INTF_DATA_SET> theDataSetList;        
        private string name;
        private string searchFileSpec;
        private string version;
        private string compiledDateTime;
        private string compilationMachineName;
        private string description;
        private string developer;
        private string language;
        private string startTime;
        private string endTime;
        private string runMachine;
        private string type;
        private string sQLSelectText;
        private string comment;
        private string cTLFileKey;
        /// <summary>
        /// Source of the root element's XML attributes; only SetAttributes writes to it, one key
        /// per attribute.
        /// </summary>
        private Dictionary<string, string> InterfaceDataAttributes;
        /// <summary>
        /// Every catch block in this class adds its error here, and CreateXML serializes the whole
        /// collection at the end of the document.
        /// </summary>
        private LWNextGenerationIISOExceptions exception;
        public abstract bool ReadFile(String FilePath);

        /// <summary>
        /// Metadata fields start as empty strings so that attributes with no matching assembly
        /// attribute serialize as empty values. cTLFileKey, instrumentName and FileExtension stay
        /// null.
        /// </summary>
        protected LW_INTERFACE_DATA()
        {
            theDataSetList = new List<LW_INTF_DATA_SET>();              
            name = "";
            searchFileSpec = "";
            version = "";
            compiledDateTime = "";         
            compilationMachineName = "";       
            description = "";         
            developer = "";         
            language  = "";          
            startTime  = "";         
            endTime  = "";         
            runMachine  = "";         
            type  = "";         
            sQLSelectText  = "";         
            comment = "";         
            InterfaceDataAttributes = new Dictionary<String, String>();              
            // Must be created before GetAssemblyAttributes runs, because that method's catch block
            // records into it.
            exception = LWNextGenerationIISOExceptions.GetLWNextGenerationIISOExceptions();

            // Metadata errors are logged and the constructor continues, leaving defaults in place.
            try
            {
                // Reads the assembly of the concrete subclass, because GetAssemblyAttributes uses
                // this.GetType(), not this base class.
                GetAssemblyAttributes();              
            }
            catch (Exception ex)
            {
                // Only the message is logged, with fixed labels, so no stack trace is kept here.
                LWErrorHandler.LogErrorToFile(ex.Message,Error.SECURITY_LEVEL.CONFIDENTIAL.ToString(),
                                                         Error.LOG_TYPE.INFORMATIONAL.ToString(), "Instrument.cs",
                                                         Assembly.GetExecutingAssembly().FullName,
                                                         Assembly.GetExecutingAssembly().FullName, "Instrument", 
                                                           "Instrument()");
            }
          
        }

        public string InstrumentName
        {
            get 
            { 
                return instrumentName; 
            }
            set 
            { 
                instrumentName = value; 
            }
        }

        /// <summary>
        /// Holds the path from the most recent AddDataSet call; earlier paths are overwritten.
        /// </summary>
        protected string SearchFileSpec
        {
           get 
           { 
               return searchFileSpec; 
           }
        }

        /// <summary>
        /// Setting this replaces the whole list, including data sets added by AddDataSet.
        /// </summary>
        public List<LW_INTF_DATA_SET> TheDataSetList
        {
            get
            {
                return theDataSetList;
            }
            set
            {

                theDataSetList = value;
            }
        }
     
        public string Comment
        {
            get { return comment; }
        }
        
        public string Name
        {
            get { return name; }
        }

        public string Version
        {
            get { return version; }
        }

        /// <summary>
        /// No assembly attribute fills this value, so it stays empty unless this setter is used
        /// before the first CreateXML call.
        /// </summary>
        public string Compiled
        {
            get { return compiledDateTime; }
            set { compiledDateTime = value; }

        }
       
        public string CompilationMachineName
        {
            get { return compilationMachineName; }
        }
     
        public string Description
        {
            get { return description; }
        }
      
        public string Developer
        {
            get { return developer; }
        }
       
        public string Language
        {
            get { return language; }
        }
  
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
      
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
    
        /// <summary>
        /// Empty until SetAttributes runs; after that it holds the current machine name.
        /// </summary>
        public string RunMachine
        {
            get { return runMachine; }
        }
     
        /// <summary>
        /// Becomes "File" once SetAttributes has run.
        /// </summary>
        public string Type
        {
            get { return type; }
        }
       
        /// <summary>
        /// SetAttributes resets this to empty on every call, so after CreateXML it always reads "".
        /// </summary>
        public string SQLSelectText
        {
            get { return sQLSelectText; }
        }
        
        public string FileExtension { get; set; }
       
        /// <summary>
        /// Only missing keys are added, so repeated CreateXML calls keep the values from the first
        /// call; later start or end time changes never reach the XML.
        /// </summary>
        private void SetAttributes()
        {
            // AssemblyQualifiedName is "Type, Assembly, Version=x, ..."; index 2 gives "Version=x"
            // including the "Version=" prefix.
            version = this.GetType().AssemblyQualifiedName.Split(",".ToCharArray())[2].Trim();
            // These four fields are reassigned on every call, but the dictionary below keeps
            // whatever values it held the first time.
            runMachine = Environment.MachineName;
            type = "File";
            sQLSelectText = "";
            comment = "";

            // The ContainsKey guard means each key is added once, so a second call cannot throw a
            // duplicate-key error.
            if (!InterfaceDataAttributes.ContainsKey("Name")) {InterfaceDataAttributes.Add("Name", name);} 
            if (!InterfaceDataAttributes.ContainsKey("Version")) {InterfaceDataAttributes.Add("Version", version);} 
            if (!InterfaceDataAttributes.ContainsKey("Compiled")) {InterfaceDataAttributes.Add("Compiled", compiledDateTime);} 
            if (!InterfaceDataAttributes.ContainsKey("BuildMachine")) { InterfaceDataAttributes.Add("BuildMachine", compilationMachineName); } 
            if (!InterfaceDataAttributes.ContainsKey("Description")) {InterfaceDataAttributes.Add("Description", description);} 
            if (!InterfaceDataAttributes.ContainsKey("Developer")) {InterfaceDataAttributes.Add("Developer", developer);} 
            if (!InterfaceDataAttributes.ContainsKey("Language")) {InterfaceDataAttributes.Add("Language", language);} 
            if (!InterfaceDataAttributes.ContainsKey("StartTime")) {InterfaceDataAttributes.Add("StartTime", startTime);} 
            if (!InterfaceDataAttributes.ContainsKey("EndTime")) {InterfaceDataAttributes.Add("EndTime", endTime);} 
            if (!InterfaceDataAttributes.ContainsKey("RunMachine")) {InterfaceDataAttributes.Add("RunMachine", runMachine);} 
            if (!InterfaceDataAttributes.ContainsKey("Type")) {InterfaceDataAttributes.Add("Type", type);} 
            // Records searchFileSpec as it was at the first CreateXML call; a later AddDataSet
            // call with a different path does not change this attribute.
            if (!InterfaceDataAttributes.ContainsKey("SearchFileSpec")) { InterfaceDataAttributes.Add("SearchFileSpec", searchFileSpec); } 
            if (!InterfaceDataAttributes.ContainsKey("SQLSelectText")) {InterfaceDataAttributes.Add("SQLSelectText", sQLSelectText);} 
            if (!InterfaceDataAttributes.ContainsKey("Comment")) {InterfaceDataAttributes.Add("Comment", comment);} 
          }
        
        /// <summary>
        /// The exception list element is appended after all data sets.
        /// </summary>
        public string CreateXML()
        {
            // Stays null when construction fails, which selects the fallback below.
            XElement nodeObj = null;
            try
            {               
                // Must run before the element is built, because the root's attributes come
                // straight from the dictionary.
                SetAttributes();
                 // The root gets its attributes from the dictionary, then one child per data set
                 // in list order, then the exception element last. Both queries are enumerated
                 // while the XElement is built, so a data set's CreateXML that throws is caught
                 // here.
                 nodeObj = new XElement("LW_INTERFACE_DATA",                                            
                                              from InfData in InterfaceDataAttributes
                                              select new XAttribute(InfData.Key,InfData.Value),
                                              from fs in theDataSetList
                                              select fs.CreateXML(instrumentName), exception.CreateXML());
                                              
            }
            catch (Exception ex)
            {
                // The error is recorded before the fallback element is built, so it appears in
                // that element's exception list.
                LWNextGenerationIISOException objCurrException =  exception.CurrentLWException(ex, "", "");       exception.AddException(objCurrException);
            }
            // If building the element threw, nodeObj is null and an element holding only the
            // recorded exceptions is returned.
            if (nodeObj == null)
            {
                nodeObj = new XElement("LW_INTERFACE_DATA", exception.CreateXML());
            }
            // XElement.ToString gives indented XML with no XML declaration.
            return nodeObj.ToString();
        }

        /// <summary>
        /// Matches attributes by simple type name; when an attribute occurs more than once, the
        /// last value wins.
        /// </summary>
        private void GetAssemblyAttributes()
        {
            IEnumerable<object> customAttrCollection = new List<object>();
            // Reads attributes from the assembly of the concrete subclass, including inherited
            // attribute types.
            object[] customAttr = this.GetType().Assembly.GetCustomAttributes(true);
            if (customAttr.Length != 0)
            {               

                // Matching uses only the simple type name, so an attribute class of that name from
                // any namespace is selected. If its cast fails, the catch below records the error
                // and every later lookup in this block is skipped.
                customAttrCollection = customAttr.Where(it => it.GetType().Name.Equals("AssemblyTitleAttribute"));
                try
                {
                    foreach (object attribute in customAttrCollection)
                    {
                        name = ((AssemblyTitleAttribute)attribute).Title;
                    }

                    // If an earlier cast throws, this field and the ones after it keep their
                    // default values.
                    customAttrCollection = customAttr.Where(it => it.GetType().Name.Equals("AssemblyDeveloper"));
                    foreach (object att in customAttrCollection)
                    {
                        developer = ((AssemblyDeveloper)att).DeveloperName;
                    }

                    customAttrCollection = customAttr.Where(it => it.GetType().Name.Equals("AssemblyInterfaceName"));
                    foreach (object att in customAttrCollection)
                    {
                        description = ((AssemblyInterfaceName)att).InterfaceName;
                    }

                    customAttrCollection = customAttr.Where(it => it.GetType().Name.Equals("AssemblyCompilationMachineName"));
                    foreach (object att in customAttrCollection)
                    {
                        compilationMachineName = ((AssemblyCompilationMachineName)att).CompilationMachineName;
                    }

                    customAttrCollection = customAttr.Where(it => it.GetType().Name.Equals("AssemblyLanguage"));
                    foreach (object att in customAttrCollection)
                    {
                        language = ((AssemblyLanguage)att).Language;
                    }
          
                    customAttrCollection = customAttr.Where(it => it.GetType().Name.Equals("AssemblyCTLFileKey"));
                    foreach (object att in customAttrCollection)
                    {
                        // Stays null when the assembly has no such attribute, so CompareCTLFileKey
                        // then returns false for every key.
                        cTLFileKey = ((AssemblyCTLFileKey)att).CTLFilekey;
                    }



                }
                catch (Exception ex)
                {
                    LWNextGenerationIISOException objCurrException =  exception.CurrentLWException(ex, "", "");     exception.AddException(objCurrException);
                }
            }

                  
        }

        /// <summary>
        /// Exact, case-sensitive path match; with duplicate paths the last one is returned, and
        /// null when nothing matches.
        /// </summary>
        public LW_INTF_DATA_SET SelectDataSet(string thisFilePath)
        {
            // Returned as null when nothing matches or when the search throws before a match is
            // found.
            LW_INTF_DATA_SET matchingDataSet = null;

            try
            {                
                // The filter runs lazily inside the foreach; a data set with a null FilePath
                // throws there, and the last match found before it is returned.
                IEnumerable<LW_INTF_DATA_SET> query =  theDataSetList.Where(fs => fs.FilePath.Equals(thisFilePath));

                foreach (LW_INTF_DATA_SET dataSet in query)
                {
                   matchingDataSet = dataSet;                   
                }    
            }
            catch (Exception ex)
            {
                LWNextGenerationIISOException objCurrException =exception.CurrentLWException(ex, "", "");    
                // Tags the recorded error with the path being searched for, which the generic
                // handler does not do.
                objCurrException.FileSpecification = thisFilePath;
                exception.AddException(objCurrException);
            }

            return matchingDataSet;
        }

        /// <summary>
        /// False whenever either key is null or empty, so an empty key never matches.
        /// </summary>
        private bool CompareCTLFileKey(string key)
        {

            // string.Equals is an ordinal, case-sensitive comparison, so "ABC" against "abc" gives
            // false.
            if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(cTLFileKey))
            {
                if (key.Equals(cTLFileKey))
                {
                    return true;
                }
                return false; 
            }
            return false;
        }

        /// <summary>
        /// Reads searchFileSpec rather than a parameter, so the path must be stored before this is
        /// called, as AddDataSet does.
        /// </summary>
        private void ReadBulkFileInfo(Read mode)
        {
            string filePattern = "";
            try
            {
                // The last path segment is the file pattern; for "C:\data\*.txt" it is "*.txt".
                filePattern = searchFileSpec.Split("\\".ToCharArray())[searchFileSpec.Split("\\".ToCharArray()).Length - 1];

                // A path ending in "\", such as "C:\data\", has an empty last segment, so no files
                // are read and no error is recorded.
                if (!String.IsNullOrEmpty(filePattern))
                {
                    // TrimEnd strips any trailing characters found in the pattern's character set,
                    // not the pattern as a whole; for "C:\data\*.txt" it yields "C:\data\".
                    DirectoryInfo dirInfo = new DirectoryInfo(searchFileSpec.TrimEnd(filePattern.ToCharArray()));

                    // The pattern never contains a backslash, so the trim always stops at the last
                    // backslash. A path with no backslash at all, such as "*.txt", trims to an
                    // empty path, which DirectoryInfo rejects, and that error is recorded below.
                    // GetFiles searches only the top directory.
                    foreach (FileInfo filespecs in dirInfo.GetFiles(filePattern))
                    {
                        // A file whose read fails throws out of the loop, so files after it are
                        // skipped and the error is recorded.
                        theDataSetList.Add(new LW_INTF_DATA_SET(filespecs.FullName, mode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike AddDataSet's handler, this one records the error without the search path.
                LWNextGenerationIISOException objCurrException = exception.CurrentLWException(ex, "", "");;exception.AddException(objCurrException);
            }
        }

       /// <summary>
       /// Appends to the existing list, so repeated calls accumulate data sets; it returns that
       /// same list.
       /// </summary>
       public List<LW_INTF_DATA_SET> AddDataSet(String SearchPath, Read mode)
       {
           try
           {
               // Overwrites the previous search path, so SearchFileSpec reflects only the latest
               // call.
               searchFileSpec = SearchPath;
               // File errors are caught and recorded inside ReadBulkFileInfo, so they reach the
               // collector without the search path attached.
               ReadBulkFileInfo(mode);
           }
           catch (Exception ex)
           {
                LWNextGenerationIISOException objCurrException =exception.CurrentLWException(ex, "", "");;
                objCurrException.FileSpecification = SearchPath;
                exception.AddException(objCurrException); 
           }
           // Returns the internal list itself, so changes a caller makes to it also change the
           // data sets that CreateXML writes.
           return theDataSetList;
       }

    }


}
