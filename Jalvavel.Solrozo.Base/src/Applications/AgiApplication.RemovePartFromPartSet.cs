using Jalvavel.Solrozo.Base.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Lifetime;


namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        /// <summary>
        /// Finds the partset containing the supplied position and removes the parts whose keys are given. Returns true if no part is left in the set, so the whole partSet can be removed.
        /// The method will ultimately remove the parts that are containing the given keys
        /// </summary>
        protected bool RemovePartFromPartSet(dynamic position, List<string> agiPartKeysToRemove, ref List<string> agiPartSetKeys)
        {
            // The list is always replaced, and stays empty when no key matches.
            agiPartSetKeys = new List<string>();
            var parts = new List<object>();
            var item = position.Layout.FunctionalGroup[position.Index];

            foreach (var s in item.Part)
            {
                // Every part whose key is listed is taken, so several parts sharing a key are all
                // removed.
                if (agiPartKeysToRemove.Contains(s.Key))
                {
                    //add the parts to the list that are supposed to be removed.
                    agiPartSetKeys.Add(s.Key);
                    parts.Add(s);
                }
            }

            //remove whole set because no material should be left there.
            bool removeWholeSet = parts.Count == item.Part.Count;

            // Removal waits until the scan is done so item.Part is not changed while it is being
            // enumerated; the whole-set flag is taken first, while the count still includes the
            // parts to remove.
            foreach (dynamic part in parts)
                item.Remove(part);

            return removeWholeSet;
        }
    }
}
