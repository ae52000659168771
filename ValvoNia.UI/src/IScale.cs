/*
 * Declares a single parameterless EndScale call for types that take part in scaling.
 */
namespace ValvoNia.UI
{
    public interface IScale
    {
        void EndScale();
    }
}
