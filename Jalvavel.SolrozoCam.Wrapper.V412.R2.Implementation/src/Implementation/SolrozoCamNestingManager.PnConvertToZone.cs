/*
 * Turns nesting-system objects read by reflection into PnZone and PnClamp models, and copies
 * nesting positions, splitting each part-set position into positions for the set's members.
 * PnConvertToZone reads its numbers by property name and passes the clamp collection to
 * PnConvertToClamps, which converts each element through PnConvertToClamp. CopyPositions is
 * separate from the converters. It lowers the Qty of each partSetList entry it draws from, so the
 * list changes during the call and earlier positions are served first.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// SolrozoCAM Nesting Manager implementation
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Reads the zone's length, width and position by reflection from the nesting system's
        /// object, so property names come from SolrozoConstants rather than a compiled type.
        /// </summary>
        private PnZone PnConvertToZone(object res)
        {
            // TryParse sets its out value to 0 when parsing fails, so a value that does not parse
            // becomes a zero dimension or position.
            double pos, len = 0, width = 0;

            // Each value goes through ToString and is parsed back, so any property type whose text
            // parses as a double works here.
            double.TryParse(res.GetType().GetProperty(SolrozoConstants.IPnZone.Prop_Length).GetValue(res).ToString(), out len);
            double.TryParse(res.GetType().GetProperty(SolrozoConstants.IPnZone.Prop_Width).GetValue(res).ToString(), out width);
            double.TryParse(res.GetType().GetProperty(SolrozoConstants.IPnZone.Prop_Position).GetValue(res).ToString(), out pos);

            var zone = new PnZone
            {
                Length = len,
                Width = width,
                Position = pos
            };

            // The clamp collection stays an untyped object and is handed to PnConvertToClamps,
            // which returns null when it is null.
            var cl = res.GetType().GetProperty(SolrozoConstants.IPnZone.Prop_Clamps).GetValue(res);
            zone.Clamps = PnConvertToClamps(cl);

            return zone;
        }

        private List<PnClamp> PnConvertToClamps(object res)
        {
            var clamps = default(List<PnClamp>);
            // A null source gives a null list rather than an empty one, so callers can tell "no
            // clamp data" apart from "no clamps".
            if (res != null)
            {
                clamps = new List<PnClamp>();
                foreach (var item in (res as IEnumerable<object>))
                {
                    var clamp = PnConvertToClamp(item);
                    if (clamp != null)
                        clamps.Add(clamp);
                }
            }
            return clamps;
        }

        private PnClamp PnConvertToClamp(object res)
        {
            bool act;
            double pos;

            // A value that does not parse gives false for IsActive and 0 for Position.
            bool.TryParse(res.GetType().GetProperty(SolrozoConstants.IPnClamp.Prop_IsActive).GetValue(res).ToString(), out act);
            double.TryParse(res.GetType().GetProperty(SolrozoConstants.IPnClamp.Prop_Position).GetValue(res).ToString(), out pos);

            return new PnClamp
            {
                IsActive = act,
                Position = pos
            };
        }

        /// <summary>
        /// Copy positions from original and set property PartSetKey based on set member Part[Set]Key
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            string partSetKey;
            string partKey;
            List<PnPosition> copiedPositions = new List<PnPosition>();
            foreach (var pos in positionsSrc)
            {
                // Reset on each pass so that plain positions keep a null PartSetKey.
                partSetKey = null;
                partKey = pos.PartKey;
                if (pos.PartSetKey != null)
                {
                    // The source position's own PartKey becomes the PartSetKey of every member
                    // position made from it.
                    partSetKey = partKey;
                    var remaining = pos.FlamesNb;
                    // Starting one above remaining lets the first pass run. After that the loop
                    // repeats only while a pass lowered remaining, so it stops once the set
                    // quantities run out.
                    var iterCount = remaining + 1;
                    while (remaining > 0 && iterCount > remaining)
                    {
                        iterCount = remaining;
                        foreach (var psq in partSetList)
                        {
                            var available = psq.Qty;
                            if (available > 0)
                            {
                                // Each entry gives min(Qty, remaining). For example, FlamesNb 5
                                // with Qty [2, 4] gives copies of 2 and 3 and leaves Qty [0, 1].
                                // With Qty [2] alone, one copy of 2 is made and the other 3 are
                                // not placed.
                                var copyCount = remaining;
                                if (available < remaining)
                                    copyCount = available;
                                psq.Qty -= copyCount;
                                // The new position has the member's PartKey and the drawn count,
                                // and copies the geometry and Key from the source, so split copies
                                // share one Key.
                                var newPos = new PnPosition
                                {
                                    PartKey = psq.PartKey.ToString(),
                                    PartSetKey = partSetKey,
                                    Angle = pos.Angle,
                                    BoxDimX = pos.BoxDimX,
                                    BoxDimY = pos.BoxDimY,
                                    BoxX = pos.BoxX,
                                    BoxY = pos.BoxY,
                                    FlamesGap = pos.FlamesGap,
                                    FlamesNb = copyCount,
                                    IsNormal = pos.IsNormal,
                                    Key = pos.Key,
                                    PivotX = pos.PivotX,
                                    PivotY = pos.PivotY,
                                    PosX = pos.PosX,
                                    PosY = pos.PosY,
                                    SymX = pos.SymX,
                                    SymY = pos.SymY
                                };
                                copiedPositions.Add(newPos);
                                remaining -= copyCount;
                            }
                            if (remaining == 0)
                                break;
                        }
                    }
                    // Skips adding the set position itself; only its member copies are returned.
                    continue;
                }
                // A position with no PartSetKey is copied field by field, keeping its own PartKey
                // and FlamesNb.
                var newposition = new PnPosition
                {
                    PartKey = partKey,
                    PartSetKey = partSetKey,
                    Angle = pos.Angle,
                    BoxDimX = pos.BoxDimX,
                    BoxDimY = pos.BoxDimY,
                    BoxX = pos.BoxX,
                    BoxY = pos.BoxY,
                    FlamesGap = pos.FlamesGap,
                    FlamesNb = pos.FlamesNb,
                    IsNormal = pos.IsNormal,
                    Key = pos.Key,
                    PivotX = pos.PivotX,
                    PivotY = pos.PivotY,
                    PosX = pos.PosX,
                    PosY = pos.PosY,
                    SymX = pos.SymX,
                    SymY = pos.SymY
                };
                copiedPositions.Add(newposition);
            }

            return copiedPositions;
        }

    }
}
