// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.XbimExtensions
{
    using System.Collections.Generic;

    /// <summary>A LIST or SET attribute of an entity.</summary>
    public class XbimList<T> : List<T>
    {
        /// <summary>The first item, or the default when the list is empty.</summary>
        public T First => this.Count > 0 ? this[0] : default(T);
    }
}
