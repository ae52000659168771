/*
 * Keeps revocation entries in a collection that can also be looked up by each entry's LS string,
 * since GetKeyForItem uses LS as the key.
 */
using System.Collections.ObjectModel;

namespace VelviLor
{
    public class RevocationCache : KeyedCollection<string, RevocationCacheEntry>
    {
        protected override string GetKeyForItem(RevocationCacheEntry item)
        {
            return item.LS;
        }
    }
    
    public class RevocationCacheEntry
    {
        public string LS { get; set; }
        
        public string AID { get; set; }
        
        public string PK { get; set; }

        public override string ToString()
        {
            // Shows only the first twelve characters of LS, so an LS shorter than twelve makes
            // Substring throw.
            return string.Format("{0}...{1} - [{2}]",LS.Substring(0,12), AID, PK);
        }
    }
}
