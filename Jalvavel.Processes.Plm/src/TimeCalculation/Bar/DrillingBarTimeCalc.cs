#region

using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Plm;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Plm.TimeCalculation;
using Jalvavel.Processes.Plm.TimeCalculation.Part;
using Jalvavel.Pni;
using PartPlane = ValvoNia.Cad.Cam3D.PartPlane;

#endregion

namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
{
    public sealed class DrillingBarTimeCalc : BarTimeCalc
    {
        #region Variables

        /// <summary>
        /// This is the time charged for each tool load unless another value is set.
        /// </summary>
        public const double DefaultToolChangeTime = 5;
        private DrillHeadType _headType;
        private double _toolChangingTime = DefaultToolChangeTime;

        #endregion Variables

        #region Properties

        public DrillHeadType HeadType => _headType;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DrillingBarTimeCalc"/> class.
        /// </summary>
        public DrillingBarTimeCalc()
        {
        }

        #endregion Constructor

        #region Method's

        #region Public method's

        /// <summary>
        /// Calculates the time required for drilling  from the given parameters and returns
        /// the result.
        /// </summary>
        /// <returns>
        /// Calculated time for drilling.
        /// </returns>
        public override double Calculate()
        {
            // The total is the bar handling time from the base class plus the drilling time for
            // the nested holes on this bar.
            double barTime = base.Calculate();
            var timeCalc = new DrillingTimeCalc(TolId, WsId, MatId,
                Parameters, NestingHoles, OptimizeCutting.BarLength, GetProfile());
            return barTime + timeCalc.Calculate();
        }

        #endregion Public method's

        #region Private method's

        private double CalculateForNormalMultiple()
        {
            var duration = 0.0;
            PartHole posLastMachinedHole = null;

            // Place and  drill the holes
            var topHoles = NestingHoles.Where(ph => ph.RefPoints.Plane == PartPlane.Top).OrderBy(ph => ph.GetFirstPoint().X).ToList();
            if (topHoles.Count > 0)
            {
                duration += GetFeederTime(topHoles, null, false);
                posLastMachinedHole = topHoles[topHoles.Count - 1];
            }
            var webHoles = NestingHoles.Where(ph => ph.RefPoints.Plane == PartPlane.FrontWeb || ph.RefPoints.Plane == PartPlane.BackWeb).OrderBy(ph => ph.GetFirstPoint().X).ToList();
            if (webHoles.Count > 0)
            {
                duration += GetFeederTime(webHoles, posLastMachinedHole, false);
                posLastMachinedHole = webHoles[webHoles.Count - 1];
            }
            var bottomHoles = NestingHoles.Where(ph => ph.RefPoints.Plane == PartPlane.Bottom).OrderBy(ph => ph.GetFirstPoint().X).ToList();
            if (bottomHoles.Count > 0)
            {
                duration += GetFeederTime(bottomHoles, posLastMachinedHole, false);
                posLastMachinedHole = bottomHoles[bottomHoles.Count - 1];
            }
            // The plane lists are joined in the same order so that travel and drilling follow the
            // machining sequence.
            topHoles.AddRange(webHoles);
            topHoles.AddRange(bottomHoles);
            // Travel starts at 0 and always ends at the bar length.
            duration += CalcMovingAndClampTimes(topHoles, true, 0);
            duration += GetFeederTimeDoubleLineSingleSide(topHoles);

            return duration;
        }

        private double CalculateNormalSameSideSorted()
        {
            var duration = 0.0;

            // Order the holes by position on the bar (ascending order)
            var sortedHoles = NestingHoles.OrderBy(ph => ph.GetFirstPoint().X).ToList();
            if (sortedHoles.Count > 0)
            {
                duration += GetFeederTime(sortedHoles, null, false);
                duration += CalcMovingAndClampTimes(sortedHoles, true, 0);
                duration += GetFeederTimeDoubleLineSingleSide(sortedHoles);
            }

            return duration;
        }

        private double CalculateNormalLineFeed()
        {
            var duration = 0.0;
            var groupedNestingHoles = new Dictionary<double, List<PartHole>>();

            // Order the holes by position on the bar (ascending order)
            var nestingHolesByPos = NestingHoles.ToList();

            var sortedHoles = nestingHolesByPos.OrderBy(ph => ph.GetFirstPoint().X).ToList();
            if (sortedHoles.Count > 0)
            {
                duration += GetFeederTime(sortedHoles);
                // also drill the last holes
                duration += CalcTime(OptimizeCutting.BarLength, Parameters.GetMovingSpeed(WsId));

                // group partholes by position
                foreach (var hole in NestingHoles)
                {
                    var x = hole.GetFirstPoint().X;
                    if (!groupedNestingHoles.ContainsKey(x))
                    {
                        groupedNestingHoles.Add(x, new List<PartHole> { hole });
                    }
                    else
                    {
                        groupedNestingHoles[x].Add(hole);
                    }

                }

                // calculate the time for each group
                foreach (var ph in groupedNestingHoles.Keys)
                {
                    duration += GetFeederTimeSingeLineSameHead(groupedNestingHoles[ph]);
                }
            }
            return duration;
        }

        private double CalculateSXMixedSameSideSorted()
        {
            var duration = 0.0;
            PartHole lastPosMachinedHole = null;

            // Sort the "top" holes and calculate the duration for placing them
            var topHoles = NestingHoles.Where(ph => ph.RefPoints.Plane == PartPlane.Top).OrderBy(ph => SelectOrder(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
            if (topHoles.Count > 0)
            {
                duration += GetFeederTime(topHoles, null, true);
                lastPosMachinedHole = topHoles[topHoles.Count - 1];
            }

            var webHoles = NestingHoles.Where(ph => ph.RefPoints.Plane == PartPlane.FrontWeb || ph.RefPoints.Plane == PartPlane.BackWeb).OrderBy(ph => SelectOrder(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
            if (webHoles.Count > 0)
            {
                duration += GetFeederTime(webHoles, lastPosMachinedHole, true);
                lastPosMachinedHole = webHoles[webHoles.Count - 1];
            }

            // Sort the "bottom" holes and calculate the duration for placing them
            var bottomHoles = NestingHoles.Where(ph => ph.RefPoints.Plane == PartPlane.Bottom).OrderBy(ph => SelectOrder(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
            if (bottomHoles.Count > 0)
            {
                duration += GetFeederTime(bottomHoles, lastPosMachinedHole, true);
                lastPosMachinedHole = bottomHoles[bottomHoles.Count - 1];
            }
            topHoles.AddRange(webHoles);
            topHoles.AddRange(bottomHoles);
            duration += CalcMovingAndClampTimes(topHoles, true, 0);
            duration += GetFeederTimeDoubleLineSingleSide(topHoles);

            return duration;
        }

        private double CalculateSameSideSorted()
        {
            var duration = 0.0;

            // Sort the holes (ascending order)
            var sortedHoles = NestingHoles.OrderBy(ph => SelectOrder(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
            if (sortedHoles.Count > 0)
            {
                duration += GetFeederTime(sortedHoles, null, true);
                duration += CalcMovingAndClampTimes(sortedHoles, true, 0);
                duration += GetFeederTimeDoubleLineSingleSide(sortedHoles);
            }

            return duration;
        }

        private double CalculateSameSideWithMovingSorted()
        {
            var duration = 0.0;
            string key;

            // Sort the holes (ascending order)
            var sortedHoles = NestingHoles.OrderBy(ph => SelectOrder(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
            var diametersGroupedByMachType = new Dictionary<string, List<PartHole>>();
            foreach (var ph in sortedHoles)
            {
                // Holes with the same key need the same tool setup, so each key group is drilled
                // together before the machine moves on to the next one.
                key = GetPartHoleHelpTableKey(ph);
                if (!diametersGroupedByMachType.ContainsKey(key))
                {
                    diametersGroupedByMachType.Add(key, new List<PartHole> { ph });
                }
                else
                {
                    diametersGroupedByMachType[key].Add(ph);
                }
            }

            var lastX = 0.0;
            PartHole lastHole = null;
            var cnt = -1;
            var keyList = diametersGroupedByMachType.Keys.ToList();
            foreach (var machTypeKey in keyList)
            {
                cnt++;
                var list = diametersGroupedByMachType[machTypeKey];
                // Holes at exactly the same X form one feed position and are drilled in batches of
                // three at that position.
                var diametersGroupedByX = new Dictionary<double, List<PartHole>>();
                foreach (var ph in list)
                {
                    var x = ph.GetFirstPoint().X;
                    if (!diametersGroupedByX.ContainsKey(x))
                    {
                        diametersGroupedByX.Add(x, new List<PartHole> { ph });
                    }
                    else
                    {
                        diametersGroupedByX[x].Add(ph);
                    }
                }
                var nr = 0;
                foreach (var x in diametersGroupedByX.Keys)
                {
                    // Passing the previous group's last hole means a tool change is charged only
                    // when the next group actually needs a different tool.
                    duration += GetFeederTime(diametersGroupedByX[x], lastHole, true);
                    duration += GetFeederTimeSingeLineSameHead(diametersGroupedByX[x]);
                    // Only the last X group of the last tool group runs on to the bar end. All
                    // other groups start from the previous group's X, so the travel forms one
                    // continuous path.
                    duration += CalcMovingAndClampTimes(diametersGroupedByX[x], cnt == keyList.Count - 1 && nr == diametersGroupedByX.Count - 1, lastX);
                    lastHole = diametersGroupedByX[x][diametersGroupedByX[x].Count - 1];
                    lastX = lastHole.GetFirstPoint().X;
                    nr++;
                }
            }
            return duration;
        }

        /// <summary>
        /// Calculates the duration for moving the bar along the holes
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="isLast">if set to <c>true</c> the way to the end of the bar is added.</param>
        /// <param name="startX">StartX.</param>
        /// <returns>
        /// duration in seconds
        /// </returns>
        private double CalcMovingAndClampTimes(List<PartHole> list, bool isLast = true, double startX = 0)
        {
            var duration = 0.0;
            if (list.Count > 0)
            {
                foreach (var hole in list)
                {
                    var curX = hole.GetFirstPoint().X;
                    duration += Math.Abs(curX - startX);
                    startX = curX;
                }

                // The run to the bar end must be added only once per bar, otherwise the travel to
                // the end is counted twice.
                if (isLast)
                {
                    duration += Math.Abs(OptimizeCutting.BarLength - startX);
                }
            }
            return CalcTime(duration, Parameters.GetMovingSpeed(WsId));
        }

        /// <summary>
        /// Calculates the tool changing time for machining the holes
        /// </summary>
        /// <param name="list">The list of the holes.</param>
        /// <param name="lastPosMachinedHole">The last machined hole.This parameter is optional.If the optional parameter is given,
        /// the tool of the first hole of the list is compared with the tool of the hole handed over</param>
        /// <param name="allowCompaction">if set to <c>true</c> [allow compaction].</param>
        /// <returns>The tool changing time for machining the holes.</returns>
        private double GetFeederTime(List<PartHole> list, PartHole lastPosMachinedHole = null, bool allowCompaction = false)
        {
            // With no preceding hole, the count starts at 1 so the first tool load is charged. A
            // preceding hole starts it at 0, and the first hole of the list is charged only if it
            // needs a different tool. For diameters 10, 10, 12, 10 with no preceding hole the
            // count is 3, so the default gives 15.
            var startIndex = lastPosMachinedHole == null ? 1 : 0;
            var diameter = 0.0;
            if (lastPosMachinedHole == null)
            {
                lastPosMachinedHole = list[0];
            }
            diameter = lastPosMachinedHole.Diameter;
            var geometry = default(PartHoleGeometry);
            var process = default(PartHoleProcess);
            var optionType = default(PartHoleOptionType);
            geometry = lastPosMachinedHole.Geometry;
            process = lastPosMachinedHole.Process;
            if (lastPosMachinedHole.Options.Count > 0)
            {
                optionType = lastPosMachinedHole.Options[0].Type;
            }

            for (int i = startIndex; i < list.Count; i++)
            {
                // A hole reuses the current tool only when its diameter matches. With compaction
                // on, its geometry, process and first option type must match as well, and a hole
                // with no options matches any option type.
                if (diameter == list[i].Diameter && (!allowCompaction || (geometry == list[i].Geometry && process == list[i].Process && (list[i].Options.Count <= 0 || list[i].Options[0].Type == optionType))))
                {
                    continue;
                }
                startIndex++;
                diameter = list[i].Diameter;
                geometry = list[i].Geometry;
                process = list[i].Process;
                // A hole without options keeps the option type of the last hole that had one, so
                // later comparisons still use that type.
                if (list[i].Options.Count > 0)
                {
                    optionType = list[i].Options[0].Type;
                }
            }
            // The result is the number of tool loads times the tool change time. It is at least
            // one change when no preceding hole is given, which means the list must not be empty
            // in that case.
            return _toolChangingTime * startIndex;
        }

        /// <summary>
        /// Calculates the duration for placingthe holes in single line
        /// one head drilling
        /// </summary>
        /// <param name="partHoles">The part holes.</param>
        /// <returns>
        /// The duration for machining the holes.
        /// </returns>
        private double GetFeederTimeSingeLineSameHead(List<PartHole> partHoles)
        {
            // Holes are drilled three at a time in list order, and each batch costs only its
            // slowest hole. With hole times 4, 6, 5 and 3 that gives 6 + 3 = 9. An empty list
            // produces no batches and returns 0.
            var groupedPartHoles = new List<IEnumerable<PartHole>>();
            var startIndex = 0;
            var duration = 0.0;
            while (startIndex < partHoles.Count)
            {
                var listSingleLine = partHoles.Skip(startIndex).Take(3);
                groupedPartHoles.Add(listSingleLine);
                startIndex += listSingleLine.Count();
            }
            foreach (var phSinglelList in groupedPartHoles)
            {
                var singelLineDrill = new List<double>();
                foreach (var ph in phSinglelList)
                {
                    var drillPartTc = new DrillingPartTimeCalc();
                    drillPartTc.Configure(null, TolId, WsId, MatId, Parameters);
                    var timeSingle = drillPartTc.CalculateForPartHole(ph, GetWebOrFlange(ph));
                    singelLineDrill.Add(timeSingle);
                }
                duration += singelLineDrill.Max();
            }
            return duration;
        }

        /// <summary>
        /// Calculates the duration for placing the holes in double line
        /// single-side or three-side drilling
        /// </summary>
        /// <param name="partHoles">The part holes.</param>
        /// <returns>
        /// The duration for machining the holes.
        /// </returns>
        private double GetFeederTimeDoubleLineSingleSide(IEnumerable<PartHole> partHoles)
        {
            var duration = 0.0;
            using (var ph = partHoles.GetEnumerator())
            {
                while (ph.MoveNext())
                {
                    var drillPartTc = new DrillingPartTimeCalc();
                    drillPartTc.Configure(null, TolId, WsId, MatId, Parameters);
                    duration += drillPartTc.CalculateForPartHole(ph.Current, GetWebOrFlange(ph.Current));
                }
            }

            return duration;
        }

        /// <summary>
        /// Gets the height of the position on the bar.
        /// web or flange.
        /// </summary>
        /// <param name="ph">The PartHole.</param>
        /// <returns>
        /// return the height of web or flange.
        /// </returns>
        private double GetWebOrFlange(PartHole ph)
        {
            var height = 0.0;
            // Without a profile, or for a plane other than top, bottom or the two web sides, the
            // thickness passed on is 0.
            var profile = GetProfile();
            if (profile != null)
            {
                var partPlane = ph.RefPoints.Plane;
                switch (partPlane)
                {
                    case PartPlane.Top:    // Hole refers to the flange top side
                    case PartPlane.Bottom: // Hole refers to the flange bottom side
                        height = profile.GetFlangeThickness(false);
                        break;

                    case PartPlane.FrontWeb:  // Hole refers to the web side one
                    case PartPlane.BackWeb:  //Hole refers to the web side two
                        height = profile.GetWebThickness(false);
                        break;
                }
            }
            return height;
        }

        private string GetPartHoleHelpTableKey(PartHole hole)
        {
            // The key joins geometry, process, the first option type (0 when there are no options)
            // and the diameter text left-padded to six characters, so equal setups give equal
            // keys.
            var optionType = hole.Options.Count > 0 ? hole.Options[0].Type.ToInt32() : 0;
            return $"{hole.Geometry.ToInt32()}_{hole.Process.ToInt32()}_{optionType}_{hole.Diameter.ToString().PadLeft(6, '0')}";
        }

        /// <summary>
        /// Selects the order
        /// </summary>
        /// <param name="ph">The ph.</param>
        /// <returns>
        /// The comparable part hole.
        /// </returns>
        private ComparablePartHole SelectOrder(PartHole ph)
        {
            return new ComparablePartHole(ph);
        }

        #endregion Private method's

        #endregion Method's
    }
}
