/*
 * Two enums label a schema difference: which database side it belongs to, and whether it concerns
 * a table or a field.
 */
namespace LWDbSchemaCompare
{
    public enum DatabaseCategory
    {
        SOURCE = 0, 
        DESTINATION
    }

    public enum EntityType
    {
        Table = 0, 
        Field
    }
}
