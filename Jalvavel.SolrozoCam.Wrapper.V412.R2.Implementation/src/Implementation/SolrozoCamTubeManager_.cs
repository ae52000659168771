/*
 * Turns loosely typed nesting result objects, read through reflection, into PnPosition and
 * StockPlate models, and splits part-set positions into positions for each part.
 * GetLastChildPosition checks that the parent's Position value exposes "children", then
 * GetChildPosition walks those children and hands each one to GetCutPosition together with the
 * parent placement. GetCutPosition resolves the part key against the material's NestParts, first
 * by tube id and then by a "NestdetId" custom field. GetFormatTube builds a stock entry from a
 * format object and overlays fields from a matching template. CopyPositions draws down the Qty of
 * the part-set entries it is given, so callers see those entries changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns null when the type of the Position value has no "children" property; otherwise
        /// the child scan decides the result.
        /// </summary>
        private PnPosition GetLastChildPosition(object p, MaterialData material)
        {
            if (p.GetType().GetProperty("Position").GetValue(p).GetType().GetProperty("children") != null)
            {
                return GetChildPosition(p, material);
            }
            return null;
        }

        /// <summary>
        /// GetCutPosition, as shown, always builds a position, so the result comes from the first
        /// non-null child. It stays null when children is not an enumerable of references or holds
        /// no non-null item.
        /// </summary>
        private PnPosition GetChildPosition(object p, MaterialData material)
        {
            object position = null;
            object children = null;
            PnPosition pnpos = null;
            position = p.GetType().GetProperty("Position").GetValue(p);
            children = position.GetType().GetProperty("children").GetValue(position);
            // Through covariance, a list of reference-type items matches IEnumerable<object>, but
            // a list of value types does not and is skipped.
            if (children is IEnumerable<object> enumerable)
            {
                foreach (var child in enumerable)
                {
                    if (child != null)
                    {
                        pnpos = GetCutPosition(p, child, material);
                        if (pnpos != null) break;
                    }
                }
            }
            return pnpos;
        }

        /// <summary>
        /// c is one child exposing "part", "tube" and "CustomFields", while p is the placement that
        /// supplies posX, angle, symZ and symY.
        /// </summary>
        private PnPosition GetCutPosition(object p, object c, MaterialData m)
        {
            object part = c.GetType().GetProperty("part").GetValue(c);
            object tube = c.GetType().GetProperty("tube").GetValue(c);
            string refTube = tube.GetType().GetProperty("id").GetValue(tube).ToString();
            string key = part.GetType().GetProperty("id").GetValue(part).ToString();

            // The tube id is matched against NestParts Guid values; a null NestParts or no match
            // yields an empty key, which triggers the fallback below.
            string partKey = m.NestParts?.FirstOrDefault(prt => prt.Guid == refTube)?.NestdetId.ToString() ?? string.Empty;

            if (string.IsNullOrEmpty(partKey))
            {
                // Fallback: the "NestdetId" custom field is parsed as an int and only accepted if
                // some NestPart has that id, so an unknown id still leaves partKey empty.
                object customFields = c.GetType().GetProperty("CustomFields").GetValue(c);
                object result = customFields.GetType()
                                            .GetMethod("GetCustomField", new[] { typeof(string) })
                                            .Invoke(customFields, new object[] { "NestdetId" });

                if (result != null)
                {
                    if (int.TryParse(result.ToString(), out int plmNestdetId))
                    {
                        partKey = m.NestParts?.FirstOrDefault(prt => prt.NestdetId == plmNestdetId)?.NestdetId.ToString() ?? string.Empty;
                    }
                }
            }

            double posX;
            // Each TryParse that fails leaves 0 or false, and double parsing follows the current
            // culture.
            double.TryParse(p.GetType().GetProperty("posX").GetValue(p).ToString(), out posX);
            double angle;
            double.TryParse(p.GetType().GetProperty("angle").GetValue(p).ToString(), out angle);
            bool symZ;
            bool.TryParse(p.GetType().GetProperty("symZ").GetValue(p).ToString(), out symZ);
            bool symY;
            bool.TryParse(p.GetType().GetProperty("symY").GetValue(p).ToString(), out symY);
            int sym;
            int.TryParse(part.GetType().GetProperty("sym").GetValue(part).ToString(), out sym);

            PnPosition pnPos = new PnPosition()
            {
                Key = key,
                PartKey = partKey,
                Angle = angle,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01, false),
                SymZ = symZ,
                SymY = symY
            };

            // A part whose sym is 1 is marked as a part set, keyed by its own part id;
            // CopyPositions later expands such positions.
            if (sym == 1)
            {
                pnPos.PartSetKey = key;
            }

            // If angle greater than 180° reverse the tube
            if (System.Math.Abs(angle) >= 180)
            {
                // The C# remainder keeps the dividend's sign: 270 becomes 90, 180 becomes 0, and
                // -200 becomes (-380) % 360 = -20.
                pnPos.Angle = (pnPos.Angle - 180) % 360;
            }
            return pnPos;
        }

        /// <summary>
        /// The returned length comes from the format's "height"; quantities and ids that fail to
        /// parse stay 0.
        /// </summary>
        private StockPlate GetFormatTube(object formatFusion, List<StockPlate> barLengthList)
        {
            int formatId = 0;
            int.TryParse(formatFusion.GetType().GetProperty("formatId").GetValue(formatFusion).ToString(), out formatId);
            int qty = 0;
            int.TryParse(formatFusion.GetType().GetProperty("qte").GetValue(formatFusion).ToString(), out qty);

            // Get thickness as length
            double thickness = 0;
            double.TryParse(formatFusion.GetType().GetProperty("height").GetValue(formatFusion).ToString(), out thickness);
            object qCommandList = formatFusion.GetType().GetProperty("QCommand").GetValue(formatFusion);
            int usedQuantity = 0;
            int.TryParse(formatFusion.GetType().GetProperty("qUsed").GetValue(formatFusion).ToString(), out usedQuantity);
            // The tube and cutId steps are null-conditional, so a missing property or value leaves
            // profileId at 0.
            PropertyInfo tubeProperty = qCommandList.GetType().GetProperty("tube");
            object tubeData = tubeProperty?.GetValue(qCommandList);
            PropertyInfo cutIdProperty = tubeData?.GetType().GetProperty("cutId");
            object cutId = cutIdProperty?.GetValue(tubeData);

            int profileId = 0;
            int.TryParse(cutId?.ToString(), out profileId);
            StockPlate cmdFormatLength = new StockPlate()
            {
                Id = formatId,
                Length = thickness,
                UsedQuantity = usedQuantity,
                Quantity = qty,
                ProfileId = profileId
            };

            // The first template with the same Id wins; when one is found its ProfileId replaces
            // the one read from cutId.
            StockPlate templateFormatLength = barLengthList != null ? barLengthList.Where(barLength => barLength.Id == formatId)
                                                                                   .FirstOrDefault()
                                                                    : null;
            if (templateFormatLength != null)
            {
                cmdFormatLength.MaterialCode = templateFormatLength.MaterialCode;
                cmdFormatLength.MaterialId = templateFormatLength.MaterialId;
                cmdFormatLength.ProfileId = templateFormatLength.ProfileId;
                cmdFormatLength.Thickness = templateFormatLength.Thickness;
                cmdFormatLength.Commande = templateFormatLength.Commande;
            }
            return cmdFormatLength;
        }

        /// <summary>
        /// Positions without a PartSetKey are copied one for one; part-set positions are split
        /// across the partSetList entries by their remaining Qty.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            List<PnPosition> positionsCpy = new List<PnPosition>();

            foreach (var item in positionsSrc)
            {
                string partSetKey = null;
                string partKey = item.PartKey;
                if (item.PartSetKey != null)
                {
                    // The new positions carry the source PartKey as their PartSetKey.
                    partSetKey = partKey;

                    int currentFlameNb = item.FlamesNb;
                    // Starting one above the current count makes the loop run at least once. It
                    // stops when a full pass consumes nothing, since every Qty is then zero. For
                    // example, FlamesNb 5 against quantities 2 and 4 yields positions of 2 and 3
                    // flames and leaves the second Qty at 1. If the quantities total only 2, the
                    // remaining 3 flames produce no position.
                    int previousFlameNb = currentFlameNb + 1;
                    while (currentFlameNb > 0 && previousFlameNb > currentFlameNb)
                    {
                        previousFlameNb = currentFlameNb;
                        foreach (var partSet in partSetList)
                        {
                            int partSetQty = partSet.Qty;
                            if (partSetQty > 0)
                            {
                                int flameToConsume = currentFlameNb;
                                if (partSetQty < currentFlameNb)
                                {
                                    flameToConsume = partSetQty;
                                }
                                // The shared entries are reduced in place, so later source
                                // positions draw only from what is left.
                                partSet.Qty -= flameToConsume;

                                positionsCpy.Add(new PnPosition()
                                {
                                    PartKey = partSet.PartKey.ToString(),
                                    PartSetKey = partSetKey,
                                    Angle = item.Angle,
                                    BoxDimX = item.BoxDimX,
                                    BoxDimY = item.BoxDimY,
                                    BoxX = item.BoxX,
                                    BoxY = item.BoxY,
                                    FlamesGap = item.FlamesGap,
                                    FlamesNb = flameToConsume,
                                    IsNormal = item.IsNormal,
                                    Key = item.Key,
                                    PivotX = item.PivotX,
                                    PivotY = item.PivotY,
                                    PosX = item.PosX,
                                    PosY = item.PosY,
                                    SymX = item.SymX,
                                    SymY = item.SymY,
                                    SymZ = item.SymZ
                                });
                                currentFlameNb -= flameToConsume;
                            }
                            // Checked after each entry so no further entries are consumed once
                            // every flame has been placed.
                            if (currentFlameNb == 0) break;
                        }
                    }
                }
                else
                {
                    // Here partSetKey is still null, so the copy has no PartSetKey.
                    positionsCpy.Add(new PnPosition()
                    {
                        PartKey = partKey,
                        PartSetKey = partSetKey,
                        Angle = item.Angle,
                        BoxDimX = item.BoxDimX,
                        BoxDimY = item.BoxDimY,
                        BoxX = item.BoxX,
                        BoxY = item.BoxY,
                        FlamesGap = item.FlamesGap,
                        FlamesNb = item.FlamesNb,
                        IsNormal = item.IsNormal,
                        Key = item.Key,
                        PivotX = item.PivotX,
                        PivotY = item.PivotY,
                        PosX = item.PosX,
                        PosY = item.PosY,
                        SymX = item.SymX,
                        SymY = item.SymY,
                        SymZ = item.SymZ
                    });
                }
            }
            return positionsCpy;
        }
    }
}
