/*
 * Loads an assembly from a file and creates an instance of its first InstrumentFactory subclass.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using LWPlatform;
using System.Data.SqlClient;

namespace LWNextGenerationIISO
{
    public sealed class InstrumentFactories
    {
        public static InstrumentFactory CreateInstrumentFactory(string AssemblyPath)
        {
            // Loading from the file's bytes leaves no handle open on the file itself.
            Assembly assembly = Assembly.Load(File.ReadAllBytes(AssemblyPath));
            InstrumentFactory instrumentFactory = null;

            foreach (Type typeObj in assembly.GetTypes())
            {
                // Only direct subclasses match. The method returns null if there are none, and the
                // matched type needs a public parameterless constructor.
                if (typeObj.BaseType == typeof(InstrumentFactory))
                {
                    instrumentFactory = Activator.CreateInstance(typeObj) as InstrumentFactory;
                    break;
                }
            }
            return instrumentFactory;
        }
     
    }
}
