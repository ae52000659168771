/*
 * Groups pending heat changes into separate collections: heats to create, heats to update keyed by
 * Id, Ids to delete, and INeststk items to update. The constructor gives every collection an empty
 * instance, so callers can add items at once.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{


    [System.Diagnostics.DebuggerDisplay("ToCreateList={this.ToCreateList.Count}, ToUpdateList={this.ToUpdateList.Count}, ToDeleteList={this.ToDeleteList.Count}")]
    public class HeatManager : IHeatManager
    {
        /// <summary>
        /// implements IHeatManager
        /// </summary>
        public List<IHeat> ToCreateList { get; set; }

        /// <summary>
        /// implements IHeatManager
        /// </summary>
        public IHeatKeyList ToUpdateList { get; set; }

        /// <summary>
        /// implements IHeatManager
        /// </summary>
        public HashSet<int> ToDeleteList { get; set; }

        /// <summary>
        /// implements IHeatManager
        /// </summary>
        public List<INeststk> NeststkToUpdateList { get; set; }

        /// <summary>
        /// HeatManager constructor
        /// </summary>
        public HeatManager()
        {
            ToCreateList = new List<IHeat>();
            ToUpdateList = new HeatKeyList();
            // A HashSet means deleting the same Id twice records it only once.
            ToDeleteList = new HashSet<int>();
            NeststkToUpdateList = new List<INeststk>();
        }
    }
}
