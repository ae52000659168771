/*
 * Converts reflected nesting-result objects into the wrapper's model types: positions, stock
 * plates, front lines and zones. Each method reads properties by name through reflection and
 * parses their ToString text, so unparsable content falls back to 0, false or the enum default
 * instead of failing. GetPositionList consumes the caller's nestDetIds counters, so successive
 * calls with the same dictionary share out flame counts across NestDets in call order.
 * GetFrontLines builds each point through GetFrontLinePoint, and GetZones converts each item
 * through PnConvertToZone.
 */
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Private Methods
        #region Gets
        /// <summary>
        /// Gets the position list
        /// </summary>
        private List<PnPosition> GetPositionList(object position, MaterialData material, Dictionary<int, int> nestDetIds)
        {
            bool symX;
            int flamesNYes;
            string key, partSetKey;
            double angle, flamesGap, posX, posY;
            PnPosition posItem;


            
            // Each GetProperty(...).GetValue(...).ToString() chain throws if the property is
            // missing or its value is null; only the parsing step tolerates bad text.
            var pos = position.GetType().GetProperty("PnDefPosition").GetValue(position);
            key = pos.GetType().GetProperty("Name").GetValue(pos).ToString();
            var cutId = pos.GetType().GetProperty("PnCutId").GetValue(pos).ToString();
            string partKey;
            // The cut id is matched against NestdetId as text, ignoring case; with no match
            // partKey stays empty and the quantity bookkeeping below is skipped.
            var nestPart = material.NestParts?.FirstOrDefault(a => a.NestdetId.ToString().Equals(cutId, StringComparison.OrdinalIgnoreCase));
            partKey = nestPart?.NestdetId.ToString() ?? string.Empty;


            
            
            double.TryParse(position.GetType().GetProperty("Angle").GetValue(position).ToString(), out angle);
            int.TryParse(pos.GetType().GetProperty("PnFlamesNYes").GetValue(pos).ToString(), out flamesNYes);
            partSetKey = key;
            double.TryParse(position.GetType().GetProperty("Y").GetValue(position).ToString(), out posY);
            double.TryParse(position.GetType().GetProperty("X").GetValue(position).ToString(), out posX);
            double.TryParse(position.GetType().GetProperty("PnFlamesGap").GetValue(position).ToString(), out flamesGap);
            List<PnPosition> bradavanPos = new List<PnPosition>();

            // Coordinates go through ValvoNia's Round with 0.01 before storage; the other values
            // are stored exactly as parsed.
            posItem = new PnPosition
            {
                Key = key,
                PartKey = partKey,
                Angle = angle,
                FlamesGap = flamesGap,
                FlamesNb = flamesNYes,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01, false),
                PosY = ValvoNia.Base.Tools.Math.Round(posY, 0.01, false)
            };

            bradavanPos.Add(posItem);

            bool.TryParse(position.GetType().GetProperty("SymX").GetValue(position).ToString(), out symX);

            //Set up PartSetKey if one is found
            if (!string.IsNullOrWhiteSpace(partSetKey))
                posItem.PartSetKey = partSetKey;

            // Angles of magnitude 180 or more are folded by subtracting 180 and taking the
            // remainder, whose sign follows the dividend: 200 gives 20, 180 gives 0, 540 gives 0,
            // -190 gives -10. A folded position gets SymY, plus SymX when the source was not
            // mirrored in X.
            if (Math.Abs(angle) >= 180)
            {
                posItem.Angle = ((posItem.Angle - 180.0) % 360.0);
                if (symX)
                    posItem.SymY = true;
                else
                    posItem.SymY = posItem.SymX = true;
            }
            else
            {
                // Below 180 the source SymX flag is copied unchanged.
                if (symX)
                    posItem.SymX = true;
            }

            //When no NestDet matches the position then nothing is left to distribute
            if (nestPart == null)
                return bradavanPos;

            //Remaining quantities to position by NestDet
            var nDetPositions = nestDetIds;

            // nDetPositions is the same dictionary as nestDetIds, so these decrements persist for
            // the caller and later calls; the NestdetId must already be a key or the indexer
            // throws KeyNotFoundException. Example: NestDet 7 has 3 left and this position has 5
            // flames, so 3 - 5 = -2.
            nDetPositions[nestPart.NestdetId] = nDetPositions[nestPart.NestdetId] - posItem.FlamesNb;

            // Zero or more means the flames fit within the remaining quantity and no split is
            // needed.
            if (nDetPositions[nestPart.NestdetId] >= 0)
                return bradavanPos;

            // Continuing the example, rstFlames is 2, NestDet 7 is set to 0 and this position
            // keeps 3 flames.
            var rstFlames = -nDetPositions[nestPart.NestdetId];
            nDetPositions[nestPart.NestdetId] = 0;
            posItem.FlamesNb = posItem.FlamesNb - rstFlames;

            //Give the remaining flames to a NestDet that still has quantities to position
            Func<NestPart, bool> nDetPread = a => nDetPositions[a.NestdetId] > 0;

            // The first NestDet in NestParts order with a positive remainder receives the
            // overflow; the predicate indexes the dictionary, so every NestPart id must be a key
            // here too.
            NestPart nestDet = material.NestParts?.FirstOrDefault(nDetPread);

            if (nestDet != null)
            {
                // The whole overflow goes to this one NestDet, so its count can fall below zero
                // and no further split is made; if no NestDet has quantity left, the overflow is
                // removed from posItem without being added elsewhere. In the example, NestDet 9
                // with 4 left drops to 2 and gets a 2-flame position.
                nDetPositions[nestDet.NestdetId] = nDetPositions[nestDet.NestdetId] - rstFlames;

                // The copy repeats posItem's geometry and symmetry and differs only in PartKey and
                // FlamesNb; the Box and Pivot values come from posItem, which this method never
                // sets.
                var posAdd = new PnPosition
                {
                    Key = posItem.Key,
                    PartKey = nestDet.NestdetId.ToString(),
                    Angle = posItem.Angle,
                    BoxDimX = posItem.BoxDimX,
                    BoxDimY = posItem.BoxDimY,
                    BoxX = posItem.BoxX,
                    BoxY = posItem.BoxY,
                    FlamesGap = posItem.FlamesGap,
                    FlamesNb = rstFlames,
                    IsNormal = posItem.IsNormal,
                    PartSetKey = posItem.PartSetKey,
                    PivotX = posItem.PivotX,
                    PivotY = posItem.PivotY,
                    PosX = posItem.PosX,
                    PosY = posItem.PosY,
                    SymX = posItem.SymX,
                    SymY = posItem.SymY
                };

                bradavanPos.Add(posAdd);
            }

            return bradavanPos;
        }

        /// <summary>
        /// Gets the stock material
        /// </summary>
        private StockPlate GetStockPlate(object stock, List<StockPlate> availableMaterials, StockTypeCollection stockTypeCollection)
        {
            int formatId, usedQuantity, quantity;
            double length, width;
            StockPlate newStock;
            // The type text comes from invoking Format's GetText(string) with "nl"; a missing
            // property or method, or a null anywhere along the null-conditional chain, yields an
            // empty string.
            var stockTypeStr = stock.GetType()?.GetProperty("Format")?.GetValue(stock)?.GetType()?.GetMethod("GetText", new[] { typeof(string) })?.Invoke(stock.GetType()?.GetProperty("Format")?.GetValue(stock), new object[] { "nl" })?.ToString() ?? "";
            ValvoNia.Base.Enums.StockType stockType;
            newStock = null;

            int.TryParse(stock.GetType().GetProperty("Id").GetValue(stock).ToString(), out formatId);
            double.TryParse(stock.GetType().GetProperty("FXLength").GetValue(stock).ToString(), out length);
            double.TryParse(stock.GetType().GetProperty("FYWidth").GetValue(stock).ToString(), out width);
            int.TryParse(stock.GetType().GetProperty("Quantity").GetValue(stock).ToString(), out quantity);
            int.TryParse(stock.GetType().GetProperty("UsedQuantity").GetValue(stock).ToString(), out usedQuantity);

            // Enum.TryParse accepts the name case-insensitively, or numeric text; otherwise the
            // first StockTypeCollection entry whose TradText matches supplies its Index. With no
            // match stockType keeps the default that the failed TryParse assigned.
            if (Enum.TryParse(stockTypeStr, true, out stockType) == false)
                foreach (var stockType2 in stockTypeCollection)
                    if (stockType2.TradText.Equals(stockTypeStr, StringComparison.OrdinalIgnoreCase))
                    {
                        stockType = (ValvoNia.Base.Enums.StockType)stockType2.Index;
                        break;
                    }


            newStock = new StockPlate
            {
                StockType = stockType,
                Id = formatId,

                Length = length,
                Width = width,
                UsedQuantity = usedQuantity,
                Quantity = quantity
            };

            // Material fields are copied from the first available plate with the same Id; without
            // one they stay unset.
            var material = availableMaterials.Where(a => a.Id == formatId).FirstOrDefault();


            if (material != null)
            {
                newStock.MaterialCode = material.MaterialCode;
                newStock.ProfileId = material.ProfileId;
                newStock.Thickness = material.Thickness;
                newStock.MaterialId = material.MaterialId;
                newStock.Commande = material.Commande;
            }


            return newStock;
        }
        /// <summary>
        /// Returns null for a null input, otherwise a list holding exactly one line whose type
        /// comes from TypeId, falling back to the enum default if parsing fails.
        /// </summary>
        private List<AdvFrontLine> GetFrontLines(object frontLine)
        {
            if (frontLine == null)
                return null;

            var frontLines = new List<AdvFrontLine>();

            AdvFrontLineType type;
            AdvFrontLine line = null;

            System.Enum.TryParse<AdvFrontLineType>(frontLine.GetType().GetProperty("TypeId").GetValue(frontLine).ToString(), out type);

            line = new AdvFrontLine() { Type = type };

            frontLines.Add(line);

            // Points is cast with as, so a value that is not an IEnumerable<object> makes the
            // foreach throw; null points are skipped through GetFrontLinePoint's null return.
            foreach (var pt in frontLine.GetType().GetProperty("Points").GetValue(frontLine) as IEnumerable<object>)
            {
                var pnt = GetFrontLinePoint(pt);
                if (pnt != null)
                    line.Points.Add(pnt);
            }

            return frontLines;


        }
        private AdvFrontLinePoint GetFrontLinePoint(object point)
        {
            if (point == null)
                return null;

            var frontLinePoint = new AdvFrontLinePoint();

            bool cut;
            bool.TryParse(point.GetType().GetProperty("IsNeedCut").GetValue(point).ToString(), out cut);

            double x, y;
            double.TryParse(point.GetType().GetProperty("PosY").GetValue(point).ToString(), out y);
            double.TryParse(point.GetType().GetProperty("PosX").GetValue(point).ToString(), out x);

            // X receives the source PosY and Y the source PosX, so the axes are exchanged relative
            // to the property names.
            frontLinePoint = new AdvFrontLinePoint()
            {
                Cut = cut,
                X = y,
                Y = x
            };

            return frontLinePoint;
        }
        /// <summary>
        /// A null input yields null rather than an empty list.
        /// </summary>
        private List<PnZone> GetZones(object zones)
        {
            List<PnZone> zoneList = null;
            if (zones == null)
                return zoneList;

            zoneList = new List<PnZone>();

            foreach (var item in zones as IEnumerable<object>)
            {
                // PnConvertToZone runs before the null check, so it also receives null items; the
                // check only keeps those results out of the list, while a null result for a
                // non-null item is still added.
                PnZone zone = PnConvertToZone(item);
                if (item == null)
                    continue;

                zoneList.Add(zone);
            }

            return zoneList;
        }
        #endregion
        #endregion
    }
}
