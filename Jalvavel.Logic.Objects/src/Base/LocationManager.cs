/*
 * Groups pending location changes: new locations to create, existing ones keyed by Id to update,
 * and Ids to delete.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base
{
    using System.Collections.Generic;

    class LocationManager : ILocationManager
    {
        #region Properties
        public List<ILocation> ToCreateList { get; set; }
        public ILocationKeyList ToUpdateList { get; set; }
        public HashSet<int> ToDeleteList { get; set; }
        #endregion Properties

        /// <summary>
        /// All three collections start empty, so callers can add to them without null checks.
        /// </summary>
        public LocationManager()
        {
            ToCreateList = new List<ILocation>();
            ToUpdateList = new LocationKeyList();
            ToDeleteList = new HashSet<int>();
        }
    }
}
