/*
 * Marks an object that carries an Expand value callers can read and replace.
 */
namespace ValvoNia.Base.Collections
{
    public interface IExpandObject
    {
        object Expand { get; set; }
    }
}
