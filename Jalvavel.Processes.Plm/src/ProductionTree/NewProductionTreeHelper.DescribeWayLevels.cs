/*
 * Builds a readable text summary of way rows, with one line per level and WS pair listing that
 * pair's TOL ids.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using System.Collections.Generic;
using System.Linq;


namespace Jalvavel.Processes.Plm.ProductionTree{
    public static partial class NewProductionTreeHelper{
        private static 
            string DescribeWayLevels(IEnumerable<NormeLin.Plm.Grp_Ws_Way.WayValid_Row> colParts){
                // Groups keep the order in which each level and WS pair first appears, so rows
                // (1,5,7) and (1,5,8) give "Level 1, WS 5 - TOL: 7, 8".
                var level= 
                    colParts
                    .Select(wd=> new 
                            {
                                level = wd.GWW_LEVEL.ToInt32(0), 
                                ws = wd.WS_ID.ToInt32(0), 
                                tol = wd.TOL_ID.ToInt32(-1)
                            }
                    )
                    .GroupBy(wd => new 
                            { 
                                wd.level, 
                                wd.ws
                            }
                    )
                    .Select(g => 
                            string.Format("Level {0}, WS {1} - TOL: ", g.Key.level, g.Key.ws) +
                            string.Join(", ", g.Select(t => t.tol.ToString())) +
                            "\n"
                    );
                // Each group's text already ends in a newline, so joining with another leaves a
                // blank line between groups; no rows give an empty string.
                return string.Join("\n", level);
            }


    }
}
