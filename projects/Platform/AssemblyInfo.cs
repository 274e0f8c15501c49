// The file version the platform's code reads from its own assembly (SIMCException, SIMC XML).
[assembly: System.Reflection.AssemblyFileVersion("6.0.0.0")]
