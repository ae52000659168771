/*
 * Lets an object say which properties are read-only and whether it can be deleted.
 */
namespace ValvoNia.Base.Data
{
    public interface IReadOnlyPropertyObject
    {
        bool IsReadOnlyProperty(string propertyName);

        bool CanDeleteObject();
    }
}
