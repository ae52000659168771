/*
 * Defines the statuses counted as production (AProduire, Enproduction and Termine), both as enum
 * values and as their integer codes.
 */
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Base.Collections
{
    public static class DrawingStatusHelper
    {
        public static List<DrawingStatus> GetProductionStatus()
        {
            // A new list is built on each call, so a caller can change the result without
            // affecting other callers.
            return new List<DrawingStatus>() { DrawingStatus.AProduire, DrawingStatus.Enproduction, DrawingStatus.Termine };
        }

        public static List<int> GetProductionStatusInt()
        {
            var res = GetProductionStatus();
            return res.Select(sta => (int)sta).ToList();
        }
    }
}
