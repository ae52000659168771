using System.Collections.Generic;
using System.Collections;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// An interface for enumerating profile catalog items.
    /// Has the same methods aGetEnumerator() as System.Collections.IEnumerator has.
    /// GetEnumerator() returns enumerator of ProfileItems which is now an alias to class ProfileItem. ProfileItems will be removed in the next interface version
    /// </summary>
    public interface IProfileItemEnumerator : IEnumerator, ITekla
    {
        /// <summary>
        /// Makes profile catalog headers as model objects.
        /// By default SelectProfile receives IProfile instances which could easily
        /// be converted to TeklaStructures.Model.ModelObject-classes. If you don't
        /// use .NET languages then set this property to true and get TeklaStructures.Model.ModelObject.
        /// </summary>
        bool SelectInstances { get; set; }
        /// <summary>
        /// GetSize returns the number of profile items; Current is object and must be cast.
        /// </summary>
        int GetSize();
    }
}
