/*
 * Defines five assembly-level attributes. Each one stores a single string passed to its
 * constructor and exposes it through a read-only property. Because AllowMultiple is left at its
 * default, an assembly can carry each attribute at most once.
 */
using System;



namespace LWNextGenerationIISO
{

    [AttributeUsage(AttributeTargets.Assembly, Inherited = true)]
    public class AssemblyDeveloper : Attribute
    {
        /// <summary>
        /// readonly: set once in the constructor, so the value cannot change after the attribute is
        /// created.
        /// </summary>
        private readonly  string developerName;

        public string DeveloperName
        {
            get { return developerName; }
        }
        public AssemblyDeveloper(string developerName)
        {
            this.developerName = developerName;
        }
    }
     

    [AttributeUsage(AttributeTargets.Assembly, Inherited = true)]
    public class AssemblyInterfaceName : Attribute
    {
        private readonly string interfaceName;
        public AssemblyInterfaceName(string interfaceName)
        {
            this.interfaceName = interfaceName;
        }
        public string InterfaceName
        {
            get { return interfaceName; }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, Inherited = true)]
    public class AssemblyCompilationMachineName : Attribute
    {
        private readonly string compilationMachineName;
        public AssemblyCompilationMachineName(string compilationMachineName)
        {
            this.compilationMachineName = compilationMachineName;
        }

        public string CompilationMachineName
        {
            get { return compilationMachineName; }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, Inherited = true)]
    public class AssemblyCTLFileKey : Attribute
    {        
        /// <summary>
        /// The field CTLfilekey and the property CTLFilekey differ only in letter case, which C#
        /// treats as distinct names.
        /// </summary>
        private readonly string CTLfilekey;
        public AssemblyCTLFileKey(string CTLfilekey)
        {            
            this.CTLfilekey = CTLfilekey;
        }
        public string CTLFilekey
        {
            get { return CTLfilekey; }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, Inherited = true)]
    public class AssemblyLanguage : Attribute
    {
        private readonly string language;

        public AssemblyLanguage(string language)
        {
            this.language = language;
        }
        public string Language
        {
            get { return language; }
        }
    }

}
