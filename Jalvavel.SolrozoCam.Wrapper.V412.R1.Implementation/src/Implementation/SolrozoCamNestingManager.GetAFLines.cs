/*
 * Turns loosely typed input objects into nesting model objects by reading their properties by name
 * through reflection: AdvFrontLine objects with their points, and PnZone objects with their
 * clamps. Each value is turned into a string and parsed with TryParse, so a value that does not
 * parse becomes false, zero or the enum's default instead of throwing. The list builders call the
 * single-item builders once per element. CopyPositions also lowers the Qty of the shared
 * partSetList entries as it runs, so the order of positionsSrc decides which positions receive
 * which quantities.
 */
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {


        #region [Helpers]

        #region Private


        /// <summary>
        /// Returns null for null input, otherwise a list that holds exactly one AdvFrontLine built
        /// from the TypeLine and Points properties of data.
        /// </summary>
        private List<AdvFrontLine> GetAFLines(dynamic data)
        {
            List<AdvFrontLine> advFrontLines = null;
            if (data != null)
            {
                advFrontLines = new List<AdvFrontLine>();
                // If the TypeLine text does not parse, type keeps the enum's default value.
                Enum.TryParse<AdvFrontLineType>(data.GetType().GetProperty("TypeLine").GetValue(data).ToString(), out AdvFrontLineType type);
                AdvFrontLine advFrontLine = new AdvFrontLine
                {
                    Type = type
                };
                advFrontLines.Add(advFrontLine);
                // Points whose builder returns null are skipped, so the line can end up with fewer
                // points than the input.
                foreach (var item in data.GetType().GetProperty("Points").GetValue(data) as IEnumerable<dynamic>)
                {
                    var pt = GetAFLinePoint(item);
                    if (pt != null)
                        advFrontLine.Points.Add(pt);
                }
            }
            return advFrontLines;
        }



        /// <summary>
        /// Builds one point from the IsCut, X and Y properties, or returns null when data is null;
        /// unparsable values fall back to false and 0.
        /// </summary>
        private AdvFrontLinePoint GetAFLinePoint(dynamic data)
        {
            AdvFrontLinePoint advFrontLinePoint = null;
            if (data != null)
            {
                // bool.TryParse accepts only text such as "True" or "false", so any other IsCut
                // text leaves the point not cut.
                bool.TryParse(data.GetType().GetProperty("IsCut").GetValue(data).ToString(), out bool isCut);
                double.TryParse(data.GetType().GetProperty("X").GetValue(data).ToString(), out double x);
                double.TryParse(data.GetType().GetProperty("Y").GetValue(data).ToString(), out double y);
                advFrontLinePoint = new AdvFrontLinePoint
                {
                    Cut = isCut,
                    X = x,
                    Y = y
                };
            }
            return advFrontLinePoint;
        }

        /// <summary>
        /// Returns null for null input, otherwise one PnZone for each non-null row in the order
        /// they were enumerated.
        /// </summary>
        private List<PnZone> GetPnZones(dynamic data)
        {
            List<PnZone> zones = null;
            if (data != null)
            {
                zones = new List<PnZone>();
                foreach (var row in (data as IEnumerable<dynamic>))
                {
                    var zone = GetPnZone(row);
                    if (row != null)
                        zones.Add(zone);
                }
            }

            return zones;
        }

        /// <summary>
        /// Length, Width and Position default to 0 when their text does not parse.
        /// </summary>
        private PnZone GetPnZone(dynamic data)
        {
            double.TryParse(data.GetType().GetProperty("Length").GetValue(data).ToString(), out double length);
            double.TryParse(data.GetType().GetProperty("Width").GetValue(data).ToString(), out double width);
            double.TryParse(data.GetType().GetProperty("Position").GetValue(data).ToString(), out double position);
            var plnZone = new PnZone
            {
                Length = length,
                Width = width,
                Position = position,
            };
            // The Clamps property is passed on as is, so a null value leaves Clamps null rather
            // than empty.
            var cls = data.GetType().GetProperty("Clamps").GetValue(data);
            plnZone.Clamps = GetPnZClamps(cls);
            return plnZone;
        }

        /// <summary>
        /// Mirrors GetPnZones for clamps: null input gives null, otherwise a list of the parsed
        /// clamps.
        /// </summary>
        private List<PnClamp> GetPnZClamps(dynamic data)
        {
            List<PnClamp> clamps = null;
            if (data != null)
            {
                clamps = new List<PnClamp>();
                foreach (var row in (data as IEnumerable<dynamic>))
                {
                    var pnClamp = GetPnZClamp(row);
                    if (pnClamp != null)
                        clamps.Add(pnClamp);
                }
            }
            return clamps;
        }

        /// <summary>
        /// IsActive becomes false and Position becomes 0 when their text does not parse.
        /// </summary>
        private PnClamp GetPnZClamp(dynamic data)
        {
            bool.TryParse(data.GetType().GetProperty("IsActive").GetValue(data).ToString(), out bool isActive);
            double.TryParse(data.GetType().GetProperty("Position").GetValue(data).ToString(), out double position);
            return new PnClamp
            {
                IsActive = isActive,
                Position = position
            };
        }

        /// <summary>
        /// Builds a new list of new PnPosition objects and leaves positionsSrc unchanged, but it
        /// decreases the Qty of partSetList entries, and that change carries over into later
        /// positions and back to the caller.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            var result = new List<PnPosition>();

            foreach (var position in positionsSrc)
            {
                var newKey = position.PartSetKey;
                var newPartKey = position.PartKey;

                var newFlamesNb = position.FlamesNb;
                int newQty = position.FlamesNb + 1;
                // Positions without a part set fall through to the plain field-by-field copy
                // below.
                if (position.PartSetKey == null)
                {
                    newKey = null;
                    newPartKey = position.PartKey;
                }
                else
                {
                    newKey = newPartKey;
                    // Each pass takes as many flames as possible from every partSetList entry that
                    // still has Qty left. newQty holds the count from the start of the pass, so a
                    // pass that takes nothing ends the loop. Example: FlamesNb 5 with Qty 2 and 4
                    // emits positions with FlamesNb 2 and 3, leaving Qty 0 and 1.
                    while (newFlamesNb > 0 && newQty > newFlamesNb)
                    {
                        newQty = newFlamesNb;
                        foreach (var setRes in partSetList)
                        {
                            var qtyRem = setRes.Qty;
                            if (qtyRem <= 0)
                                continue;
                            // The amount taken from an entry is the smaller of its remaining Qty
                            // and the flames still to place.
                            if (newFlamesNb < qtyRem)
                            {
                                qtyRem = newFlamesNb;
                            }
                            setRes.Qty = setRes.Qty - qtyRem;
                            // Each split copy keeps the source geometry but takes its PartKey from
                            // the nest result and its FlamesNb from the amount taken.
                            var positionToRemove = new PnPosition
                            {
                                PartKey = setRes.PartKey.ToString(),
                                PartSetKey = newKey,
                                Angle = position.Angle,
                                BoxDimX = position.BoxDimX,
                                BoxDimY = position.BoxDimY,
                                BoxX = position.BoxX,
                                BoxY = position.BoxY,
                                FlamesGap = position.FlamesGap,
                                FlamesNb = qtyRem,
                                IsNormal = position.IsNormal,
                                Key = position.Key,
                                PivotX = position.PivotX,
                                PivotY = position.PivotY,
                                PosX = position.PosX,
                                PosY = position.PosY,
                                SymX = position.SymX,
                                SymY = position.SymY,
                            };
                            result.Add(positionToRemove);
                            newFlamesNb = newFlamesNb - qtyRem;
                            // Stops scanning once every flame is placed, so later entries keep
                            // their Qty for the positions that follow.
                            if (newFlamesNb == 0)
                                break;
                        }
                    }

                    // Part-set positions were already emitted as split copies, so the plain copy
                    // is skipped for them.
                    continue;
                }

                var positionToAdd = new PnPosition
                {
                    PartKey = newPartKey,
                    PartSetKey = newKey,
                    Angle = position.Angle,
                    BoxDimX = position.BoxDimX,
                    BoxDimY = position.BoxDimY,
                    BoxX = position.BoxX,
                    BoxY = position.BoxY,
                    FlamesGap = position.FlamesGap,
                    FlamesNb = position.FlamesNb,
                    IsNormal = position.IsNormal,
                    Key = position.Key,
                    PivotX = position.PivotX,
                    PivotY = position.PivotY,
                    PosX = position.PosX,
                    PosY = position.PosY,
                    SymX = position.SymX,
                    SymY = position.SymY,
                };
                result.Add(positionToAdd);
            }
            return result;
        }

        #endregion
        #endregion [Helpers]
    }
}
