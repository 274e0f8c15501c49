/*
 * Contract with a single method that takes a file path and returns a bool.
 */
using System;

namespace LWNextGenerationIISO
{
    public interface IInstrumentOperations
    {
        bool ReadFile(String FilePath);
    }
}
