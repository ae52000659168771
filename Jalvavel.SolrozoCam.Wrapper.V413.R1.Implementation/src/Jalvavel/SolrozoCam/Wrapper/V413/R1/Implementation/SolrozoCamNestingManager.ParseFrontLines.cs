/*
 * Converts loosely typed nesting-event objects into front lines, zones and clamps, and splits
 * nested positions across part sets. Each parser reads values by reflection, finding each property
 * by the name of the matching TNestingEvent member, turning the value to a string and parsing it
 * into a bool, double or enum. Zones delegate their clamp list to the clamp parsers, and front
 * lines delegate each point to the point parser. CopyPositions reduces the Qty of the PnNestResult
 * objects it is given as it assigns flames to them.
 */
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Actcut.ActcutModelManager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation {
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager {
        /// <summary>
        /// Returns null for a null message. Otherwise it returns a list that holds exactly one
        /// front line, and every parsed point is attached to that line.
        /// </summary>
        private List<AdvFrontLine> ParseFrontLines(object message) {
            AdvFrontLineType type = default;
            AdvFrontLine advFrontLine = null;
            List<AdvFrontLine> result = null;
            if (message != null) {
                result = new List<AdvFrontLine>();
                // If Enum.TryParse fails, type stays at its default value. The message's runtime
                // type must expose a property with this name.
                System.Enum.TryParse(message.GetType().GetProperty(
                nameof(TNestingEvent.AdvFrontLineType)).GetValue(message).ToString(), out type);
                // The line is added to the result before its points are filled, so the loop below
                // adds to the same instance that is returned.
                advFrontLine = new AdvFrontLine { Type = type };
                result.Add(advFrontLine);

                foreach (object currentAdvFrontLine in message.GetType().GetProperty(
                nameof(TNestingEvent.AdvFrontLine)).GetValue(message) as IEnumerable<object>) {
                    // Get nesting adv frontline point
                    AdvFrontLinePoint pnPoint = ParseFrontLinePoint(currentAdvFrontLine);
                    // ParseFrontLinePoint returns null only for a null element, so only null
                    // entries in the sequence are skipped.
                    if (pnPoint == null) {
                        continue;
                    }

                    advFrontLine.Points.Add(pnPoint);
                }
            }
            return result;
        }

        /// <summary>
        /// A value that does not parse falls back to false or 0 through TryParse, so a point is
        /// still built with those defaults.
        /// </summary>
        private AdvFrontLinePoint ParseFrontLinePoint(object message) {
            AdvFrontLinePoint result = null;
            if (message != null) {
                bool.TryParse(message.GetType().GetProperty(
                    nameof(TNestingEvent.AdvFrontLinePointCut)).GetValue(message).ToString(), out bool cut);
                double.TryParse(message.GetType().GetProperty(
                    nameof(TNestingEvent.AdvFrontLinePointX)).GetValue(message).ToString(), out double x);
                double.TryParse(message.GetType().GetProperty(
                    nameof(TNestingEvent.AdvFrontLinePointY)).GetValue(message).ToString(), out double y);
                result = new AdvFrontLinePoint { Cut = cut, X = x, Y = y };
            }

            return result;
        }

        /// <summary>
        /// Returns null for a null message. Otherwise each element of the sequence is passed to
        /// ParsePnZone in order.
        /// </summary>
        private List<PnZone> ParsePnZones(object message) {
            List<PnZone> zones = null;
            if (message != null) {
                zones = new List<PnZone>();
                foreach (object zn in message as IEnumerable<object>) {
                    PnZone zone = ParsePnZone(zn);
                    if (zn != null) {
                        zones.Add(zone);
                    }
                }
            }
            return zones;
        }

        /// <summary>
        /// The message must not be null. Each dimension that cannot be parsed becomes 0.
        /// </summary>
        private PnZone ParsePnZone(object message) {
            double.TryParse(message.GetType().GetProperty(
                nameof(TNestingEvent.ZoneLength)).GetValue(message).ToString(), out double length);
            double.TryParse(message.GetType().GetProperty(
                nameof(TNestingEvent.ZonePosition)).GetValue(message).ToString(), out double position);
            double.TryParse(message.GetType().GetProperty(
                nameof(TNestingEvent.ZoneWidth)).GetValue(message).ToString(), out double width);
            PnZone result = new PnZone { Length = length, Width = width, Position = position };
            // The raw clamp collection is handed on as it is, so a null value gives a null Clamps
            // list.
            object zoneClamps = message.GetType().GetProperty(
                nameof(TNestingEvent.ZoneClamps)).GetValue(message);
            result.Clamps = ParsePnClamps(zoneClamps);

            return result;
        }

        /// <summary>
        /// This follows the same pattern as ParsePnZones: a null message gives null, and each
        /// element becomes one clamp.
        /// </summary>
        private List<PnClamp> ParsePnClamps(object message) {
            List<PnClamp> pnClamps = null;
            if (message != null) {
                pnClamps = new List<PnClamp>();
                foreach (object currentClamp in message as IEnumerable<object>) {
                    PnClamp pnClamp = ParsePnClamp(currentClamp);
                    if (pnClamp != null) {
                        pnClamps.Add(pnClamp);
                    }
                }
            }
            return pnClamps;
        }

        /// <summary>
        /// If a value cannot be parsed, IsActive becomes false or Position becomes 0.
        /// </summary>
        private PnClamp ParsePnClamp(object message) {
            bool.TryParse(message.GetType().GetProperty(
                nameof(TNestingEvent.ClampActive)).GetValue(message).ToString(), out bool isActive);
            double.TryParse(message.GetType().GetProperty(
                nameof(TNestingEvent.ClampPosition)).GetValue(message).ToString(), out double position);
            return new PnClamp { IsActive = isActive, Position = position };
        }

        /// <summary>
        /// Builds new positions from positionsSrc. A source without a PartSetKey is copied once. A
        /// source with a PartSetKey is split into several positions, with its FlamesNb drawn from
        /// the Qty of each part set in list order.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList) {
            string partSetKey;
            string partKey;

            List<PnPosition> positions = new List<PnPosition>();
            foreach (PnPosition position in positionsSrc) {
                // Both keys are chosen here and then used by the branches below.
                if (position.PartSetKey is null) {
                    partSetKey = null;
                    partKey = position.PartKey;
                }
                else {
                    partSetKey = position.PartKey;
                    partKey = position.PartKey;
                }

                // Single positions keep every field unchanged and use no part-set quantity.
                if (position.PartSetKey is null) {
                    positions.Add(new PnPosition {
                        PartKey = partKey,
                        PartSetKey = partSetKey,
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
                        SymY = position.SymY
                    });
                    continue;
                }

                // lastRemainingCount starts one above remainingCount so that the first pass of the
                // while loop always runs.
                int remainingCount = position.FlamesNb;
                int lastRemainingCount = remainingCount + 1;
                // The loop stops when all flames are assigned or when a full pass over partSetList
                // assigns nothing. For example, with FlamesNb 5 and a total Qty of 2, the first
                // pass assigns 2, the second assigns nothing, and the other 3 flames are dropped.
                while (remainingCount > 0 && lastRemainingCount > remainingCount) {
                    lastRemainingCount = remainingCount;
                    foreach (PnNestResult partSet in partSetList) {
                        int qtyRemaining = partSet.Qty;
                        if (qtyRemaining > 0) {
                            // Takes the smaller of the part set's remaining Qty and the flames
                            // still needed. With Qty values 3 and 4 and FlamesNb 5, this gives 3
                            // and then 2.
                            int flamesNbToConsume = qtyRemaining >= remainingCount ? remainingCount : qtyRemaining;
                            // This changes the caller's PnNestResult in place, so a later source
                            // position sees the reduced Qty.
                            partSet.Qty -= flamesNbToConsume;
                            positions.Add(new PnPosition {
                                PartKey = partSet.PartKey.ToString(),
                                PartSetKey = partSetKey,
                                Angle = position.Angle,
                                BoxDimX = position.BoxDimX,
                                BoxDimY = position.BoxDimY,
                                BoxX = position.BoxX,
                                BoxY = position.BoxY,
                                FlamesGap = position.FlamesGap,
                                FlamesNb = flamesNbToConsume,
                                IsNormal = position.IsNormal,
                                Key = position.Key,
                                PivotX = position.PivotX,
                                PivotY = position.PivotY,
                                PosX = position.PosX,
                                PosY = position.PosY,
                                SymX = position.SymX,
                                SymY = position.SymY
                            });
                            // Each emitted position carries its own share in FlamesNb, so the
                            // shares for one source always add up to the amount assigned.
                            remainingCount -= flamesNbToConsume;
                        }

                        // Stops scanning part sets once the source position is fully assigned, so
                        // no position with a zero count is emitted.
                        if (remainingCount == 0)
                            break;
                    }
                }
            }
            return positions;
        }
    }
}
