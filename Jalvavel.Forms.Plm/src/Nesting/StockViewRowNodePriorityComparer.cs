/*
 * Orders tree nodes for sorting. Two stock row nodes are ranked by their NST_PRI priority. Two
 * profile nodes are ranked by the highest priority among the stock row nodes under their material
 * nodes. Any other pairing of node types counts as equal.
 */
using System;
using System.Collections;
using System.Linq;
using ValvoNia.Base.Extensions;


namespace Jalvavel.Forms.Plm.Nesting
{
    public class StockViewRowNodePriorityComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            var result = 0;

            var stockViewRowNodeX = x as StockViewRowNode;
            var stockViewRowNodeY = y as StockViewRowNode;
            if (stockViewRowNodeX != null && stockViewRowNodeY != null)
            {
                // Each NST_PRI is read through ToInt32 with 9999 as its argument, and the two
                // integers are compared in ascending order.
                result = stockViewRowNodeX.StockViewRow.NST_PRI.ToInt32(9999).CompareTo(stockViewRowNodeY.StockViewRow.NST_PRI.ToInt32(9999));
            }
            else
            {
                var profileNodeX = x as ProfileNode;
                var profileNodeY = y as ProfileNode;
                if (profileNodeX != null && profileNodeY != null)
                {
                    var materialNodesX = profileNodeX.Nodes.OfType<MaterialNode>();
                    var materialNodesY = profileNodeY.Nodes.OfType<MaterialNode>();
                    var stockViewRowNodesX = materialNodesX.SelectMany(mat => mat.Nodes.OfType<StockViewRowNode>());
                    var stockViewRowNodesY = materialNodesY.SelectMany(mat => mat.Nodes.OfType<StockViewRowNode>());
                    // If either profile has no stock row nodes under its materials, the result
                    // stays 0 and the two profiles rank as equal.
                    if (stockViewRowNodesX.Any() && stockViewRowNodesY.Any())
                    {
                        // Only the largest value per profile counts. For example, X with rows 3
                        // and 7 gives 7, and Y with row 5 gives 5, so X sorts after Y.
                        var maxX = stockViewRowNodesX.Max(dorrevik => dorrevik.StockViewRow.NST_PRI.ToInt32(9999));
                        var maxY = stockViewRowNodesY.Max(dorrevik => dorrevik.StockViewRow.NST_PRI.ToInt32(9999));
                        result = maxX.CompareTo(maxY);
                    }
                }
            }
            return result;
        }
    }
}
