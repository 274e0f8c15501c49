/*
 * Parameter value kinds; AddParameter stores the member name, such as "realnumber", as the type
 * string.
 */
namespace LWNextGenerationIISO
{
    public enum Types
    {
        text,
        realnumber,
        integer
    }
}
