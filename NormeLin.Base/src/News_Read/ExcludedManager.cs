/*
 * Caches the GUIDs excluded for this machine and user, loaded once at construction; AddExcluded
 * writes a GUID to the database only when the cache lacks it, then caches it.
 */
using System;
using System.Collections.Generic;

namespace NormeLin.Base.News_Read {

    public class ExcludedManager {

        HashSet<Guid> hashSet;
        public ExcludedManager() {
            hashSet = News_Read_Factory.GetExcluded();
        }

        public bool IsExcluded(Guid guid) {
            return hashSet.Contains(guid);
        }

        public void AddExcluded(Guid guid) {
            if (!hashSet.Contains(guid)) {
                News_Read_Factory.SetExcluded(guid);
                hashSet.Add(guid);
            }
        }
    }
}
