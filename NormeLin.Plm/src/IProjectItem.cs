/*
 * Item with a settable Matrix and a read-only HaveMatrix flag.
 */
using ValvoNia.Cad.Geometry.Array;

namespace NormeLin.Plm
{
    public interface IProjectItem
    {
        bool HaveMatrix { get; }
        Matrix Matrix { get; set; }
    }
}
