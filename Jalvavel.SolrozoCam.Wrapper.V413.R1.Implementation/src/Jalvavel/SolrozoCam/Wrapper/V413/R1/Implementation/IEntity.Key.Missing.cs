using System;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Written: the key the nesting cleanups (SolrozoCamUI.SendToPathFinder) take a nesting by, which the engine's entity of this version does
    /// not hold and no part shows; reading it throws.
    /// </summary>
    internal static class EntityKey
    {
        extension(IEntity entity)
        {
            public object Key => throw new NotSupportedException("IEntity.Key: no part shows an entity's key");
        }
    }
}
