/*
 * Abstract base type that the Windows-1252 string modeler's reflection scan collects character
 * modelers by.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public abstract class Windows1252CharModeler : CharModeler
    {
        public Windows1252CharModeler(char element, IStringModeler stringModeler)
            : base(element, stringModeler)
        {
        }
    }
}
