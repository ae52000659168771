using System.Collections.Generic;
using System.Collections;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Enumerator for material items.
    /// Has the same methods aGetEnumerator() as System.Collections.IEnumerator has. GetEnumerator() returns enumerator of MaterialItems which is now an alias to class MaterialItem. MaterialItems will be removed in the next interface version.
    /// </summary>
    public interface IMaterialItemEnumerator : IEnumerator, ITekla
    {
        /// <summary>
        /// GetSize returns the number of material items; Current is object and must be cast.
        /// </summary>
        int GetSize();
    }
}
