/*
 * Abstract base whose subclasses supply a graphics object and entity graphics, with an
 * overridable, empty Dispose.
 */
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Supervisor
{
  internal abstract class GraphicsManager
  {
    internal abstract GraphicsObject GetGraphicsObject();

    internal abstract EntityGraphics GetGraphicsEntity();

    internal GraphicsManager()
    {
    }

      public virtual void Dispose()
      {
      }
  }
}
