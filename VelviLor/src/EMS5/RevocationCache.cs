/*
 * Stores revocation entries, indexed by each entry's LS value for lookup.
 */
using System.Collections.ObjectModel;

namespace VelviLor.EMS5
{
    public class RevocationCache : KeyedCollection<string, RevocationCacheEntry>
    {
        protected override string GetKeyForItem(RevocationCacheEntry item) {
            // Adding a second entry with an equal LS throws ArgumentException.
            return item.LS;
        }
    }
}
