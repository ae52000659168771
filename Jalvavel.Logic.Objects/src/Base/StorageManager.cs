/*
 * Groups pending storage changes: storages to create, ones keyed by Id to update, and Ids to
 * delete.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base
{
    using System.Collections.Generic;

    class StorageManager : IStorageManager
    {
        public List<IStorage> ToCreateList { get; set; }
        public IStorageKeyList ToUpdateList { get; set; }
        public HashSet<int> ToDeleteList { get; set; }

        /// <summary>
        /// Starts all three collections empty so callers need no null checks.
        /// </summary>
        public StorageManager()
        {
            ToCreateList = new List<IStorage>();
            ToUpdateList = new StorageKeyList();
            ToDeleteList = new HashSet<int>();
        }
    }
}
