/*
 * Lets an object say, for a property name, whether that property is mandatory.
 */
namespace ValvoNia.Base.Data
{
    public interface IMandatoryPropertyObject
    {
        bool IsMandatoryField(string propertyName);
    }
}
