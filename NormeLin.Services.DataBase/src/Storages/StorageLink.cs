using NormeLin.Services.DataBase.Locations;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Storage;

// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;

namespace NormeLin.Services.DataBase.Storages;

public partial class StorageLink : DomainLink<Data.Storages.Storage, StorageLink.AdditionalProperties, StorageLink.ExpandLinks>
{
    #region Sub Classes

    /// <summary>
    /// Flags selecting which links are expanded; values combine bitwise.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        Locations = 1,
        /// <summary>
        /// All is 3, which also sets bit 2 beyond Locations.
        /// </summary>
        All = 3
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the Locations
    /// </summary>
    public IEnumerable<LocationLink>? Locations
    {
        // Reads and writes go through the Locations flag of the base link store.
        get => GetLink<IEnumerable<LocationLink>?>(ExpandLinks.Locations);
        set => SetLink(ExpandLinks.Locations, value);
    }

    #endregion
    
}
