/*
 * Splits an ordered list of way rows into two views at the first row whose effective tool id
 * (TOL_VIR when it is zero or more, else TOL_ID) appears again further down. Rows ahead of that
 * point go into both views unchanged. The static constructor resets the shared processing-time
 * state.
 */
using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.WsActivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity : IDisposable
    {
        /// <summary>
        /// Returns two lists when a repeated id is found, otherwise one list holding every input
        /// row. An empty input gives one empty list. Example with non-virtual ids [5,7,9,7]: split
        /// at index 1, before = [5,7,9], after = [5,9,7].
        /// </summary>
        List<List<Grp_Ws_Way.WayValid_Row>> SplitBradavanWayValidBeforeOrAfterTimeOfWsTransaction(List<Grp_Ws_Way.WayValid_Row> BradavanWayValid)
        {
            int intTolIdActuelOrVirtuel = 0, intPosition = 0;
            Grp_Ws_Way.WayValid_Row WayValidRowActuel = null;
            // Stays -1 until a split point is found, and also acts as the flag for the branch
            // after the loop.
            int positionOfSameTolId = -1;

            List<Grp_Ws_Way.WayValid_Row> BradavanWayValidBefore = new List<Grp_Ws_Way.WayValid_Row>();
            List<Grp_Ws_Way.WayValid_Row> BradavanWayValidAfter = new List<Grp_Ws_Way.WayValid_Row>();

            while (intPosition < BradavanWayValid.Count)
            {
                WayValidRowActuel = BradavanWayValid[intPosition];

                int intTOL_ID = WayValidRowActuel.TOL_VIR.ToInt32(-1);
                if (intTOL_ID < 0)
                    intTOL_ID = WayValidRowActuel.TOL_ID.ToInt32(-1);

                int GWW_OBL = WayValidRowActuel.GWW_OBL.ToInt32(0);

                // Ids of zero or below never trigger a split, and neither does the last row,
                // because nothing follows it.
                if (intTOL_ID > 0 && intPosition < BradavanWayValid.Count - 1)
                {
                    for (int i = intPosition + 1; i < BradavanWayValid.Count; i++)
                    {
                        intTolIdActuelOrVirtuel = BradavanWayValid[i].TOL_VIR.ToInt32(-1);
                        if (intTolIdActuelOrVirtuel < 0)
                            intTolIdActuelOrVirtuel = BradavanWayValid[i].TOL_ID.ToInt32(-1);

                        if (intTolIdActuelOrVirtuel == intTOL_ID)
                        {
                            // Records the first occurrence, not the later duplicate, so the split
                            // row is the current one.
                            positionOfSameTolId = intPosition;
                            break;
                        }
                    }
                }

                // Rows before the split point are shared prefix content and are copied into both
                // lists.
                if (positionOfSameTolId < 0)
                {
                    BradavanWayValidBefore.Add(WayValidRowActuel);
                    BradavanWayValidAfter.Add(WayValidRowActuel);
                    intPosition++;
                    continue;
                }

                break;
            }

            if (positionOfSameTolId >= 0)
            {
                int intTolIdVirt = BradavanWayValid[positionOfSameTolId].TOL_VIR.ToInt32(-1);

                int intTolId = 0;
                bool blIsOblTempsReel = false;

                if (intTolIdVirt < 0)
                {
                    intTolId = BradavanWayValid[positionOfSameTolId].TOL_ID.ToInt32(-1);
                }

                // Only a positive TOL_VIR can reach here as virtual, because a TOL_VIR of 0 gives
                // effective id 0, which never splits.
                blIsOblTempsReel = intTolIdVirt > 0;

                // A virtual split row is left out of the before list, while a real one is kept.
                if (!blIsOblTempsReel)
                {
                    BradavanWayValidBefore.Add(BradavanWayValid[positionOfSameTolId]);
                }

                for (int i = positionOfSameTolId + 1; i < BradavanWayValid.Count; i++)
                {
                    int intTolIdEncore = BradavanWayValid[i].TOL_VIR.ToInt32(-1);
                    if (intTolIdEncore < 0)
                        intTolIdEncore = BradavanWayValid[i].TOL_ID.ToInt32(-1);

                    // For a real split row, later rows with the same TOL_ID are dropped from the
                    // before list. For a virtual one, intTolId stays 0 and every later row is
                    // kept.
                    if (!(intTolIdEncore == intTolId && !blIsOblTempsReel))
                    {
                        BradavanWayValidBefore.Add(BradavanWayValid[i]);
                    }
                }

                // The after list always omits the split row itself but keeps its later duplicates.
                for (int i = positionOfSameTolId + 1; i < BradavanWayValid.Count; i++)
                {
                    BradavanWayValidAfter.Add(BradavanWayValid[i]);
                }

                return new List<List<Grp_Ws_Way.WayValid_Row>>() { BradavanWayValidBefore, BradavanWayValidAfter };
            }
            else // pas de split
            {
                // The after list built in the loop is discarded here, since it is identical to the
                // before list.
                return new List<List<Grp_Ws_Way.WayValid_Row>>() { BradavanWayValidBefore };
            }
        }
        #region Processing Time
        /// <summary>
        /// Runs once, before the type is first used, so every instance starts with no calculator,
        /// calculation not suspended and an empty argument history.
        /// </summary>
        static ProductionEntity()
        {
            timeCalculator = null;
            suspendTimeCalc = false;
            lastArgs = new List<Tuple<ProcessingTimeCalculationArgs, IProcessingTimeCalculation>>();
        }
        #endregion
    }
}
