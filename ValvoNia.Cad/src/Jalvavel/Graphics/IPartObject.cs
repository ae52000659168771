/*
 * Exposes a part's entity graphics through one read-only property.
 */
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Graphics
{
    public interface IPartObject
    {
        EntityGraphics PartGraphics { get; }
    }
}
