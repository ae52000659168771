/*
 * Holds CCam items keyed by their ReadHead("PCE_NAM") value, so each can be looked up by that
 * string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    class CamCollection : KeyedCollection<string, CCam>
    {
        /// <summary>
        /// Adds one item at a time, so a duplicate key throws partway and leaves the earlier items
        /// added.
        /// </summary>
        internal void AddRange(IEnumerable<CCam> range)
        {
            foreach (CCam cam in range)
            {
                Add(cam);
            }
        }
        protected override string GetKeyForItem(CCam item)
        {
            return item.ReadHead("PCE_NAM");
        }

    }
}
