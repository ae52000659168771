/*
 * Kind of a metadata value; Numeric is 0, the default.
 */
namespace Jalvavel.Processes.Plm.Import.Objects
{
    public enum MetadataType
    {
        Numeric,
        DateTime,
        Xml,
        String
    }
}
