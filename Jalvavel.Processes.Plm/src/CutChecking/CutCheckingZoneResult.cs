/*
 * Models a numeric interval [Min, Max] used to find where a cut may fall. Overlap tests and the
 * in-place Comparer ordering (Min, then Max) support two static routines: MergeZones fuses zones
 * closer than a tolerance, and GetBestMaxCutLength shifts a weld-wide window below any zone it
 * overlaps. Both routines sort the caller's array in place, and MergeZones also widens the input
 * instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.CutChecking
{
    [DebuggerDisplay("[{Min}, {Max}] L={Length} M={Middle}")]
    public class CutCheckingZoneResult
    {
        public double Min { get; private set; }

        public double Max { get; private set; }

        public double Length => Max - Min;

        private double Middle => Min + Length / 2;

        public CutCheckingZoneResult(double min, double max)
        {
            if (max < min) throw new ArgumentException("max must be greater or equal than min");
            Min = min;
            Max = max;
        }

        public bool IsInside(double value) => value >= Min && value <= Max;

        /// <summary>
        /// True only when one of value's endpoints lies within this zone, so a value that fully
        /// encloses this zone returns false; callers test both directions to catch that case.
        /// </summary>
        public bool IsInside(CutCheckingZoneResult value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            return IsInside(value.Min) || IsInside(value.Max);
        }

        public bool IsBefore(CutCheckingZoneResult zone)
        {
            if (zone == null) throw new ArgumentNullException(nameof(zone));
            return Max < zone.Min;
        }

        public bool IsAfter(CutCheckingZoneResult zone)
        {
            if (zone == null) throw new ArgumentNullException(nameof(zone));
            return Min > zone.Max;
        }

        /// <summary>
        /// Set the zone ahead of the <paramref name="zone"/> parameter with a tolerence.
        /// </summary>
        public void SetBefore(CutCheckingZoneResult zone, double tolerence)
        {
            if (zone == null) throw new ArgumentNullException(nameof(zone));
            if (tolerence <= 0) throw new ArgumentOutOfRangeException(nameof(tolerence));
            // The length is captured first because Max changes before Min is recomputed. For
            // example, length 2, zone.Min 10 and tolerance 0.01 give Max 9.99 and Min 7.99.
            var length = Length;
            Max = zone.Min - tolerence;
            Min = Max - length;
        }

        public static bool IsInside(CutCheckingZoneResult[] zones, double value)
        {
            for (int i = 0; i < zones.Length; i++)
            {
                if (zones[i].IsInside(value)) return true;
            }
            return false;
        }

        public static bool IsInside(CutCheckingZoneResult[] zones, CutCheckingZoneResult value)
        {
            for (int i = 0; i < zones.Length; i++)
            {
                if (zones[i].IsInside(value) || value.IsInside(zones[i])) return true;
            }
            return false;
        }

        private class Comparer : IComparer
        {
            private int Compare(double a, double b)
            {
                var res = a - b;
                if (res < 0) return -1;
                if (res > 0) return 1;
                return 0;
            }

            int IComparer.Compare(object a, object b)
            {
                var zone1 = (CutCheckingZoneResult)a;
                var zone2 = (CutCheckingZoneResult)b;
                if (zone1.Min == zone2.Min) return Compare(zone1.Max, zone2.Max);
                else return Compare(zone1.Min, zone2.Min);
            }
        }

        /// <summary>
        /// Zones whose gap is at most tolerance are fused. For example, [0,1] and [1.005,2] with
        /// 0.01 become [0,2]. An empty array is returned unchanged.
        /// </summary>
        public static CutCheckingZoneResult[] MergeZones(CutCheckingZoneResult[] zones, double tolerance = 0.01)
        {
            if (zones.Length == 0) return zones;

            Array.Sort(zones, new Comparer());
            var r = new Stack<CutCheckingZoneResult>();
            r.Push(zones[0]);

            int i = 1;

            for (; i < zones.Length; i++)
            {
                var zone = zones[i];

                var last = r.Peek();

                if (zone.Min - last.Max > tolerance)
                {
                    r.Push(zone);
                    continue;
                }

                if (zone.Max > last.Max)
                {
                    // This widens the instance that is still held in the input array, so callers
                    // see their zones altered.
                    last.Max = zone.Max;
                    r.Pop();
                    r.Push(last);
                }

            }

            // A stack enumerates from the top down, so the result comes out in descending order
            // and is sorted again.
            var zones2 = r.ToArray();
            Array.Sort(zones2, new Comparer());
            return zones2;
        }

        /// <summary>
        /// Returns the Cut length which is the best relatively to the maxCutLength up to the lowTolerence 
        /// </summary>
        public static double? GetBestMaxCutLength(CutCheckingZoneResult[] zones, double maxCutLength, double weldThickness, double tolerance = 0.01)
        {
            // This sorts the caller's array in place so the backward walk meets zones in ascending
            // order.
            Array.Sort(zones, new Comparer());

            double halfThi = weldThickness / 2;
            CutCheckingZoneResult zone;
            {
                // The window has width weldThickness and is centred on maxCutLength; a negative
                // thickness makes the constructor throw.
                zone = new CutCheckingZoneResult(maxCutLength - halfThi, maxCutLength + halfThi);
            }

            int? zoneIndex = null;

            for (int i = 0; i < zones.Length; i++)
            {
                if (zones[i].IsInside(zone) || zone.IsInside(zones[i]))
                {
                    zoneIndex = i;
                    break;
                }
            }

            if (zoneIndex != null)
            {
                // The walk moves the window just below each overlapping zone in turn until it
                // clears the previous one. For example, zones [2,3] and [5,6] with maxCutLength
                // 5.5, thickness 1 and tolerance 0.01 give window [5,6], then [3.99,4.99], which
                // clears [2,3] and returns 4.49.
                for (int i = zoneIndex.Value; i >= 0; i--)
                {
                    var cur = zones[i];
                    CutCheckingZoneResult before = null;
                    if (i > 0) before = zones[i - 1];

                    // The result is null when no room is left below a zone that starts within
                    // tolerance of zero.
                    if (cur.Min < tolerance) return null;
                    // This throws when tolerance is zero or negative.
                    zone.SetBefore(cur, tolerance);

                    if (before == null)
                    {
                        if (zone.Min < tolerance) return null;
                        return zone.Middle;
                    }
                    else if (zone.IsAfter(before))
                    {
                        return zone.Middle;
                    }
                }

                return null;
            }

            // If the window overlaps no zone, the requested length is kept as it is.
            return maxCutLength;
        }
    }
}
