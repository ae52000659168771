/*
 * Turns loosely typed nesting-result objects, read entirely through reflection, into the wrapper's
 * position and stock models. getPpn walks a part's relations and has getPnPosition build a
 * PnPosition from the first usable one, resolving the part key through the material data's nest
 * parts and taking placement values from the alignment object. CopyPositions then splits part-set
 * positions into per-part positions by drawing down quantities in a part-set list, which it
 * changes in place. getPsp builds a StockPlate from a report object and fills in material details
 * from a matching stock entry. Every property name read must exist on the runtime object, because
 * GetProperty returns null and the following GetValue then throws.
 */
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Reads oiasrelate.Part.Relations and returns the position built from the first non-null
        /// relation, or null when Relations is null, is not a sequence of reference-typed items, or
        /// holds only nulls. The same oiasrelate is passed on as the alignment, so its PosX, Angle,
        /// SymX and SymZ apply whichever relation is chosen.
        /// </summary>
        private PnPosition getPpn(object oiasrelate, MaterialData data)
        {
            dynamic iasrelate = null;
            dynamic? part = null;
            PnPosition? positionPn = null;
            part = oiasrelate.GetType().GetProperty("Part").GetValue(oiasrelate);
            iasrelate = part.GetType().GetProperty("Relations").GetValue(part);
            if (iasrelate != null)
            {
                // The IEnumerable<object> test relies on covariance, so it matches collections of
                // reference types but not collections of value types, which fall through to a null
                // result.
                if (iasrelate is IEnumerable<object>)
                {
                    foreach (var item in (IEnumerable<object>)iasrelate)
                    {
                        if (item != null)
                        {
                            positionPn = getPnPosition(oiasrelate, item, data);
                            // getPnPosition always constructs a new position, so in practice the
                            // loop ends at the first non-null relation.
                            if (positionPn != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return positionPn;
        }
        /// <summary>
        /// Builds one position from relation o. Its B3Relate.Ref becomes Key, and its B3Place.Ref
        /// is the Guid used to find the owning nest part.
        /// </summary>
        private PnPosition getPnPosition(object alignment, object o, MaterialData datamat)
        {
            object? iasrelate = null;
            object? place = null;
            string key = "";
            string? refTube = null, refParentPlacedId = null, refPartParent = null;
            double angle = 0;
            double posX=0;
            bool symY=false, symZ = false;
            int nbFl = 0;
            PnPosition positionPn = default;
            iasrelate = o.GetType().GetProperty("B3Relate").GetValue(o); // -> IasRelate
            place = o.GetType().GetProperty("B3Place").GetValue(o);      // -> IasPlace
            refTube = place.GetType().GetProperty("Ref").GetValue(place).ToString();
            key = iasrelate.GetType().GetProperty("Ref").GetValue(iasrelate).ToString();

            // Cherchons le tube potentiel à partir de "refTube"
            var nstTube = datamat.NestParts?.FirstOrDefault(nst => nst.Guid == refTube);
            // PartKey is the matched nest part's NestdetId as text. An empty string means
            // NestParts is null or no part has this Guid, and it triggers the fallback below.
            refPartParent = nstTube?.NestdetId.ToString() ?? string.Empty;
            if (string.IsNullOrEmpty(refPartParent))
            {
                // Fallback: read B3Parent.Container.PlacedId and treat it as a NestdetId.
                var parent = o.GetType().GetProperty("B3Parent").GetValue(o);
                var container = parent.GetType().GetProperty("Container").GetValue(parent);
                // On récupère le PlacedId du tube
                var partParentPlacedIdProperty = container.GetType().GetProperty("PlacedId");
                // A container without PlacedId leaves the id null, so the TryParse below fails and
                // PartKey stays empty.
                if (partParentPlacedIdProperty == null)
                { 
                    refParentPlacedId = null;
                }
                else
                {
                    refParentPlacedId = partParentPlacedIdProperty.GetValue(container).ToString();
                } 

                // PartKey is set only when a nest part with this NestdetId exists; otherwise it is
                // reset to empty, so a parsed id alone is not enough.
                if (int.TryParse(refParentPlacedId, out var plmNestdetId))
                {
                    // On va chercher le REF du tube
                    var nstp = datamat.NestParts?.FirstOrDefault(nst => nst.NestdetId == plmNestdetId);
                    refPartParent = nstp?.NestdetId.ToString() ?? string.Empty;
                }
            }
            // Values go through ToString and TryParse, so an unreadable value becomes 0 or false
            // instead of throwing. Double parsing follows the current culture.
            double.TryParse(alignment.GetType().GetProperty("PosX").GetValue(alignment).ToString(), out posX);
            double.TryParse(alignment.GetType().GetProperty("Angle").GetValue(alignment).ToString(), out angle);
            // The alignment's SymX value is stored in the SymY field.
            bool.TryParse(alignment.GetType().GetProperty("SymX").GetValue(alignment).ToString(), out symY);
            bool.TryParse(alignment.GetType().GetProperty("SymZ").GetValue(alignment).ToString(), out symZ);
            int.TryParse(iasrelate.GetType().GetProperty("FlNb").GetValue(iasrelate).ToString(), out nbFl);
            positionPn = new PnPosition
            {
                Key = key,
                PartKey = refPartParent,
                Angle = angle,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01, false),
                SymZ = symZ,
                SymY = symY,
            };
            // A flame count other than one, including 0 from an unreadable FlNb, marks the
            // position as a part set by copying Key into PartSetKey. CopyPositions later splits
            // such positions.
            if (nbFl != 1)
            {
                positionPn.PartSetKey = key;
            }

            // Angles of magnitude 180 or more are shifted by 180 and reduced with the C#
            // remainder, which keeps the sign. For example, 270 gives 90, 180 gives 0, -200 gives
            // -20 and 540 gives 0.
            if (System.Math.Abs(angle) >= 180)
            {
                positionPn.Angle = (positionPn.Angle - 180) % 360;
            }
            return positionPn;
        }
        /// <summary>
        /// Returns new positions and leaves positionsSrc unchanged, but it lowers Qty on the
        /// partSetList entries. Remaining quantities therefore carry over from one source position
        /// to the next.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            List<PnPosition> positions = new List<PnPosition>();
            foreach (PnPosition pos in positionsSrc)
            {
                string partKey = pos.PartKey;
                string? partSetKey = null;
                // For part-set positions, the output PartSetKey is the source's PartKey, not its
                // PartSetKey.
                if (pos.PartSetKey != null)
                {
                    partSetKey = partKey;
                }
                // Single positions are copied field for field, with PartSetKey left null.
                if (pos.PartSetKey == null)
                {
                    PnPosition pu = new PnPosition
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
                        SymY = pos.SymY,
                        SymZ = pos.SymZ
                    };
                    positions.Add(pu);
                    continue;
                }
                int nbFlame, cpt = 0;
                int tmp;
                nbFlame = pos.FlamesNb;
                // cpt starts above nbFlame so the first pass runs, and another pass runs only if
                // the previous one consumed something. Each entry gives min(nbFlame, Qty), so a
                // pass that leaves flames over has emptied every quantity. The next pass then
                // takes nothing, the loop ends, and the leftover flames are dropped. A FlamesNb of
                // 0 or less produces no output.
                cpt = nbFlame + 1;
                while (nbFlame > 0 && cpt > nbFlame)
                {
                    cpt = nbFlame;
                    foreach (PnNestResult par in partSetList)
                    {
                        tmp = 0;
                        // Example: 5 flames against quantities 2 and 4 yield two positions with
                        // FlamesNb 2 and 3, leaving the quantities at 0 and 1.
                        if (par.Qty > 0)
                        {
                            if (nbFlame <= par.Qty)
                            {
                                tmp = nbFlame;
                            }
                            else
                            {
                                tmp = par.Qty;
                            }
                            par.Qty -= tmp;
                            // PartKey comes from the part-set entry, and FlamesNb is the share
                            // taken from it.
                            PnPosition pu = new PnPosition
                            {
                                PartKey = par.PartKey.ToString(),
                                PartSetKey = partSetKey,
                                Angle = pos.Angle,
                                BoxDimX = pos.BoxDimX,
                                BoxDimY = pos.BoxDimY,
                                BoxX = pos.BoxX,
                                BoxY = pos.BoxY,
                                FlamesGap = pos.FlamesGap,
                                FlamesNb = tmp,
                                IsNormal = pos.IsNormal,
                                Key = pos.Key,
                                PivotX = pos.PivotX,
                                PivotY = pos.PivotY,
                                PosX = pos.PosX,
                                PosY = pos.PosY,
                                SymX = pos.SymX,
                                SymY = pos.SymY,
                                SymZ = pos.SymZ
                            };
                            positions.Add(pu);
                            nbFlame -= tmp;
                        }
                        // Scanning stops once all flames are assigned, so later entries keep their
                        // quantity for the next source position.
                        if (nbFlame == 0)
                        {
                            break;
                        }
                    }
                }
            }
            return positions;
        }

        /// <summary>
        /// Builds a StockPlate from a report object: Material gives the Id, Amount the used
        /// quantity, Quantity the quantity and Geometry.L the length. Any unparseable value becomes
        /// 0.
        /// </summary>
        private StockPlate getPsp(object oReport, List<StockPlate> stockPlates)
        {
            double length = 0;
            int usedQuantity = 0, quantity = 0;
            object? geometry = null, crossSection = null;
            StockPlate? stockPlate = null;
            int.TryParse(oReport.GetType().GetProperty("Amount")
                .GetValue(oReport).ToString(), out usedQuantity);
            int.TryParse(oReport.GetType().GetProperty("Material")
                .GetValue(oReport).ToString(), out int formatId);
            geometry = oReport.GetType().GetProperty("Geometry")
                .GetValue(oReport);
            double.TryParse(geometry.GetType().GetProperty("L")
                .GetValue(geometry).ToString(), out length);
            int.TryParse(oReport.GetType().GetProperty("Quantity")
                .GetValue(oReport).ToString(), out quantity);
            crossSection = geometry.GetType().GetProperty("Cross_Section")
                .GetValue(geometry);
            // A cross-section without ProfileId parses an empty string, which fails, so ProfileId
            // becomes 0.
            var crossSectionProperty = crossSection.GetType().GetProperty("ProfileId");
            int.TryParse(crossSectionProperty != null ? crossSectionProperty.GetValue(crossSection).ToString() : string.Empty, out var mMapProfilId);

            stockPlate = new StockPlate
            {
                Id = formatId,
                Length = length,
                UsedQuantity = usedQuantity,
                Quantity = quantity,
                ProfileId = mMapProfilId
            };

            // A null stockPlates list, or no entry with the same Id, leaves the plate with report
            // values only. When Ids are duplicated, the first entry wins.
            StockPlate? existing = (stockPlates != null) ? stockPlates.Where(predicate: stock => stock.Id == formatId).FirstOrDefault() : null;
            if (existing != null)
            {
                stockPlate.MaterialId = existing.MaterialId;
                stockPlate.MaterialCode = existing.MaterialCode;
                stockPlate.Thickness = existing.Thickness;
                stockPlate.Commande = existing.Commande;
                // The matched entry's ProfileId replaces the one read from the cross-section.
                stockPlate.ProfileId = existing.ProfileId;
            }
            return stockPlate;
        }
    }
}
