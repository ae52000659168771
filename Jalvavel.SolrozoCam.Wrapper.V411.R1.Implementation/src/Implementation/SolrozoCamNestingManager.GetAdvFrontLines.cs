/*
 * Turns loosely typed objects into nesting model types by reading named properties through
 * reflection, and splits part set positions across part set entries. GetAdvFrontLines and GetZones
 * take the reflected data: each walks an enumerable and hands every element to a per-item
 * converter. GetZone in turn passes its Clamps value through GetClamps and GetClamp. Scalar values
 * are read by turning the property value into text and parsing it back, so text that does not
 * parse becomes false or zero instead of failing. CopyPositions does not use the reflection
 * helpers, and it uses up quantities from the part set list it is given.
 */
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Reflection;
using Wpm.Implement.Manager;
using Actcut.TubeNestingManager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// default nesting manager
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Returns null for null input, otherwise a list holding exactly one front line. data must
        /// expose Type and Points properties, and Points must be an enumerable of reference-typed
        /// elements for the foreach to run.
        /// </summary>
        private List<AdvFrontLine> GetAdvFrontLines(object data)
        {
            List<AdvFrontLine> lines = null;
            if (data != null)
            {
                lines = new List<AdvFrontLine>();
                AdvFrontLineType advFrontLineType;
                // Type is matched through its text; text that does not parse leaves
                // advFrontLineType at the enum's default value, and the line is still built.
                Enum.TryParse(data.GetType().GetProperty("Type").GetValue(data).ToString(), out advFrontLineType);
                var line = new AdvFrontLine
                {
                    Type = advFrontLineType
                };
                // The line is added to the list before its points are filled, so the list entry is
                // the same object that the loop below populates.
                lines.Add(line);
                var advFrontLinePoints = data.GetType().GetProperty("Points").GetValue(data);
                foreach (var advFrontLinePoint in advFrontLinePoints as IEnumerable<object>)
                {
                    var point = GetAdvFrontLinePoint(advFrontLinePoint);
                    // GetAdvFrontLinePoint returns null only for a null element, so null entries
                    // in Points are dropped.
                    if (point != null)
                    {
                        line.Points.Add(point);
                    }
                }
            }
            return lines;
        }

        private AdvFrontLinePoint GetAdvFrontLinePoint(object data)
        {
            AdvFrontLinePoint result = null;
            if (data != null)
            {
                bool cut;
                // Each value round-trips through ToString and TryParse, both culture-sensitive for
                // doubles; a failed parse leaves false or 0, so an unparsable Y gives Y = 0.
                bool.TryParse(data.GetType().GetProperty("Cut").GetValue(data).ToString(), out cut);
                double positionX;
                double.TryParse(data.GetType().GetProperty("X").GetValue(data).ToString(), out positionX);
                double positionY;
                double.TryParse(data.GetType().GetProperty("Y").GetValue(data).ToString(), out positionY);

                result = new AdvFrontLinePoint
                {
                    Cut = cut,
                    X = positionX,
                    Y = positionY,
                };
            }
            return result;
        }

        /// <summary>
        /// Returns null for null input; otherwise one PnZone per element, in enumeration order.
        /// </summary>
        private List<PnZone> GetZones(object data)
        {
            List<PnZone> result = null;
            if (data != null)
            {
                result = new List<PnZone>();
                foreach (var item in data as IEnumerable<object>)
                {
                    var zone = GetZone(item);
                    if (item != null)
                    {
                        result.Add(zone);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads Length, Position and Width with the same text round-trip as the point converter,
        /// so unparsable values become 0.
        /// </summary>
        private PnZone GetZone(object data)
        {
            double length;
            double.TryParse(data.GetType().GetProperty("Length").GetValue(data).ToString(), out length);
            double position;
            double.TryParse(data.GetType().GetProperty("Position").GetValue(data).ToString(), out position);
            double width;
            double.TryParse(data.GetType().GetProperty("Width").GetValue(data).ToString(), out width);

            var zone = new PnZone
            {
                Length = length,
                Position = position,
                Width = width
            };
            var clamps = data.GetType().GetProperty("Clamps").GetValue(data);
            // GetClamps returns null for a null Clamps value, so such a zone gets a null Clamps
            // list rather than an empty one.
            zone.Clamps = GetClamps(clamps);
            return zone;
        }

        /// <summary>
        /// Null input yields null, not an empty list; clamps that are not null keep their
        /// enumeration order.
        /// </summary>
        private List<PnClamp> GetClamps(object data)
        {
            List<PnClamp> clamps = null;
            if (data != null)
            {
                clamps = new List<PnClamp>();
                foreach (var item in data as IEnumerable<object>)
                {
                    var clamp = GetClamp(item);
                    if (clamp != null)
                    {
                        clamps.Add(clamp);
                    }
                }
            }
            return clamps;
        }

        private PnClamp GetClamp(object data)
        {
            bool isActive;
            // Unparsable IsActive or Position text gives false or 0.
            bool.TryParse(data.GetType().GetProperty("IsActive").GetValue(data).ToString(), out isActive);
            double position;
            double.TryParse(data.GetType().GetProperty("Position").GetValue(data).ToString(), out position);

            return new PnClamp
            {
                IsActive = isActive,
                Position = position
            };
        }

        #region

        /// <summary>
        /// copyPositions
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            var postionsDst = new List<PnPosition>();
            foreach (var pnPositionSrc in positionsSrc)
            {
                string partSetKey = null;
                var partKey = pnPositionSrc.PartKey;

                // A position that belongs to a part set is split across the entries of
                // partSetList; any other position is copied one to one in the else branch.
                if (pnPositionSrc.PartSetKey != null)
                {
                    // The new PartSetKey takes the source's PartKey, while each split copy gets
                    // the PartKey of the part set entry it draws from.
                    partSetKey = partKey;
                    int qtyl = pnPositionSrc.FlamesNb;
                    // Starting previousQty one above qtyl makes the first pass run; later passes
                    // run only while the previous pass reduced the remaining quantity. Example:
                    // FlamesNb 7 with Qty values 2 and 4 gives copies of 2 and 4, a second pass
                    // finds nothing, and the remaining 1 is not placed.
                    int previousQty = qtyl + 1;
                    // A source FlamesNb of zero or below skips the loop, so that position produces
                    // no copy.
                    while (qtyl > 0 && previousQty > qtyl)
                    {
                        previousQty = qtyl;
                        foreach (var t in partSetList)
                        {
                            int qtyc = t.Qty;
                            if (qtyc > 0)
                            {
                                // Takes the smaller of what is still needed and what the entry
                                // holds. Example: FlamesNb 5 with Qty values 2 and 4 yields copies
                                // with FlamesNb 2 and 3, leaving the entries at 0 and 1.
                                int qtyi = qtyc >= qtyl ? qtyl : qtyc;
                                // This decrements the caller's PnNestResult objects, so quantity
                                // used by one source position is unavailable to later ones, and
                                // the list stays changed after the call.
                                t.Qty -= qtyi;
                                // Every split copy keeps the source's Key, angle, box, pivot,
                                // position and symmetry; only PartKey, PartSetKey and FlamesNb
                                // differ.
                                var pnPosition = new PnPosition
                                {
                                    PartKey = t.PartKey.ToString(),
                                    PartSetKey = partSetKey,
                                    Angle = pnPositionSrc.Angle,
                                    BoxDimX = pnPositionSrc.BoxDimX,
                                    BoxDimY = pnPositionSrc.BoxDimY,
                                    BoxX = pnPositionSrc.BoxX,
                                    BoxY = pnPositionSrc.BoxY,
                                    FlamesGap = pnPositionSrc.FlamesGap,
                                    FlamesNb = qtyi,
                                    IsNormal = pnPositionSrc.IsNormal,
                                    Key = pnPositionSrc.Key,
                                    PivotX = pnPositionSrc.PivotX,
                                    PivotY = pnPositionSrc.PivotY,
                                    PosX = pnPositionSrc.PosX,
                                    PosY = pnPositionSrc.PosY,
                                    SymX = pnPositionSrc.SymX,
                                    SymY = pnPositionSrc.SymY
                                };
                                postionsDst.Add(pnPosition);
                                qtyl -= qtyi;
                            }
                            // Stops scanning further entries once the source quantity is fully
                            // assigned.
                            if (qtyl == 0)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // partSetKey is still null here, so the copy has a null PartSetKey and every
                    // other field of the source.
                    var pnPosition = new PnPosition
                    {
                        PartKey = partKey,
                        PartSetKey = partSetKey,
                        Angle = pnPositionSrc.Angle,
                        BoxDimX = pnPositionSrc.BoxDimX,
                        BoxDimY = pnPositionSrc.BoxDimY,
                        BoxX = pnPositionSrc.BoxX,
                        BoxY = pnPositionSrc.BoxY,
                        FlamesGap = pnPositionSrc.FlamesGap,
                        FlamesNb = pnPositionSrc.FlamesNb,
                        IsNormal = pnPositionSrc.IsNormal,
                        Key = pnPositionSrc.Key,
                        PivotX = pnPositionSrc.PivotX,
                        PivotY = pnPositionSrc.PivotY,
                        PosX = pnPositionSrc.PosX,
                        PosY = pnPositionSrc.PosY,
                        SymX = pnPositionSrc.SymX,
                        SymY = pnPositionSrc.SymY,
                    };
                    postionsDst.Add(pnPosition);
                }
            }
            // The result can hold more entries than positionsSrc when part set positions are
            // split, or fewer when a part set position gets no quantity.
            return postionsDst;
        }

        #endregion
    }
}
