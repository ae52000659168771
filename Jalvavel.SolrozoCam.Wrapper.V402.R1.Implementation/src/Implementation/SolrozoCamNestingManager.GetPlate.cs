/*
 * Converts loosely typed nesting objects into the wrapper's StockPlate, AdvFrontLine, PnZone and
 * PnClamp models by reading their properties by name through reflection, and splits part-set
 * placements across the quantities still available. Each reader gets a named property, turns its
 * value into text and parses it, so a value that fails to parse becomes zero, false or the enum
 * default rather than raising an error. Zone reading goes on to read clamps, and front-line
 * reading goes on to read points. CopyPositions lowers the Qty counters of the list it is given,
 * so calls that share that list also share the quantities left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter;

using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamNestingManager:SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Builds a plate from the object's TheoricalQuantity, Length, Width, MaterialId, Quantity
        /// and MaterialReference.ThirdId properties, then fills the material details from the first
        /// plank in planks with the same Id.
        /// </summary>
        private StockPlate GetPlate(object m, List<StockPlate> planks, StockTypeCollection stockTypes)
        {
            var height = 0.0;
            var width = 0.0;
            var re = 0;
            var quantity = 0;
            var formatId = 0;

            PropertyInfo dynTypeprop = m.GetType().GetProperty("TheoricalQuantity");
            // TryParse sets its output to zero when parsing fails, so a missing or non-numeric
            // quantity gives a used quantity of 0.
            int.TryParse(dynTypeprop.GetValue(m).ToString(), out re);


            PropertyInfo dynHe = m.GetType().GetProperty("Length");
            // The source Length property becomes the plate's Length and is held here in height.
            double.TryParse(dynHe.GetValue(m).ToString(), out height);

            PropertyInfo dynWi = m.GetType().GetProperty("Width");
            double.TryParse(dynWi.GetValue(m).ToString(), out width);

            PropertyInfo dynId = m.GetType().GetProperty("MaterialId");
            // MaterialId becomes the plate Id, which is also the key used to find the matching
            // plank further down.
            int.TryParse(dynId.GetValue(m).ToString(), out formatId);

            int.TryParse(m.GetType().GetProperty("Quantity").GetValue(m).ToString(), out quantity);

            PropertyInfo dynQty = m.GetType().GetProperty("MaterialReference");


            var materialRef = dynQty.GetValue(m);
            // The stock type comes from the text held under ThirdId on the material reference and
            // is read through its Value member.
            var stockTypeValue = SolrozoCamWrapperHelper.GetStringValue(materialRef.GetType().GetProperty("ThirdId").GetValue(materialRef), "Value");

            // The text is first tried as an enum member name, ignoring case.
            var stockTypeOk = Enum.TryParse(stockTypeValue, true, out ValvoNia.Base.Enums.StockType stockType);

            // If the name does not parse, the text is compared with each stock type's TradText,
            // ignoring case, and the first match's Index is cast to the enum; with no match
            // stockType keeps the default that the failed TryParse left.
            if (stockTypeOk == false)
            {
                foreach (var st in stockTypes)
                {
                    if (st.TradText.Equals(stockTypeValue, StringComparison.OrdinalIgnoreCase))
                    {
                        stockType = (ValvoNia.Base.Enums.StockType)st.Index;
                        break;
                    }
                }
            }

            // TheoricalQuantity goes to UsedQuantity and Quantity goes to Quantity.
            var ret = new StockPlate { StockType = stockType, Id = formatId, Length = height, Width = width, UsedQuantity = re, Quantity = quantity };

            // When several planks share this Id, the first one in list order gives the material
            // fields.
            StockPlate modelPlank = planks.Where(x => x.Id == formatId).FirstOrDefault();

            // With no matching plank, MaterialCode, MaterialId, Thickness, ProfileId and Commande
            // keep their default values.
            if (modelPlank != null)
            {
               
                ret.MaterialCode = modelPlank.MaterialCode;
                ret.MaterialId = modelPlank.MaterialId;
                ret.Thickness = modelPlank.Thickness;
                ret.ProfileId = modelPlank.ProfileId;
                ret.Commande = modelPlank.Commande;
            }

            return ret;
        }
        /// <summary>
        /// Returns null for a null input. Otherwise it returns a list with exactly one line, whose
        /// Type is parsed from the Type property's text and falls back to the enum default.
        /// </summary>
        private List<AdvFrontLine> GetAdvFrontLine(object dgv)
        {
            List< AdvFrontLine> ret = null;
            if (dgv != null)
            {
                ret = new List<AdvFrontLine>();
                AdvFrontLineType advFrontLineType;
                Enum.TryParse(dgv.GetType().GetProperty("Type").GetValue(dgv).ToString(), out advFrontLineType);
                var line = new AdvFrontLine { Type = advFrontLineType };
                ret.Add(line);
                // Points is read as a sequence of objects, and each element is converted by
                // GetAdvFrontLinePoint.
                foreach (var d in dgv.GetType().GetProperty("Points").GetValue(dgv) as IEnumerable<object>)
                {
                    var p = GetAdvFrontLinePoint(d);
                    // A point is null only when the source element was null, so null elements are
                    // left out of the line.
                    if (p != null)
                    {
                        line.Points.Add(p);
                    }
                }
            }
            return ret;
        }

        private AdvFrontLinePoint GetAdvFrontLinePoint(object m)
        {
            AdvFrontLinePoint ret = null;
            if (m != null)
            {
                bool cut;
                // Cut, X and Y become false or 0 when their text does not parse.
                bool.TryParse(m.GetType().GetProperty("Cut").GetValue(m).ToString(), out cut);
                var x = 0.0;
                var y = 0.0;
                double.TryParse(m.GetType().GetProperty("X").GetValue(m).ToString(), out x);
                double.TryParse(m.GetType().GetProperty("Y").GetValue(m).ToString(), out y);
                ret = new AdvFrontLinePoint { Cut = cut, X = x, Y = y };
            }
            return ret;
        }

        /// <summary>
        /// Returns null when no zone collection is given, and an empty list when the collection is
        /// empty.
        /// </summary>
        private List<PnZone> GetPnZones(object pnZones)
        {
            List<PnZone> ret = null;

            if (pnZones != null)
            {
                ret = new List<PnZone>();
                foreach (var z in (pnZones as IEnumerable<object>))
                {
                    var zone = GetPnZone(z);
                    if (z != null)
                    {
                        ret.Add(zone);
                    }
                }
            }
            return ret;
        }

        private PnZone GetPnZone(object z)
        {
            double length;
            // Length, Width and Position each become 0 when their text does not parse.
            double.TryParse(z.GetType().GetProperty("Length").GetValue(z).ToString(), out length);
            double width;
            double.TryParse(z.GetType().GetProperty("Width").GetValue(z).ToString(), out width);
            double position;
            double.TryParse(z.GetType().GetProperty("Position").GetValue(z).ToString(), out position);

            var zone = new PnZone { Length = length, Width = width, Position = position };

            var clamps = z.GetType().GetProperty("Clamps").GetValue(z);
            // The clamp list is null when the zone's Clamps property is null.
            zone.Clamps = GetPnClamps(clamps);
            return zone;
        }


        /// <summary>
        /// Mirrors GetPnZones. A null input gives null, and each element is converted by
        /// GetPnClamp.
        /// </summary>
        private List<PnClamp> GetPnClamps(object pnClamps)
        {
            List<PnClamp> ret = null;

            if (pnClamps != null)
            {
                ret = new List<PnClamp>();
                foreach (var c in (pnClamps as IEnumerable<object>))
                {
                    var pnclamp = GetPnClamp(c);
                    if (pnclamp != null)
                    {
                        ret.Add(pnclamp);
                    }
                }
            }
            return ret;
        }

        private PnClamp GetPnClamp(object pnClamp)
        {
            bool isActive;
            bool.TryParse(pnClamp.GetType().GetProperty("IsActive").GetValue(pnClamp).ToString(), out isActive);

            double position;
            double.TryParse(pnClamp.GetType().GetProperty("Position").GetValue(pnClamp).ToString(), out position);

            return new PnClamp { IsActive = isActive, Position = position };
        }
        /// <summary>
        /// Builds new positions from positionsSrc. A position without a PartSetKey is copied as it
        /// is. A position with one is split into one position per part entry that still has
        /// quantity, and each part's Qty is lowered by what it supplies. Because those counters are
        /// changed in place, positions earlier in positionsSrc are served first.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            string partSetKey;
            var quantity = 0;
            int valueForQty;

            var positions = new List<PnPosition>();

            foreach (var position in positionsSrc)
            {
                
                //Calcul du nombre de piece DANS la plaque
                //Pour chaque piece dans la plaque
                int partAvailables = 0; 

                partSetKey = null;
                var partKey = position.PartKey;

                if (position.PartSetKey != null)
                {
                    // Each split position gets the source position's PartKey as its PartSetKey.
                    partSetKey = partKey;

                    int nbPieceDansPlaque;

                    quantity = position.FlamesNb;
                    // Starting valueForQty one above quantity lets the loop run at least once
                    // whenever quantity is positive.
                    valueForQty = quantity + 1;

                    // The loop makes another pass only if the previous pass lowered quantity. A
                    // pass that takes nothing ends it, and any flames still unplaced are dropped.
                    while (quantity > 0 && valueForQty > quantity)
                    {
                        valueForQty = quantity;
                        foreach (var pn in partSetList)
                        {
                            partAvailables = pn.Qty;

                            if (partAvailables > 0)
                            {
                                // Each part entry supplies the smaller of the flames still needed
                                // and its own remaining quantity.
                                if (quantity <= partAvailables)
                                {
                                    nbPieceDansPlaque = quantity;
                                }
                                else
                                {
                                    nbPieceDansPlaque = partAvailables;
                                }
                                // Example: FlamesNb 5 with part quantities 2 and 4 gives positions
                                // of 2 and 3 flames and leaves the quantities at 0 and 1. With
                                // quantities 1 and 1, two one-flame positions are made and the
                                // remaining 3 flames are not placed.
                                pn.Qty = pn.Qty - nbPieceDansPlaque;

                                var pntemp = new PnPosition
                                {
                                    PartKey = pn.PartKey.ToString(),
                                    PartSetKey = partSetKey,
                                    Angle = position.Angle,
                                    BoxDimX = position.BoxDimX,
                                    BoxDimY = position.BoxDimY,
                                    BoxX = position.BoxX,
                                    BoxY = position.BoxY,
                                    FlamesGap = position.FlamesGap,
                                    FlamesNb = nbPieceDansPlaque,
                                    IsNormal = position.IsNormal,
                                    Key = position.Key,
                                    PivotX = position.PivotX,
                                    PivotY = position.PivotY,
                                    PosX = position.PosX,
                                    PosY = position.PosY,
                                    SymX = position.SymX,
                                    SymY = position.SymY
                                };
                                // The split position copies all geometry from the source. Only
                                // PartKey, PartSetKey and FlamesNb differ.
                                positions.Add(pntemp);

                                quantity -= nbPieceDansPlaque;
                            }

                            if (quantity == 0)
                            {
                                break;
                            }
                        }
                    }
                    // A part-set position is never copied whole. With FlamesNb zero or less, it
                    // produces no output.
                    continue;
                }

                var copy = new PnPosition
                {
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
                };
                positions.Add(copy);

            }
            return positions;
        }
    }
}
