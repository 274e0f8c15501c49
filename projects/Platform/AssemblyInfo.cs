// The file version the platform's code reads from its own assembly (SIMCException, SIMC XML), and the
// About page (002) from the site's App_Code assembly.
[assembly: System.Reflection.AssemblyFileVersion("6.0.0.0")]
