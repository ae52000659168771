/*
 * Works out which WS_ID values may be exploded for a bar or a bundle, reading rows of each
 * entity's WayValidTable. An empty allowed list admits every WS_ID, and an empty excluded list
 * removes none. For a bundle, each member bar adds the WS_IDs of usable rows on ways whose rows
 * all passed the filter, and the result is the intersection across bars.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    public static partial class NewProductionTreeHelper
    {

        private static List<int> allowedExploding(ProductionEntity_Bar barPE, List<int> allowed, List<int> excluded)
        {
            // Distinct keeps the first-seen order of the filtered WS_IDs.
            return new List<int>(barPE.WayValidTable.AsEnumerable().Where(w => (allowed.Count >0 ? allowed.Contains(w.WS_ID.ToInt32()) : true) &&  (excluded.Count > 0 ? !excluded.Contains(w.WS_ID.ToInt32()) : true)).Select(w => w.WS_ID.ToInt32()).Distinct());
            
        }

        private static List<int> allowedExploding(ProductionEntity_Bundle prodPE, List<int> allowed, List<int> excluded)
        {
            // Stays null until the first bar is processed, so a bundle with no bars returns null
            // rather than an empty list.
            List<int> inter = null;
            List<int> explodingWs =  prodPE.WayValidTable.AsEnumerable().Where(w => (allowed.Count > 0 ? allowed.Contains(w.WS_ID.ToInt32()) : true) && (excluded.Count > 0 ? !excluded.Contains(w.WS_ID.ToInt32()) : true)).Select(w => w.WS_ID.ToInt32()).Distinct().ToList();
            foreach(ProductionEntity_Bar barPE in prodPE.BradavanProductionEntityBar)
            {
                // Ways that have at least one row whose WS_ID passed the filter.
                List<int> exitWay = barPE.WayValidTable.AsEnumerable().Where(w => explodingWs.Contains(w.WS_ID.ToInt32())).Select(w => w.GWW_WAY.ToInt32()).Distinct().ToList();
                List<int> effectiveExitway = new List<int>();
                foreach (int w in exitWay)
                {                    
                    // A way is kept only if every one of its rows passed the filter. For example,
                    // a way with rows WS 5 and 7 is dropped when explodingWs is {5}.
                    bool allExploded = true;
                    foreach(bool exploding in barPE.WayValidTable.AsEnumerable().Where(wy => wy.GWW_WAY.ToInt32()  == w).Select(wy => explodingWs.Contains(wy.WS_ID.ToInt32())))
                    {
                        allExploded &= exploding;
                    }

                    if (allExploded)
                    {
                        effectiveExitway.Add(w);
                    }
                }

                List<int> inclusionList = new List<int>();
                foreach (int way in effectiveExitway)
                {
                    foreach (NormeLin.Plm.Grp_Ws_Way.WayValid_Row w in barPE.WayValidTable.AsEnumerable().Where(wy => wy.GWW_WAY.ToInt32() == way))
                    {
                        // Rows with a non-positive GWW_USI or USI_CUT add nothing, even on a kept
                        // way.
                        if (w.GWW_USI.ToInt32() <= 0 || w.USI_CUT.ToInt32() <= 0)
                        {
                            continue;
                        }

                        inclusionList.Add(w.WS_ID.ToInt32());
                    }
                }

                if (inter == null)
                {
                    // A copy of the first bar's list may still hold duplicates if no other bar
                    // follows.
                    inter = new List<int>(inclusionList);
                }
                else
                {
                    // Intersect keeps the order of inter and drops duplicates.
                    inter = new List<int>(inter.Intersect(inclusionList));
                }

            }

            return inter;
        }
  
    }

}
