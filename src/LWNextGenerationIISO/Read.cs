/*
 * Two-member enumeration; by default True has the value 0 and False has the value 1.
 */
namespace LWNextGenerationIISO
{
    public enum Read
    {
        True,
        False
    }
}
